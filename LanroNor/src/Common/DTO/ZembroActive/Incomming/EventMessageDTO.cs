/*
 * Abstract base of the ParseMessage data payloads, holding Imsi.
 */
namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public abstract class EventMessageDTO
    {
        public string Imsi { get; set; }
    }
}
