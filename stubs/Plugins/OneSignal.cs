// Stand-in for the Com.OneSignal package (OneSignal's Xamarin SDK), which is not served here: a
// push service that keeps the external user id it is given.
namespace Com.OneSignal
{
    public class OneSignal
    {
        public static OneSignal Current { get; } = new OneSignal();

        public string ExternalUserId { get; private set; }

        public void SetExternalUserId(string externalId)
        {
            ExternalUserId = externalId;
        }
    }
}
