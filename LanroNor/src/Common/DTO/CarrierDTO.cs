/*
 * Holds the full view of a carrier: identity and contact fields, department, devices, addresses,
 * related users, alarm and trace state, and schedule lists. Collection properties start as empty
 * lists so they can be enumerated at once, and DeviceCount is computed from Devices instead of
 * stored. Everything else is a plain get/set with no cross-field checks, so values such as
 * IsAlarmActive and ActiveAlarmId agree only if whoever fills the object sets them together.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;
using LanroNor.Common.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/carriers")]
    public class CarrierDTO : BaseEntityDTO
    {
        #region Entity properties
        public int? ActiveAlarmId { get; set; }
        public bool IsAlarmActive { get; set; }
        public AlarmType AlarmType { get; set; }
        public int BatteryLevel { get; set; }
        public int? CarrierPictureThumbnailId { get; set; }
        public AttachmentDTO CarrierPictureThumbnail { get; set; }
        public List<AddressDTO> Addresses { get; set; } = new List<AddressDTO>();
        public List<UserDTO> UsersRelatedTo { get; set; } = new List<UserDTO>();
        public List<DeviceDTO> Devices { get; set; } = new List<DeviceDTO>();

        public string CloselyRelatedContactPerson { get; set; }
        public string CloselyRelatedContactPersonPhoneNumber { get; set; }

        public bool Charging { get; set; }
        public int DepartmentId { get; set; }
        public DepartmentDTO Department { get; set; }
        public string FirstName { get; set; }

        public string Info { get; set; }
        public bool HasConsented { get; set; }
        public string LastName { get; set; }
        public string PersonalIdentityNumber { get; set; }
        public DateTime? NextScheduleChange { get; set; }
        public bool TraceIsActive { get; set; }
        public int? ActiveTraceId { get; set; }

        #endregion

        #region Read-Only properties
        public string FullName { get; set; }
        /// <summary>
        /// Yields 0 when Devices has been set to null instead of throwing; with three devices it
        /// returns 3.
        /// </summary>
        public int DeviceCount => Devices?.Count ?? 0;

        public AddressDTO MainAddress { get; set; }

        public string DepartmentName { get; set; }
        #endregion
        /// <summary>
        /// These schedule lists are virtual, unlike the other collections, and also start empty.
        /// </summary>
        public virtual List<AlarmRecipientScheduleDTO> AlarmRecipientSchedules { get; set; } = new List<AlarmRecipientScheduleDTO>();
        public virtual List<GeoFenceScheduleDTO> GeoFenceSchedules { get; set; } = new List<GeoFenceScheduleDTO>();


        public DateTime? TraceStarted { get; set; }
        public DateTime? AlarmStarted { get; set; }
        public bool Disabled { get; set; }
    }
}
