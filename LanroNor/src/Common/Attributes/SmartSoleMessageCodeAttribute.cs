/*
 * Attribute holding two code strings, Code and CodeAck, for its target.
 */
using System;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.Attributes
{
    public class SmartSoleMessageCodeAttribute : Attribute
    {
        public string Code { get; set; }
        public string CodeAck { get; set; }
    }
}
