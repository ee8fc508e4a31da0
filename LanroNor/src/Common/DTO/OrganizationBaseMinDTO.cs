/*
 * Abstract base adding only a Name to the entity fields.
 */
namespace LanroNor.Common.DTO
{
    public abstract class OrganizationBaseMinDTO : BaseEntityDTO
    {
        public string Name { get; set; }
    }
}
