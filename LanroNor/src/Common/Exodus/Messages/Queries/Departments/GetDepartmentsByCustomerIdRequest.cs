/*
 * Query for a customer's departments by customer id, answered with id-name pairs.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Departments
{
    public class GetDepartmentsByCustomerIdRequest : Request<GetDepartmentsByCustomerIdResponse>
    {
        public int CustomerId { get; }

        public GetDepartmentsByCustomerIdRequest(int customerId)
        {
            CustomerId = customerId;
        }
    }
}
