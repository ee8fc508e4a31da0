/*
 * Mutable command holding a department's alarm forwarding choices: a department-users switch plus
 * two lists of department ids. The reply is an OkResponse.
 */
using System.Collections.Generic;

namespace LanroNor.Common.Exodus.Messages.Commands.Departments
{
    public class SetAlarmForwardSettingsRequest : Request<OkResponse>
    {
        public int DepartmentId { get; set; }
        public bool SendToDepartmentUsers { get; set; }
        public List<int> NearbyDepartments { get; set; }
        public List<int> OtherDepartments { get; set; }
    }
}
