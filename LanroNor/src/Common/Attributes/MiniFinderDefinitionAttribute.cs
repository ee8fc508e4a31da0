/*
 * Attribute giving its target a name, a display name and an IsErrand flag, each set as a named
 * property.
 */
using System;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.Attributes
{
    public class MiniFinderDefinitionAttribute : Attribute
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool IsErrand { get; set; }
    }
}
