namespace LanroNor.Common.DTO
{
    /// <summary>
    /// First login step: user name and password.
    /// </summary>
    public class LoginDTO
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
