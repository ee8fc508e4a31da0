/*
 * Holds one alarm on top of the base Id and audit fields: type, date, status, escalation stage,
 * message id, position, processing and test flags, the device and geofence, and carrier and
 * department display data including thumbnail bytes. Every property is a plain get/set without
 * validation.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;
using System;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/alarms",
        UrlPaged = "api/alarms/paged"
    )]
    public class AlarmDTO : BaseEntityDTO
    {
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add to it or enumerate it
        /// without a null check.
        /// </summary>
        public List<UserAlarmDTO> UserAlarms { get; set; } = new List<UserAlarmDTO>();

        #region Entity properties
        public DateTime Date { get; set; }
        public AlarmType Type { get; set; }
        public Guid MessageId { get; set; }
        public int? DeviceId { get; set; }
        public DeviceDTO Device { get; set; }
        public bool Processed { get; set; }
        public bool IsTestAlarm { get; set; }
        #endregion

        #region Read only properties
        public int CarrierId { get; set; }
        public string CarrierName { get; set; }
        public string DepartmentName { get; set; }
        public int? GeoFenceId { get; set; }
        public GeoFenceDTO GeoFence { get; set; }
        public byte[] CarrierThumbnailImage { get; set; }
        #endregion

        public bool IsNotification { get; set; }

        public bool CentralRecipientsOnly { get; set; }

        public EscalationStageType EscalationStage { get; set; }

        public AlarmStatus Status { get; set; }

        public string StatusDescription { get; set; }

        public double Lat { get; set; }

        public double Long { get; set; }
    }
}
