/*
 * Message objects built by ToMiniFinderCommand. The base class carries only the message code and
 * supplies UnknownCommand for messages the parser refuses. Each subclass adds the fields of one
 * message kind, and callers tell them apart by Code or by type. MiniFinderStatusCommand gets its
 * plain fields from the parser and its feature switches from SetF9Parameters, which decodes a hex
 * bit mask. MiniFinderVibrationAlarmSettings turns a number-plus-unit-character string into an
 * interval and a unit.
 */
#region using

using System;
using LanroNor.Enumerators;
using LanroNor.Geo;

#endregion

namespace LanroNor.Common
{
    public class MiniFinderCommand
    {
        #region Properties

        /// <summary>
        /// Each read builds a new instance, so test Code against MiniFinderMessageCode.Unknown
        /// rather than comparing references; changing one result cannot affect another.
        /// </summary>
        public static MiniFinderCommand UnknownCommand
        {
            get { return new MiniFinderCommand() {Code = MiniFinderMessageCode.Unknown}; }
        }

        public MiniFinderMessageCode Code { get; set; }

        #endregion Properties
    }

    public class MiniFinderHeartBeatCommand : MiniFinderCommand
    {
        #region Properties

        public int CSQ { get; set; }
        public string GPSStatus { get; set; }
        #endregion Properties
    }

    public class MiniFinderDataCommand : MiniFinderCommand
    {
        #region Properties

        /// <summary>
        /// The parser sets this to DateTime.MinValue, not null, when the date text does not parse.
        /// </summary>
        public DateTime? Date { get; set; }
        public GeoCoordinate Position { get; set; }
        public string Flags { get; set; }
        public int Battery { get; set; }
        public int SatellitesInUse { get; set; }
        public int SatellitesInView { get; set; }

        #endregion Properties
    }

    public class MiniFinderConfirmCommand : MiniFinderCommand
    {
        #region Properties

        public bool Success { get; set; }

        #endregion Properties
    }
    
    public class MiniFinderFWUpdateResultCommand : MiniFinderCommand
    {
        #region Properties

        public bool Success { get; set; }

        #endregion Properties
    }

    public class MiniFinderGSNCommand : MiniFinderCommand
    {
        #region Properties

        public string IMEI { get; set; }

        #endregion Properties
    }

    public class MiniFinderStatusCommand : MiniFinderCommand
    {
        #region Properties

        public int DataTransmissionInterval { get; set; }
        public string AuthorizePhoneNumber1 { get; set; }
        public string AuthorizePhoneNumber2 { get; set; }
        public string AuthorizePhoneNumber3 { get; set; }
        public int TimeZone { get; set; }
        public int OverSpeedAlarm { get; set; }
        public int MovementAlarm { get; set; }
        public MiniFinderVibrationAlarmSettings VibrationAlarm { get; set; }

        public bool AGPS { get; set; }
        public bool ListenIn { get; set; }
        public bool CellLocation { get; set; }
        public bool LEDLights { get; set; }
        public bool FallDetection { get; set; }
        public bool SleepingMode { get; set; }
        public bool Reboot { get; set; }
        #endregion Properties

        /// <summary>
        /// Reads a hex string as an int and writes it in binary. The digits are reversed so index 0
        /// is the lowest bit, then padded to eight. Example: 5 is 101, padded to 10100000, so AGPS
        /// and CellLocation are true and the rest false. Only bits 0 to 6 are read.
        /// </summary>
        public void SetF9Parameters(string parameters)
        {
            char[] charArray = Convert.ToString(Convert.ToInt32(parameters, 16), 2).ToCharArray();
            Array.Reverse(charArray);
            string s = new string(charArray).PadRight(8, '0');
            AGPS = s.Substring(0, 1) == "1";
            ListenIn = s.Substring(1, 1) == "1";
            CellLocation = s.Substring(2, 1) == "1";
            LEDLights = s.Substring(3, 1) == "1";
            FallDetection = s.Substring(4, 1) == "1";
            SleepingMode = s.Substring(5, 1) == "1";
            Reboot = s.Substring(6, 1) == "1";    
        }
    }

    public class MiniFinderVibrationAlarmSettings
    {
        #region Properties
        public int Interval { get; set; }
        public MiniFinderTimeUnit Unit { get; set; }
        #endregion Properties
        /// <summary>
        /// Turns Unit back into its character by numeric value, the inverse of the cast in
        /// ToVibrationAlarmSettings.
        /// </summary>
        public string GetTimeString()
        {
            return ((char)(int)Unit).ToString();
        }

        public static MiniFinderVibrationAlarmSettings ToVibrationAlarmSettings(string fullTimeString)
        {
            // Strings too short to hold both a number and a unit give an interval of 0 in seconds.
            if (fullTimeString.Length < 2)
            {
                return new MiniFinderVibrationAlarmSettings { Interval = 0, Unit = MiniFinderTimeUnit.Seconds };
            }
            // The last character is the unit and everything before it is the interval. A
            // non-numeric interval becomes 0. A unit character with no matching enum member is
            // still cast and kept as its raw value.
            var t = fullTimeString[fullTimeString.Length - 1];
            int d;
            int.TryParse(fullTimeString.Substring(0, fullTimeString.Length - 1), out d);
            var ut = (MiniFinderTimeUnit)t;
            return new MiniFinderVibrationAlarmSettings { Interval = d, Unit = ut };
        }
    }
}
