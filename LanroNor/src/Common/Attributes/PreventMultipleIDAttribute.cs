/*
 * Marker attribute with no members, so only its presence can be read.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class PreventMultipleIDAttribute : Attribute
    {
    }
}
