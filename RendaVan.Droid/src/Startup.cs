/*
 * Maps the login, home and password-reset keys of the Views enumeration to the activities they
 * open. AlarmListFragment passes the result to App.Init when the app is not yet initialized.
 */
using GalaSoft.MvvmLight.Views;
using Enumerators = RendaVan.Common.Enumerators;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Activities.Login;

namespace RendaVan.Droid
{
    public static class Startup
    {
        public static INavigationService Initialize()
        {
            var navigationService = new NavigationService();
            navigationService.Configure(Enumerators.Views.Login.ToString(), typeof(LoginActivity));
            // The home key opens HomeActivity, which also shows the carrier profiles.
            navigationService.Configure(Enumerators.Views.Home.ToString(), typeof(HomeActivity));
            navigationService.Configure(Enumerators.Views.ResetPassword.ToString(), typeof(ResetPasswordActivity));

            return navigationService;
        }
    }
}
