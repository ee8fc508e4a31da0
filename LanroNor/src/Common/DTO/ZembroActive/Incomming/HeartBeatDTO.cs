/*
 * Battery level and signal strength, nested in HeartBeatMessageDTO.HeartBeat.
 */
namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public class HeartBeatDTO
    {
        public int BatteryLevel { get; set; }
        public int SignalStrength { get; set; }
    }
}
