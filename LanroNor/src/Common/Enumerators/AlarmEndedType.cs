/*
 * Explains why an alarm ended. The value 0, AccordingToPlan, is the default.
 */
using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Resources;

namespace LanroNor.Common.Enumerators
{
   public enum AlarmEndedType
    {
        [Display(Name = "AccordingToPlan", ResourceType = typeof(Alarm))]
        AccordingToPlan = 0,

        /// <summary>
        /// The resource keys NoAction and OtherAction differ from the member names.
        /// </summary>
        [Display(Name = "NoAction", ResourceType = typeof(Alarm))]
        NoActionNeeded = 1,

        [Display(Name = "OtherAction", ResourceType = typeof(Alarm))]
        OtherActionNeeded = 2,
    }
}
