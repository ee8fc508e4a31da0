using System.Threading.Tasks;
using Android.App;
using Firebase.Iid;
using GalaSoft.MvvmLight.Ioc;
using RendaVan.Service;

namespace RendaVan.Droid.Helpers
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    class MyFirebaseIIDService : FirebaseInstanceIdService
    {
        // Runs whenever Firebase issues a new token; the backend must learn it or pushes stop
        // reaching this device.
        public override void OnTokenRefresh()
        {
            // Get updated InstanceID token.
            var refreshedToken = FirebaseInstanceId.Instance.Token;

            // If you want to send messages to this application instance or
            // manage this apps subscriptions on the server side,
            // send the Instance ID token to your app server.
            SaveRegistrationToken(refreshedToken).GetAwaiter().GetResult();
        }

        async Task SaveRegistrationToken(string token)
        {
            // Relies on the service being registered in SimpleIoc before Firebase calls this
            // service.
            var service = SimpleIoc.Default.GetInstance<IBravanexService>();
            await service.UpdatePushToken(token);
        }
    }
}
