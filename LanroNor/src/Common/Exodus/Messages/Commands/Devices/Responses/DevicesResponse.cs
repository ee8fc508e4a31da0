/*
 * Response that wraps a list of device DTOs. The parameterless constructor starts with an empty
 * list, and the other two store the given list with no null check. Only the request-taking
 * constructor sets RequestId.
 */
using LanroNor.Common.DTO;
using System.Collections.Generic;

namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Responses
{
    public class DevicesResponse : Response
    {
        public List<DeviceDTO> Devices;

        public DevicesResponse()
        {
            this.Devices = new List<DeviceDTO>();
        }

        public DevicesResponse(List<DeviceDTO> devices)
        {
            this.Devices = devices;
        }

        public DevicesResponse(Request responseTo, List<DeviceDTO> devices)
            : base(responseTo)
        {
            this.Devices = devices;
        }
    }
}
