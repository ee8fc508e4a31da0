using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Views;
using RendaVan.Service.ViewModels;

namespace RendaVan.Service
{
    /// <summary>
    /// View model ve Cihaz servisleri, dependency injection kullanan GalaSoft.MvvmLight frameworku ile instance olarak initialize edilmektedir.
    /// Instance dışarıdan verilmek zorundadır(cihaz bazlı) ve projelerde  ( App.Init(new NavigationService()) ) gibi çağırılarak initialize edilmektedir.
    /// </summary>
    public class App
    {
        private static ViewModelLocator _locator;

        public static bool IsInitialized
        {
            get;
            private set;
        }

        public static  ViewModelLocator Init(INavigationService navigationService)
        {
            // Set before the locator exists, so it only records that Init was entered.
            IsInitialized = true;
            _locator = new ViewModelLocator();
            
            // Removes any earlier registration first, because SimpleIoc throws when the same
            // interface is registered twice; this lets Init run again and replace the platform's
            // navigation service.
            SimpleIoc.Default.Unregister<INavigationService>();
            SimpleIoc.Default.Register<INavigationService>(() =>
            {
                return navigationService;
            });

            return _locator;
        }

        /// <summary>
        /// Stays null until Init has run.
        /// </summary>
        public static ViewModelLocator Locator
        {
            get
            {
                return _locator;
            }
        }
    }
}
