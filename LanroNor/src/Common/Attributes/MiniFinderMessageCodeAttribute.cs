/*
 * Attribute pairing a message code string with an IsGprsSetting flag.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class MiniFinderMessageCodeAttribute : Attribute
    {
        public string Code { get; set; }
        public bool IsGprsSetting { get; set; }
    }
}
