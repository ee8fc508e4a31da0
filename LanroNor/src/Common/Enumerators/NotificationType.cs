/*
 * Notification channels (push, email or SMS), with Push as the zero default.
 */
namespace LanroNor.Common.Enumerators
{
    public enum NotificationType
    {
        Push = 0,
        Email = 1,
        Sms = 2
    }
}
