/*
 * Command that removes a beacon-to-device link, naming both by id in public fields; the reply is
 * an OkResponse.
 */
namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Requests
{
    public class RemoveBeaconDeviceConnectionRequest : Request<OkResponse>
    {
        public int BeaconId;
        public int DeviceId;

        public RemoveBeaconDeviceConnectionRequest(int beaconId, int deviceId)
        {
            this.BeaconId = beaconId;
            this.DeviceId = deviceId;
        }
    }
}
