/*
 * Command kinds for SmartSole generation 2 devices, with Unknown as the zero default.
 */
namespace LanroNor.Common.Enumerators
{
    public enum SmartSoleG2CommandType
    {
        Unknown = 0,
        NetworkConfig = 1,
        FirmwareUpdate = 2,
        ReportMode = 3,
        SleepMode = 4,
        StepCounterEst = 5,
        GeneralCommand = 6,
        Cellular = 7
    }
}
