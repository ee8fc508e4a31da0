/*
 * Shows a help screen of four question labels whose texts are bound one-way to the help view
 * model; tapping a question hides the question panel and shows that question's answer, and the
 * back image shows the question panel again. OnCreateView inflates the layout and then runs its
 * setup steps in a fixed order: look up the child views, adjust the host activity's toolbar,
 * attach click handlers, bind, and finally show the question panel. The view model comes from the
 * App locator, and App is initialized on first access if needed.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Droid.Common;
using Debug = System.Diagnostics.Debug;
using RendaVan.Service;
using Toolbar = Android.Support.V7.Widget.Toolbar;

using System;
using Android.Support.V4.App;
using RendaVan.Droid.Activities;
using RendaVan.Service.ViewModels;

namespace RendaVan.Droid.Fragments
{
    public class HelpQuestionFragment : Android.Support.V4.App.Fragment
    {
        private Toolbar _toolbar;

        private HomeActivity _homeActivity;
        private RelativeLayout _profileToolbar;
        public View _view;
        private TextView _questionOne;
        private TextView _questionTwo;
        private TextView _questionTree;
        private TextView _questionFour;
        private TextView _answerLabel;
        private ImageView _backButton;

        private LinearLayout _questionLayout;
        private LinearLayout _answerLayout;

        /// <summary>
        /// Evaluated on every access. If App is not yet initialized, it calls
        /// App.Init(Startup.Initialize()) and takes Help from the result; otherwise it reads
        /// App.Locator.Help.
        /// </summary>
        public HelpViewModel HelpViewModel
        {
            get
            {
                if (!App.IsInitialized)
                    return App.Init(Startup.Initialize()).Help;

                return App.Locator.Help;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The as-cast leaves _homeActivity null when the host activity is not a HomeActivity.
            _homeActivity = Activity as HomeActivity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;

            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            _view = inflater.Inflate(Resource.Layout.HelpQuestionLayout, container, false);
            // SetupView must run first, because the later steps dereference the fields it fills
            // and would throw NullReferenceException if they were still null.
            SetupView();
            InitiateViewElements();
            SetupEvents();
            SetupBindings();
            ResetViewToDefault();

            return _view;
        }

        /// <summary>
        /// Keeps the Binding objects referenced for the fragment's lifetime; MVVM Light bindings
        /// that are not held in a field can be garbage collected and stop updating.
        /// </summary>
        private List<Binding> _bindings = new List<Binding>();

        private void SetupBindings()
        {
            // OneWay: a change to the view model property updates the label text, but edits to the
            // label never flow back.
            _bindings.Add(this.SetBinding(() => HelpViewModel.QuestionOne, () => _questionOne.Text, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => HelpViewModel.QuestionTwo, () => _questionTwo.Text, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => HelpViewModel.QuestionTree, () => _questionTree.Text, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => HelpViewModel.QuestionFour, () => _questionFour.Text, BindingMode.OneWay));
        }

        private void SetupView()
        {
            _questionOne = _view.FindViewById<TextView>(Resource.Id.QuestionOne);
            _questionTwo = _view.FindViewById<TextView>(Resource.Id.QuestionTwo);
            _questionTree = _view.FindViewById<TextView>(Resource.Id.QuestionTree);
            _questionFour = _view.FindViewById<TextView>(Resource.Id.QuestionFour);
            _answerLabel = _view.FindViewById<TextView>(Resource.Id.AnswerLabel);
            _backButton = _view.FindViewById<ImageView>(Resource.Id.backButton);
            _questionLayout = _view.FindViewById<LinearLayout>(Resource.Id.QuestionLayout);
            _answerLayout = _view.FindViewById<LinearLayout>(Resource.Id.AnswerLayout);
        }

        private void InitiateViewElements()
        {
            // The toolbar belongs to the activity's layout, not this fragment's view, so it is
            // looked up on Activity; when it is absent, the toolbar update is skipped.
            _toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            if (_toolbar != null)
            {
                _toolbar.Title = HelpViewModel.Title;
                _toolbar.Subtitle = string.Empty;

                _profileToolbar = Activity.FindViewById<RelativeLayout>(Resource.Id.ProfileToolbar);
                // Gone hides the profile toolbar and also removes it from the layout, so it takes
                // no space while this screen is shown.
                _profileToolbar.Visibility = ViewStates.Gone;
            }
        }

        private void SetupEvents()
        {
            _questionOne.Click += QuestionOne_Click;
            _questionTwo.Click += QuestionTwo_Click;
            _questionTree.Click += QuestionTree_Click;
            _questionFour.Click += QuestionFour_Click;
            _backButton.Click += BackButton_Click;

        }

        /// <summary>
        /// Only swaps the panels back; the fragment itself stays on screen.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            ResetViewToDefault();
        }

        private void QuestionOne_Click(object sender, EventArgs e)
        {
            // The answer text is read at click time rather than bound, so a later change in the
            // view model does not update an answer already on screen.
            QuestionButtonClicked(HelpViewModel.AnswerOne);
        }
        private void QuestionTwo_Click(object sender, EventArgs e)
        {
            QuestionButtonClicked(HelpViewModel.AnswerTwo);
        }

        private void QuestionTree_Click(object sender, EventArgs e)
        {
            QuestionButtonClicked(HelpViewModel.AnswerTree);
        }

        private void QuestionFour_Click(object sender, EventArgs e)
        {
            QuestionButtonClicked(HelpViewModel.AnswerFour);
        }

        /// <summary>
        /// Copies the given answer into the label, then switches the panels: the question layout
        /// becomes Gone and the answer layout Visible.
        /// </summary>
        private void QuestionButtonClicked(string answerLabel)
        {
            _answerLabel.Text = answerLabel;
            _questionLayout.Visibility = ViewStates.Gone;
            _answerLayout.Visibility = ViewStates.Visible;

        }


        /// <summary>
        /// Inverse of QuestionButtonClicked. It runs at creation so that the question panel is
        /// shown first, whatever visibility the layout file sets.
        /// </summary>
        private void ResetViewToDefault()
        {
            _questionLayout.Visibility = ViewStates.Visible;
            _answerLayout.Visibility = ViewStates.Gone;

        }
    }

}
