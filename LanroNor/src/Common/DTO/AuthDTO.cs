/*
 * Pairs a user id with the array of roles requested for that user.
 */
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    public class AuthDTO
    {
        public int UserId { get; set; }

        public Role[] RequestedRoles { get; set; }
    }
}
