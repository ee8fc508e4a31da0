/*
 * Lists every action plan step as a numbered enum member. Each member carries a localized display
 * name from the ActionPlan resources and an ActionPlanTypeDefinition. That definition places the
 * step in an ActionPlanGroupType and names up to four resource keys for its action texts. Most
 * groups run through the same four stages: Received, Accepted, ManageYourself and AtCarrier. The
 * Searching group has only two steps. Values 0 to 53 hold the older groups and 1001 to 1036 a
 * second block, leaving 54 to 1000 unassigned, and several groups point at the same text keys, so
 * one resource edit can reach many steps.
 */
#region

using LanroNor.Common.Attributes;
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

#endregion

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    ///     This Enum is DB parameter do NOT delete definitions but if needed mark them as Obsolete
    /// </summary>
    public enum ActionPlanType
    {
        /// <summary>
        /// With ResourceType set, DataAnnotations reads the display name from the static ActionPlan
        /// resource property called AHeadOfSearch, not from the member name. This member and
        /// SearchStarted are the only Searching steps, with no Accepted, ManageYourself or
        /// AtCarrier counterparts. Value 0 is also default(ActionPlanType), so a field of this type
        /// that was never assigned reads as this step.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AHeadOfSearch")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Searching, ActionText1 = "AheadOfSearchText1",
            ActionText2 = "AheadOfSearchText2")]
        AHeadOfSearch = 0,

        /// <summary>
        /// Second and last Searching step. Across the enum a step names between zero and four text
        /// keys, and they are always filled from ActionText1 upward with none skipped. Here
        /// ActionText1 and ActionText2 are set.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "SearchStarted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Searching, ActionText1 = "SearchStartedText1",
            ActionText2 = "SearchStartedText2")]
        SearchStarted = 1,

        /// <summary>
        /// This is the only member whose definition sets a GroupType but no ActionText property at
        /// all. Its display name key AlarmReceived is shared by every Received stage in the enum.
        /// The label alone therefore can't tell the groups apart; the GroupType in the definition
        /// does.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.ManualAlarm)]
        ManualAlarmReceived = 2,

        /// <summary>
        /// ManualAlarm has Received, Accepted and ManageYourself at 2, 3 and 4, but its AtCarrier
        /// step is 17, declared further down. For the five groups numbered 2 to 16, the stage can't
        /// be read from the value by a fixed offset. For example, ManualAlarm runs 2, 3, 4, 17
        /// while OutsideSecurityArea runs 5, 6, 7, 18.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.ManualAlarm, ActionText1 = "ManualAlarmAcceptedText1",
            ActionText2 = "ManualAlarmAcceptedText2")]
        ManualAlarmAccepted = 3,

        /// <summary>
        /// ManageYourself steps in the 2 to 16 range name three text keys, except
        /// NoConnectionToDevice and LowBattery, which name four. The display name key
        /// AlarmManageYourself is the same for every group.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.ManualAlarm, ActionText1 = "ManualAlarmManageText1",
            ActionText2 = "ManualAlarmManageText2", ActionText3 = "ManualAlarmManageText3")]
        ManualAlarmManageYourself = 4,

        /// <summary>
        /// OutsideSecurityArea holds 5, 6 and 7, with AtCarrier at 18. Its text keys use the prefix
        /// OutsideArea rather than the member name, so a key can't be assembled from the member
        /// name. OutsideSecurityAreaAlarmReceived, for instance, maps to OutsideAreaReceivedText1.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.OutsideSecurityArea,
            ActionText1 = "OutsideAreaReceivedText1", ActionText2 = "OutsideAreaReceivedText2")]
        OutsideSecurityAreaAlarmReceived = 5,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.OutsideSecurityArea,
            ActionText1 = "OutsideAreaAcceptedText1", ActionText2 = "OutsideAreaAcceptedText2")]
        OutsideSecurityAreaAlarmAccepted = 6,

        /// <summary>
        /// Third stage of OutsideSecurityArea, with three keys, OutsideAreaManageText1 to
        /// OutsideAreaManageText3.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.OutsideSecurityArea,
            ActionText1 = "OutsideAreaManageText1", ActionText2 = "OutsideAreaManageText2",
            ActionText3 = "OutsideAreaManageText3")]
        OutsideSecurityAreaAlarmManageYourself = 7,

        /// <summary>
        /// NoConnectionToDevice holds 8, 9 and 10, with AtCarrier at 19. Its keys are prefixed
        /// NoConnection, again shorter than the member name.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.NoConnectionToDevice,
            ActionText1 = "NoConnectionReceivedText1", ActionText2 = "NoConnectionReceivedText2")]
        NoConnectionToDeviceAlarmReceived = 8,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.NoConnectionToDevice,
            ActionText1 = "NoConnectionAcceptedText1", ActionText2 = "NoConnectionAcceptedText2")]
        NoConnectionToDeviceAlarmAccepted = 9,

        /// <summary>
        /// One of only two steps that set ActionText4; the other is LowBatteryAlarmManageYourself
        /// at 13. Anything that walks the action texts must reach ActionText4 to show all of this
        /// step's texts.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.NoConnectionToDevice,
            ActionText1 = "NoConnectionManageText1", ActionText2 = "NoConnectionManageText2",
            ActionText3 = "NoConnectionManageText3", ActionText4 = "NoConnectionManageText4")]
        NoConnectionToDeviceAlarmManageYourself = 10,

        /// <summary>
        /// LowBattery holds 11, 12 and 13, with AtCarrier at 20. Like the other early groups, it
        /// gets two text keys for Received and two for Accepted.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.LowBattery, ActionText1 = "LowBatteryReceivedText1",
            ActionText2 = "LowBatteryReceivedText2")]
        LowBatteryAlarmReceived = 11,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.LowBattery, ActionText1 = "LowBatteryAcceptedText1",
            ActionText2 = "LowBatteryAcceptedText2")]
        LowBatteryAlarmAccepted = 12,

        /// <summary>
        /// The four LowBatteryManageText keys here match the four NoConnection keys at 10. All
        /// other ManageYourself steps name three keys or fewer.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.LowBattery, ActionText1 = "LowBatteryManageText1",
            ActionText2 = "LowBatteryManageText2", ActionText3 = "LowBatteryManageText3",
            ActionText4 = "LowBatteryManageText4")]
        LowBatteryAlarmManageYourself = 13,

        /// <summary>
        /// ActiveAlarm holds 14, 15 and 16, with AtCarrier at 21. Its ActiveAlarm-prefixed text
        /// keys are also named by ManualAlarmAtCarrier and by every group from 1001 onward.
        /// Changing these resource strings therefore changes what those steps show as well.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.ActiveAlarm,
            ActionText1 = "ActiveAlarmReceivedText1", ActionText2 = "ActiveAlarmReceivedText2")]
        ActiveAlarmReceived = 14,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.ActiveAlarm, ActionText1 = "ActiveAlarmAcceptedText1",
            ActionText2 = "ActiveAlarmAcceptedText2")]
        ActiveAlarmAccepted = 15,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.ActiveAlarm, ActionText1 = "ActiveAlarmManageText1",
            ActionText2 = "ActiveAlarmManageText2", ActionText3 = "ActiveAlarmManageText3")]
        ActiveAlarmManageYourself = 16,

        /// <summary>
        /// The AtCarrier steps of the first five groups sit together at 17 to 21, one per group, in
        /// the order the groups were declared. ManualAlarm is 17, OutsideSecurityArea 18,
        /// NoConnectionToDevice 19, LowBattery 20 and ActiveAlarm 21. This step's single key is
        /// ActiveAlarmAtCarrierText1, the same key that ActiveAlarmAtCarrier uses at 21.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.ManualAlarm, ActionText1 = "ActiveAlarmAtCarrierText1")]
        ManualAlarmAtCarrier = 17,

        /// <summary>
        /// AtCarrier for OutsideSecurityArea. Every AtCarrier member in the enum names exactly one
        /// text key, ActionText1.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.OutsideSecurityArea,
            ActionText1 = "OutsideAreaAtCarrierText1")]
        OutsideSecurityAreaAlarmAtCarrier = 18,

        /// <summary>
        /// AtCarrier for NoConnectionToDevice, value 19 in the run from 17 to 21.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.NoConnectionToDevice,
            ActionText1 = "NoConnectionAtCarrierText1")]
        NoConnectionToDeviceAlarmAtCarrier = 19,

        /// <summary>
        /// AtCarrier for LowBattery, value 20. Its Received, Accepted and ManageYourself steps are
        /// 11 to 13.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.LowBattery,
            ActionText1 = "LowBatteryAtCarrierText1")]
        LowBatteryAlarmAtCarrier = 20,

        /// <summary>
        /// Last of the 17 to 21 run. From 22 to 53, each group takes four consecutive values in the
        /// order Received, Accepted, ManageYourself, AtCarrier. Within that range the stage follows
        /// (v - 22) % 4. For example, 31 gives 9 % 4 = 1, which is Accepted, and indeed
        /// BeaconExitAlarmAccepted is 31.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.ActiveAlarm,
            ActionText1 = "ActiveAlarmAtCarrierText1")]
        ActiveAlarmAtCarrier = 21,

        #region 02/11/2017 Family over speed alarms, add FallDown alarm types

        /// <summary>
        /// FallDown holds 22 to 25 with FallDown-prefixed keys. It is a different GroupType from
        /// Fall at 1025 to 1028, which borrows the ActiveAlarm keys. The two groups do not share
        /// values or texts.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.FallDown, ActionText1 = "FallDownReceivedText1",
            ActionText2 = "FallDownReceivedText2")]
        FallDownAlarmReceived = 22,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.FallDown, ActionText1 = "FallDownAcceptedText1",
            ActionText2 = "FallDownAcceptedText2")]
        FallDownAlarmAccepted = 23,

        /// <summary>
        /// From 22 to 53, every ManageYourself step names three keys. Here (24 - 22) % 4 = 2, the
        /// ManageYourself position.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.FallDown, ActionText1 = "FallDownManageText1",
            ActionText2 = "FallDownManageText2", ActionText3 = "FallDownManageText3")]
        FallDownAlarmManageYourself = 24,

        /// <summary>
        /// AtCarrier of FallDown at 25, where (25 - 22) % 4 = 3. As throughout the enum, it names a
        /// single text key.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.FallDown,
            ActionText1 = "FallDownAtCarrierText1")]
        FallDownAlarmAtCarrier = 25,

        /// <summary>
        /// OverSpeed holds 26 to 29 in the same four-stage order, with OverSpeed-prefixed keys.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.OverSpeed, ActionText1 = "OverSpeedReceivedText1",
            ActionText2 = "OverSpeedReceivedText2")]
        OverSpeedAlarmReceived = 26,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.OverSpeed, ActionText1 = "OverSpeedAcceptedText1",
            ActionText2 = "OverSpeedAcceptedText2")]
        OverSpeedAlarmAccepted = 27,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.OverSpeed, ActionText1 = "OverSpeedManageText1",
            ActionText2 = "OverSpeedManageText2", ActionText3 = "OverSpeedManageText3")]
        OverSpeedAlarmManageYourself = 28,

        /// <summary>
        /// Closes OverSpeed. The next group, BeaconExit, starts at 30 = 22 + 4 × 2.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.OverSpeed,
            ActionText1 = "OverSpeedAtCarrierText1")]
        OverSpeedAlarmAtCarrier = 29,

        #endregion

        #region Beacon exit alarms

        /// <summary>
        /// BeaconExit holds 30 to 33. BeaconEnter at 50 to 53 is a separate GroupType with its own
        /// BeaconEnter keys, so the enter and exit steps share no values.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.BeaconExit,
            ActionText1 = "BeaconExitReceivedText1",
            ActionText2 = "BeaconExitReceivedText2")]
        BeaconExitAlarmReceived = 30,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.BeaconExit,
            ActionText1 = "BeaconExitAcceptedText1",
            ActionText2 = "BeaconExitAcceptedText2")]
        BeaconExitAlarmAccepted = 31,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.BeaconExit,
            ActionText1 = "BeaconExitManageText1",
            ActionText2 = "BeaconExitManageText2",
            ActionText3 = "BeaconExitManageText3")]
        BeaconExitAlarmManageYourself = 32,

        /// <summary>
        /// AtCarrier of BeaconExit. It names only BeaconExitAtCarrierText1.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.BeaconExit,
            ActionText1 = "BeaconExitAtCarrierText1")]
        BeaconExitAlarmAtCarrier = 33,
        #endregion

        #region Reactivated Alarm
        /// <summary>
        /// Reactivated holds 34 to 37. Its Received step gives (34 - 22) % 4 = 0, as the pattern
        /// expects.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Reactivated,
            ActionText1 = "ReactivatedReceivedText1", ActionText2 = "ReactivatedReceivedText2")]
        ReactivatedAlarmReceived = 34,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Reactivated,
            ActionText1 = "ReactivatedAcceptedText1",
            ActionText2 = "ReactivatedAcceptedText2")]
        ReactivatedAlarmAccepted = 35,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Reactivated,
            ActionText1 = "ReactivatedManageText1",
            ActionText2 = "ReactivatedManageText2",
            ActionText3 = "ReactivatedManageText3")]
        ReactivatedAlarmManageYourself = 36,

        /// <summary>
        /// AtCarrier of Reactivated at 37, the fourth value of its block.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Reactivated,
            ActionText1 = "ReactivatedAtCarrierText1")]
        ReactivatedAlarmAtCarrier = 37,
        #endregion

        #region 19/03/2018 Device off alarm
        /// <summary>
        /// DeviceOff holds 38 to 41 and DeviceOn holds 42 to 45. DeviceOn is a group of its own
        /// with all four stages, not a stage within DeviceOff.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.DeviceOff, ActionText1 = "DeviceOffReceivedText1",
            ActionText2 = "DeviceOffReceivedText2")]
        DeviceOffAlarmReceived = 38,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.DeviceOff, ActionText1 = "DeviceOffAcceptedText1",
            ActionText2 = "DeviceOffAcceptedText2")]
        DeviceOffAlarmAccepted = 39,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.DeviceOff, ActionText1 = "DeviceOffManageText1",
            ActionText2 = "DeviceOffManageText2", ActionText3 = "DeviceOffManageText3")]
        DeviceOffAlarmManageYourself = 40,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.DeviceOff, ActionText1 = "DeviceOffAtCarrierText1")]
        DeviceOffAlarmAtCarrier = 41,

        /// <summary>
        /// First step of DeviceOn at 42. Its keys use the DeviceOn prefix, separate from
        /// DeviceOff's keys.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.DeviceOn, ActionText1 = "DeviceOnReceivedText1",
            ActionText2 = "DeviceOnReceivedText2")]
        DeviceOnAlarmReceived = 42,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.DeviceOn, ActionText1 = "DeviceOnAcceptedText1",
            ActionText2 = "DeviceOnAcceptedText2")]
        DeviceOnAlarmAccepted = 43,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.DeviceOn, ActionText1 = "DeviceOnManageText1",
            ActionText2 = "DeviceOnManageText2", ActionText3 = "DeviceOnManageText3")]
        DeviceOnAlarmManageYourself = 44,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.DeviceOn, ActionText1 = "DeviceOnAtCarrierText1")]
        DeviceOnAlarmAtCarrier = 45,
        #endregion

        #region Beacon and safety box Enter Exit
        /// <summary>
        /// InsideSecurityArea holds 46 to 49 with InsideArea-prefixed keys, mirroring
        /// OutsideSecurityArea's OutsideArea keys. Unlike OutsideSecurityArea, its AtCarrier step
        /// is adjacent at 49 rather than in the 17 to 21 run.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.InsideSecurityArea,
            ActionText1 = "InsideAreaReceivedText1", ActionText2 = "InsideAreaReceivedText2")]
        InsideSecurityAreaAlarmReceived = 46,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.InsideSecurityArea,
            ActionText1 = "InsideAreaAcceptedText1", ActionText2 = "InsideAreaAcceptedText2")]
        InsideSecurityAreaAlarmAccepted = 47,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.InsideSecurityArea,
            ActionText1 = "InsideAreaManageText1", ActionText2 = "InsideAreaManageText2",
            ActionText3 = "InsideAreaManageText3")]
        InsideSecurityAreaAlarmManageYourself = 48,

        /// <summary>
        /// AtCarrier of InsideSecurityArea. Here (49 - 22) % 4 = 3.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.InsideSecurityArea,
            ActionText1 = "InsideAreaAtCarrierText1")]
        InsideSecurityAreaAlarmAtCarrier = 49,
        #endregion

        #region Beacon Enter
        /// <summary>
        /// BeaconEnter holds 50 to 53, the top of the lower block. After 53 the values jump to
        /// 1001, so 54 to 1000 name no member. Casting such a number to ActionPlanType yields an
        /// undefined value, for which Enum.IsDefined returns false.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.BeaconEnter,
            ActionText1 = "BeaconEnterReceivedText1",
            ActionText2 = "BeaconEnterReceivedText2")]
        BeaconEnterAlarmReceived = 50,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.BeaconEnter,
            ActionText1 = "BeaconEnterAcceptedText1",
            ActionText2 = "BeaconEnterAcceptedText2")]
        BeaconEnterAlarmAccepted = 51,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.BeaconEnter,
            ActionText1 = "BeaconEnterManageText1",
            ActionText2 = "BeaconEnterManageText2",
            ActionText3 = "BeaconEnterManageText3")]
        BeaconEnterAlarmManageYourself = 52,

        /// <summary>
        /// Highest value below the gap. Here (53 - 22) % 4 = 31 % 4 = 3, which is AtCarrier.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.BeaconEnter,
            ActionText1 = "BeaconEnterAtCarrierText1")]
        BeaconEnterAlarmAtCarrier = 53,

        #endregion
        #region 04/06/2020 Health Alarms Main Group
        /// <summary>
        /// From 1001, each group again takes four consecutive values: Received, Accepted,
        /// ManageYourself, AtCarrier. Group index k occupies 1001 + 4k to 1004 + 4k, with Safety as
        /// k = 0. This block points at ActiveAlarm text keys rather than keys of its own.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Safety, ActionText1 = "ActiveAlarmReceivedText1")]
        SafetyAlarmReceived = 1001,

        /// <summary>
        /// This block's steps name fewer keys than the ActiveAlarm steps whose keys they borrow.
        /// Received has only ActiveAlarmReceivedText1, where ActiveAlarmReceived at 14 has two
        /// keys.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Safety, ActionText1 = "ActiveAlarmAcceptedText1",
             ActionText2 = "ActiveAlarmAcceptedText2")]
        SafetyAlarmAccepted = 1002,

        /// <summary>
        /// ManageYourself here names two keys, while ActiveAlarmManageYourself at 16 names three.
        /// The same two-key pattern repeats for every group from 1001 to 1036.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Safety, ActionText1 = "ActiveAlarmManageText1",
             ActionText2 = "ActiveAlarmManageText2")]
        SafetyAlarmManageYourself = 1003,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Safety, ActionText1 = "ActiveAlarmAtCarrierText1")]
        SafetyAlarmAtCarrier = 1004,

        /// <summary>
        /// AlarmButton is k = 1, spanning 1005 to 1008.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.AlarmButton, ActionText1 = "ActiveAlarmReceivedText1")]
        AlarmButtonAlarmReceived = 1005,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.AlarmButton, ActionText1 = "ActiveAlarmAcceptedText1",
             ActionText2 = "ActiveAlarmAcceptedText2")]
        AlarmButtonAlarmAccepted = 1006,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.AlarmButton, ActionText1 = "ActiveAlarmManageText1",
             ActionText2 = "ActiveAlarmManageText2")]
        AlarmButtonAlarmManageYourself = 1007,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.AlarmButton, ActionText1 = "ActiveAlarmAtCarrierText1")]
        AlarmButtonAlarmAtCarrier = 1008,

        /// <summary>
        /// Smoke is k = 2, spanning 1009 to 1012, with the same four borrowed ActiveAlarm keys as
        /// Safety.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Smoke, ActionText1 = "ActiveAlarmReceivedText1")]
        SmokeAlarmReceived = 1009,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Smoke, ActionText1 = "ActiveAlarmAcceptedText1",
             ActionText2 = "ActiveAlarmAcceptedText2")]
        SmokeAlarmAccepted = 1010,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Smoke, ActionText1 = "ActiveAlarmManageText1",
             ActionText2 = "ActiveAlarmManageText2")]
        SmokeAlarmManageYourself = 1011,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Smoke, ActionText1 = "ActiveAlarmAtCarrierText1")]
        SmokeAlarmAtCarrier = 1012,

        /// <summary>
        /// Door is k = 3, spanning 1013 to 1016.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Door, ActionText1 = "ActiveAlarmReceivedText1")]
        DoorAlarmReceived = 1013,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Door, ActionText1 = "ActiveAlarmAcceptedText1",
             ActionText2 = "ActiveAlarmAcceptedText2")]
        DoorAlarmAccepted = 1014,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Door, ActionText1 = "ActiveAlarmManageText1",
             ActionText2 = "ActiveAlarmManageText2")]
        DoorAlarmManageYourself = 1015,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Door, ActionText1 = "ActiveAlarmAtCarrierText1")]
        DoorAlarmAtCarrier = 1016,

        /// <summary>
        /// Fire is k = 4, spanning 1017 to 1020.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Fire, ActionText1 = "ActiveAlarmReceivedText1")]
        FireAlarmReceived = 1017,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Fire, ActionText1 = "ActiveAlarmAcceptedText1",
             ActionText2 = "ActiveAlarmAcceptedText2")]
        FireAlarmAccepted = 1018,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Fire, ActionText1 = "ActiveAlarmManageText1",
             ActionText2 = "ActiveAlarmManageText2")]
        FireAlarmManageYourself = 1019,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Fire, ActionText1 = "ActiveAlarmAtCarrierText1")]
        FireAlarmAtCarrier = 1020,

        /// <summary>
        /// Bed is k = 5, spanning 1021 to 1024.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Bed, ActionText1 = "ActiveAlarmReceivedText1")]
        BedAlarmReceived = 1021,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Bed, ActionText1 = "ActiveAlarmAcceptedText1",
             ActionText2 = "ActiveAlarmAcceptedText2")]
        BedAlarmAccepted = 1022,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Bed, ActionText1 = "ActiveAlarmManageText1",
             ActionText2 = "ActiveAlarmManageText2")]
        BedAlarmManageYourself = 1023,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Bed, ActionText1 = "ActiveAlarmAtCarrierText1")]
        BedAlarmAtCarrier = 1024,

        /// <summary>
        /// Fall is k = 6, spanning 1025 to 1028. It is a GroupType separate from FallDown at 22 to
        /// 25.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Fall, ActionText1 = "ActiveAlarmReceivedText1")]
        FallAlarmReceived = 1025,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Fall, ActionText1 = "ActiveAlarmAcceptedText1",
             ActionText2 = "ActiveAlarmAcceptedText2")]
        FallAlarmAccepted = 1026,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Fall, ActionText1 = "ActiveAlarmManageText1",
             ActionText2 = "ActiveAlarmManageText2")]
        FallAlarmManageYourself = 1027,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Fall, ActionText1 = "ActiveAlarmAtCarrierText1")]
        FallAlarmAtCarrier = 1028,

        /// <summary>
        /// Enuresis is k = 7, spanning 1029 to 1032.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Enuresis, ActionText1 = "ActiveAlarmReceivedText1")]
        EnuresisAlarmReceived = 1029,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Enuresis, ActionText1 = "ActiveAlarmAcceptedText1",
             ActionText2 = "ActiveAlarmAcceptedText2")]
        EnuresisAlarmAccepted = 1030,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Enuresis, ActionText1 = "ActiveAlarmManageText1",
             ActionText2 = "ActiveAlarmManageText2")]
        EnuresisAlarmManageYourself = 1031,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Enuresis, ActionText1 = "ActiveAlarmAtCarrierText1")]
        EnuresisAlarmAtCarrier = 1032,

        /// <summary>
        /// Epilepsy is k = 8, spanning 1001 + 32 = 1033 to 1036.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmReceived")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Epilepsy, ActionText1 = "ActiveAlarmReceivedText1")]
        EpilepsyAlarmReceived = 1033,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAccepted")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Epilepsy, ActionText1 = "ActiveAlarmAcceptedText1",
             ActionText2 = "ActiveAlarmAcceptedText2")]
        EpilepsyAlarmAccepted = 1034,

        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmManageYourself")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Epilepsy, ActionText1 = "ActiveAlarmManageText1",
             ActionText2 = "ActiveAlarmManageText2")]
        EpilepsyAlarmManageYourself = 1035,

        /// <summary>
        /// Highest value in the enum; a further group in the same pattern would take 1037 to 1040.
        /// Its name differs from the other AtCarrier members, so Enum.Parse with
        /// "EpilepsyAlarmAtCarrier" does not match it. Lookups by name must use
        /// AEpilepsyAlarmAtCarrier exactly as declared.
        /// </summary>
        [Display(ResourceType = typeof(ActionPlan), Name = "AlarmAtCarrier")]
        [ActionPlanTypeDefinition(GroupType = ActionPlanGroupType.Epilepsy, ActionText1 = "ActiveAlarmAtCarrierText1")]
        AEpilepsyAlarmAtCarrier = 1036,


        #endregion
    }
}
