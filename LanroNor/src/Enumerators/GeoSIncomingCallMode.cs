/*
 * Lists four modes for incoming calls, valued 0 to 3 with AllAuto as the default. Each is labelled
 * through a Display attribute keyed into the GeoSKeeper resources by a name equal to the member's
 * own.
 */
using System.ComponentModel.DataAnnotations;
using Resource = LanroNor.Common.Resources.GeoSKeeper;

namespace LanroNor.Enumerators
{
    public enum GeoSIncomingCallMode
    {
        [Display(ResourceType = typeof(Resource), Name = "AllAuto")]
        AllAuto = 0,
        [Display(ResourceType = typeof(Resource), Name = "OnlyAuthorizedAuto")]
        OnlyAuthorizedAuto,
        [Display(ResourceType = typeof(Resource), Name = "Manual")]
        Manual,
        [Display(ResourceType = typeof(Resource), Name = "Quiet")]
        Quiet
    }
}
