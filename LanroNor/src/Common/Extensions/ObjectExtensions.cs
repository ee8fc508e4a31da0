using LanroNor.Common.Attributes;
using System.Linq;
using System.Reflection;

namespace LanroNor.Common.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Copies each readable property of the source onto the target property with the same
        /// name when that one is writable and takes the value's type; properties marked
        /// [ExcludeFromPropertyUpdate] on either side are skipped.
        /// </summary>
        public static void UpdateFrom<T>(this object target, T source)
        {
            if (target == null || source == null)
            {
                return;
            }

            foreach (var sourceProperty in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.GetCustomAttribute<ExcludeFromPropertyUpdate>() == null))
            {
                var targetProperty = target.GetType().GetProperty(sourceProperty.Name, BindingFlags.Public | BindingFlags.Instance);
                if (targetProperty == null || !targetProperty.CanWrite || targetProperty.GetSetMethod() == null
                    || targetProperty.GetIndexParameters().Length > 0
                    || targetProperty.GetCustomAttribute<ExcludeFromPropertyUpdate>() != null
                    || !targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                {
                    continue;
                }
                targetProperty.SetValue(target, sourceProperty.GetValue(source));
            }
        }
    }
}
