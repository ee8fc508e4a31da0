/*
 * Parses GPS text in several layouts: NMEA degree-minute pairs, GPRMC sentences with a checksum,
 * GPSACP packets and GeoLog event packets, plus the date and time formatters. Coordinates are
 * whole degrees plus minutes over 60, with S and W giving negative values. Bad coordinates or
 * checksums throw BravanexRuleViolationException, while a packet's flag fields fall back to false
 * or null.
 */
using System;
using System.Linq;
using LanroNor.Common.Exceptions;
using LanroNor.Common.Extensions;
using LanroNor.Enumerators;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// NMEA coordinates, GPRMC, GPSACP and GeoLog packets, date and time formats.
    /// </summary>
    public class GpsPacketTests
    {
        /// <summary>
        /// Appends the NMEA checksum: the XOR of every character after any leading $, written as
        /// two upper-case hex digits.
        /// </summary>
        private static string WithChecksum(string sentence) =>
            sentence + "*" + sentence.TrimStart('$').Aggregate(0, (x, c) => x ^ c).ToString("X2");

        [Fact]
        public void PacketsGivePositionTimeAndDeviceState()
        {
            var nmea = "5130.50N,00007.50W".FromNMEA0183();
            // 51 + 30.50/60 = 51.508333, and 0 + 7.50/60 = 0.125, made negative by W.
            Assert.Equal((51.508333, -0.125), (Math.Round(nmea.Latitude, 6), nmea.Longitude));

            var rmc = new GPRMCPacket(WithChecksum("GPRMC,122604,A,5241.2627,N,01257.8451,E,27.09,98.83,150716,E,A"));
            // 5241.2627 gives 52 + 41.2627/60 = 52.687712.
            Assert.Equal((52.687712, 12.964085), (Math.Round(rmc.Position.Latitude, 6), Math.Round(rmc.Position.Longitude, 6)));
            Assert.Equal((27.09, 98.83), (Math.Round(rmc.Position.Speed, 2), rmc.Position.Course));
            // The date field is day, month, two-digit year, and status A sets FixStatus.
            Assert.Equal((new DateTime(2016, 7, 15, 12, 26, 4), true), (rmc.DateTime, rmc.FixStatus));

            var acp = new GPSACPPacket("GPSACP,112400.000,5241.2609N,01257.8999E,0.9,35.0,3,118.41,11.09,5.99,150716,07,52.6877,12.9650,0,85,1,1");
            Assert.Equal((52.687682, 12.964998), (Math.Round(acp.Position.Latitude, 6), Math.Round(acp.Position.Longitude, 6)));
            // In this layout the course comes before the speed: 118.41 is the course and 11.09 the
            // speed.
            Assert.Equal((11.09, 118.41), (Math.Round(acp.Position.Speed, 2), Math.Round(acp.Position.Course, 2)));
            Assert.Equal((new DateTime(2016, 7, 15, 11, 24, 0), DateTimeKind.Utc), (acp.DateTime, acp.DateTime.Kind));
            // Fix field 3 gives FixStatus true, the two plain decimals are the average position,
            // and the trailing 85, 1 and 1 give battery, UpToDate and Charging.
            Assert.Equal((85, true, true, 52.6877, 12.9650, (bool?)true), (acp.BatteryLevel, acp.UpToDate, acp.FixStatus, acp.AvgLatitude, acp.AvgLongitude, acp.Charging));

            // With fifteen fields the last one is the firmware, and the CHRGIN type on its own
            // sets Charging.
            var log = new GeoLogPacket("CHRGIN" + string.Concat(Enumerable.Repeat(",", 14)) + "Air_R_2_V_109");
            Assert.Equal((GeoSKeeperGeoLogType.CHRGIN, (bool?)true, "Air_R_2_V_109"), (log.Type, log.Charging, log.Firmware));

            // FormatDate turns ddMMyy into yy-MM-dd, and FormatTime puts colons into hhmmss.fff.
            Assert.Equal(("16-07-15", "11:24:00.000"), ("150716".FormatDate(), "112400.000".FormatTime()));
        }

        [Fact]
        public void FlagsAndFallbacksOfThePackets()
        {
            var acp = new GPSACPPacket("GPSACP,112400.000,5241.2609S,01257.8999W,0.9,35.0,0,118.41,11.09,5.99,150716,07,52.6,12.9,0,85,0,x");
            // Fix 0 and UpToDate 0 read as false, and an unreadable charging field gives null
            // rather than throwing.
            Assert.Equal((false, false, (bool?)null), (acp.FixStatus, acp.UpToDate, acp.Charging));
            Assert.True(acp.Position.Latitude < 0 && acp.Position.Longitude < 0);
            // Status V means no fix.
            Assert.False(new GPRMCPacket(WithChecksum("GPRMC,122604.000,V,5241.2627,N,01257.8451,E,0.0,,150716,,,N")).FixStatus);

            var explicitFlag = new GeoLogPacket("CHRGIN" + string.Concat(Enumerable.Repeat(",x", 25)) + ",0");
            // In the 27-field layout the final 0 sets Charging to false over the CHRGIN type, and
            // no firmware is read.
            Assert.Equal(((bool?)false, null), (explicitFlag.Charging, explicitFlag.Firmware));
            Assert.Equal(((bool?)false), new GeoLogPacket("CHRGOT").Charging);
            // Types with no charging meaning leave Charging null, and unknown types map to
            // GEOLOG_UNKNOWN.
            Assert.Null(new GeoLogPacket("LOWBAT").Charging);
            Assert.Equal(GeoSKeeperGeoLogType.GEOLOG_UNKNOWN, new GeoLogPacket("NOSUCH").Type);
        }

        [Fact]
        public void BadNmeaAndBadChecksumThrow()
        {
            // Covers null, a missing or an extra field, wrong hemisphere letters, minutes of 60,
            // latitude over 90, longitude over 180 and a missing decimal part.
            foreach (var bad in new[] { null, "5130.50N", "5130.50N,00007.50W,1", "5130.50X,00007.50W",
                "5160.00N,00007.50W", "9000.10N,00007.50W", "5130N,00007.50W", "5130.50N,00007.50Q", "5130.50N,18130.00E", "5130.50N,00060.00E" })
                Assert.Throws<BravanexRuleViolationException>(() => bad.FromNMEA0183());
            // The message comes from the Exceptions resource.
            Assert.Equal("Invalid latitude: 9130.50N dd>90", Assert.Throws<BravanexRuleViolationException>(() => "9130.50N,00007.50W".FromNMEA0183()).Message);

            // The sentence is fine apart from its *00 checksum, which does not match.
            Assert.Throws<BravanexRuleViolationException>(() => new GPRMCPacket("$GPRMC,122604.000,A,5241.2627,N,01257.8451,E,27.09,98.83,150716,,,A*00"));
            // Hemisphere letters in fields of their own are not read.
            Assert.Throws<BravanexRuleViolationException>(() => new GPSACPPacket("GPSACP,112400.000,5241.2609,N,01257.8999,E,0,0,11.09,118.41,150716,1,5241.2610,N,01257.9000,E,0,0.0"));
        }
    }
}
