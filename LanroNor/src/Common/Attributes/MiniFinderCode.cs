/*
 * Declares two attributes that put metadata on enum fields: a command code with a flag, and a
 * name, display name and errand flag used on status values.
 */
using LanroNor.Common.Resources;
using System;
using LanroNor.Enumerators;

namespace LanroNor.Common.Attributes
{
    /// <summary>
    /// Codes need not be unique: "G1" and "REBOOT" each mark two members.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class MiniFinderMessageCodeAttribute : Attribute
    {
        /// <summary>
        /// Minifinder message code.
        /// </summary>
        public string Code { get; set; }

        public bool IsGprsSetting { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MiniFinderDefinitionAttribute : Attribute
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// True for the SOS, over-speed, fall, low-battery and area exit/enter statuses, but false
        /// for the motion and movement alarms.
        /// </summary>
        public bool IsErrand { get; set; }
    }
}
