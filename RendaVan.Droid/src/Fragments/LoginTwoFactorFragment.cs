/*
 * Shows the two-factor login screen and connects it to a login view model and to the hosting login
 * activity through MvvmLight bindings. The view model comes in through the constructor, and
 * OnCreate takes the activity reference from the host. OnCreateView then inflates the layout and
 * runs SetupView before SetupBindings and SetupEvents, because both of those read the widget
 * fields that SetupView fills. Click handlers are attached to the log-in button, the new-code link
 * and the back link. The back link starts the login activity again through an intent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Droid.Activities.Login;
using RendaVan.Service.ViewModels;
using System;
using System.Collections.Generic;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace RendaVan.Droid.Fragments
{
    public class LoginTwoFactorFragment : Android.Support.V4.App.Fragment
    {
        #region Globals

        #region Toolbar
        private Android.Support.V7.Widget.Toolbar _toolbar;
        #endregion

        #region ActivityReference
        /// <summary>
        /// Set in OnCreate by casting the host activity with "as", so it stays null when the host
        /// is not a LoginActivity.
        /// </summary>
        public LoginActivity LoginActivity;
        #endregion

        #region ViewModelReference
        public LoginViewModel LoginViewModel;
        #endregion

        #region Variables
        /// <summary>
        /// Root of the inflated layout; SetupView searches only inside it, so it must be assigned
        /// before SetupView runs.
        /// </summary>
        public View view;
        /// <summary>
        /// Cleared and refilled on every SetupBindings call, so a view created again does not add
        /// to the bindings of the previous view.
        /// </summary>
        private readonly List<Binding> _bindings = new List<Binding>();
        #endregion

        #region Elements
        TextView Description;
        TextView GoBack;
        TextView DidNotGetCodeText;
        TextView SendNewCode;
        Button LogInButton;
        EditText PasswordInput;
        TextInputLayout PasswordInputLayout;
        CoordinatorLayout MainContent;
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// The stored view model is the source of every binding set up in SetupBindings.
        /// </summary>
        public LoginTwoFactorFragment(LoginViewModel loginViewModel)
        {
            // Set ViewModelReference
            LoginViewModel = loginViewModel;
        }
        #endregion

        #region Lifecycle

        /// <summary>
        /// Fragment OnCreate runs before OnCreateView, so LoginActivity is already assigned when
        /// SetupBindings binds to its properties.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            //Get activity reference
            LoginActivity = Activity as LoginActivity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Without this flag the fragment's OnCreateOptionsMenu is not called, and the menu
            // below is never added.
            HasOptionsMenu = true;
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            view = inflater.Inflate(Resource.Layout.fragment_login_twofactor, container, false);

            // Setup the view
            SetupView();

             // Set toolbar
            _toolbar = (Android.Support.V7.Widget.Toolbar)Activity.FindViewById(Resource.Id.toolbar);

            // Set bindings
            SetupBindings();

            // Set events
            SetupEvents();


            return view;
        }

        #endregion

        #region Setup

        /// <summary>
        /// FindViewById returns null for an ID missing from the layout, and SetupEvents and
        /// SetupBindings use these fields without null checks.
        /// </summary>
        private void SetupView()
        {
            Description = view.FindViewById<TextView>(Resource.Id.twoFactor_description);
            GoBack = view.FindViewById<TextView>(Resource.Id.twoFactor_GoBack);
            DidNotGetCodeText = view.FindViewById<TextView>(Resource.Id.twoFactor_DidNotGetCode_title);
            SendNewCode = view.FindViewById<TextView>(Resource.Id.twoFactor_DidNotGetCode);
            LogInButton = view.FindViewById<Button>(Resource.Id.twoFactor_button);
            PasswordInput = view.FindViewById<EditText>(Resource.Id.twoFactor_input);
            PasswordInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.twoFactor_input_layout);
            MainContent = view.FindViewById<CoordinatorLayout>(Resource.Id.login_two_factor_coordinator);
        }

        /// <summary>
        /// Reuses the shared home menu resource and then removes the my-department item from it.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Inflate menu
            inflater.Inflate(Resource.Menu.homeMenuItems, menu);

            // Remove menu items
            menu.RemoveItem(Resource.Id.goto_mydepartment);

            base.OnCreateOptionsMenu(menu, inflater);
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs on each OnCreateView, so the handlers are attached to the newly inflated widgets
        /// each time.
        /// </summary>
        private void SetupEvents()
        {
            LogInButton.Click += LogInButton_Click;
            SendNewCode.Click += SendNewCode_Click;
            GoBack.Click += GoBack_Click;
        }



        private void LogInButton_Click(object sender, EventArgs e)
        {
            Snackbar.Make(MainContent, "Inte implementerat ännu", 6000).Show();
        }

        private void SendNewCode_Click(object sender, EventArgs e)
        {
            Snackbar.Make(MainContent, "Inte implementerat ännu", 6000).Show();
        }

        /// <summary>
        /// Returns to the login screen by starting the login activity through an intent rather than
        /// by popping this fragment from a back stack.
        /// </summary>
        private void GoBack_Click(object sender, EventArgs e)
        {
            var intent = new Intent(Activity, typeof(RendaVan.Droid.Activities.Login.LoginActivity));          
            StartActivity(intent);
        }


        #endregion

        #region Bindings

        /// <summary>
        /// The bindings are kept in the _bindings field so they stay alive after this method
        /// returns.
        /// </summary>
        private void SetupBindings()
        {
            // The first two bindings target the activity rather than a widget: error text and the
            // loading flag pass from the view model to LoginActivity, and because the mode is
            // two-way, changes made on the activity flow back.
            Binding<string, string> GeneralErrorMessageBinding = this.SetBinding(() => LoginViewModel.GeneralErrorMessage, () => LoginActivity.GeneralErrorMessage, BindingMode.TwoWay);
            Binding<bool, bool> IsLoadingBinding = this.SetBinding(() => LoginViewModel.IsLoading, () => LoginActivity.IsLoading, BindingMode.TwoWay);

            // Button text, input hint and the labels below take their strings from the view model.
            Binding<string, string> Binding_LoginButtonTxt = this.SetBinding(() => LoginViewModel.LoginButtonTxt, () => LogInButton.Text, BindingMode.TwoWay);
            Binding<string, string> Binding_LoginCodePlaceholder = this.SetBinding(() => LoginViewModel.LoginCodeTwoFactorText, () => PasswordInputLayout.Hint, BindingMode.TwoWay);
            Binding<string, string> Bindind_TwoFactorDescription = this.SetBinding(() => LoginViewModel.TwoFactorDescription, () => Description.Text, BindingMode.TwoWay);
            Binding<string, string> Bindind_TwoFactorGoBack = this.SetBinding(() => LoginViewModel.TwoFactorGoBack, () => GoBack.Text, BindingMode.TwoWay);
            Binding<string, string> Bindind_DidNotGetCodeText = this.SetBinding(() => LoginViewModel.DidNotGetCodeText, () => DidNotGetCodeText.Text, BindingMode.TwoWay);
            Binding<string, string> Bindind_SendNewCodeText = this.SetBinding(() => LoginViewModel.SendNewCodeText, () => SendNewCode.Text, BindingMode.TwoWay);

            // Clearing before AddRange keeps the list at exactly these eight bindings for the
            // current view.
            _bindings.Clear();
            _bindings.AddRange(new Binding[] { GeneralErrorMessageBinding, IsLoadingBinding, Binding_LoginButtonTxt, Binding_LoginCodePlaceholder, Bindind_TwoFactorDescription, Bindind_TwoFactorGoBack, Bindind_DidNotGetCodeText, Bindind_SendNewCodeText });
        }
        #endregion
    }
}
