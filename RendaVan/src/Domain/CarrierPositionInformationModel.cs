/*
 * Summarises a list of positions for display, taking coordinates and time from the first element.
 * The string display properties convert to and from the numeric latitude and longitude.
 */
namespace RendaVan.Domain
{
    using LanroNor.Common.DTO;
    using System.Collections.Generic;
    using System.Linq;

    public class CarrierPositionInformationModel
    {
        /// <summary>
        /// Reads only the first element: for a first position at 14:05 with latitude 59.9,
        /// UpdatedTime is "14:05" and Latitude is 59.9. An empty list gives 0 for both coordinates
        /// and an empty time. A null list makes FirstOrDefault throw.
        /// </summary>
        public CarrierPositionInformationModel(List<PositionDTO> positions)
        {
            this.Positions = positions;
            this.Latitude = positions.FirstOrDefault()?.Latitude ?? 0;
            // The "HH:mm" format is a 24-hour clock with no date part.
            this.UpdatedTime = positions.FirstOrDefault()?.Date.ToString("HH:mm") ?? string.Empty;
            this.Longitude = positions.FirstOrDefault()?.Longitude ?? 0;
        }

        /// <summary>
        /// The constructor always assigns this property, so this initial empty list is replaced.
        /// </summary>
        public List<PositionDTO> Positions { get; set; } = new List<PositionDTO>();

        public string UpdatedTime { get; set; }

        public string StreetAdress { get; set; }

        public string ZipCodeAndCity { get; set; }

        public double Latitude { get; set; }

        /// <summary>
        /// Both the getter and the setter use the current culture, so the decimal separator may be
        /// a comma.
        /// </summary>
        public string LatitudeDisplay
        {
            get
            {
                return this.Latitude.ToString();
            }

            set
            {
                double output;
                // If parsing fails, output is 0, so text such as "abc" sets Latitude to 0 rather
                // than leaving it unchanged.
                double.TryParse(value, out output);
                this.Latitude = output;
            }
        }

        public double Longitude { get; set; }

        public string LongitudeDisplay
        {
            get
            {
                return this.Longitude.ToString();
            }

            set
            {
                // If parsing fails, output is 0, so text such as "abc" sets Longitude to 0 rather
                // than leaving it unchanged.
                double output;
                double.TryParse(value, out output);
                this.Longitude = output;
            }
        }
    }
}
