/*
 * Log severities in ascending order, from All at 0 to Error at 4.
 */
namespace LanroNor.Common.Enumerators
{
    public enum LogLevel
    {
        All = 0,
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4
    }
}
