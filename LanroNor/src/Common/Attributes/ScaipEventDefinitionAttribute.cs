/*
 * Attribute holding a single IsErrand flag, set as a named property.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class ScaipEventDefinitionAttribute : Attribute
    {
        public bool IsErrand { get; set; }
    }
}
