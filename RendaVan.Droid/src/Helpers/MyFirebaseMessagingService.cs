using Android.App;
using Android.Content;
using Firebase.Messaging;
using GalaSoft.MvvmLight.Messaging;
using RendaVan.Common.Messages;
using System;
using static RendaVan.Droid.Actvities.BaseActivity;

namespace RendaVan.Droid.Helpers
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    class MyFirebaseMessagingService : FirebaseMessagingService
    {
        // Only the data payload is read; a message without "title" or "body" keys throws on lookup
        // and no notification is shown.
        public override void OnMessageReceived(RemoteMessage message)
        {
            var title = message.Data["title"];
            var body = message.Data["body"];
            CreateNotificationForUser(title, body);
        }

        void CreateNotificationForUser(string title, string body)
        {
            // The random number serves both as the pending intent request code and as the
            // notification id, so separate alarms do not replace one another; two pushes may still
            // draw the same value, and the later one then replaces the earlier.
            Random generator = new Random();
            int generatedNumber = generator.Next(1000000);
            Intent intent = new Intent(this, typeof(RendaVan.Droid.Activities.HomeActivity));
            // ClearTop closes an existing HomeActivity and the screens above it, so a new one
            // takes its place instead of stacking another copy on the back stack.
            intent.AddFlags(ActivityFlags.ClearTop);
            PendingIntent pendingIntent = PendingIntent.GetActivity(this, generatedNumber, intent, PendingIntentFlags.OneShot);

            // Points at the alarm sound bundled in the app's raw resources, so it plays even when
            // no system sound is configured.
            var uri = Android.Net.Uri.Parse("android.resource://" + this.ApplicationContext.PackageName + "/raw/alarmjingle");
            var manager = (NotificationManager)GetSystemService(NotificationService);
            // CHANNEL_ID comes from BaseActivity; on Android 8+ the channel's own settings decide
            // sound and vibration, and the builder values are used only on older versions.
            var notification = new Android.Support.V4.App.NotificationCompat.Builder(this, CHANNEL_ID)
                .SetSmallIcon(Resource.Drawable.AppIcon)
                .SetContentTitle(title)
                .SetContentText(body)
                .SetAutoCancel(true) // dismiss the notification from the notification area when the user clicks on it
                .SetVibrate(new long[] { 100, 100, 100, 300, 300, 300, 100, 100, 100 })
                .SetSound(uri)
                .SetContentIntent(pendingIntent)
                .SetDefaults(0)
                .Build();

            manager.Notify(generatedNumber, notification);
        }
    }
}
