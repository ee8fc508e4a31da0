/*
 * Request data for the device connect endpoint: which device, whether the target is a carrier or
 * the link is removed, and the organization node given by tree level and id.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/devices/connect")]
    public class ConnectDeviceDTO
    {
        public int DeviceId { get; set; }

        public bool IsCarrier { get; set; }

        public bool IsRemoved { get; set; }

        public OrganizationTreeLevel TreeLevel { get; set; }

        public int OrganizationId { get; set; }
    }
}
