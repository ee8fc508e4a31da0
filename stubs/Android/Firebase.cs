// Stand-in for Xamarin.Firebase.Iid and Xamarin.Firebase.Messaging: one instance token per app install,
// made on first use and kept; push messages reach the app's FirebaseMessagingService when the host
// delivers them (stubs/Host: push).
using System;
using System.Collections.Generic;
using Android.App;

namespace Firebase.Iid
{
    public sealed class FirebaseInstanceId : Java.Lang.Object
    {
        static readonly object _lock = new object();
        static string _token;

        FirebaseInstanceId() { }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>The token of this install: made once, then the same every time.</summary>
        public string Token
        {
            get
            {
                lock (_lock)
                {
                    if (_token == null)
                        _token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
                    return _token;
                }
            }
        }
    }

    public abstract class FirebaseInstanceIdService : Service
    {
        protected FirebaseInstanceIdService() { }

        public virtual void OnTokenRefresh() { }
    }
}

namespace Firebase.Messaging
{
    public sealed class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }
    }

    public abstract class FirebaseMessagingService : Service
    {
        protected FirebaseMessagingService() { }

        public virtual void OnMessageReceived(RemoteMessage message) { }
    }
}
