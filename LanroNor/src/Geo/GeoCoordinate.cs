namespace LanroNor.Geo
{
    /// <summary>
    /// A point on the earth in decimal degrees (south and west negative), with the optional
    /// altitude and accuracies in meters, speed in meters per second and course in degrees from
    /// north.
    /// </summary>
    public class GeoCoordinate
    {
        public GeoCoordinate()
        {
        }

        public GeoCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public GeoCoordinate(double latitude, double longitude, double altitude, double horizontalAccuracy,
            double verticalAccuracy, double speed, double course)
            : this(latitude, longitude)
        {
            Altitude = altitude;
            HorizontalAccuracy = horizontalAccuracy;
            VerticalAccuracy = verticalAccuracy;
            Speed = speed;
            Course = course;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Altitude { get; set; }

        public double HorizontalAccuracy { get; set; }

        public double VerticalAccuracy { get; set; }

        public double Speed { get; set; }

        public double Course { get; set; }
    }
}
