using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// A user with only the name, the active flag and the role ids.
    /// </summary>
    public class UserMinDTO : BaseEntityDTO
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsActive { get; set; }
        public List<UserRoleMinDTO> UserRoles { get; set; } = new List<UserRoleMinDTO>();
    }
}
