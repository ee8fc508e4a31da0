/*
 * Cut-down carrier view with only names, battery and charging state, and alarm and trace flags,
 * served from the minimal carriers route.
 */
using Elicit.Common.Portable.Model;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/carriersmin")]
    public class CarrierMinDTO : BaseEntityDTO
    {
        public int? ActiveAlarmId { get; set; }
        public bool IsAlarmActive { get; set; }
        public int BatteryLevel { get; set; }
        public bool Charging { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
        public bool TraceIsActive { get; set; }
    }
}
