/*
 * Gives the broad category of a recorded activity, with a label taken from the ActivityHistory
 * resources under the member name plus "Display". The member names match the prefixes used by
 * ActivityHistoryActionSubType.
 */
using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Resources;

namespace LanroNor.Common.Enumerators
{
    public enum ActivityHistoryActionType
    {
        /// <summary>
        /// Has no Display attribute, so the default value 0 has no label.
        /// </summary>
        Unknown = 0,

        [Display(ResourceType = typeof(ActivityHistory), Name = "LoginDisplay")]
        Login = 1,

        [Display(ResourceType = typeof(ActivityHistory), Name = "TraceDisplay")]
        Trace = 2,

        [Display(ResourceType = typeof(ActivityHistory), Name = "AlarmDisplay")]
        Alarm = 3,

        [Display(ResourceType = typeof(ActivityHistory), Name = "UserDisplay")]
        User = 4,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CarrierDisplay")]
        Carrier = 5,

        [Display(ResourceType = typeof(ActivityHistory), Name = "DepartmentDisplay")]
        Department = 6,

        [Display(ResourceType = typeof(ActivityHistory), Name = "OperationDisplay")]
        Operation = 7,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CustomerDisplay")]
        Customer = 8,

        [Display(ResourceType = typeof(ActivityHistory), Name = "DeviceDisplay")]
        Device = 9,
    }
}
