/*
 * General commands numbered from 1, so value 0 matches none.
 */
namespace LanroNor.Common.Enumerators
{
    public enum SmartSoleG2GeneralCommandType
    {
        Locate = 1,
        Battery = 2,
        Network = 3,
        Reboot = 4,
        Reset = 5,
        TurnOff = 6
    }
}
