/*
 * Lists the action plan groups. Each member carries a Display attribute whose Name is a key into
 * the ActionPlan resource class, so display text is looked up from resources rather than written
 * in code. Every Name equals its member name, so the resource keys mirror the members.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    public enum ActionPlanGroupType 
    {
        /// <summary>
        /// Values 0 to 13 form one contiguous block. Because each number is explicit, reordering
        /// members keeps the value of every member the same.
        /// </summary>
        [Display(Name = "Searching", ResourceType = typeof(ActionPlan))]
        Searching = 0,

        [Display(Name = "ManualAlarm", ResourceType = typeof(ActionPlan))]
        ManualAlarm = 1,

        [Display(Name = "OutsideSecurityArea", ResourceType = typeof(ActionPlan))]
        OutsideSecurityArea = 2,

        [Display(Name = "NoConnectionToDevice", ResourceType = typeof(ActionPlan))]
        NoConnectionToDevice = 3,

        [Display(Name = "LowBattery", ResourceType = typeof(ActionPlan))]
        LowBattery = 4,

        [Display(Name = "ActiveAlarm", ResourceType = typeof(ActionPlan))]
        ActiveAlarm = 5,

        [Display(Name = "FallDown", ResourceType = typeof(ActionPlan))]
        FallDown = 6,

        [Display(Name = "OverSpeed", ResourceType = typeof(ActionPlan))]
        OverSpeed = 7,

        [Display(Name = "BeaconExit", ResourceType = typeof(ActionPlan))]
        BeaconExit = 8,

        [Display(Name = "Reactivated", ResourceType = typeof(ActionPlan))]
        Reactivated = 9,

        [Display(Name = "DeviceOff", ResourceType = typeof(ActionPlan))]
        DeviceOff = 10,

        [Display(Name = "DeviceOn", ResourceType = typeof(ActionPlan))]
        DeviceOn = 11,

        [Display(Name = "InsideSecurityArea", ResourceType = typeof(ActionPlan))]
        InsideSecurityArea = 12,

        [Display(Name = "BeaconEnter", ResourceType = typeof(ActionPlan))]
        BeaconEnter = 13,

        /// <summary>
        /// A second block runs from 1001 to 1009, leaving a gap after 13. Casting an integer in
        /// that gap to this type still succeeds and yields a value no member defines, because C#
        /// enum casts are unchecked.
        /// </summary>
        [Display(Name = "Safety", ResourceType = typeof(ActionPlan))]
        Safety = 1001,

        [Display(Name = "AlarmButton", ResourceType = typeof(ActionPlan))]
        AlarmButton = 1002,

        [Display(Name = "Smoke", ResourceType = typeof(ActionPlan))]
        Smoke = 1003,

        [Display(Name = "Door", ResourceType = typeof(ActionPlan))]
        Door = 1004,

        [Display(Name = "Fire", ResourceType = typeof(ActionPlan))]
        Fire = 1005,

        [Display(Name = "Bed", ResourceType = typeof(ActionPlan))]
        Bed = 1006,

        [Display(Name = "Fall", ResourceType = typeof(ActionPlan))]
        Fall = 1007,

        [Display(Name = "Enuresis", ResourceType = typeof(ActionPlan))]
        Enuresis = 1008,

        [Display(Name = "Epilepsy", ResourceType = typeof(ActionPlan))]
        Epilepsy = 1009
    }
}
