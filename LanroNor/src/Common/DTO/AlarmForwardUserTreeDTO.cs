/*
 * Groups users into three uninitialized lists: own department, nearby departments and other
 * departments.
 */
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class AlarmForwardUserTreeDTO
    {
        public List<UserDTO> DepartmentUsers { get; set; }

        public List<UserDTO> NearbyDepartmentUsers { get; set; }

        public List<UserDTO> OtherDepartmentUsers { get; set; }
    }
}
