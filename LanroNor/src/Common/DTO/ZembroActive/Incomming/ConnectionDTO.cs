/*
 * Contact entry held in SetAlarmDTO.Connections: notify priority, id, first and last name, phone
 * numbers and address.
 */
namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public class ConnectionDTO
    {
        public int NotifyPriority { get; set; }
        public int Id { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string[] PhoneNumbers { get; set; }
        public string Address { get; set; }
    }
}
