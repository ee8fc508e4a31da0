/*
 * Command carrying a customer id and an array of role ids, answered with an OkResponse; the array
 * is stored by reference as passed.
 */
namespace LanroNor.Common.Exodus.Messages.Commands
{
    public class AssignMultiFactorRolesRequest : Request<OkResponse>
    {
        public int CustomerId { get; }
        public int[] Roles { get; }

        public AssignMultiFactorRolesRequest(int customerId, int[] roles)
        {
            CustomerId = customerId;
            Roles = roles;
        }
    }
}
