/*
 * Pairs a per-stage enabled flag with an escalation settings object holding the stage list, the
 * departments to notify, a timer value and generic contact options.
 */
using LanroNor.Common.Enumerators;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class EscalationStageSettingDTO
    {
        public int Id { get; set; }
        public EscalationStageType EscalationStage { get; set; }
        public bool Enabled { get; set; }
    }

    public class AlarmEscalationSettingDTO : BaseEntityDTO
    {
        /// <summary>
        /// Neither list here is initialized, so both are null until assigned.
        /// </summary>
        public List<EscalationStageSettingDTO> EscalationStageSettings { get; set; }
        public List<DepartmentDTO> NotifyDepartments { get; set; }
        public int EscalationTimer { get; set; }
        public string GenericEmail { get; set; }
        public string GenericMobile { get; set; }
        public bool NotifyDepartmentUsers { get; set; }
        public bool NotifyRelatives { get; set; }
        public bool UseGenericEmail { get; set; }
        public bool IsCarrierSpecificSettings { get; set; }
    }
}
