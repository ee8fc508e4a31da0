/*
 * Attribute pairing a device key string with a Type value.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class ActiveSettingAttribute : Attribute
    {
        public String DeviceKey { get; set; }

        public Type Type { get; set; }
    }
}
