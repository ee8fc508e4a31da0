/*
 * Treats exactly two device types, DoroCare and Novo, as stationary; every other value returns
 * false.
 */
namespace LanroNor.Common.Enumerators
{
    public static class DeviceTypeExtensions
    {
        public static bool IsStationary(this DeviceType dt)
        {
            return dt == DeviceType.DoroCare || dt == DeviceType.Novo;
        }
    }
}
