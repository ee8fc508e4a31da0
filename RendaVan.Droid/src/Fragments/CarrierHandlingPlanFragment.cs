/*
 * Shows a carrier's current action plan as a title and up to four numbered steps. The view model
 * is passed to the constructor. OnCreate, OnResume and each alarm or trace message ask it to
 * recompute the plan. Two-way bindings carry CurrentPlan and CurrentPlanTitle into setters that
 * update the views on the UI thread, and they forward loading, error and unauthorized state to
 * HomeActivity. OnDestroy detaches the bindings and unregisters from the messenger.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Messaging;
using LanroNor.Common.DTO;
using RendaVan.Common.Messages;
using RendaVan.Droid.Activities;
using RendaVan.Service.ViewModels;
using System;
using System.Collections.Generic;

namespace RendaVan.Droid.Fragments
{
    public class CarrierHandlingPlanFragment : Android.Support.V4.App.Fragment
    {
        private View _view;
        /// <summary>
        /// Created in OnCreate and filled by SetupBindings; OnDestroy detaches every entry.
        /// </summary>
        private List<Binding> _bindings;
        ActionPlanDTO _currentPlan;
        string _currentPlanTitle;

        private Android.Support.V4.Widget.NestedScrollView Nsv;


        private TextView SearchHandlingplan;
        private TextView ActionPlan1;
        private TextView ActionPlan2;
        private TextView ActionPlan3;
        private TextView ActionPlan4;
        /// <summary>
        /// Set by the constructor; every lifecycle method and message handler calls into it.
        /// </summary>
        public CarrierProfileViewModel CarrierProfileViewModel;

        /// <summary>
        /// Evaluated on each access, so it is null while detached or when another activity type
        /// hosts the fragment.
        /// </summary>
        public HomeActivity HomeActivity => this.Activity as HomeActivity;
        /// <summary>
        /// The setter posts the view update and stores the value at once, so the getter can return
        /// a plan before the views show it. A null plan hides all four steps.
        /// </summary>
        public ActionPlanDTO CurrentPlan
        {
            get
            {
                return _currentPlan;
            }
            set
            {
                Activity.RunOnUiThread(() =>
                {
                    ShowActionPlanHelp(value);
                });
                _currentPlan = value;
            }
        }
        /// <summary>
        /// Uses the same pattern: the title text is posted to the UI thread and stored immediately.
        /// </summary>
        public string CurrentPlanTitle
        {
            get
            {
                return _currentPlanTitle;
            }
            set
            {
                Activity.RunOnUiThread(() =>
                {
                    SearchHandlingplan.Text = value;
                });
                _currentPlanTitle = value;
            }
        }

        public CarrierHandlingPlanFragment(CarrierProfileViewModel model)
        {
            this.CarrierProfileViewModel = model;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is inflated once and kept, so later OnCreateView calls reuse the views that
            // SetupView found.
            if (_view == null)
            {
                _view = inflater.Inflate(Resource.Layout.FragmentCarrierHandlingPlan, container, false);
                SetupView();
            }
            // Runs on every OnCreateView, appending seven more bindings each time. It runs after
            // SetupView, so the setters find their views.
            SetupBindings();
            Android.Support.V4.View.ViewCompat.SetNestedScrollingEnabled(Nsv, true);
            // FillViewport stretches the scroll content to at least the viewport height.
            Nsv.FillViewport = true;
            return _view;
        }
        void SetupView()
        {
            Nsv = _view.FindViewById<Android.Support.V4.Widget.NestedScrollView>(Resource.Id.nestedScrollView1);
            SearchHandlingplan = _view.FindViewById<TextView>(Resource.Id.HandlingPlanSearchInput);

            ActionPlan1 = _view.FindViewById<TextView>(Resource.Id.ActionPlan1);
            ActionPlan2 = _view.FindViewById<TextView>(Resource.Id.ActionPlan2);
            ActionPlan3 = _view.FindViewById<TextView>(Resource.Id.ActionPlan3);
            ActionPlan4 = _view.FindViewById<TextView>(Resource.Id.ActionPlan4);
        }

        /// <summary>
        /// async void: the registrations below happen only after the first SetCurrentActionPlan
        /// completes, so messages sent before then are not received.
        /// </summary>
        public override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _bindings = new List<Binding>();

            await CarrierProfileViewModel.SetCurrentActionPlan();

            // Each alarm or trace change reloads the plan; registrations are tied to this instance
            // and are dropped in OnDestroy, and the false argument keeps derived message types
            // from matching.
            Messenger.Default.Register<AlarmCreatedMessage>(this, async a =>
            {
                await CarrierProfileViewModel.SetCurrentActionPlan();

            }, false);
            Messenger.Default.Register<AlarmHandledMessage>(this, async a =>
            {
                await CarrierProfileViewModel.SetCurrentActionPlan();

            }, false);
            Messenger.Default.Register<AlarmAcceptedMessage>(this, async a =>
            {
                await CarrierProfileViewModel.SetCurrentActionPlan();

            }, false);
            Messenger.Default.Register<AlarmEndedMessage>(this, async a =>
            {
                await CarrierProfileViewModel.SetCurrentActionPlan();

            }, false);
            Messenger.Default.Register<TraceMessage>(this, async a =>
            {
                await CarrierProfileViewModel.SetCurrentActionPlan();

            }, false);
            Messenger.Default.Register<EndTraceMessage>(this, async a =>
            {
                await CarrierProfileViewModel.SetCurrentActionPlan();

            }, false);
        }
        /// <summary>
        /// Each slot shows its text with its fixed number when non-empty, and otherwise is Gone and
        /// takes no space. Numbers follow the slot, not the visible count. For example, an empty
        /// ActionText1 and an ActionText2 of "Call" show only "2: Call".
        /// </summary>
        private void ShowActionPlanHelp(ActionPlanDTO plan)
        {
            if (!string.IsNullOrEmpty(plan?.ActionText1))
            {
                ActionPlan1.Text = "1: " + plan?.ActionText1;
                ActionPlan1.Visibility = ViewStates.Visible;
            }
            else
            {
                ActionPlan1.Visibility = ViewStates.Gone;
            }

            if (!string.IsNullOrEmpty(plan?.ActionText2))
            {
                ActionPlan2.Text = "2: " + plan?.ActionText2;
                ActionPlan2.Visibility = ViewStates.Visible;
            }
            else
            {
                ActionPlan2.Visibility = ViewStates.Gone;
            }

            if (!string.IsNullOrEmpty(plan?.ActionText3))
            {
                ActionPlan3.Text = "3: " + plan?.ActionText3;
                ActionPlan3.Visibility = ViewStates.Visible;
            }
            else
            {
                ActionPlan3.Visibility = ViewStates.Gone;
            }

            if (!string.IsNullOrEmpty(plan?.ActionText4))
            {
                ActionPlan4.Text = "4: " + plan?.ActionText4;
                ActionPlan4.Visibility = ViewStates.Visible;
            }
            else
            {
                ActionPlan4.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The plan is recomputed on every return to the screen.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            await CarrierProfileViewModel.SetCurrentActionPlan();
        }

        public override void OnDestroy()
        {
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            // Removes all six message registrations made with this fragment as recipient.
            Messenger.Default.Unregister(this);
            base.OnDestroy();
        }

        /// <summary>
        /// Plan and title bind to this fragment; modal loading, errors and unauthorized state bind
        /// to HomeActivity, which must be hosting the fragment when this runs.
        /// </summary>
        private void SetupBindings()
        {
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CurrentPlan, () => CurrentPlan, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CurrentPlanTitle, () => CurrentPlanTitle, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => HomeActivity.ModalLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Unauthorized, () => HomeActivity.Unauthorized, BindingMode.TwoWay));
        }
    }
}
