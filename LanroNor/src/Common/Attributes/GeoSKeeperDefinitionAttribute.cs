/*
 * Attribute giving its target a name, a display name and an IsErrand flag.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class GeoSKeeperDefinitionAttribute : Attribute
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool IsErrand { get; set; }
    }
}
