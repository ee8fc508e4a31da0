/*
 * Flattens customer settings for editing into one object: counts for how many hours positions stay
 * visible and after how many days they are cleared, a notations flag, the responsible user's name,
 * email and phone, and an address. Each email, phone and address value sits beside a nullable id
 * that may be left unset.
 */
namespace LanroNor.Common.DTO
{
    public class EditCustomerSettingsDTO
    {
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public int PositionsHoursVisible { get; set; }
        public int ClearPositionsAfterDays { get; set; }
        public bool ShowNotations { get; set; }

        public int? ResponsibleUserId { get; set; }
        public string ResponsibleUserFirstName { get; set; }
        public string ResponsibleUserLastName { get; set; }
        public int? ResponsibleUserEmailId { get; set; }
        public string ResponsibleUserEmail { get; set; }
        public int? ResponsibleUserPhonenumberId { get; set; }
        public string ResponsibleUserPhonenumber { get; set; }
        public int? AddressId { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public string ZipCode { get; set; }
    }
}
