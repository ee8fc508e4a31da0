/*
 * Trimmed alarm view carrying only type, carrier id and name, and status on top of the base id and
 * audit fields; its routes include a paged one.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/alarmsmin",
        UrlPaged = "api/alarmsmin/paged"
    )]
    public class AlarmMinDTO : BaseEntityDTO
    {
        public AlarmType Type { get; set; }
        public int CarrierId { get; set; }
        public string CarrierName { get; set; }
        public AlarmStatus Status { get; set; }
    }
}
