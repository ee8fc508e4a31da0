/*
 * Logs one message exchanged with a device: date, message id and text, request data and result,
 * the communication and service types, whether it was processed, and how many retries were made.
 */
using LanroNor.Common.Enumerators;
using System;

namespace LanroNor.Common.DTO
{
    public class CommunicationLogDTO
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public int? DeviceId { get; set; }
        public DeviceDTO Device { get; set; }
        public String Message { get; set; }
        public Guid MessageId { get; set; }
        public Boolean Processed { get; set; }
        public int RetryCount { get; set; }
        public CommunicationType CommunicationType { get; set; }
        public String RequestData { get; set; }
        public String ResultValue { get; set; }
        public CommunicationServiceType CommunicationServiceType { get; set; }
    }
}
