using System.Linq;
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// Stored by number, so the numbers stay fixed even where the order does not match the flow.
    /// Forwarded (4) and ForwardCreated (16) are separate events with separate resources.
    /// </summary>
    public enum AlarmEventType
    {
        /// <summary>
        /// Alarm created (from device..)
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmCreated", Description = "AlarmCreatedDescription")]
        AlarmCreated = 0,

        /// <summary>
        /// Someone gets notification
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmNotificationSent", Description = "AlarmNotificationSentDescription")]
        AlarmNotificationSent = 1,

        /// <summary>
        /// Bravanex operator has accepted the alarm
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmAccepted", Description = "AlarmAcceptedDescription")]
        AlarmAccepted = 2,

        /// <summary>
        /// Bravanex operator has handled it and handed it over to the response org (ex. security company)
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmHandled", Description = "AlarmHandledDescription")]
        AlarmHandled = 3,

        /// <summary>
        /// Security company operator has forwarded the alarm to technician
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmForwarded", Description = "AlarmForwardedDescription")]
        Forwarded = 4,

        /// <summary>
        /// Technician is on site
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "ArrivedAtCarrier", Description = "ArrivedAtCarrierDescription")]
        ArrivedAtCarrier = 5,

        /// <summary>
        /// Alarm has ended
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmEnded", Description = "AlarmEndedDescription")]
        AlarmEnded = 6,

        /// <summary>
        /// Alarm is manually created from web interface
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmCreatedFromWeb", Description = "AlarmCreatedFromWebDescription")]
        AlarmCreatedFromWeb = 7,

        /// <summary>
        /// Operator declines the alarm, for example AlarmType is set to false like daily alarms.
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmDeclined", Description = "AlarmDeclinedDescription")]
        AlarmDeclined = 8,

        /// <summary>
        /// Position received from device.
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmPositionReceived", Description = "AlarmPositionReceivedDescription")]
        AlarmPositionReceived = 9,

        /// <summary>
        /// Carrier has responsed "I want out" on alive-question. 
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmUserQuit", Description = "AlarmUserQuitDescription")]
        AlarmUserQuit = 10,

        /// <summary>
        /// Ending events come from three sources with three values: AlarmEnded (6) in general, by
        /// device here, and from the web (12).
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmEndedByDevice", Description = "AlarmEndedByDeviceDescription")]
        AlarmEndedByDevice = 11,

        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmEndedFromWeb", Description = "AlarmEndedFromWebDescription")]
        AlarmEndedFromWeb = 12,

        /// <summary>
        /// Created, accepted, handled and forwarded have matching AlarmStatus values, but
        /// escalation has none.
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmEscalated", Description = "AlarmEscalatedDescription")]
        AlarmEscalated = 13,

        /// <summary>
        /// Sent by SMS, email or push (18) are separate from AlarmNotificationSent (1), and each
        /// has its own resource text.
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmNotificationSMSSent", Description = "AlarmNotificationSMSSentDescription")]
        AlarmNotificationSMSSent = 14,

        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmNotificationEmailSent", Description = "AlarmNotificationEmailSentDescription")]
        AlarmNotificationEmailSent = 15,

        /// <summary>
        /// Operator has forwarded the alarm to technician
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmForwardCreated", Description = "AlarmForwardCreatedDescription")]
        ForwardCreated = 16,

        /// <summary>
        /// Custom noted is written by operator
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "CustomNote", Description = "CustomNoteDescription")]
        CustomNote = 17,

        /// <summary>
        /// This is the last value, so a new event takes 19.
        /// </summary>
        [Display(ResourceType = typeof(Resources.Alarm), Name = "AlarmNotificationPushSent", Description = "AlarmNotificationPushSentDescription")]
        AlarmNotificationPushSent = 18
    }
}
