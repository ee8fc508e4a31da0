/*
 * Response that wraps a list of beacon DTOs. The parameterless constructor starts with an empty
 * list, and the other two store the given list with no null check. Only the request-taking
 * constructor sets RequestId.
 */
using LanroNor.Common.DTO;
using System.Collections.Generic;

namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Responses
{
    public class BeaconsResponse : Response
    {
        public List<BeaconDTO> Beacons;

        public BeaconsResponse()
        {
            this.Beacons = new List<BeaconDTO>();
        }

        public BeaconsResponse(List<BeaconDTO> beacons)
        {
            this.Beacons = beacons;
        }

        public BeaconsResponse(Request responseTo, List<BeaconDTO> beacons)
            : base(responseTo)
        {
            this.Beacons = beacons;
        }
    }
}
