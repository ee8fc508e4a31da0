// Stand-in for the Xamarin.Android.Support v7 AppCompat/CardView/RecyclerView, Core.UI widgets and Design
// bindings: AppCompatActivity and its action bar, the v7 AlertDialog, Toolbar, CardView, SearchView,
// NestedScrollView, SwipeRefreshLayout, Snackbar, CoordinatorLayout, TextInputLayout, TabLayout,
// BottomSheetBehavior and FloatingActionButton.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.App
{
    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar) { Toolbar = toolbar; }

        internal Android.Support.V7.Widget.Toolbar Toolbar { get; }

        public string Title
        {
            get => Toolbar?.Title;
            set { if (Toolbar != null) Toolbar.Title = value; }
        }

        public string Subtitle
        {
            get => Toolbar?.Subtitle;
            set { if (Toolbar != null) Toolbar.Subtitle = value; }
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
        public void SetHomeAsUpIndicator(int resId) { }
        public void Show() { if (Toolbar != null) Toolbar.Visibility = ViewStates.Visible; }
        public void Hide() { if (Toolbar != null) Toolbar.Visibility = ViewStates.Gone; }
    }

    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        public AppCompatActivity() { }

        public AppCompatActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ActionBar SupportActionBar { get; private set; }

        /// <summary>The toolbar becomes the action bar: it shows the title and the options menu.</summary>
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar != null ? new ActionBar(toolbar) : null;
            if (toolbar != null && string.IsNullOrEmpty(toolbar.Title))
                toolbar.Title = Title;
            InvalidateOptionsMenu();
        }

        public void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();
    }

    public class AlertDialog : Android.App.AlertDialog
    {
        protected internal AlertDialog(Context context) : base(context) { }

        public new class Builder : Java.Lang.Object
        {
            readonly Android.App.AlertDialog.Builder _builder;

            public Builder(Context context) { _builder = new Android.App.AlertDialog.Builder(context) { Factory = c => new AlertDialog(c) }; }

            public Builder(Context context, int themeResId) : this(context) { }

            public Builder SetTitle(string title) { _builder.SetTitle(title); return this; }
            public Builder SetMessage(string message) { _builder.SetMessage(message); return this; }
            public Builder SetCancelable(bool cancelable) { _builder.SetCancelable(cancelable); return this; }
            public Builder SetView(View view) { _builder.SetView(view); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _builder.SetPositiveButton(text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _builder.SetNegativeButton(text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { _builder.SetNeutralButton(text, handler); return this; }
            public AlertDialog Create() => (AlertDialog)_builder.Create();
            public AlertDialog Show() => (AlertDialog)_builder.Show();
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup, Android.Widget.IInflatable
    {
        public Toolbar(Context context) : base(context) { }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public IMenu Menu { get; } = new Android.Views.Menu(null);

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public void InflateMenu(int resId) => new MenuInflater(Context).Inflate(resId, Menu);

        public void SetNavigationIcon(int resId) { }

        public void SetTitleTextColor(Android.Graphics.Color color) { }

        internal void ClickMenuItem(IMenuItem item) => MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item));

        internal void ClickNavigation() => NavigationClick?.Invoke(this, new NavigationClickEventArgs(this));

        void Android.Widget.IInflatable.OnFinishInflate() { }

        void Android.Widget.IInflatable.SetAttribute(string name, string value)
        {
            if (name == "title")
                Title = AppResources.ResolveText(value);
            else if (name == "subtitle")
                Subtitle = AppResources.ResolveText(value);
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }

        public class NavigationClickEventArgs : EventArgs
        {
            public NavigationClickEventArgs(Toolbar toolbar) { }
        }
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public float CardElevation { get; set; }
        public float Radius { get; set; }
        public void SetCardBackgroundColor(Android.Graphics.Color color) { }
    }

    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context) { }

        public string Query { get; private set; } = "";

        public string QueryHint { get; set; }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public void SetQuery(string query, bool submit)
        {
            Query = query ?? "";
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, Query));
            if (submit)
                QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(false, Query));
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; }
            public bool Handled { get; set; }
            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; }
            public bool Handled { get; set; }
            public string Query { get; }
        }
    }

    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; }
            public int AdapterPosition { get; internal set; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context) { }
        public bool FillViewport { get; set; }
        public bool NestedScrollingEnabled { get; set; } = true;
        public void ScrollTo(int x, int y) { }
    }

    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        public void SetColorSchemeResources(params int[] colorResIds) { }

        /// <summary>The user pulls the list down: the spinner shows and Refresh fires.</summary>
        internal void Pull()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }

    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }
        public void CloseDrawers() { }
    }
}

