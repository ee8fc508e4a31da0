/*
 * Maps each subscription package to the feature flags it enables, and lists the individual flags
 * in the Features enum, either all of them or only those set in a given value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanroNor.Common
{
    /// <summary>
    /// Static helpers that read package and feature information; the class keeps no state besides
    /// the lookup table.
    /// </summary>
    public static class FeatureExtensions
    {
        /// <summary>
        /// Lite enables nothing, Basic enables four features, and Skr2020 and Premium each add
        /// alarm response center integration and beacons. Indexing with a package that has no entry
        /// throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<Package, Features> FeaturesByPackage = new Dictionary<Package, Features>
        {
            {Package.Lite, Features.None},
            {Package.Basic, Features.ReportingTool | Features.MobileAppAsDevice | Features.StandardReports | Features.MultipleDepartments},
            {Package.Skr2020, Features.ReportingTool | Features.MobileAppAsDevice | Features.StandardReports | Features.MultipleDepartments | Features.AlarmResponseCenterIntegration | Features.Beacons},
            {Package.Premium, Features.ReportingTool | Features.MobileAppAsDevice | Features.StandardReports | Features.MultipleDepartments | Features.AlarmResponseCenterIntegration | Features.Beacons}
        };

        public static IEnumerable<Features> AllItems() => Enum.GetValues(typeof(Features)).Cast<Features>().ToArray();

        /// <summary>
        /// Returns every enum member that HasFlag reports as set, so a combined member is included
        /// only when all its bits are present. A zero-valued member, if one exists, is always
        /// included.
        /// </summary>
        public static IEnumerable<Features> Items(this Features features) => Enum.GetValues(typeof(Features)).Cast<Features>()
            .Where(f => features.HasFlag(f)).ToArray();
    }
}
