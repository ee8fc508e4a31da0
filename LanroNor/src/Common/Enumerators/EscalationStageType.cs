/*
 * Stages of alarm escalation, each labelled by its Name key from the Alarm resource.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// Members have no explicit values, so they take 0 to 5 in declaration order. Inserting or
    /// reordering a member shifts every later number and changes what a stored or sent value reads
    /// as.
    /// </summary>
    public enum EscalationStageType
    {
        [Display(ResourceType = typeof(Alarm), Name = "EscalateNotifyScheduledRecipients")]
        NotifyScheduledRecipients,
        [Display(ResourceType = typeof(Alarm), Name = "EscalateScheduledRecipientsReminder")]
        ScheduledRecipientsReminder,
        [Display(ResourceType = typeof(Alarm), Name = "EscalateNotifyDepartmentRecipients")]
        NotifyDepartmentRecipients,
        [Display(ResourceType = typeof(Alarm), Name = "EscalateNotifyOtherDepartments")]
        NotifyOtherDepartments,
        [Display(ResourceType = typeof(Alarm), Name = "EscalateGenericNotification")]
        GenericNotification,
        [Display(ResourceType = typeof(Alarm), Name = "EscalateAlarmResponseCenter")]
        AlarmResponseCenter
    }
}
