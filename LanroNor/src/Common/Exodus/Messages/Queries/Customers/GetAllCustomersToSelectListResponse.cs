/*
 * Reply holding customers as IdNameDto pairs; the list starts empty, not null.
 */
using System.Collections.Generic;
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Customers
{
    public class GetAllCustomersToSelectListResponse : Response
    {
        public List<IdNameDto> Customers { get; set; } = new List<IdNameDto>();
    }
}
