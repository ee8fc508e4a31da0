/*
 * Command carrying a new beacon DTO in a public field; the reply is an OkResponse.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Requests
{
    public class AddBeaconRequest : Request<OkResponse>
    {
        public BeaconDTO Beacon;

        public AddBeaconRequest(BeaconDTO beacon)
        {
            this.Beacon = beacon;
        }
    }
}
