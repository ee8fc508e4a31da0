using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Resources;

namespace LanroNor.Common.Enumerators
{
    /// <summary>  
    /// Use EmergencyCenter (where alarms can be sent) 
    /// Internal is Bravanex EC where bravanex operators works.
    /// External is Carriers own monitoring center.
    /// </summary>
    public enum AlarmForwardEmergencyCenter
    {

        /// <summary>
        /// Disabled is 0, so a field that is never set means no forwarding.
        /// </summary>
        [Display(Name = "ForwardEmergencyCenterDisabled", ResourceType = typeof(Alarm))]
        Disabled = 0,

        /// <summary>
        /// External is the carrier's own monitoring centre, and Internal is the Bravanex centre, as
        /// the summary above says.
        /// </summary>
        [Display(Name = "ForwardEmergencyCenterExternal", ResourceType = typeof(Alarm))]
        External = 1,

        [Display(Name = "ForwardEmergencyCenterInternal", ResourceType = typeof(Alarm))]
        Internal = 2,
    }
}
