/*
 * Numbers device commands from 1 to 15, starting at SETGSM and ending at FWUPDATE.
 */
namespace LanroNor.Enumerators {
    public enum GeoSCommandIndex {
        SETGSM = 1,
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
        PAREA1,
        PAREA11,
        FWUPDATE
    }
}
