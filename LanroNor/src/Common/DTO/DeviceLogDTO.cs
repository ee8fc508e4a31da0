/*
 * Records one device log line: date, text message, message id and an optional device reference.
 */
using System;

namespace LanroNor.Common.DTO
{
    public class DeviceLogDTO
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public int? DeviceId { get; set; }
        public DeviceDTO Device { get; set; }
        public string Message { get; set; }
        public Guid MessageId { get; set; }
    }
}
