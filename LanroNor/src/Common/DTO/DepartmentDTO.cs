/*
 * Department record for its endpoint, the node below Organization4 in the customer tree, with its
 * parent and customer names, users and roles, schedules, devices and schedule fallback settings.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/customers/departments/")]
    public class DepartmentDTO : OrganizationBaseDTO
    {
        public List<AddressDTO> Addresses { get; set; } = new List<AddressDTO>();

        /// <summary>
        /// Organization4 may stay null while Organization4Id and Organization4Name carry the parent
        /// reference.
        /// </summary>
        public Organization4DTO Organization4 { get; set; }

        public int Organization4Id { get; set; }

        public string Organization4Name { get; set; }

        public List<UserRoleDTO> UserRoles { get; set; } = new List<UserRoleDTO>();

        /// <summary>
        /// Users, ScheduleFallbackUsers and BluetoothBeaconDevices have no initializer and may be
        /// null, while the other lists start empty.
        /// </summary>
        public List<UserDTO> Users { get; set; }

        public List<BluetoothBeaconDeviceDTO> BluetoothBeaconDevices { get; set; }

        public int ScheduleOverlap { get; set; }

        public bool CanBeScheduleFallback { get; set; }

        public List<UserDTO> ScheduleFallbackUsers { get; set; }

        public List<DepartmentScheduleDTO> DepartmentSchedules { get; set; } = new List<DepartmentScheduleDTO>();

        public List<DeviceDTO> Devices { get; set; } = new List<DeviceDTO>();

        public int CustomerId { get; set; }

        public string CustomerName { get; set; }

        public int? AlarmEscalationSettingId { get; set; }
        
        public bool CanDelete { get; set; }
    }
}
