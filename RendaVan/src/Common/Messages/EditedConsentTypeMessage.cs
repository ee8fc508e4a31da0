/*
 * Message that pairs a device DTO with a consent type enum value, both settable.
 */
namespace RendaVan.Common.Messages
{
    using LanroNor.Common.DTO;
    using LanroNor.Common.Enumerators;

    public class EditedConsentTypeMessage
    {
        public DeviceDTO Device { get; set; }

        public ConsentType Consent { get; set; }
    }
}
