/*
 * Attribute holding a geofence shape list, a geofence count and an on-device flag.
 */
using System;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.Attributes
{
    public class DeviceTypeDefinitionAttribute : Attribute
    {
        public DeviceTypeDefinitionAttribute(params GeoFenceShape[] shapes)
        {
            // An explicit null becomes an empty array, so the shape list starts non-null.
            GeoFenceShapes = shapes ?? new GeoFenceShape[0];
        }
        public bool GeoFenceOnDevice { get; set; }
        public GeoFenceShape[] GeoFenceShapes { get; set; }
        public int NrOfGeoFences { get; set; }
    }
}
