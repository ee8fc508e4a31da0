/*
 * Minimal user-role record holding only the role id beyond the base fields.
 */
namespace LanroNor.Common.DTO
{
    public class UserRoleMinDTO : BaseEntityDTO
    {
        public int RoleId { get; set; }
    }
}
