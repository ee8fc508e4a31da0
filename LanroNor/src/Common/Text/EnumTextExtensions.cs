using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace LanroNor.Common.Text
{
    public static class EnumTextExtensions
    {
        /// <summary>
        /// The Description of the member's [Display] attribute, read from its resource class when
        /// it has one; null when the member has no [Display] attribute.
        /// </summary>
        public static string GetDisplayDescription(this Enum value)
        {
            return value.GetType().GetField(value.ToString())?.GetCustomAttribute<DisplayAttribute>()?.GetDescription();
        }
    }
}
