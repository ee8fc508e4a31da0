/*
 * Health conditions a carrier can be in, each labelled by its Name key from the Carrier resource.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// Calm is 0, so an unset field reads as Calm rather than NotRegistered, which has the value 3.
    /// </summary>
    public enum CarrierHealthCondition
    {
        /// <summary>
        ///     Lugn
        /// </summary>
        [Display(ResourceType = typeof(Carrier), Name = "Calm")]
        Calm = 0,

        /// <summary>
        ///     Orolig
        /// </summary>
        [Display(ResourceType = typeof(Carrier), Name = "Anxious")]
        Anxious = 1,

        /// <summary>
        ///     Sjuk
        /// </summary>
        [Display(ResourceType = typeof(Carrier), Name = "Ill")]
        Ill = 2,

        /// <summary>
        ///     Ej registrerad
        /// </summary>
        [Display(ResourceType = typeof(Carrier), Name = "NotRegistered")]
        NotRegistered = 3
    }
}
