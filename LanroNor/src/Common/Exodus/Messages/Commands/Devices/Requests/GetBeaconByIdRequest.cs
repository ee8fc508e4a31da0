/*
 * Query for a single beacon by id; the result comes back inside a BeaconsResponse list.
 */
using LanroNor.Common.Exodus.Messages.Commands.Devices.Responses;

namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Requests
{
    public class GetBeaconByIdRequest : Request<BeaconsResponse>
    {
        public int BeaconId;

        public GetBeaconByIdRequest(int beaconId)
        {
            this.BeaconId = beaconId;
        }
    }
}
