namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// The action-plan steps the app shows a status text for, under the names the app uses. Each
    /// value is that of the same step in ActionPlanType (GeoFence is OutsideSecurityArea and
    /// HeartBeat is NoConnectionToDevice there), so an ActionPlanType id from the server matches.
    /// </summary>
    public enum ActionPlanStatus
    {
        AHeadOfSearch = (int)ActionPlanType.AHeadOfSearch,
        SearchStarted = (int)ActionPlanType.SearchStarted,
        ManualAlarmRecevied = (int)ActionPlanType.ManualAlarmReceived,
        ManualAlarmAccepted = (int)ActionPlanType.ManualAlarmAccepted,
        ManualAlarmManageYourself = (int)ActionPlanType.ManualAlarmManageYourself,
        GeoFenceAlarmRecevied = (int)ActionPlanType.OutsideSecurityAreaAlarmReceived,
        GeoFenceAlarmAccepted = (int)ActionPlanType.OutsideSecurityAreaAlarmAccepted,
        GeoFenceAlarmManageYourself = (int)ActionPlanType.OutsideSecurityAreaAlarmManageYourself,
        HeartBeatAlarmRecevied = (int)ActionPlanType.NoConnectionToDeviceAlarmReceived,
        HeartBeatAlarmAccepted = (int)ActionPlanType.NoConnectionToDeviceAlarmAccepted,
        HeartBeatAlarmManageYourself = (int)ActionPlanType.NoConnectionToDeviceAlarmManageYourself,
        LowBatteryAlarmRecevied = (int)ActionPlanType.LowBatteryAlarmReceived,
        LowBatteryAlarmAccepted = (int)ActionPlanType.LowBatteryAlarmAccepted,
        LowBatteryAlarmManageYourself = (int)ActionPlanType.LowBatteryAlarmManageYourself,
        ActiveAlarmRecevied = (int)ActionPlanType.ActiveAlarmReceived,
        ActiveAlarmAccepted = (int)ActionPlanType.ActiveAlarmAccepted,
        ActiveAlarmManageYourself = (int)ActionPlanType.ActiveAlarmManageYourself
    }
}
