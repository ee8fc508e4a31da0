/*
 * Returns the current Firebase instance ID token as this device's id.
 */
using RendaVan.Service;
using Firebase.Iid;

namespace RendaVan.Droid.Helpers
{
    public class PushTokenProvider : IDeviceIdProvider
    {
        public string GetId()
        {
            return FirebaseInstanceId.Instance.Token;
        }
    }
}
