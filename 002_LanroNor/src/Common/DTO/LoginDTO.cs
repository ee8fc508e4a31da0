using Elicit.Common.Portable.Model;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// First login step: user name and password.
    /// </summary>
    [EndPointUrl(Url = "api/account/login")]
    public class LoginDTO
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
