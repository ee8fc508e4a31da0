/*
 * Attribute holding a single IsErrand flag, set as a named property.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class ActiveEventDefinitionAttribute : Attribute
    {
        public bool IsErrand { get; set; }
    }
}
