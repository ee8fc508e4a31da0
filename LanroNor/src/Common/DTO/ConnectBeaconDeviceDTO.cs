/*
 * Asks to attach a beacon device to the organization given by tree level and id, or, when
 * IsRemoved is set, to detach it.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/beacondevices/connect")]
    public class ConnectBeaconDeviceDTO
    {
        public int BeaconDeviceId { get; set; }
        public bool IsRemoved { get; set; }
        public OrganizationTreeLevel TreeLevel { get; set; }
        public int OrganizationId { get; set; }
    }
}
