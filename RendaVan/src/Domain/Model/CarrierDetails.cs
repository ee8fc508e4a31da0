/*
 * Extends the carrier summary with text descriptions, handling plans, contact and address fields,
 * alarm settings, safety areas and localization units. All of the Carrier members are inherited,
 * so only the extra fields live here.
 */
namespace RendaVan.Domain.Model
{
    using RendaVan.Domain;
    using System.Collections.Generic;

    public class CarrierDetails : Carrier
    {
        public string GeneralDescription { get; set; }

        public string TrackingHandlingPlan { get; set; }

        public string AlarmHandlingPlan { get; set; }

        public string PhoneNumber { get; set; }

        public string StreetAdress { get; set; }

        public string ZipCode { get; set; }

        public string City { get; set; }

        public List<AlarmSettings> AlarmSettings { get; set; }
        
        public List<SafetyArea> SafetyAreas { get; set; }

        public List<LocalizationUnit> LocalizationUnits { get; set; }
    }
}
