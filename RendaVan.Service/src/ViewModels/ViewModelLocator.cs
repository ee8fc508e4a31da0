/*
 * Wires up the app's container. The static constructor runs once before the class is first used,
 * points ServiceLocator at SimpleIoc.Default, then registers the service and one factory per view
 * model. The instance properties, which views bind to, each resolve their type through
 * ServiceLocator.Current. SimpleIoc hands back one cached instance per type, so each property
 * returns the same view model on every read, and its state persists between visits to a screen.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;

namespace RendaVan.Service.ViewModels
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        static ViewModelLocator()
        {
            // After this, ServiceLocator.Current and SimpleIoc.Default resolve from one container,
            // so the registrations made below are visible to the properties.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            // Registered first because the view model constructors resolve IBravanexService from
            // SimpleIoc.Default.
            SimpleIoc.Default.Register<IBravanexService, BravanexService>();
            // Each lambda runs only on the first request for its type, not here, so view model
            // constructors execute lazily, after the service registration above.
            SimpleIoc.Default.Register<MainViewModel>(() => {
                return new MainViewModel();
            });
            SimpleIoc.Default.Register<LoginViewModel>(() =>
            {
                return new LoginViewModel();
            });
            SimpleIoc.Default.Register<ResetPasswordViewModel>(() =>
            {
                return new ResetPasswordViewModel();
            });
            SimpleIoc.Default.Register<MyDepartmentViewModel>(() =>
            {
                return new MyDepartmentViewModel();
            });
            SimpleIoc.Default.Register<MyDepartmentsViewModel>(() =>
            {
                return new MyDepartmentsViewModel();
            });
            SimpleIoc.Default.Register<MyProfileViewModel>(() =>
            {
                return new MyProfileViewModel();
            });
            // SplashScreenViewModel's constructor is empty, so this factory only allocates;
            // Initialize must still be called to set the message.
            SimpleIoc.Default.Register<SplashScreenViewModel>(() =>
            {
                return new SplashScreenViewModel();
            });
            SimpleIoc.Default.Register<AlarmListViewModel>(() =>
            {
                return new AlarmListViewModel();
            });
            SimpleIoc.Default.Register<CarrierProfileViewModel>(() =>
            {
                return new CarrierProfileViewModel();
            });
            SimpleIoc.Default.Register<HelpViewModel>(() =>
            {
                return new HelpViewModel();
            });
            SimpleIoc.Default.Register<AlarmReceiverDetailsViewModel>(() =>
            {
                return new AlarmReceiverDetailsViewModel();
            });
        }

        /// <summary>
        /// Property names need not match their types: LogIn returns LoginViewModel, and
        /// CarrierProfileDetails returns CarrierProfileViewModel.
        /// </summary>
        public LoginViewModel LogIn
        {
            get { return ServiceLocator.Current.GetInstance<LoginViewModel>(); }
        }

        public HelpViewModel Help
        {
            get { return ServiceLocator.Current.GetInstance<HelpViewModel>(); }
        }

        public ResetPasswordViewModel ResetPassword
        {
            get { return ServiceLocator.Current.GetInstance<ResetPasswordViewModel>(); }
        }

        public MyDepartmentViewModel MyDepartment
        {
            get { return ServiceLocator.Current.GetInstance<MyDepartmentViewModel>(); }
        }

        public MyDepartmentsViewModel MyDepartments
        {
            get { return ServiceLocator.Current.GetInstance<MyDepartmentsViewModel>(); }
        }

        public MyProfileViewModel MyProfile
        {
            get { return ServiceLocator.Current.GetInstance<MyProfileViewModel>(); }
        }

        public SplashScreenViewModel SplashScreen
        {
            get
            {
                return ServiceLocator.Current.GetInstance<SplashScreenViewModel>();
            }
        }

        public AlarmListViewModel AlarmList
        {
            get
            {
                return ServiceLocator.Current.GetInstance<AlarmListViewModel>();
            }
        }

        public CarrierProfileViewModel CarrierProfileDetails
        {
            get
            {
                return ServiceLocator.Current.GetInstance<CarrierProfileViewModel>();
            }
        }

        public AlarmReceiverDetailsViewModel AlarmReceiverDetails
        {
            get
            {
                return ServiceLocator.Current.GetInstance<AlarmReceiverDetailsViewModel>();
            }
        }

        public MainViewModel Main
        {
            get { return ServiceLocator.Current.GetInstance<MainViewModel>();
            }
        }

        /// <summary>
        /// This class makes no registration for INavigationService; SimpleIoc throws when asked for
        /// an unregistered type, so one must be registered before this property is read.
        /// </summary>
        public GalaSoft.MvvmLight.Views.INavigationService NavigationService
        {
            get
            {
                return ServiceLocator.Current.GetInstance<GalaSoft.MvvmLight.Views.INavigationService>();
            }
        }

        /// <summary>
        /// Returns the same cached instance that the view model constructors receive from
        /// SimpleIoc.Default.
        /// </summary>
        public IBravanexService BravanexService
        {
            get
            {
                return ServiceLocator.Current.GetInstance<IBravanexService>();
            }
        }
    }
}
