using System;
using System.Linq;

namespace LanroNor.Common.Attributes
{
    /// <summary>
    /// When updating entities exclude this property from update
    /// </summary>
    public class ExcludeFromPropertyUpdate : Attribute
    {
    }
}
