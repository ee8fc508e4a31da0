/*
 * Reply to the address query; Addresses has no initializer, so it stays null until it is set.
 */
using System.Collections.Generic;
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Addresses
{
    public class GetAddressesByCustomerIdResponse : Response
    {
        public List<AddressDTO> Addresses { get; set; }
    }
}
