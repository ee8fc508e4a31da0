// Helpers/Settings.cs
using System.Collections.Generic;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace RendaVan.Service.Helpers
{
  /// <summary>
  /// This is the Settings static class that can be used in your Core solution or in any
  /// of your client applications. All settings are laid out the same exact way with getters
  /// and setters. 
  /// </summary>
  public static class Settings
  {

    /// <summary>
    /// Read through CrossSettings.Current on each access instead of being cached; every property
    /// below gets and stores its value through it, all as strings.
    /// </summary>
    private static ISettings AppSettings
    {
      get
      {
        return CrossSettings.Current;
      }
    }

    #region Setting Constants
        /// <summary>
        /// Until a value is written, the getter returns SavedUserDefault, an empty string;
        /// assigning a value replaces any earlier one under the same key.
        /// </summary>
        public static string SavedUser
        {
            get
            {
                return AppSettings.GetValueOrDefault(SavedUserKey, SavedUserDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SavedUserKey, value);
            }
        }
        private static readonly string SavedUserDefault = string.Empty;
        /// <summary>
        /// The stored value is filed under this key text, so renaming the key makes previously
        /// saved values unreachable and the default comes back.
        /// </summary>
        private const string SavedUserKey = "SavedUserKey";

        /// <summary>
        /// When unset, this reads as "[]", the JSON form of an empty array, rather than as an empty
        /// string.
        /// </summary>
        public static string DeclinedAlarms
        {
            get
            {
                return AppSettings.GetValueOrDefault(DeclinedAlarmsKey, DeclinedAlarmsDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(DeclinedAlarmsKey, value);
            }
        }

        private static readonly string DeclinedAlarmsDefault = "[]";
        private const string DeclinedAlarmsKey = "DeclinedAlarmsKey";

        /// <summary>
        /// Defaults to an empty string when no token has been stored.
        /// </summary>
        public static string FCMToken
        {
            get
            {
                return AppSettings.GetValueOrDefault(FCMTokenKey, FCMTokenDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(FCMTokenKey, value);
            }
        }
        private static readonly string FCMTokenDefault = string.Empty;
        private static string FCMTokenKey = "FCMTokenKey";

        /// <summary>
        /// A flag kept as text: the default is "true", so callers must compare or parse the string
        /// themselves.
        /// </summary>
        public static string ShowGeofence
        {
            get
            {
                return AppSettings.GetValueOrDefault(ShowGeofenceKey, ShowGeofenceDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(ShowGeofenceKey, value);
            }
        }
        private static readonly string ShowGeofenceDefault = "true";
        private static string ShowGeofenceKey = "ShowGeofenceKey";

        /// <summary>
        /// Also a text flag, defaulting to "false".
        /// </summary>
        public static string SatelliteMapView
        {
            get
            {
                return AppSettings.GetValueOrDefault(SatelliteMapViewKey, SatelliteMapViewDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SatelliteMapViewKey, value);
            }
        }
        private static readonly string SatelliteMapViewDefault = "false";
        private static string SatelliteMapViewKey = "SatelliteMapViewKey";

        /// <summary>
        /// Defaults to an empty string, which is neither "true" nor "false", so an unset value can
        /// be told apart from an explicit choice.
        /// </summary>
        public static string RememberUserCheckbox
        {
            get
            {
                return AppSettings.GetValueOrDefault(RememberUserCheckboxKey, RememberUserCheckboxDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(RememberUserCheckboxKey, value);
            }
        }
        private static readonly string RememberUserCheckboxDefault = string.Empty;
        private static string RememberUserCheckboxKey = "RememberUserCheckboxKey";
        #endregion
    }
}
