/*
 * Defines a named, described organization level for a customer, tied to one OrganizationTreeLevel
 * value.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/level")]
    public class OrganizationLevelDTO : BaseEntityDTO
    {
        #region Entity properties
        public string Name { get; set; }
        public string Description { get; set; }
        public int CustomerId { get; set; }
        public OrganizationTreeLevel TreeLevel { get; set; }
        #endregion
    }
}
