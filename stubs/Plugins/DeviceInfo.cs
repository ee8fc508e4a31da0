// Stand-in for the Xam.Plugin.DeviceInfo package (namespaces Plugin.DeviceInfo and
// Plugin.DeviceInfo.Abstractions), which is not served here: the Android device the app runs on.
using System;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform
    {
        Android,
        iOS,
    }

    public interface IDeviceInfo
    {
        Platform Platform { get; }
        string Model { get; }
        string Version { get; }
        Version VersionNumber { get; }
    }
}

namespace Plugin.DeviceInfo
{
    using Plugin.DeviceInfo.Abstractions;

    public static class CrossDeviceInfo
    {
        public static IDeviceInfo Current { get; } = new AndroidDeviceInfo();
    }

    class AndroidDeviceInfo : IDeviceInfo
    {
        public Platform Platform => Platform.Android;
        public string Model => "Android stand-in";
        public string Version => VersionNumber.ToString();
        public Version VersionNumber { get; } = new Version(8, 1, 0);
    }
}
