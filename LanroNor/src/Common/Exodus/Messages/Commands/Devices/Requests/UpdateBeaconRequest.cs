/*
 * Command carrying the changed beacon DTO in a public field; the reply is an OkResponse.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Requests
{
    public class UpdateBeaconRequest : Request<OkResponse>
    {
        public BeaconDTO Beacon;

        public UpdateBeaconRequest(BeaconDTO beacon)
        {
            this.Beacon = beacon;
        }
    }
}
