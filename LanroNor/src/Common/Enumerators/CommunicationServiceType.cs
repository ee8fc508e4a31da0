using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// Unknown is 0, so a default or missing value lands on Unknown rather than on a real channel.
    /// </summary>
    public enum CommunicationServiceType
    {
        /// <summary>
        ///     Okänt, kan uppkomma vid failover (tex om Aid är offline) där funktioner returnerar null tex.
        /// </summary>
        [Display(ResourceType = typeof(CommunicationLog), Name = "CommunicationServiceTypeUnknown")]
        Unknown = 0,

        /// <summary>
        /// Each channel has a Display key in the CommunicationLog resources that must exist there.
        /// </summary>
        [Display(ResourceType = typeof(CommunicationLog), Name = "CommunicationServiceTypeGPRS")]
        GPRS = 1,

        [Display(ResourceType = typeof(CommunicationLog), Name = "CommunicationServiceTypeSMS")]
        SMS = 2,
    }
}
