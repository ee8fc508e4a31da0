using System;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// A reported position of a carrier or of the phone; HorizontalAccuracy is in meters.
    /// </summary>
    public class PositionDTO
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double HorizontalAccuracy { get; set; }
        public DateTime Date { get; set; }
    }
}
