/*
 * Shared fields for customers, organization levels and departments: name, history and visibility
 * flags, and an optional responsible user.
 */
namespace LanroNor.Common.DTO
{
    public abstract class OrganizationBaseDTO : BaseEntityDTO
    {
        public bool IsHistory { get; set; }

        public string Name { get; set; }

        public int? ResponsibleUserId { get; set; }

        public ResponsibleUserDTO ResponsibleUser { get; set; }

        public bool IsVisible { get; set; }
    }
}
