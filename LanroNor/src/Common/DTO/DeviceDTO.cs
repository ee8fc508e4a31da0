/*
 * Device record for the devices endpoints, holding hardware identifiers, battery and charging
 * state, links to carrier, department and customer, and lists of logs, settings and positions. The
 * display names for carrier, department and customer are computed from whichever linked objects
 * are loaded.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;
using System;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/devices", UrlPaged = "api/devices/paged")]
    public class DeviceDTO : BaseEntityDTO
    {
        public int BatteryLevel { get; set; }

        public bool Charging { get; set; }

        public bool TestAlarmActive { get; set; }

        public DeviceType DeviceType { get; set; }

        public string ICCID { get; set; }

        public string IMEINumber { get; set; }

        public string Name { get; set; }

        public string PhoneNumber { get; set; }

        public string SoftwareVersion { get; set; }

        public string UniqueIdentifier { get; set; }

        public DateTime? LastIncomingMessageDate { get; set; }

        public DateTime? BatteryLastUpated { get; set; }

        public CarrierDTO Carrier { get; set; }

        public int? CarrierId { get; set; }

        /// <summary>
        /// Null when Carrier is not loaded, even if CarrierId is set.
        /// </summary>
        public string CarrierName => Carrier?.FullName;

        public DepartmentDTO Department { get; set; }

        /// <summary>
        /// Uses the device's own department first, then the carrier's department; null when neither
        /// is loaded.
        /// </summary>
        public string DepartmentName => Department?.Name ?? Carrier?.Department?.Name;

        public int? DepartmentId { get; set; }

        public int? CustomerId { get; set; }

        public CustomerDTO Customer { get; set; }


        /// <summary>
        /// Tries the customer's name, then the department's CustomerName, then the carrier
        /// department's CustomerName, and ends with an empty string, so unlike the other name
        /// properties it never returns null.
        /// </summary>
        public string CustomerName => this.Customer?.Name ?? Department?.CustomerName ?? Carrier?.Department?.CustomerName ?? "";

        public ConsentType ConsentType { get; set; }

        public int UserId { get; set; }

        public List<CommunicationLogDTO> Logs { get; set; } = new List<CommunicationLogDTO>();

        public List<DeviceSettingDTO> Settings { get; set; } = new List<DeviceSettingDTO>();

        public List<DevicePositionDTO> Positions { get; set; } = new List<DevicePositionDTO>();
        
        public string OrderNumber { get; set; }

    }
}
