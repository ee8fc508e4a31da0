/*
 * Feeds raw device lines to the two string parsers, ToMiniFinderCommand and ToNanoCommand, and
 * checks which command type each line yields and the fields read from it. The character after the
 * leading ! selects the command, and the comma-separated fields that follow fill its typed
 * properties. Unknown selectors and lines with too few fields give a command whose Code is
 * Unknown, while lines that break the ! ... ; framing throw BravanexRuleViolationException. Both
 * parsers share the data-line format held in DataLine.
 */
using System;
using LanroNor.Common;
using LanroNor.Common.Exceptions;
using LanroNor.Common.Extensions;
using LanroNor.Enumerators;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// MiniFinder and Nano device messages.
    /// </summary>
    public class DeviceMessageTests
    {
        /// <summary>
        /// Fields after D: a date read day first, then month, then two-digit year; time; latitude;
        /// longitude; speed; course; an unchecked field; altitude; battery; satellites in use;
        /// satellites in view.
        /// </summary>
        private const string DataLine = "!D,14/12/26,10:20:30,59.3293,18.0686,12.5,270,00,30,85,7,9;";

        [Fact]
        public void MiniFinderMessagesParseIntoTheirCommands()
        {
            Assert.Equal("123456789012345", Assert.IsType<MiniFinderGSNCommand>("!1,123456789012345;".ToMiniFinderCommand()).IMEI);
            Assert.True(Assert.IsType<MiniFinderConfirmCommand>("!3,OK;".ToMiniFinderCommand()).Success);

            var status = Assert.IsType<MiniFinderStatusCommand>("!4,5,111,222,333,-3.5,80,1,10M,5;".ToMiniFinderCommand());
            // The time zone field -3.5 comes out as the whole number -3; the two fields after it
            // are the overspeed and movement alarms.
            Assert.Equal((5, "111", "333", -3, 80, 1), (status.DataTransmissionInterval, status.AuthorizePhoneNumber1, status.AuthorizePhoneNumber3, status.TimeZone, status.OverSpeedAlarm, status.MovementAlarm));
            // The vibration field 10M splits into the number 10 and a unit letter, and
            // GetTimeString gives that letter back.
            Assert.Equal((10, MiniFinderTimeUnit.Minutes, "M"), (status.VibrationAlarm.Interval, status.VibrationAlarm.Unit, status.VibrationAlarm.GetTimeString()));
            Assert.Equal((true, false, true, false), (status.AGPS, status.ListenIn, status.CellLocation, status.Reboot));

            var beat = Assert.IsType<MiniFinderHeartBeatCommand>("!5,20,A;".ToMiniFinderCommand());
            Assert.Equal((20, "A"), (beat.CSQ, beat.GPSStatus));

            var data = Assert.IsType<MiniFinderDataCommand>(DataLine.ToMiniFinderCommand());
            Assert.Equal(new DateTime(2026, 12, 14, 10, 20, 30), data.Date);
            Assert.Equal((59.3293, 18.0686, 30.0, 12.5, 270.0), (data.Position.Latitude, data.Position.Longitude, data.Position.Altitude, data.Position.Speed, data.Position.Course));
            Assert.Equal((85, 7, 9), (data.Battery, data.SatellitesInUse, data.SatellitesInView));

            var ok = Assert.IsType<MiniFinderFWUpdateResultCommand>("!8,1,2,ok;".ToMiniFinderCommand());
            Assert.Equal((true, MiniFinderMessageCode.FirmwareUpdateOK), (ok.Success, ok.Code));
            // Only a lowercase ok counts as success; the uppercase OK gives FirmwareUpdateError.
            Assert.Equal(MiniFinderMessageCode.FirmwareUpdateError, "!8,1,2,OK;".ToMiniFinderCommand().Code);
        }

        [Fact]
        public void NanoMessagesParseIntoTheirCommands()
        {
            var data = Assert.IsType<NanoDataCommand>(DataLine.ToNanoCommand());
            Assert.Equal((59.3293, 85), (data.Position.Latitude, data.Battery));
            var status = Assert.IsType<NanoStatusCommand>("!4,5,1,2,3,1,80,1,30S,7F;".ToNanoCommand());
            Assert.True(status.AGPS && status.FallDetection && status.Reboot);
            Assert.Equal(NanoTimeUnit.Seconds, status.VibrationAlarm.Unit);
            // On the Nano side the firmware result uses selector 9, and fail gives
            // FirmwareUpdateError.
            Assert.Equal(NanoMessageCode.FirmwareUpdateError, "!9,1,2,fail;".ToNanoCommand().Code);
            Assert.Equal(NanoMessageCode.Unknown, "!Z,1;".ToNanoCommand().Code);
        }

        [Fact]
        public void UnknownOrShortMessagesGiveUnknownAndBadFramingThrows()
        {
            // Each of these lines is well framed but has an unknown selector or too few fields for
            // its command, so parsing gives Unknown instead of throwing.
            foreach (var line in new[] { "!Z,1;", "!1;", "!4,1,2;", "!D,1,2,3;", "!8,1;" })
                Assert.Equal(MiniFinderMessageCode.Unknown, line.ToMiniFinderCommand().Code);
            // Null, a bare !, a missing leading ! and a missing closing ; all break the framing
            // and throw in both parsers.
            foreach (var line in new[] { null, "!", "1,2;", "!1,2" })
            {
                Assert.Throws<BravanexRuleViolationException>(() => line.ToMiniFinderCommand());
                Assert.Throws<BravanexRuleViolationException>(() => line.ToNanoCommand());
            }
            // A flags field that cannot be read as a number escapes as FormatException rather than
            // giving Unknown.
            Assert.Throws<FormatException>(() => "!4,5,1,2,3,1,80,1,10M,XZ;".ToMiniFinderCommand());
        }

        [Fact]
        public void VibrationSettingsFallBackToZeroSeconds()
        {
            // A value with no unit letter falls back to 0 seconds rather than throwing.
            var none = MiniFinderVibrationAlarmSettings.ToVibrationAlarmSettings("5");
            Assert.Equal((0, MiniFinderTimeUnit.Seconds), (none.Interval, none.Unit));
            Assert.Equal("H", NanoVibrationAlarmSettings.ToVibrationAlarmSettings("2H").GetTimeString());
        }
    }
}
