/*
 * Payload that MessageDTO.ParseMessage builds for ConfirmAlarm events: the cancel fields plus a
 * ConfirmedBy string.
 */
namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public class ConfirmAlarmDTO : EventMessageDTO
    {
        public int AlarmId { get; set; }
        public string AlarmType { get; set; }
        public int BraceletId { get; set; }
        public string ConfirmedBy { get; set; }
    }
}
