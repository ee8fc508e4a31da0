/*
 * Attribute pairing a code string with an IsErrand flag.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class SmartSoleEventDefinitionAttribute : Attribute
    {
        public string Code { get; set; }
        public bool IsErrand { get; set; }
    }
}