namespace Android.Support.Design.Widget
{
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public Java.Lang.Object Behavior { get; set; }
        }
    }

    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context) { }
    }

    public class TextInputLayout : LinearLayout, Android.Widget.IInflatable
    {
        public TextInputLayout(Context context) : base(context) { }

        public string Hint { get; set; }

        public string Error { get; set; }

        public bool ErrorEnabled { get; set; }

        public bool HintEnabled { get; set; } = true;

        public EditText EditText => Children.OfType<EditText>().FirstOrDefault();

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

    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context) { }
    }

    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
        public void Show() => Visibility = ViewStates.Visible;
        public void Hide() => Visibility = ViewStates.Gone;
    }

    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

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

        public static Snackbar Make(View view, int resId, int duration) => Make(view, view?.Context.GetString(resId), duration);

        public Snackbar SetText(string text)
        {
            Text = text;
            return this;
        }

        public Snackbar SetAction(string text, Action<View> clickHandler)
        {
            ActionText = text;
            ActionHandler = clickHandler;
            return this;
        }

        public Snackbar SetActionTextColor(Android.Graphics.Color color) => this;

        public Snackbar SetDuration(int duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>Shows the bar; a new one replaces the one on screen.</summary>
        public void Show()
        {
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
        public const int ModeScrollable = 0;
        public const int ModeFixed = 1;
        public const int GravityFill = 0;
        public const int GravityCenter = 1;

        readonly List<Tab> _tabs = new List<Tab>();
        Android.Support.V4.View.ViewPager _pager;
        int _selected = -1;

        public TabLayout(Context context) : base(context) { }

        public int TabMode { get; set; } = ModeFixed;

        public int TabGravity { get; set; }

        public int TabCount => _tabs.Count;

        public int SelectedTabPosition => _selected;

        public event EventHandler<TabSelectedEventArgs> TabSelected;
        public event EventHandler<TabUnselectedEventArgs> TabUnselected;
        public event EventHandler<TabReselectedEventArgs> TabReselected;

        internal IReadOnlyList<Tab> Tabs => _tabs;

        public Tab NewTab() => new Tab(this);

        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        public void AddTab(Tab tab) => AddTab(tab, _tabs.Count == 0);

        public void AddTab(Tab tab, bool setSelected)
        {
            tab.Position = _tabs.Count;
            _tabs.Add(tab);
            if (setSelected)
                Select(tab.Position, true);
        }

        public void RemoveAllTabs()
        {
            _tabs.Clear();
            _selected = -1;
        }

        public void SetTabTextColors(Android.Graphics.Color normalColor, Android.Graphics.Color selectedColor) { }

        public void SetSelectedTabIndicatorColor(Android.Graphics.Color color) { }

        /// <summary>One tab per page of the pager's adapter, titled by it; tabs and pages follow each other.</summary>
        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager)
        {
            _pager = viewPager;
            if (viewPager == null)
                return;
            viewPager.PageSelected += (s, e) => Select(e.Position, false);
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
                Select(Math.Min(_pager.CurrentItem, _tabs.Count - 1), true);
        }

        internal void Select(int position, bool fromSetup)
        {
            if (position == _selected)
            {
                if (!fromSetup && position >= 0)
                    TabReselected?.Invoke(this, new TabReselectedEventArgs(_tabs[position]));
                return;
            }
            var old = _selected;
            _selected = position;
            if (old >= 0 && old < _tabs.Count)
                TabUnselected?.Invoke(this, new TabUnselectedEventArgs(_tabs[old]));
            if (position >= 0 && position < _tabs.Count)
                TabSelected?.Invoke(this, new TabSelectedEventArgs(_tabs[position]));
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

            public Tab SetText(string text)
            {
                Text = text;
                return this;
            }

            public Tab SetIcon(int resId) => this;

            public void Select() => _parent.Select(Position, false);
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab) { Tab = tab; }
            public Tab Tab { get; }
        }

        public class TabUnselectedEventArgs : EventArgs
        {
            public TabUnselectedEventArgs(Tab tab) { Tab = tab; }
            public Tab Tab { get; }
        }

        public class TabReselectedEventArgs : EventArgs
        {
            public TabReselectedEventArgs(Tab tab) { Tab = tab; }
            public Tab Tab { get; }
        }
    }

    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateDragging = 1;
        public const int StateSettling = 2;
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

        public bool SkipCollapsed { get; set; }

        /// <summary>A hidden sheet is off screen; collapsed and expanded sheets show.</summary>
        public int State
        {
            get => _state;
            set
            {
                _state = value;
                _sheet.SheetHidden = value == StateHidden;
            }
        }
    }
}
