/*
 * Attribute that attaches a GeoSCommandIndex value to its target.
 */
using System;
using LanroNor.Enumerators;

namespace LanroNor.Common.Attributes
{
    public class DeviceSettingKey : Attribute
    {
        public GeoSCommandIndex GeoSKeeperCommandIndex { get; set; }
    }
}
