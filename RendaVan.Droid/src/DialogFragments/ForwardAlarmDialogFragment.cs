/*
 * Shows a dialog for forwarding an alarm to other users, listed in an expandable list whose
 * adapter is built on the shared CarrierProfileViewModel. OnCreateView finds the views, attaches
 * the adapter and opens the first group, hooks up the two buttons and binds the view model strings
 * to the labels. Continue closes the dialog and then awaits SendForwardingUsersList, calling
 * HomeActivity.ForwardSucceed only when that returns true; Cancel just closes the dialog.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Adapters.Expandable;
using RendaVan.Service.ViewModels;
using System.Collections.Generic;
using static GalaSoft.MvvmLight.Helpers.Extensions;
using GalaSoft.MvvmLight.Helpers;
using LanroNor.Common.DTO;

namespace RendaVan.Droid.DialogFragments
{
    public class ForwardAlarmDialogFragment : DialogFragment
    {
        #region Private fields

        private View _view;

        private TextView _title;

        private TextView _forwardAlarmTo;

        private Button _cancelForwarding;

        private Button _continueButton;

        private List<Binding> _bindings;

        private ExpandableListView _expandableListView;

        private HomeActivity _homeActivity;

        #endregion Private fields

        #region Fields and properties

        private CarrierProfileViewModel CarrierProfileViewModel;

        private TextView ForwardAlarmTitle;

        private TextView ForwardAlarmToTitle;

        private Button CancelForwarding;

        private Button ContinueButton;

        private ExpandableListView ExpandableListView;

        public virtual Android.App.FragmentManager SupportFragmentManager { get; }

        private List<UserDTO> _forwardingUsersList = new List<UserDTO>();

        #endregion Fields and properties

        #region Constructor
        /// <summary>
        /// The HomeActivity is kept so the success callback still has a target after this dialog
        /// has been dismissed.
        /// </summary>
        public ForwardAlarmDialogFragment(CarrierProfileViewModel carrierProfileViewModel, HomeActivity HomeActivity)
        {
            CarrierProfileViewModel = carrierProfileViewModel;
            _homeActivity = HomeActivity;
        }

        #endregion Constructor

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _view = inflater.Inflate(Resource.Layout.fragment_forward_alarm, container, false);
            SetupView();
            // A new list each time the view is created, so it holds only this view's bindings.
            _bindings = new List<Binding>();
            // Must come after SetupView, which assigns ExpandableListView.
            InitiateViewModel();
            SetupEvents();
            SetupBindings();
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            Dialog.SetCanceledOnTouchOutside(false);
            return _view;
        }

        private void SetupView()
        {
            // Each ?? stores the found view in the underscore field on the first call; later calls
            // reuse that view instead of searching _view again.
            ForwardAlarmTitle = _title ?? (_title= _view.FindViewById<TextView>(Resource.Id.ForwardAlarmTitle));
            ForwardAlarmToTitle = _forwardAlarmTo ?? (_forwardAlarmTo = _view.FindViewById<TextView>(Resource.Id.ForwardAlarmToTitle));
            CancelForwarding = _cancelForwarding ?? (_cancelForwarding = _view.FindViewById<Button>(Resource.Id.CancelForwarding));
            ContinueButton = _continueButton ?? (_continueButton = _view.FindViewById<Button>(Resource.Id.ContinueButton));
            ExpandableListView = _expandableListView ?? (_expandableListView = _view.FindViewById<ExpandableListView>(Resource.Id.ExpandableList));
        }

        private void InitiateViewModel()
        {
            // The adapter receives the hosting Activity and the same view model that this dialog
            // binds to.
            ExpandableListView.SetAdapter(new ExpandableForwardAlarmUserListAdapter(Activity, CarrierProfileViewModel));
            // Opens the first group so its entries are visible as soon as the dialog appears.
            ExpandableListView.ExpandGroup(0);
        }

        private void SetupEvents()
        {
            CancelForwarding.Click += CancelForwarding_Click;
            ContinueButton.Click += ContinueButton_Click;
        }

        private void CancelForwarding_Click(object sender, System.EventArgs e)
        {
            DismissAllowingStateLoss();
            Dispose();
        }

        private async void ContinueButton_Click(object sender, System.EventArgs e)
        {
            // The dialog closes before the request is awaited, so the outcome can only reach the
            // user through HomeActivity. A false result shows nothing here.
            DismissAllowingStateLoss();
            Dispose();
            var forwardingSucceed = await CarrierProfileViewModel.SendForwardingUsersList();

            if(forwardingSucceed)
                _homeActivity.ForwardSucceed();
        }

        private void SetupBindings()
        {
            // The view model supplies the title, the heading and both button captions.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Title, () => ForwardAlarmTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ForwardToTitle, () => ForwardAlarmToTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ForwardAlarmTitle, () => ContinueButton.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CancelForwardingButton, () => CancelForwarding.Text, BindingMode.TwoWay));
        }
    }
}
