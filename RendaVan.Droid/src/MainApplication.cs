using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using GalaSoft.MvvmLight.Ioc;
using RendaVan.Droid.Helpers;
using RendaVan.Service;
using RendaVan.Service.Contracts;

namespace RendaVan.Droid
{
    /// <summary>
    /// The application object. It registers the platform services that the shared view models
    /// resolve from SimpleIoc, before any activity and so before any view model is made.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        private static Context _context;

        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            _context = ApplicationContext;

            // BaseViewModel, BravanexService and CommonHelpers resolve these two when first used.
            SimpleIoc.Default.Register<ITranslator, AndroidTranslator>();
            SimpleIoc.Default.Register<IDeviceIdProvider, PushTokenProvider>();
        }

        /// <summary>
        /// The application context, for code that has no activity at hand (AndroidTranslator).
        /// </summary>
        public static Context GetApplicationContext()
        {
            return _context;
        }
    }
}
