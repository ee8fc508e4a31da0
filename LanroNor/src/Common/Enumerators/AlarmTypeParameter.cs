/*
 * Lists alarm-type parameters, labelled from the AlarmTypes resource. CommunicationLimit is 1, so
 * a default value of 0 matches no member.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    public enum AlarmTypeParameter
    {
        /// <summary>
        /// Kommunikationsgräns - maxtid mellan kommunikation
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "PropertyCommunicationLimit", Description = "PropertyCommunicationLimitDescription")]
        CommunicationLimit = 1
    }
}
