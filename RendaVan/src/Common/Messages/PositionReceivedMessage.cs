/*
 * Message holding a list of position DTOs and a flag that sets phone positions apart from others.
 */
namespace RendaVan.Common.Messages
{
    using LanroNor.Common.DTO;
    using System.Collections.Generic;

    public class PositionReceivedMessage
    {
        public bool IsPhonePosition { get; set; }

        public List<PositionDTO> Positions { get; set; }
    }
}
