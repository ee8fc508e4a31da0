/*
 * Defines a bit-flag set of customer features and a separate package enum. Some members carry
 * Display attributes that point at Customer resource keys for a name and description; the others
 * have none.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common
{
    /// <summary>
    /// Flags over long. Each feature is a distinct power of two, so several combine with the |
    /// operator. For example, ReportingTool | Beacons = 1 + 128 = 129, and HasFlag or &amp; tests
    /// whether a feature is included.
    /// </summary>
    [Flags]
    public enum Features : long
    {
        /// <summary>
        /// None is zero and means no features. HasFlag(None) returns true for any value.
        /// </summary>
        None = 0,
        [Display(ResourceType = typeof(Resources.Customer), Name = "FeaturesReportingTool", Description = "FeaturesReportingToolDescription")]
        ReportingTool = 1,
        MobileAppAsDevice = 2,
        [Display(ResourceType = typeof(Resources.Customer), Name = "FeaturesStandardReports", Description = "FeaturesStandardReportsDescription")]
        StandardReports = 4,
        MultipleDepartments = 8,
        GeofenceSchedules = 16,
        AlarmRecipientSchedules = 32,
        AlarmResponseCenterIntegration = 64,
        [Display(ResourceType = typeof(Resources.Customer), Name = "FeaturesBeacons", Description = "FeaturesBeaconsDescription")]
        Beacons = 128,
        [Display(ResourceType = typeof(Resources.Customer), Name = "FeaturesStationaryAlarms", Description = "FeaturesStationaryAlarmsDescription")]
        StationaryAlarms = 256
    }

    /// <summary>
    /// Package values are implicit, so Lite is 0, Legacy 1, Basic 2, Skr2020 3 and Premium 4.
    /// Inserting or reordering members changes these numbers.
    /// </summary>
    public enum Package
    {
        [Display(ResourceType = typeof(Resources.Customer), Name = "FeaturePackageLite", Description = "FeaturePackageLiteDescription")]
        Lite,
        Legacy,
        [Display(ResourceType = typeof(Resources.Customer), Name = "FeaturePackageBasic", Description = "FeaturePackageBasicDescription")]
        Basic,
        [Display(ResourceType = typeof(Resources.Customer), Name = "FeaturePackageSkr2020", Description = "FeaturePackageSkr2020Description")]
        Skr2020,
        Premium
    }
}
