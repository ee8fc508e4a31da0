/*
 * Attribute holding one Name string, set as a named property.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class ActiveMessageEventAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
