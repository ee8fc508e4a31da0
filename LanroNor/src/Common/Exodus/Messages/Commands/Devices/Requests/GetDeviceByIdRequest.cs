/*
 * Query for one device by id; the answer is a DevicesResponse holding a list of devices.
 */
using LanroNor.Common.Exodus.Messages.Commands.Devices.Responses;

namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Requests
{
    public class GetDeviceByIdRequest : Request<DevicesResponse>
    {
        public int DeviceId;

        public GetDeviceByIdRequest(int deviceId)
        {
            this.DeviceId = deviceId;
        }
    }
}
