using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Views;
using RendaVan.Droid.Activities.Login;
using RendaVan.Service;
using RendaVan.Service.Contracts;
using RendaVan.Service.ViewModels;
using System.Collections.Generic;

namespace RendaVan.Droid.Activities
{
    /// <summary>
    /// The launcher: shows the loading message, then opens the login screen, or home when a user
    /// is saved.
    /// </summary>
    [Activity(Label = "RendaVan", MainLauncher = true, NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SplashScreenActivity : ActivityBase
    {
        #region Bindings

        List<Binding> _bindings = new List<Binding>();

        #endregion Bindings

        private string _loadingMessage;

        #region UI Accessors

        public TextView LoadingText => FindViewById<TextView>(Resource.Id.splashLoadingText);

        #endregion UI Accessors

        #region ViewModel Interaction

        public SplashScreenViewModel SplashScreenViewModel => !App.IsInitialized ? App.Init(Startup.Initialize()).SplashScreen : App.Locator.SplashScreen;

        #endregion ViewModel Interaction

        /// <summary>
        /// The view model holds a translation key, so the text shown is looked up here.
        /// </summary>
        public string LoadingMessage
        {
            get
            {
                return _loadingMessage;
            }

            set
            {
                _loadingMessage = value;
                LoadingText.Text = string.IsNullOrEmpty(value) ? string.Empty : SimpleIoc.Default.GetInstance<ITranslator>().GetString(value);
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SplashScreen);
            _bindings.Add(this.SetBinding(() => SplashScreenViewModel.LoadingMessage, () => LoadingMessage, BindingMode.OneWay));
            SplashScreenViewModel.Initialize();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // A saved user means the last session was not logged out.
            var intent = SplashScreenViewModel.CurrentUser != null
                ? new Intent(this, typeof(HomeActivity))
                : new Intent(this, typeof(LoginActivity));
            StartActivity(intent);
            Finish();
        }
    }
}
