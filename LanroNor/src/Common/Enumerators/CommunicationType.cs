/*
 * Kinds of logged communication, with MessageReceived as the zero default.
 */
namespace LanroNor.Common.Enumerators
{
    public enum CommunicationType
    {
        MessageReceived = 0,
        UnknownDevice = 1,
        MessageSent = 2
    }
}
