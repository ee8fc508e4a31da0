/*
 * Minimal department that adds an Organization4 object and its name to the inherited name and base
 * fields.
 */
using Elicit.Common.Portable.Model;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/customers/departmentsmin/")]
    public class DepartmentMinDTO : OrganizationBaseMinDTO
    {

        public Organization4DTO Organization4 { get; set; }

        public string Organization4Name { get; set; }
    }
}
