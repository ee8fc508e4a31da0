/*
 * Message that carries a single alarm DTO in a settable property.
 */
namespace RendaVan.Common.Messages
{
    using LanroNor.Common.DTO;

    public class AlarmCreatedMessage
    {
        public AlarmDTO Alarm { get; set; }
    }
}
