/*
 * Tracks an alarm's status, with labels from the Alarm resources. The numbers do not follow a
 * lifecycle order: AlarmEnded is 1 but AlarmAccepted is 2. So a comparison such as status greater
 * than AlarmCreated does not measure progress.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    public enum AlarmStatus
    {
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmStatusAlarmCreated", Description = "AlarmStatusAlarmCreatedDescription")]
        AlarmCreated = 0,

        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmStatusAlarmEnded", Description = "AlarmStatusAlarmEndedDescription")]
        AlarmEnded = 1,

        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmStatusAlarmAccepted", Description = "AlarmStatusAlarmAcceptedDescription")]
        AlarmAccepted = 2,

        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmStatusAlarmHandled", Description = "AlarmStatusAlarmHandledDescription")]
        AlarmHandled = 3,

        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmStatusAlarmCreatedReminded", Description = "AlarmStatusAlarmCreatedRemindedDescription")]
        AlarmCreatedReminded = 4,

        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmStatusAlarmForwarded", Description = "AlarmStatusAlarmForwardedDescription")]
        AlarmForwarded = 5,

        /// <summary>
        /// This reuses AlarmEnded's Name and Description keys, so the two statuses show the same
        /// text and cannot be told apart by label.
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmStatusAlarmEnded", Description = "AlarmStatusAlarmEndedDescription")]
        AlarmEndedForUser = 6,

        /// <summary>
        /// Members 7 to 15 have no Display attribute, so no localized label can be read for them.
        /// </summary>
        ManageSelf = 7,
        GeneratedByPeriodicAlgorithm = 8,
        GeneratedByHandlingPlan = 9,
        Ongoing = 10,
        Hold = 11,
        Status1 = 12,
        BeingHandled = 13,
        Canceled = 14,
        Rescinded = 15,
    }
}
