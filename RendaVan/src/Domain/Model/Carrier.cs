/*
 * Carrier summary: names, department, battery and charging state, tracking and alarm flags, last
 * position time, consent and addresses.
 */
namespace RendaVan.Domain.Model
{
    using LanroNor.Common.DTO;
    using System.Collections.Generic;

    public class Carrier
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Read-only and joined with one space; a null part leaves a stray leading or trailing
        /// space.
        /// </summary>
        public string FullName
        {
            get
            {
                return this.FirstName + " " + this.LastName;
            }
        }

        public string Department { get; set; }

        public int BatteryLevel { get; set; }

        public bool Charging { get; set; }

        public bool Tracking { get; set; }

        public bool ActiveAlarm { get; set; }

        public string AlarmType { get; set; }

        /// <summary>
        /// Held as a string, not a DateTime, so it cannot be compared or sorted as a time without
        /// parsing.
        /// </summary>
        public string LastPositionTime { get; set; }

        public bool HasConsented { get; set; }

        public List<AddressDTO> Addresses { get; set; }
    }
}
