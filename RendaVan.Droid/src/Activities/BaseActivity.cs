using Android.App;
using Android.OS;
using Android.Support.V4.App;

namespace RendaVan.Droid.Actvities
{
    /// <summary>
    /// Base of the activities that host fragments. It creates the notification channel that
    /// MyFirebaseMessagingService posts the alarm notifications to.
    /// </summary>
    public class BaseActivity : FragmentActivity
    {
        public const string CHANNEL_ID = "rendavan_alarm_channel";
        private const string CHANNEL_NAME = "RendaVan";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The fragments are not restored from a saved state: most take their view model in
            // their constructor and have no empty one to be recreated with, so each activity loads
            // its first screen anew.
            base.OnCreate(null);
            CreateNotificationChannel();
        }

        private void CreateNotificationChannel()
        {
            // Channels exist from Android 8.0 on; older versions post without one.
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                return;
            }

            var channel = new NotificationChannel(CHANNEL_ID, CHANNEL_NAME, NotificationImportance.High);
            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }
    }
}
