/*
 * Payload that MessageDTO.ParseMessage builds for HeartBeat events, wrapping the bracelet identity
 * and its HeartBeatDTO readings.
 */
namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public class HeartBeatMessageDTO : EventMessageDTO
    {
        public int BraceletId { get; set; }
        public string BraceletNumber { get; set; }
        public HeartBeatDTO HeartBeat { get; set; }
    }
}
