/*
 * Attribute pairing a message code string with an IsGprsSetting flag.
 */
using System;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.Attributes
{
    public class NanoMessageCodeAttribute : Attribute
    {
        public string Code { get; set; }
        public bool IsGprsSetting { get; set; }
    }
}
