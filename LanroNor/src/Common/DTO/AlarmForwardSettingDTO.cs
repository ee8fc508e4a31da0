/*
 * Holds flags choosing which department groups an alarm is forwarded to, plus the nearby and other
 * department lists, which both start null.
 */
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class AlarmForwardSettingDTO : BaseEntityDTO
    {
        public bool SendToDepartmentUsers { get; set; }

        public bool SendToNearbyDepartments { get; set; }
        public bool SendToOtherDepartments { get; set; }

        public virtual List<DepartmentDTO> NearbyDepartments { get; set; }

        public virtual List<DepartmentDTO> OtherDepartments { get; set; }
    }
}
