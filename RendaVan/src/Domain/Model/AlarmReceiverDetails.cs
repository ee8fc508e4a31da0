/*
 * Extends the receiver with a phone number, an address split into street, zip code and city, and a
 * list of alarm settings.
 */
namespace RendaVan.Domain.Model
{
    using System.Collections.Generic;

    public class AlarmReceiverDetails : AlarmReceiver
    {
        public string PhoneNumber { get; set; }

        public string StreetAdress { get; set; }

        public string ZipCode { get; set; }

        public string City { get; set; }

        public List<AlarmSettings> AlarmSettings { get; set; }
    }
}
