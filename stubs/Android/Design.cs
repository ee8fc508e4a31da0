// Stand-in for the Xamarin.Android.Support v7 AppCompat/CardView/RecyclerView, Core.UI widgets and Design
// bindings: the v7 AlertDialog, Toolbar, CardView, SearchView,
// NestedScrollView, SwipeRefreshLayout, Snackbar, CoordinatorLayout, TextInputLayout, TabLayout,
// BottomSheetBehavior and FloatingActionButton.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.App
{
    public class AlertDialog : Android.App.AlertDialog
    {
        protected internal AlertDialog(Context context) : base(context) { }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup, Android.Widget.IInflatable
    {
        public Toolbar(Context context) : base(context) { }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        void Android.Widget.IInflatable.OnFinishInflate() { }

        /// <summary>
        /// Only the title and subtitle attributes are applied here; the stub ignores every other
        /// Toolbar attribute.
        /// </summary>
        void Android.Widget.IInflatable.SetAttribute(string name, string value)
        {
            if (name == "title")
                Title = AppResources.ResolveText(value);
            else if (name == "subtitle")
                Subtitle = AppResources.ResolveText(value);
        }
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
    }

    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context) { }

        public class QueryTextChangeEventArgs : EventArgs
        {
            /// <summary>
            /// This property has no setter and is never assigned, so it is always null in this
            /// stub. On Android, it carries the search field's current text.
            /// </summary>
            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            /// <summary>
            /// This property is never assigned, so it is always null here. Android passes the
            /// submitted query text.
            /// </summary>
            public string Query { get; }
        }
    }

    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }

        public abstract class ViewHolder : Java.Lang.Object
        {
            /// <summary>
            /// This is never set, so it is always null in this stub. On Android, a ViewHolder is
            /// constructed with its item view.
            /// </summary>
            public View ItemView { get; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context) { }
        public bool FillViewport { get; set; }
    }

    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        /// <summary>The user pulls the list down: the spinner shows and Refresh fires.</summary>
        internal void Pull()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Android.Support.Design.Widget
{
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
    }

    public class TextInputLayout : LinearLayout, Android.Widget.IInflatable
    {
        public TextInputLayout(Context context) : base(context) { }

        public string Hint { get; set; }

        public string Error { get; set; }

        /// <summary>As on Android, the hint of the EditText inside moves up to the layout.</summary>
        internal override void OnChildAdded(View child)
        {
            if (child is EditText edit && !string.IsNullOrEmpty(edit.Hint) && string.IsNullOrEmpty(Hint))
            {
                Hint = edit.Hint;
                edit.Hint = null;
            }
        }

        void Android.Widget.IInflatable.OnFinishInflate() { }

        void Android.Widget.IInflatable.SetAttribute(string name, string value)
        {
            if (name == "hint")
                Hint = AppResources.ResolveText(value);
        }
    }

    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
    }

    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;

        Snackbar(View view, string text, int duration)
        {
            View = view;
            Text = text;
            Duration = duration;
            Owner = view.Context?.OwnerActivity;
        }

        public View View { get; }

        /// <summary>The activity whose view shows the bar; it goes with that activity.</summary>
        internal Android.App.Activity Owner { get; }

        internal string Text { get; private set; }

        internal string ActionText { get; private set; }

        internal Action<View> ActionHandler { get; private set; }

        public int Duration { get; set; }

        public bool IsShown { get; private set; }

        /// <summary>Android finds a parent to show the bar in; there must be a view to find it from.</summary>
        public static Snackbar Make(View view, string text, int duration)
        {
            if (view == null)
                throw new Java.Lang.Exception("No suitable parent found from the given view. Please provide a valid view.");
            return new Snackbar(view, text, duration);
        }

        /// <summary>Shows the bar; a new one replaces the one on screen.</summary>
        public void Show()
        {
            // Showing the bar starts no timer, so the bar stays until it is replaced, dismissed or
            // its action is clicked, whatever Duration says. On Android, bars with a timed
            // duration go away by themselves.
            foreach (var other in Device.Snackbars)
                other.IsShown = false;
            Device.Snackbars.Clear();
            Device.Snackbars.Add(this);
            IsShown = true;
        }

        public void Dismiss()
        {
            IsShown = false;
            Device.Snackbars.Remove(this);
        }

        internal void ClickAction()
        {
            ActionHandler?.Invoke(View);
            Dismiss();
        }
    }

    public class TabLayout : LinearLayout
    {
        public const int ModeFixed = 1;

        readonly List<Tab> _tabs = new List<Tab>();
        Android.Support.V4.View.ViewPager _pager;
        int _selected = -1;

        public TabLayout(Context context) : base(context) { }

        public int TabMode { get; set; } = ModeFixed;

        internal IReadOnlyList<Tab> Tabs => _tabs;

        public Tab NewTab() => new Tab(this);

        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        /// <summary>One tab per page of the pager's adapter, titled by it; tabs and pages follow each other.</summary>
        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager)
        {
            _pager = viewPager;
            if (viewPager == null)
                return;
            viewPager.PageSelected += (s, e) => Select(e.Position);
            viewPager.AdapterChanged += Populate;
            Populate();
        }

        void Populate()
        {
            _tabs.Clear();
            _selected = -1;
            var adapter = _pager?.Adapter;
            if (adapter == null)
                return;
            for (int i = 0; i < adapter.Count; i++)
            {
                var tab = NewTab();
                tab.Text = adapter.GetPageTitleFormatted(i)?.ToString();
                tab.Position = i;
                _tabs.Add(tab);
            }
            if (_tabs.Count > 0)
                Select(Math.Min(_pager.CurrentItem, _tabs.Count - 1));
        }

        internal void Select(int position)
        {
            if (position == _selected)
                return;
            _selected = position;
            if (_pager != null && _pager.CurrentItem != position)
                _pager.CurrentItem = position;
        }

        public class Tab : Java.Lang.Object
        {
            readonly TabLayout _parent;

            internal Tab(TabLayout parent) { _parent = parent; }

            public string Text { get; set; }

            public int Position { get; internal set; } = -1;

            public bool IsSelected => _parent._selected == Position;

            public void Select() => _parent.Select(Position);
        }
    }

    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;
        public const int StateHidden = 5;

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> _behaviors =
            new System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior>();

        readonly View _sheet;
        int _state = StateCollapsed;

        BottomSheetBehavior(View sheet) { _sheet = sheet; }

        /// <summary>The behaviour of a bottom sheet view (one per view).</summary>
        public static BottomSheetBehavior From(View view) => _behaviors.GetValue(view, v => new BottomSheetBehavior(v));

        public int PeekHeight { get; set; }

        public bool Hideable { get; set; }

        /// <summary>A hidden sheet is off screen; collapsed and expanded sheets show.</summary>
        public int State
        {
            get => _state;
            set
            {
                // The new state applies at once, and it only shows or hides the sheet. The stub
                // has no settling animation and no state callbacks, and it ignores Hideable and
                // PeekHeight, unlike Android.
                _state = value;
                _sheet.SheetHidden = value == StateHidden;
            }
        }
    }
}
