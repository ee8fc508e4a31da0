/*
 * Sends a user id with the current and new password to the reset route.
 */
using Elicit.Common.Portable.Model;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/users/reset")]
    public class ChangePassDTO
    {
        public int Id { get; set; }

        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
