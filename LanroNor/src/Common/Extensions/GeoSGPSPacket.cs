/*
 * Parses text messages from location devices. GeoLogPacket reads event-type lines, GPRMCPacket
 * reads checksummed NMEA-style sentences into the base packet's Position, DateTime and FixStatus,
 * and GeoSPackageHelpers rebuilds date and time text. Both parsers split on commas and read fixed
 * field indexes inside their constructors, so reading past the last field at an unguarded index
 * throws IndexOutOfRangeException.
 */
using LanroNor.Common;
using LanroNor.Enumerators;
using LanroNor.Common.Exceptions;
using LanroNor.Common.Resources;
using System;
using System.Linq;

namespace LanroNor.Common.Extensions
{
    /// <summary>
    /// Reads a GEOLOG text line into an event type, an optional firmware string and an optional
    /// charging flag; it reads no position.
    /// </summary>
    public class GeoLogPacket
    {
        public GeoLogPacket(string data)
        {
            ParseData(data);
        }

        //##,ModelName,Imei,Firmwareversion,Ipaddress:port,Deviceid,GEOLOG,Datetime,TRIGGERED,longitude,latitude,accuracy,satellites,speed,course,battery,lowBatteryThreshold,sosthreshold,vibrationThreshold,signal,language,profile,personalinformation,protocolversion,geofenceid,gsmconnectedminute,chargingStatPowerMonitor
        //##,Air8,87155311,Air_R_2_140825_V_109,192.168.1.177:7005,D76E0174B7,GEOLOG,070302131713,CLOSE,34.5159233,13.67645,51.42089,1,09.87,200.92,100,10,3,10,27,1,SDCC:2|215|PHN:|WELCOME_NAME:|WELCOME_ADDR:|COUNTRY_CODE:357|SOS1:357|SOS2:|SOS3:|SOS4:|SOS5:|PA:|PS:1234567812345678|PI:|ANIM:0|LN:1|PL:1|MSGPROMPT:,ON,50,,False
        //##,Air8,87155311,B3_PROTOTYPE_2,192.168.1.54:64001,2F339D2E27,GEOLOG,050304135445,ENTERZONE,34.5112257,13.7541609,46.5328979,5,0,0,100,10,3,10,24,1,SDCC:2|215|PHN:|WELCOME_NAME:|WELCOME_ADDR:|COUNTRY_CODE:357|SOS1:357|SOS2:|SOS3:|SOS4:|SOS5:|PA:aa|PS:bbb|PI:|ANIM:0|LN:2|PL:1|MSGPROMPT:,ON,48
        //GEOLOG, ENTERZONE , LEAVEZONE , SOS1… SOS5(SOSmessages) , MSGREMINDER(Change message) , BATLOW(Battery
        //low) , BATEMPTY(Battery Empty) , CHRGIN(Charging) , CHRGOT(Charging ended) , Ala rmMsg
        private void ParseData(string target)
        {
            var tmp = target.Split(',');

            var type = GeoSKeeperGeoLogType.GEOLOG_UNKNOWN;
            // Type comes from the first field, matched by name with a case-sensitive parse.
            Enum.TryParse<GeoSKeeperGeoLogType>(tmp[0], out type);
            Type = type;

            if (tmp.Length > 14)
            {
                if (tmp[14].Length > 4) //Checking for Firmware Version - otherwise will be directly IP:Port
                    Firmware = tmp[14];
            }

            // An explicit "0" or "1" in field 26 wins and returns early, so the CHRGIN/CHRGOT rule
            // below is never consulted in that case.
            if (tmp.Length > 26)
            {
                if (tmp[26] == "0" || tmp[26] == "1")
                {
                    Charging = tmp[26] == "1";
                    return;
                }
            }
            // Otherwise only charging-start and charging-end messages set the flag; any other type
            // leaves it null.
            if (Type == GeoSKeeperGeoLogType.CHRGIN || Type == GeoSKeeperGeoLogType.CHRGOT)
            {
                Charging = Type == GeoSKeeperGeoLogType.CHRGIN;
            }
        }

        public GeoSKeeperGeoLogType Type { get; private set; }

        public bool? Charging { get; set; }
        public string Firmware { get; set; }
    }

    /// <summary>
    /// Parses a GPRMC sentence after checking its checksum; a mismatch throws before any field is
    /// read.
    /// </summary>
    public class GPRMCPacket : GeoSGPSPAcket
    {
        public GPRMCPacket(string data)
        {
            if (CheckSum(data))
                ParseData(data);
            else
                throw new BravanexRuleViolationException(GeoSKeeper.GPRMCBadChecksum);
        }

        // e.g. GPRMC,122604,A,5241.2627,N,01257.8451,E,27.09,98.83,150716,E,A*00
        private bool CheckSum(string data)
        {
            int checkSum = 0;
            // XORs every character between '$' and '*'; with no '$', IndexOf gives -1, so the loop
            // starts at index 0.
            for (int i = data.IndexOf('$') + 1; i < data.IndexOf('*'); i++)
            {
                checkSum ^= Convert.ToByte(data[i]);
            }
            // Uppercase two-digit hex, for example "0A" for a sum of 10, so the two characters
            // after '*' must be uppercase to match.
            var checksumTmp = checkSum.ToString("X2");
            var checksumGPS = data.Substring(data.IndexOf("*") + 1, 2);
            return checksumTmp == checksumGPS;
        }

        private void ParseData(string target)
        {
            var Culture = new System.Globalization.CultureInfo("en-US");
            var tmp = target.Split(new[] { ',' }, StringSplitOptions.None);
            // With the sample line, fields 3 to 6 give "5241.2627N,01257.8451E" to FromNMEA0183.
            Position = (tmp[3] + tmp[4] + "," + tmp[5] + tmp[6]).FromNMEA0183();

            Position.Speed = float.Parse(tmp[7], Culture);
            double courseTmp = 0;
            // An empty or unparsable course leaves courseTmp at 0 rather than throwing, unlike
            // speed.
            double.TryParse(tmp[8], System.Globalization.NumberStyles.Float, Culture, out courseTmp);
            Position.Course = courseTmp;

            string dateTime = "20" + tmp[9].FormatDate() + " " + tmp[1].FormatTime();
            // The sample date "150716" and time "122604" give "2016-07-15 12:26:04"; Kind is left
            // as DateTime.Parse returns it.
            DateTime = System.DateTime.Parse(dateTime);

            // Only status "A" gives true; any other value gives false.
            FixStatus = tmp[2] == "A";
        }
    }

    public static class GeoSPackageHelpers
    {
        /// <summary>
        /// Splits the string into two-character pairs and reverses them, so "150716" gives
        /// "16-07-15". An odd last character is dropped, and an empty string makes Aggregate throw
        /// InvalidOperationException.
        /// </summary>
        public static string FormatDate(this string date)
        {
            return Enumerable.Range(0, date.Length / 2).Select(i => date.Substring(i * 2, 2)).Reverse().Aggregate((a, b) => a + "-" + b);
        }

        /// <summary>
        /// Splits the part before '.' into pairs and keeps the fraction: "112400.000" becomes
        /// "11:24:00.000", and "112400" without a fraction "11:24:00". There must be at least one
        /// digit pair.
        /// </summary>
        public static string FormatTime(this string time)
        {
            var seconds = time.Split('.')[0];
            return (Enumerable.Range(0, seconds.Length / 2).Select(i => time.Substring(i * 2, 2))).Aggregate((a, b) => a + ":" + b) + time.Substring(seconds.Length);
        }
    }


}
