/*
 * Sends a token and a secret for the second, multifactor login step.
 */
using Elicit.Common.Portable.Model;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/account/multifactorLogin")]
    public class LoginStep2DTO
    {
        public string Token { get; set; }
        public string Secret { get; set; }
    }
}
