/*
 * Parses a comma-separated GPSACP text line into position, speed, course, a UTC time, fix status,
 * averaged coordinates, battery level and an optional charging flag. All of the work happens in
 * the constructor, so malformed input throws from there.
 */
using LanroNor.Enumerators;
using System;

namespace LanroNor.Common.Extensions
{
    public class GPSACPPacket : GeoSGPSPAcket
    {
        public double AvgLatitude { get; private set; }

        public double AvgLongitude { get; private set; }

        public int BatteryLevel { get; private set; }

        public bool? Charging { get; private set; }

        public bool UpToDate { get; private set; }

        public GPSACPPacket(string data)
        {
            ParseData(data);
        }

        //e.g. ##,GPSACP,112400,5241.2609,N,01257.8999,E,0,0,11.09,118.41,150716,1,5241.2610,N,01257.9000,E,0,0.0,11.12,122.00,150716,2,17,1,35.580000,13.500000,51.420000,1,2
        //First Fix
        //##,GPSACP,132548,5241.2562,N,01257.8973,E,0,0,8.22,79.20,160716,1,5241.2563,N,01257.8973,E,0,0.0,8.22,79.20,160716,0,17,1,35.275000,13.817000,51.418988,0,1
        private void ParseData(string target)
        {
            // en-US makes '.' the decimal separator whatever the thread culture is.
            var Culture = new System.Globalization.CultureInfo("en-US");
            var tmp = target.Split(',');

            Position = (tmp[2] + "," + tmp[3]).FromNMEA0183();
            Position.Speed = float.Parse(tmp[8], Culture);
            Position.Course = float.Parse(tmp[7], Culture);
            // The date field is read as day-month-year pairs: "150716" becomes "16-07-15", so with
            // the "20" prefix and time "112400" the string is "2016-07-15 11:24:00".
            string dateTime = "20" + tmp[10].FormatDate() + " " + tmp[1].FormatTime();
            DateTime = DateTime.SpecifyKind(System.DateTime.Parse(dateTime), DateTimeKind.Utc);
            BatteryLevel = int.Parse(tmp[15]);
            // UpToDate is true only for exactly "1".
            UpToDate = tmp[16] == "1";

            FixStatus = int.Parse(tmp[6]) > 0;

            AvgLatitude = double.Parse(tmp[12], Culture);
            AvgLongitude = double.Parse(tmp[13], Culture);

            // Charging stays null when this field is absent or holds anything other than "0" or
            // "1".
            if (tmp.Length > 17)
            {
                if (tmp[17] == "0" || tmp[17] == "1")
                {
                    Charging = tmp[17] == "1";
                }
            }
        }
    }
}
