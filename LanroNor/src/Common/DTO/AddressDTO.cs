using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// Postal address of a carrier, customer, department or organisation, with its phone numbers.
    /// </summary>
    public class AddressDTO : BaseEntityDTO
    {
        public string Street { get; set; }
        public string StreetNumber { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public List<PhoneNumberDTO> PhoneNumbers { get; set; } = new List<PhoneNumberDTO>();
    }
}
