/*
 * Level-four organization view adding the level-three organization name and the level name as
 * text.
 */
using Elicit.Common.Portable.Model;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/customers/organization4smin/")]
    public class Organization4MinDTO : OrganizationBaseDTO
    {
        public string Organization3Name { get; set; }
        public string OrganizationLevelName { get; set; }
    }
}
