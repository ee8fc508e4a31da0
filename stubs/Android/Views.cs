// Stand-in for Mono.Android's Android.Views (View, ViewGroup, LayoutInflater, menus, Window),
// Android.Views.InputMethods and Android.Views.Animations. Views keep their state in memory; the
// LayoutInflater builds the tree from the app's layout XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.StandIn;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public interface IViewParent { }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext) { }
    }

    public class View : Java.Lang.Object
    {
        readonly Dictionary<int, Java.Lang.Object> _tags = new Dictionary<int, Java.Lang.Object>();
        readonly List<IOnClickListener> _clickListeners = new List<IOnClickListener>();
        ViewGroup.LayoutParams _layoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        int _id = -1;

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public int Id
        {
            get => _id;
            set
            {
                _id = value;
                IdName = AppResources.NameOf(value) ?? IdName;
            }
        }

        /// <summary>The name of the view's id in the layout ("@+id/name"); null when it has none.</summary>
        public string IdName { get; set; }

        public IViewParent Parent => ParentGroup;

        internal ViewGroup ParentGroup { get; set; }

        public View RootView
        {
            get
            {
                View v = this;
                while (v.ParentGroup != null)
                    v = v.ParentGroup;
                return v;
            }
        }

        public virtual ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public bool Focusable { get; set; }

        public bool Selected { get; set; }

        public bool Activated { get; set; }

        public float Alpha { get; set; } = 1f;

        public float Rotation { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public void SetTag(int key, Java.Lang.Object tag) => _tags[key] = tag;

        public Java.Lang.Object GetTag(int key) => _tags.TryGetValue(key, out var tag) ? tag : null;

        public ViewGroup.LayoutParams LayoutParameters
        {
            get => _layoutParameters;
            set => _layoutParameters = value;
        }

        public IBinder WindowToken { get; } = new WindowToken();

        public int Width => 0;
        public int Height => 0;
        public int MeasuredWidth => 0;
        public int MeasuredHeight => 0;
        public int MeasuredHeightAndState => 0;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public Animations.Animation Animation { get; private set; }

        internal Android.Animation.ValueAnimator Animator { get; set; }

        public void StartAnimation(Animations.Animation animation) => Animation = animation;

        public void ClearAnimation() => Animation = null;

        internal Android.Graphics.Color? BackgroundColor { get; private set; }

        public virtual void SetBackgroundColor(Android.Graphics.Color color) => BackgroundColor = color;

        public void SetBackgroundResource(int resid) { }

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) { }

        public Android.Graphics.Drawables.Drawable Background { get; set; }

        public void SetMinimumHeight(int minHeight) { }

        public bool RequestFocus() => true;

        public void ClearFocus() { }

        public void Invalidate() { }

        public virtual void RequestLayout() { }

        public bool Post(Action action)
        {
            MainThread.Post(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            MainThread.PostDelayed(action, delayMillis);
            return true;
        }

        public event EventHandler Click
        {
            add { _click += value; Clickable = true; }
            remove { _click -= value; }
        }

        EventHandler _click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetOnClickListener(IOnClickListener listener)
        {
            _clickListeners.Clear();
            if (listener != null)
            {
                _clickListeners.Add(listener);
                Clickable = true;
            }
        }

        public bool HasOnClickListeners => _click != null || _clickListeners.Count > 0;

        /// <summary>A tap: the click listeners run when the view is enabled.</summary>
        public virtual bool PerformClick()
        {
            if (!Enabled)
                return false;
            bool handled = false;
            if (_click != null)
            {
                _click(this, EventArgs.Empty);
                handled = true;
            }
            foreach (var listener in _clickListeners.ToList())
            {
                listener.OnClick(this);
                handled = true;
            }
            return handled;
        }

        public bool CallOnClick() => PerformClick();

        internal void RaiseFocusChange(bool hasFocus) => FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));

        public virtual View FindViewById(int id) => id == _id ? this : null;

        public T FindViewById<T>(int id) where T : View
        {
            var view = FindViewById(id);
            if (view == null)
                return null;
            if (view is T typed)
                return typed;
            throw new InvalidCastException("View '" + (view.IdName ?? id.ToString()) + "' is a " + view.GetType().Name + ", not a " + typeof(T).Name);
        }

        /// <summary>Set by a BottomSheetBehavior in its hidden state (the sheet is off screen).</summary>
        internal bool SheetHidden { get; set; }

        /// <summary>True when this view and all its parents are visible.</summary>
        internal bool IsShown
        {
            get
            {
                for (View v = this; v != null; v = v.ParentGroup)
                    if (v.Visibility != ViewStates.Visible || v.SheetHidden)
                        return false;
                return true;
            }
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public override string ToString() => GetType().Name + (IdName != null ? "#" + IdName : "");
    }

    public class ViewGroup : View, IViewParent
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => _children.Count;

        internal IReadOnlyList<View> Children => _children;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public int IndexOfChild(View child) => _children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            if (child.ParentGroup != null)
                throw new Java.Lang.Exception("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.ParentGroup = this;
            if (index < 0 || index > _children.Count)
                _children.Add(child);
            else
                _children.Insert(index, child);
            OnChildAdded(child);
        }

        public void AddView(View child, LayoutParams layoutParams)
        {
            child.LayoutParameters = layoutParams;
            AddView(child);
        }

        public void AddView(View child, int width, int height) => AddView(child, new LayoutParams(width, height));

        internal virtual void OnChildAdded(View child) { }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view))
                view.ParentGroup = null;
        }

        public void RemoveViewAt(int index) => RemoveView(_children[index]);

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children)
                child.ParentGroup = null;
            _children.Clear();
        }

        public override View FindViewById(int id)
        {
            if (id == Id)
                return this;
            foreach (var child in _children)
            {
                var found = child.FindViewById(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static Dictionary<string, Type> _viewTypes;

        internal LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>Builds the view tree of res/layout/&lt;name&gt;.xml; attached to root when asked.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var doc = AppResources.LoadXml("layout", resource, "Layout");
            var element = doc.Root;
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new Java.Lang.Exception("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                foreach (var child in element.Elements())
                    AddChild(root, child);
                return root;
            }
            var view = Build(element);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        void AddChild(ViewGroup parent, XElement element)
        {
            if (element.Name.LocalName == "merge")
            {
                foreach (var child in element.Elements())
                    AddChild(parent, child);
                return;
            }
            if (element.Name.LocalName == "include")
            {
                var layout = (string)element.Attribute("layout");
                var doc = AppResources.LoadXml("layout", AppResources.IdName(layout));
                if (doc.Root.Name.LocalName == "merge")
                {
                    foreach (var child in doc.Root.Elements())
                        AddChild(parent, child);
                    return;
                }
                var included = Build(doc.Root);
                var id = AppResources.Attr(element, "id");
                if (id != null)
                {
                    included.Id = AppResources.IdFor(AppResources.IdName(id));
                    included.IdName = AppResources.IdName(id);
                }
                var visibility = AppResources.Attr(element, "visibility");
                if (visibility != null)
                    included.Visibility = ParseVisibility(visibility);
                parent.AddView(included);
                return;
            }
            if (element.Name.LocalName == "requestFocus" || element.Name.LocalName == "tag")
                return;
            parent.AddView(Build(element));
        }

        View Build(XElement element)
        {
            var view = Create(element);
            Apply(view, element);
            if (view is ViewGroup group)
            {
                foreach (var child in element.Elements())
                    AddChild(group, child);
            }
            if (view is Android.Widget.IInflatable inflatable)
                inflatable.OnFinishInflate();
            return view;
        }

        View Create(XElement element)
        {
            var name = element.Name.LocalName;
            if (name == "view")
                name = (string)element.Attribute("class") ?? "View";
            var type = FindViewType(name, element.HasElements);
            try
            {
                return (View)Activator.CreateInstance(type, Context);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        static Type FindViewType(string name, bool hasChildren)
        {
            if (_viewTypes == null)
            {
                var types = new Dictionary<string, Type>();
                foreach (var t in typeof(View).Assembly.GetTypes())
                {
                    if (t.IsPublic || t.IsNestedPublic)
                    {
                        if (typeof(View).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(new[] { typeof(Context) }) != null)
                            types[t.Name] = t;
                    }
                }
                _viewTypes = types;
            }
            var simple = name.Substring(name.LastIndexOf('.') + 1);
            var app = AppResources.AppAssembly;
            if (app != null && name.Contains('.'))
            {
                var custom = app.GetTypes().FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && t.Name == simple
                    && string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase));
                if (custom != null)
                    return custom;
            }
            if (_viewTypes.TryGetValue(simple, out var type))
                return type;
            var stripped = simple.Replace("AppCompat", "").Replace("Compat", "");
            if (_viewTypes.TryGetValue(stripped, out type))
                return type;
            var suffix = _viewTypes.Keys.Where(k => k != "View" && stripped.EndsWith(k)).OrderByDescending(k => k.Length).FirstOrDefault();
            if (suffix != null)
                return _viewTypes[suffix];
            return hasChildren || simple.EndsWith("Layout") ? typeof(Android.Widget.FrameLayout) : typeof(View);
        }

        internal static ViewStates ParseVisibility(string value)
        {
            switch (value)
            {
                case "gone": return ViewStates.Gone;
                case "invisible": return ViewStates.Invisible;
                default: return ViewStates.Visible;
            }
        }

        static void Apply(View view, XElement element)
        {
            foreach (var attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration)
                    continue;
                var name = attribute.Name.LocalName;
                var value = attribute.Value;
                switch (name)
                {
                    case "id":
                        view.IdName = AppResources.IdName(value);
                        view.Id = AppResources.IdFor(view.IdName);
                        break;
                    case "visibility":
                        view.Visibility = ParseVisibility(value);
                        break;
                    case "enabled":
                        view.Enabled = value != "false";
                        break;
                    case "clickable":
                        view.Clickable = value == "true";
                        break;
                    case "tag":
                        view.Tag = AppResources.ResolveText(value);
                        break;
                    default:
                        if (view is Android.Widget.IInflatable inflatable)
                            inflatable.SetAttribute(name, value);
                        break;
                }
            }
        }
    }

    #region Menus

    public enum ShowAsAction
    {
        Never = 0,
        IfRoom = 1,
        Always = 2,
        WithText = 4,
        CollapseActionView = 8,
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        int GroupId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        bool IsChecked { get; }
        View ActionView { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetChecked(bool isChecked);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetActionView(View view);
        void SetShowAsAction(ShowAsAction actionEnum);
    }

    public interface IMenu
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        void RemoveItem(int id);
        void Clear();
        int Size();
        bool HasVisibleItems { get; }
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int groupId, int itemId, string title)
        {
            GroupId = groupId;
            ItemId = itemId;
            Title = title;
        }

        public string IdName => AppResources.NameOf(ItemId);
        public int ItemId { get; }
        public int GroupId { get; }
        public string Title { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public bool IsChecked { get; private set; }
        public View ActionView { get; private set; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetChecked(bool isChecked) { IsChecked = isChecked; return this; }
        public IMenuItem SetIcon(int iconRes) => this;
        public IMenuItem SetActionView(View view) { ActionView = view; return this; }
        public void SetShowAsAction(ShowAsAction actionEnum) { }
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        public Menu(Context context) { Context = context; }

        public Context Context { get; }

        public readonly List<MenuItem> Items = new List<MenuItem>();

        public IMenuItem Add(string title) => Add(0, 0, 0, title);

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(groupId, itemId, title);
            Items.Add(item);
            return item;
        }

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

        public IMenuItem GetItem(int index) => Items[index];

        public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);

        public void Clear() => Items.Clear();

        public int Size() => Items.Count;

        public bool HasVisibleItems => Items.Any(i => i.IsVisible);
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context _context;

        internal MenuInflater(Context context) { _context = context; }

        /// <summary>Adds the items of res/menu/&lt;name&gt;.xml (groups and sub-menus flattened) to the menu.</summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            var doc = AppResources.LoadXml("menu", menuRes, "Menu");
            AddItems(doc.Root, menu, 0);
        }

        static void AddItems(XElement parent, IMenu menu, int groupId)
        {
            foreach (var e in parent.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "item":
                        var id = AppResources.Attr(e, "id");
                        var item = menu.Add(groupId, id != null ? AppResources.IdFor(AppResources.IdName(id)) : 0, 0,
                            AppResources.ResolveText(AppResources.Attr(e, "title")) ?? "");
                        if (AppResources.Attr(e, "visible") == "false")
                            item.SetVisible(false);
                        if (AppResources.Attr(e, "enabled") == "false")
                            item.SetEnabled(false);
                        foreach (var sub in e.Elements().Where(s => s.Name.LocalName == "menu"))
                            AddItems(sub, menu, groupId);
                        break;
                    case "group":
                        var gid = AppResources.Attr(e, "id");
                        AddItems(e, menu, gid != null ? AppResources.IdFor(AppResources.IdName(gid)) : 0);
                        break;
                }
            }
        }
    }

    #endregion Menus

    #region Window

    public enum WindowFeatures
    {
        OptionsPanel = 0,
        NoTitle = 1,
        ActionBar = 8,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x80,
        Fullscreen = 0x400,
        DrawsSystemBarBackgrounds = unchecked((int)0x80000000),
        TranslucentStatus = 0x4000000,
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public int WindowAnimations { get; set; }
        public GravityFlags Gravity { get; set; }
        public float DimAmount { get; set; }
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        Top = 0x30,
        Bottom = 0x50,
        Center = 0x11,
        CenterHorizontal = 0x1,
        CenterVertical = 0x10,
    }

    public enum SoftInput
    {
        StateUnspecified = 0,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        AdjustResize = 0x10,
        AdjustPan = 0x20,
    }

    public class Window : Java.Lang.Object
    {
        internal Window(Context context) { Context = context; }

        public Context Context { get; }

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public bool RequestFeature(WindowFeatures featureId) => true;

        public void SetLayout(int width, int height)
        {
            Attributes.Width = width;
            Attributes.Height = height;
        }

        public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) { }

        public void SetBackgroundDrawableResource(int resId) { }

        public void SetSoftInputMode(SoftInput mode) { }

        public void AddFlags(WindowManagerFlags flags) { }

        public void ClearFlags(WindowManagerFlags flags) { }

        public void SetStatusBarColor(Android.Graphics.Color color) { }
    }

    #endregion Window
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }

    /// <summary>There is no soft keyboard: the calls succeed and change nothing on screen.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => true;

        public bool ShowSoftInput(View view, ShowFlags flags) => true;

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        internal Animation(string name) { Name = name; }
        internal string Name { get; }
        public long Duration { get; set; }
        public int RepeatCount { get; set; }
    }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            AppResources.TryGetName(id, out _, out var name);
            return new Animation(name);
        }
    }
}
