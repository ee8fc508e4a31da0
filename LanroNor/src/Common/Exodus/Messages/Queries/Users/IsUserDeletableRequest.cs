/*
 * Query asking whether one user can be deleted; the answer is a bool in the Data of a
 * DataResponse.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Users
{
    public class IsUserDeletableRequest : Request<DataResponse<bool>>
    {
        public int UserId { get; }

        public IsUserDeletableRequest(int userId)
        {
            UserId = userId;
        }
    }
}
