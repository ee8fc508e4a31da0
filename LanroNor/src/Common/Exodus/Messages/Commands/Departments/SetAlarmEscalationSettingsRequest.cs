/*
 * Mutable command with settable properties for a department's alarm escalation: enabled stages,
 * departments to notify, a timer, generic contact fields and several switches. The reply is an
 * OkResponse.
 */
using System.Collections.Generic;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.Exodus.Messages.Commands.Departments
{
    public class SetAlarmEscalationSettingsRequest : Request<OkResponse>
    {
        public int DepartmentId { get; set; }
        public ISet<EscalationStageType> EnabledStages { get; set; }
        public List<int> NotifyDepartments { get; set; }
        public int EscalationTimer { get; set; }
        public string GenericEmail { get; set; }
        public string GenericMobile { get; set; }
        public bool NotifyDepartmentUsers { get; set; }
        public bool NotifyRelatives { get; set; }
        public bool UseGenericEmail { get; set; }
        public bool IsCarrierSpecificSettings { get; set; }
    }
}
