/*
 * Shows the help screen: its labels are bound to HelpViewModel, it takes over the host activity's
 * toolbar, and taps open the Q&A or guide fragments or the phone dialer. OnCreate captures the
 * HomeActivity and creates the binding list. OnCreateView then inflates the layout, looks up the
 * widgets, adjusts the toolbar, binds and wires click handlers, in that order, because each later
 * step uses the fields set by SetupView.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using RendaVan.Droid.Activities;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using Android.Content;
using Android.Net;
using GalaSoft.MvvmLight.Helpers;

namespace RendaVan.Droid.Fragments
{
    public class HelpFragment : Android.Support.V4.App.Fragment
    {
        private Android.Support.V7.Widget.Toolbar _toolbar;
        private Android.Widget.RelativeLayout _profileToolbar;
        /// <summary>
        /// Public root view, replaced with a fresh inflation on every OnCreateView.
        /// </summary>
        public View view;

        private HomeActivity HomeActivity;
        private List<Binding> _bindings;

        private TextView Qa;
        private TextView Guide;
        private TextView Support;
        private TextView InformationLabel;
        private TextView Information;
        private TextView Phone;
        private ImageView PhoneCall;

        /// <summary>
        /// Every read goes through the App: if it is not yet initialized,
        /// App.Init(Startup.Initialize()) runs and its Help is returned, otherwise the locator's
        /// Help. Each binding expression reads this property.
        /// </summary>
        public HelpViewModel HelpViewModel
        {
            get
            {
                if (!App.IsInitialized)
                {
                    return App.Init(Startup.Initialize()).Help;
                }
                return App.Locator.Help;
            }
        }

        public HelpFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // An `as` cast, so this is null for any other host; the click handlers and the
            // Unauthorized binding use it.
            HomeActivity = Activity as HomeActivity;
            _bindings = new List<Binding>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Without this flag the framework does not call OnCreateOptionsMenu for this fragment.
            HasOptionsMenu = true;
            view = inflater.Inflate(Resource.Layout.fragment_profile_help, container, false);

            SetupView();
            InitiateViewElements();
            SetupBindings();
            SetupEvents();

            return view;
        }

        void SetupView()
        {
            Qa = view.FindViewById<TextView>(Resource.Id.profile_help_question);
            Guide = view.FindViewById<TextView>(Resource.Id.profile_device_guide);
            Support = view.FindViewById<TextView>(Resource.Id.profile_help_support);
            InformationLabel = view.FindViewById<TextView>(Resource.Id.profile_device_information_label);
            Information = view.FindViewById<TextView>(Resource.Id.profile_device_information);
            Phone = view.FindViewById<TextView>(Resource.Id.profile_help_phone);
            PhoneCall = view.FindViewById<ImageView>(Resource.Id.profile_help_phone_button);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // The menu_none resource is inflated, then the search and refresh items are removed,
            // so this screen shows neither.
            inflater.Inflate(Resource.Menu.menu_none, menu);
            menu.RemoveItem(Resource.Id.nav_search);
            menu.RemoveItem(Resource.Id.nav_refresh);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        private void InitiateViewElements()
        {
            // The toolbar belongs to the activity layout, not this fragment. If it is missing, the
            // title, subtitle and profile toolbar are left as they are.
            _toolbar = Activity.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_main);

            if (_toolbar != null)
            {
                _toolbar.Title = HelpViewModel.Title;
                _toolbar.Subtitle = string.Empty;
                _profileToolbar = Activity.FindViewById<Android.Widget.RelativeLayout>(Resource.Id.profile_toolbar);
                _profileToolbar.Visibility = ViewStates.Gone;
            }
        }

        private void SetupBindings()
        {
            // Two-way bindings between the view model's label texts and the TextViews, plus
            // Unauthorized forwarded to the activity.
            _bindings.Add(this.SetBinding(() => HelpViewModel.QaLabel,
                () => Qa.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => HelpViewModel.GuideLabel,
                () => Guide.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => HelpViewModel.SupportLabel,
                () => Support.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => HelpViewModel.InformationLabel,
                () => InformationLabel.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => HelpViewModel.Information,
                () => Information.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => HelpViewModel.Phone,
                () => Phone.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => HelpViewModel.Unauthorized,
                () => HomeActivity.Unauthorized,
                BindingMode.TwoWay));
        }

        private void SetupEvents()
        {
            // Handlers are attached to the widgets of the view just inflated, once per
            // OnCreateView.
            PhoneCall.Click += PhoneCall_Click;
            Guide.Click += Guide_Click;
            Qa.Click += QandA_click;
        }

        private void QandA_click(object sender, EventArgs e)
        {
            // A new fragment instance is created on each tap and handed to
            // HomeActivity.LoadFragment.
            HomeActivity.LoadFragment(new HelpQuestionFragment());
        }

        private void Guide_Click(object sender, EventArgs e)
        {
            HomeActivity.LoadFragment(new HelpGuidePdfFragment());
        }

        private void PhoneCall_Click(object sender, EventArgs e)
        {
            // A null or empty number does nothing. For example, Phone "12345" builds "tel:12345",
            // and ActionDial opens the dialer with it prefilled without placing the call.
            if (!string.IsNullOrEmpty(HelpViewModel.Phone))
            {
                var phoneNumberCallIntent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + HelpViewModel.Phone));
                this.Context.StartActivity(phoneNumberCallIntent);
            }
        }
    }
}
