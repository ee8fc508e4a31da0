/*
 * Login request body holding a user name and a password.
 */
namespace RendaVan.Domain.Model
{
    using Elicit.Common.Portable.Model;

    /// <summary>
    /// The attribute ties this model to a login endpoint path rather than to a full address.
    /// </summary>
    [EndPointUrl(Url = "/api/account/login")]
    public class LogOnModel
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
