/*
 * Lists log entry kinds with GEOLOG_UNKNOWN at 0, so a default-initialized value reads as unknown;
 * the rest run from 1 to 16.
 */
namespace LanroNor.Enumerators
{
    public enum GeoSKeeperGeoLogType
    {
        GEOLOG_UNKNOWN = 0,
        NOGPS1,
        NOGPS2,
        GPSACP,
        PWROFF,
        PWRON,
        CHRGOT,
        QGPRS,
        QGPRSE,
        POWRON,
        CHRGIN,
        RSTATC,
        NOGPS1E,
        NOGPS2E,
        LOWBAT,
        QSME1,
        QSMS8
    }
}
