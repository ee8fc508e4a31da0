/*
 * Command naming the beacon to delete by id; the reply is an OkResponse.
 */
namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Requests
{
    public class DeleteBeaconRequest : Request<OkResponse>
    {
        public int BeaconId;

        public DeleteBeaconRequest(int beaconId)
        {
            this.BeaconId = beaconId;
        }
    }
}
