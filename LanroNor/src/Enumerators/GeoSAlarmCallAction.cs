/*
 * Lists the actions for an alarm call. Each Display attribute's Name is a key into the GeoSKeeper
 * resources for a localized label, and CallAndPosition is 0 and so the default value.
 */
using System.ComponentModel.DataAnnotations;
using Resource = LanroNor.Common.Resources.GeoSKeeper;

namespace LanroNor.Enumerators
{
    public enum GeoSAlarmCallAction
    {
        [Display(ResourceType = typeof(Resource), Name = "CallAndPosition")]
        CallAndPosition = 0,
        [Display(ResourceType = typeof(Resource), Name = "CallAndPositionSilent")]
        CallAndPositionSilent,
        [Display(ResourceType = typeof(Resource), Name = "Position")]
        Position
    }
}
