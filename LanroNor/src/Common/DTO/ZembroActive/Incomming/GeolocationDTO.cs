/*
 * Position block shared by the GeoUpdate and SetAlarm payloads. Coordinates and accuracy stay
 * unparsed strings.
 */
namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public class GeolocationDTO
    {
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Accuracy { get; set; }
        public string GeolocationType { get; set; }
        public string GeocodedAddress { get; set; }
        public string Url { get; set; }
    } 
}
