/*
 * Checks that the resource-backed texts in the assembly that declares AlarmType can be read. One
 * test reads one enum member's Display name and description, and another compares a default
 * resource class with its _nb counterpart. The broad test walks every type by reflection and reads
 * two things: each DisplayAttribute bound to a ResourceType, and every static string property in
 * LanroNor.Common.Resources. It gathers all failures into one list, so a single run names every
 * broken key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using LanroNor.Common.Enumerators;
using LanroNor.Common.Extensions;
using LanroNor.Common.Resources;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// The texts behind 002's resource classes (LanroNor.Common.Resources, one .resx each).
    /// </summary>
    public class ResourceTests
    {
        [Fact]
        public void EnumDisplayReadsNameAndDescriptionFromResources()
        {
            // DisplayAttribute.GetName and GetDescription resolve through the attribute's
            // ResourceType, so these asserts read the resource texts rather than literals on the
            // attribute.
            var display = typeof(AlarmType).GetField(nameof(AlarmType.BatteryLow)).GetCustomAttribute<DisplayAttribute>();

            Assert.Equal("The battery is draining.", display.GetName());
            Assert.StartsWith("BATTERY ALARM: battery in the central unit", display.GetDescription());
        }

        [Fact]
        public void NbResourcesAreTheirOwnManifestResource()
        {
            // Both properties are read with no culture set, so each resource class must carry its
            // own text and not fall back to the other's.
            Assert.Equal("Alarmknapp", AlarmTypes_nb.AlarmButton);
            Assert.Equal("Alarm button", AlarmTypes.AlarmButton);
        }

        [Fact]
        public void EveryResourceLookupIn002ReturnsText()
        {
            var assembly = typeof(AlarmType).Assembly;
            var missing = new List<string>();
            // Read records a problem instead of asserting, so the loops run to the end; the single
            // Assert.Empty at the bottom then lists every failure at once.
            void Read(string what, Func<string> lookup)
            {
                try
                {
                    // A null and an empty string both count as missing.
                    if (string.IsNullOrEmpty(lookup()))
                        missing.Add(what + ": empty");
                }
                catch (Exception ex)
                {
                    // A lookup that throws, such as a key the resource type does not declare, is
                    // recorded with its exception type and message.
                    missing.Add(what + ": " + ex.GetType().Name + " " + ex.Message);
                }
            }

            int displays = 0;
            foreach (var type in assembly.GetTypes())
            {
                // DeclaredOnly keeps a member inherited by a subclass from being read and counted
                // a second time under that subclass.
                foreach (var member in type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    var display = member.GetCustomAttribute<DisplayAttribute>();
                    // Attributes without a ResourceType hold literal texts and have nothing to
                    // look up.
                    if (display?.ResourceType == null)
                        continue;
                    displays++;
                    string what = type.FullName + "." + member.Name;
                    Read(what + " name", display.GetName);
                    if (display.Description != null)
                        Read(what + " description", display.GetDescription);
                }
            }
            // Every key a resource class declares, including those the code reads directly
            // (Exceptions, GeoSKeeper.GPRMCBadChecksum) and the .nb classes.
            foreach (var type in assembly.GetTypes().Where(t => t.Namespace == "LanroNor.Common.Resources"))
            {
                // Only string properties are read, which leaves out non-string statics on the
                // resource classes such as a ResourceManager or Culture property.
                foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)))
                    Read(type.Name + "." + property.Name, () => (string)property.GetValue(null));
            }

            // The floor of 500 stops the test from passing on an empty list if reflection stopped
            // finding the attributes.
            Assert.True(displays > 500, "Display attributes found: " + displays);
            Assert.Empty(missing);
        }
    }
}
