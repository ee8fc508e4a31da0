/*
 * Levels of the organization tree, from Customer at 0 down to Department at 5. Each level carries
 * a display label and, through TreeLevelType, the DTO type that holds that level's data.
 */
using LanroNor.Common.Attributes;
using LanroNor.Common.DTO;
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    public enum OrganizationTreeLevel
    {
        /// <summary>
        /// Customer and Department, the two end levels, are marked Editable(false). The four
        /// Organization levels between them carry no such attribute.
        /// </summary>
        [Display(ResourceType = typeof(OrgTreeLevel), Name = "Customer")]
        [TreeLevelType(ValueType = typeof(CustomerDTO))]
        [Editable(false)]
        Customer = 0,

        [Display(ResourceType = typeof(OrgTreeLevel), Name = "Organization1")]
        [TreeLevelType(ValueType = typeof(Organization1DTO))]
        Organization1 = 1,

        [Display(ResourceType = typeof(OrgTreeLevel), Name = "Organization2")]
        [TreeLevelType(ValueType = typeof(Organization2DTO))]
        Organization2 = 2,

        [Display(ResourceType = typeof(OrgTreeLevel), Name = "Organization3")]
        [TreeLevelType(ValueType = typeof(Organization3DTO))]
        Organization3 = 3,

        [Display(ResourceType = typeof(OrgTreeLevel), Name = "Organization4")]
        [TreeLevelType(ValueType = typeof(Organization4DTO))]
        Organization4 = 4,

        [Display(ResourceType = typeof(OrgTreeLevel), Name = "Department")]
        [TreeLevelType(ValueType = typeof(DepartmentDTO))]
        [Editable(false)]
        Department = 5
    }
}
