/*
 * Uses the same command numbers as GeoSCommandIndex, plus GOSETUP at 0. So SETGSM is 1 in both
 * enums, and P_AREA_2 lines up with PAREA11 at 14.
 */
namespace LanroNor.Enumerators {
    public enum GeoSCommandType {
        GOSETUP = 0,
        SETGSM,
        SETEMCAL,
        SETLOWBT,
        SETPRON,
        SETPROFF,
        SETEMMSG,
        SETMEMO1,
        SETMEMO2,
        SETMEMO3,
        SETINCAL,
        GPSSET,
        WEBSET,
        P_AREA_1,
        P_AREA_2,
        FWUPDATE
    }
}
