/*
 * Two packet kinds: GPRMC is 0 and so the default, and GPSACP is 1.
 */
namespace LanroNor.Enumerators
{
    public enum GeoSKeeperPacketType
    {
        GPRMC = 0,
        GPSACP
    }
}
