/*
 * Command naming one carrier by id whose escalation settings are to be reset; the reply is an
 * OkResponse.
 */
namespace LanroNor.Common.Exodus.Messages.Commands.Carriers
{
    public class ResetCarrierEscalationSettingsRequest : Request<OkResponse>
    {
        public int CarrierId { get; }

        public ResetCarrierEscalationSettingsRequest(int carrierId)
        {
            CarrierId = carrierId;
        }
    }
}
