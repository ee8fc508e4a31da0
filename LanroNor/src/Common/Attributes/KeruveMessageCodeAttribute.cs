/*
 * Attribute pairing a message code string with a response Type.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class KeruveMessageCodeAttribute : Attribute
    {
        public string Code { get; set; }
        public Type ResponseType { get; set; }
    }
}
