/*
 * Reply listing departments as IdNameDto pairs; the list is null until it is set.
 */
using System.Collections.Generic;
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Departments
{
    public class GetDepartmentsByCustomerIdResponse : Response
    {
        public List<IdNameDto> Departments { get; set; }
    }
}
