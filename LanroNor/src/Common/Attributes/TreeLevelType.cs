/*
 * Field-only attribute that records a Type in a public field.
 */
using System;

namespace LanroNor.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class TreeLevelType : Attribute
    {
        public Type ValueType;
    }
}
