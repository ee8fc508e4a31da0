/*
 * Command naming an organization by id together with a level number, both fixed at construction;
 * the reply is an OkResponse.
 */
namespace LanroNor.Common.Exodus.Messages.Commands.Organizations
{
    public class DeleteOrganizationRequest : Request<OkResponse>
    {
        public int OrganizationId { get; }
        public int Level { get; }

        public DeleteOrganizationRequest(int organizationId, int level)
        {
            OrganizationId = organizationId;
            Level = level;
        }
    }
}
