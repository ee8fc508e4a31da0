/*
 * Sets how an alarm reaches its recipient, with labels from the User resources. Push is 0, so an
 * unset field defaults to push.
 */
using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Resources;

namespace LanroNor.Common.Enumerators
{
    public enum AlarmReceptionType
    {
        [Display(ResourceType = typeof(User), Name = "AlarmReceptionTypePush")]
        Push = 0,

        [Display(ResourceType = typeof(User), Name = "AlarmReceptionTypeSms")]
        Sms = 1,

        [Display(ResourceType = typeof(User), Name = "AlarmReceptionTypeEmail")]
        Email = 2,

        [Display(ResourceType = typeof(User), Name = "AlarmReceptionTypeIntegratedAlarmSystem")]
        IntegratedAlarmSystem = 3
    }
}
