// Stand-in for the Xam.Plugin.Geolocator package (namespaces Plugin.Geolocator and
// Plugin.Geolocator.Abstractions), which is not served here: a device whose position comes from
// the environment variable RENDAVAN_DEVICE_POSITION ("latitude,longitude", invariant culture);
// without it the device has no position source and GetPositionAsync fails.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface IGeolocator
    {
        double DesiredAccuracy { get; set; }
        Task<Position> GetPositionAsync(int timeoutMilliseconds = Timeout.Infinite, CancellationToken? token = null, bool includeHeading = false);
    }
}

namespace Plugin.Geolocator
{
    using Plugin.Geolocator.Abstractions;

    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new DeviceGeolocator();
    }

    class DeviceGeolocator : IGeolocator
    {
        public double DesiredAccuracy { get; set; } = 100;

        public Task<Position> GetPositionAsync(int timeoutMilliseconds = Timeout.Infinite, CancellationToken? token = null, bool includeHeading = false)
        {
            var parts = (Environment.GetEnvironmentVariable("RENDAVAN_DEVICE_POSITION") ?? string.Empty).Split(',');
            if (parts.Length != 2
                || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
            {
                return Task.FromException<Position>(new InvalidOperationException("The device has no position source."));
            }
            return Task.FromResult(new Position { Latitude = latitude, Longitude = longitude });
        }
    }
}
