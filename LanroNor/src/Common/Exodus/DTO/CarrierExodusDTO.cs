/*
 * Slim carrier record used as the row type of GetCarriersByDepartmentsRequest's paged list.
 */
namespace LanroNor.Common.Exodus.DTO
{
    public class CarrierExodusDTO
    {
        public int Id { get; set; }
        public bool Disabled { get; set; }
        public bool HasConsented { get; set; }
        public string FullName { get; set; }
    }
}
