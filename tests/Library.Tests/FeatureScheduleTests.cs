/*
 * Checks the feature sets given per package and the AlarmRecipientScheduleDTO.IsValidForTime rule.
 * A schedule matches when the weekday of the time is among DaysOfWeek and its time of day lies
 * between the times of day of StartDate and EndDate; the dates themselves play no part. The Monday
 * helper builds every time on the same Monday, so AddDays reaches the other weekdays.
 */
using System;
using System.Linq;
using LanroNor.Common;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// Features by package and the schedule rule (14 December 2026 is a Monday).
    /// </summary>
    public class FeatureScheduleTests
    {
        private static DateTime Monday(int hour, int minute = 0) => new DateTime(2026, 12, 14, hour, minute, 0);

        [Fact]
        public void PackagesGiveFeaturesAndSchedulesHoldTheirDaysAndHours()
        {
            // Items lists every flag in a package's set, including None, so Lite has nothing but
            // None.
            Assert.Equal(new[] { Features.None, Features.ReportingTool, Features.MobileAppAsDevice, Features.StandardReports, Features.MultipleDepartments },
                FeatureExtensions.FeaturesByPackage[Package.Basic].Items());
            Assert.Equal(new[] { Features.None }, FeatureExtensions.FeaturesByPackage[Package.Lite].Items());
            Assert.Equal(10, FeatureExtensions.AllItems().Count());

            var day = new AlarmRecipientScheduleDTO { DaysOfWeek = WeekDay.Monday | WeekDay.Wednesday, StartDate = Monday(8), EndDate = Monday(17) };
            Assert.True(day.IsValidForTime(Monday(12)));
            Assert.True(day.IsValidForTime(Monday(12).AddDays(2)));
            Assert.False(day.IsValidForTime(Monday(12).AddDays(1)));
            // One minute past the end hour no longer matches, so the window closes at the end
            // time.
            Assert.False(day.IsValidForTime(Monday(17, 1)));
        }

        [Fact]
        public void NightSpansMidnightAndNoDaysMatchNothing()
        {
            // A start later than the end is read as a window that runs across midnight.
            var night = new AlarmRecipientScheduleDTO { DaysOfWeek = WeekDay.All, StartDate = Monday(22), EndDate = Monday(6) };
            Assert.True(night.IsValidForTime(Monday(23, 30)) && night.IsValidForTime(Monday(5)));
            Assert.False(night.IsValidForTime(Monday(12)));
            // WeekDay.None matches no time, even one inside the hours.
            Assert.False(new AlarmRecipientScheduleDTO { DaysOfWeek = WeekDay.None, StartDate = Monday(0), EndDate = Monday(23) }.IsValidForTime(Monday(12)));
            Assert.True(new AlarmRecipientScheduleDTO { DaysOfWeek = WeekDay.Sunday, StartDate = Monday(0), EndDate = Monday(23) }.IsValidForTime(Monday(12).AddDays(6)));
        }
    }
}
