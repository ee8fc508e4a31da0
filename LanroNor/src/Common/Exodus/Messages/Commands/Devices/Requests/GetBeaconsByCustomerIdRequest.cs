/*
 * Query for beacons that carries no fields of its own; the reply is a BeaconsResponse.
 */
using LanroNor.Common.Exodus.Messages.Commands.Devices.Responses;

namespace LanroNor.Common.Exodus.Messages.Commands.Devices.Requests
{
    public class GetBeaconsByCustomerIdRequest : Request<BeaconsResponse>
    {

    }
}
