/*
 * Wraps a single token string in a settable property.
 */
namespace RendaVan.Common.Model
{
    public class PushToken
    {
        public string Token { get; set; }
    }
}
