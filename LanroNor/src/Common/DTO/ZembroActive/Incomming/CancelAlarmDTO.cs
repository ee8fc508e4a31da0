/*
 * Payload that MessageDTO.ParseMessage builds for CancelAlarm events, adding alarm fields to Imsi.
 */
namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public class CancelAlarmDTO : EventMessageDTO
    {
        public int AlarmId { get; set; }
        public string AlarmType { get; set; }
        public int BraceletId { get; set; }
    }
}
