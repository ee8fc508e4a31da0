/*
 * Carries what a handling user reports on arriving at a carrier for an alarm: extra info, contact
 * and consent flags, and the carrier's condition.
 */
using LanroNor.Common.Enumerators;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// Object to send when Arrived at carrier
    /// </summary>
    public class ArrivedAtCarrierDTO
    {
        public int HandlingUserId { get; set; }

        public int AlarmId { get; set; }

        public string AdditionalInfo { get; set; }

        [Display(Name = "IsContactAccepted", ResourceType = typeof(Resources.Alarm))]
        public bool IsContactAccepted { get; set; }

        /// <summary>
        /// The display name is looked up in the Alarm resources under the key IsConcenting, not
        /// under the property name.
        /// </summary>
        [Display(Name = "IsConcenting", ResourceType = typeof(Resources.Alarm))]
        public bool IsConsenting { get; set; }

        public CarrierHealthCondition Condition { get; set; }
    }
}
