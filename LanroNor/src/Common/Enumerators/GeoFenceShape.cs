/*
 * Geofence shapes, labelled from the GeoFence resource. DeviceType definitions list which of these
 * each device type supports.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// Polygon is 0, so an unset shape reads as Polygon.
    /// </summary>
    public enum GeoFenceShape
    {
        [Display(ResourceType = typeof(GeoFence), Name = "ShapePolygon")]
        Polygon = 0,

        [Display(ResourceType = typeof(GeoFence), Name = "ShapeCircle")]
        Circle = 1,

        [Display(ResourceType = typeof(GeoFence), Name = "ShapeHexagon")]
        Hexagon = 2,

        [Display(ResourceType = typeof(GeoFence), Name = "ShapeRectangle")]
        Rectangle = 3
    }
}
