/*
 * Message objects built by ToNanoCommand, field for field the same as the MiniFinder family but
 * typed by NanoMessageCode and NanoTimeUnit. NanoCommand holds the code and the UnknownCommand
 * fallback. The subclasses carry heartbeat, position, confirmation, firmware-result, serial-number
 * and status data. The status type decodes its feature switches from a hex mask. The vibration
 * settings type converts between a number-plus-unit-character string and an interval and unit.
 */
#region using

using System;
using LanroNor.Enumerators;
using LanroNor.Geo;

#endregion

namespace LanroNor.Common
{
    public class NanoCommand
    {
        #region Properties

        /// <summary>
        /// A fresh object is returned on every read, so identify unknown messages by Code, not by
        /// reference.
        /// </summary>
        public static NanoCommand UnknownCommand
        {
            get { return new NanoCommand {Code = NanoMessageCode.Unknown}; }
        }

        public NanoMessageCode Code { get; set; }

        #endregion Properties
    }

    public class NanoHeartBeatCommand : NanoCommand
    {
        #region Properties

        public int CSQ { get; set; }
        public string GPSStatus { get; set; }
        #endregion Properties
    }

    public class NanoDataCommand : NanoCommand
    {
        #region Properties

        /// <summary>
        /// Set to DateTime.MinValue rather than null when the parser cannot read the date.
        /// </summary>
        public DateTime? Date { get; set; }
        public GeoCoordinate Position { get; set; }
        public string Flags { get; set; }
        public int Battery { get; set; }
        public int SatellitesInUse { get; set; }
        public int SatellitesInView { get; set; }

        #endregion Properties
    }

    public class NanoConfirmCommand : NanoCommand
    {
        #region Properties

        public bool Success { get; set; }

        #endregion Properties
    }
    
    public class NanoFWUpdateResultCommand : NanoCommand
    {
        #region Properties

        public bool Success { get; set; }

        #endregion Properties
    }

    public class NanoGSNCommand : NanoCommand
    {
        #region Properties

        public string IMEI { get; set; }

        #endregion Properties
    }

    public class NanoStatusCommand : NanoCommand
    {
        #region Properties

        public int DataTransmissionInterval { get; set; }
        public string AuthorizePhoneNumber1 { get; set; }
        public string AuthorizePhoneNumber2 { get; set; }
        public string AuthorizePhoneNumber3 { get; set; }
        public int TimeZone { get; set; }
        public int OverSpeedAlarm { get; set; }
        public int MovementAlarm { get; set; }
        public NanoVibrationAlarmSettings VibrationAlarm { get; set; }

        public bool AGPS { get; set; }
        public bool ListenIn { get; set; }
        public bool CellLocation { get; set; }
        public bool LEDLights { get; set; }
        public bool FallDetection { get; set; }
        public bool SleepingMode { get; set; }
        public bool Reboot { get; set; }
        #endregion Properties

        /// <summary>
        /// Hex to binary, reversed so position 0 is the lowest bit, then padded to eight digits.
        /// Example: A (ten) is 1010, reversed to 0101, padded to 01010000, which sets ListenIn and
        /// LEDLights. Bit 7 and any higher bits are not read.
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

    public class NanoVibrationAlarmSettings
    {
        #region Properties
        public int Interval { get; set; }
        public NanoTimeUnit Unit { get; set; }
        #endregion Properties
        public string GetTimeString()
        {
            // The enum's numeric value is written back as a single character, matching how
            // ToVibrationAlarmSettings reads it.
            return ((char)(int)Unit).ToString();
        }

        public static NanoVibrationAlarmSettings ToVibrationAlarmSettings(string fullTimeString)
        {
            // Anything shorter than two characters yields interval 0 in seconds.
            if (fullTimeString.Length < 2)
            {
                return new NanoVibrationAlarmSettings { Interval = 0, Unit = NanoTimeUnit.Seconds };
            }
            // The trailing character becomes the unit by its char value, unchecked against the
            // enum's members. The leading digits become Interval, or 0 if they do not parse.
            var t = fullTimeString[fullTimeString.Length - 1];
            int d;
            int.TryParse(fullTimeString.Substring(0, fullTimeString.Length - 1), out d);
            var ut = (NanoTimeUnit)t;
            return new NanoVibrationAlarmSettings { Interval = d, Unit = ut };
        }
    }
}
