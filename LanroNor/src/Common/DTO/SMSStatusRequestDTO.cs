/*
 * Request for an SMS status by id, carrying a username and password.
 */
namespace LanroNor.Common.DTO
{
	public class SMSStatusRequestDTO
    {
        public long Id { get; set; }

        public string Password { get; set; }

        public string Username { get; set; }
	}
}
