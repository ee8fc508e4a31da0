/*
 * Device setting keys. Its only member, GeoFenceActive, has the value 0.
 */
namespace LanroNor.Common.Enumerators
{
    public enum DeviceSettings
    {
        GeoFenceActive = 0
    }
}
