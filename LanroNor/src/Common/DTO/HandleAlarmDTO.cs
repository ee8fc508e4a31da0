using LanroNor.Common.Enumerators;
using LanroNor.Common.Extensions;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// Object to open and handle an alarm.
    /// </summary>
    public class HandleAlarmDTO
    {
        /// <summary>
        /// The user who opens the alarm; it must match the alarm given by AlarmId.
        /// </summary>
        public int HandlingUserId { get; set; }

        public int AlarmId { get; set; }

        /// <summary>
        /// Indicates if carrier requires more assistance or not (same as messing or present in Arrived at carrier)
        /// </summary>
        [Display(Name = "BringInCarrier", ResourceType = typeof(Resources.Alarm))]
        public bool BringInCarrier { get; set; }

        /// <summary>
        /// Indicates if assistance differs from provided primary plann
        /// </summary>
        [Display(Name = "ExceptionFromPlan", ResourceType = typeof(Resources.Alarm))]
        public bool ExceptionFromPlan { get; set; }

        /// <summary>
        /// Optional textual information about why more assistance is required or how the situation differ from provided plan
        /// </summary>
        [Display(Name = "MotivateException", ResourceType = typeof(Resources.Alarm))]
        public string MotivateException { get; set; }
    }
}
