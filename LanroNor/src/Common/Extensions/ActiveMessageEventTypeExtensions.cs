using LanroNor.Common.Attributes;
using LanroNor.Enumerators;
using System;
using System.Linq;
using System.Reflection;

namespace LanroNor.Common.Extensions
{
    public static class ActiveMessageEventTypeExtensions
    {
        /// <summary>
        /// Maps a webhook event name such as "setAlarm" to its member through the ActiveMessageEvent
        /// attribute; an unknown name throws ArgumentException.
        /// </summary>
        public static ActiveMessageEventType ParseActiveEventType(this string name)
        {
            var field = typeof(ActiveMessageEventType).GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.GetCustomAttribute<ActiveMessageEventAttribute>()?.Name == name);
            if (field == null)
            {
                throw new ArgumentException("Unknown event type: " + name, nameof(name));
            }
            return (ActiveMessageEventType)field.GetValue(null);
        }
    }
}
