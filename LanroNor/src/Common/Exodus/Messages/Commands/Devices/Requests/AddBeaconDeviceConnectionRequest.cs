/*
 * Command linking a beacon to a device by their ids, which are held in public mutable fields; the
 * reply is an OkResponse.
 */
namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Requests
{
    public class AddBeaconDeviceConnectionRequest : Request<OkResponse>
    {
        public int BeaconId;
        public int DeviceId;

        public AddBeaconDeviceConnectionRequest(int beaconId, int deviceId)
        {
            this.BeaconId = beaconId;
            this.DeviceId = deviceId;
        }
    }
}
