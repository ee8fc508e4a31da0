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
    /// <summary>
    /// Keeps a view tree in memory and builds it from layout XML. LayoutInflater loads res/layout
    /// files through AppResources and creates each element from a public View type here or a full
    /// class name in the app assembly. It applies id, visibility, enabled and clickable itself,
    /// hands other attributes to IInflatable views, and recurses into children, expanding include
    /// and merge. ViewGroup sets each child's parent and searches depth first in FindViewById,
    /// MenuInflater flattens menu XML into one item list, and window, keyboard and animation calls
    /// change nothing.
    /// </summary>
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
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

        internal ViewGroup ParentGroup { get; set; }

        public virtual ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public bool Clickable { get; set; }

        public void SetTag(int key, Java.Lang.Object tag) => _tags[key] = tag;

        public Java.Lang.Object GetTag(int key) => _tags.TryGetValue(key, out var tag) ? tag : null;

        public ViewGroup.LayoutParams LayoutParameters
        {
            get => _layoutParameters;
            set => _layoutParameters = value;
        }

        public IBinder WindowToken { get; } = new WindowToken();

        /// <summary>
        /// Always 0 in this stub, where Android reports the size measured at layout.
        /// </summary>
        public int MeasuredHeightAndState => 0;

        /// <summary>
        /// These methods have empty bodies here, where Android changes padding, animation,
        /// background or layout.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }

        public void StartAnimation(Animations.Animation animation) { }

        public void ClearAnimation() { }

        public virtual void SetBackgroundColor(Android.Graphics.Color color) { }

        public virtual void RequestLayout() { }

        public event EventHandler Click
        {
            add { _click += value; Clickable = true; }
            remove { _click -= value; }
        }

        EventHandler _click;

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
            // A disabled view returns false here without running listeners. Android's performClick
            // calls the listener regardless, and the enabled check sits in its touch handling.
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

        internal void RaiseFocusChange() => FocusChange?.Invoke(this, new FocusChangeEventArgs());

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

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public class FocusChangeEventArgs : EventArgs { }

        public override string ToString() => GetType().Name + (IdName != null ? "#" + IdName : "");
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        internal IReadOnlyList<View> Children => _children;

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            if (child.ParentGroup != null)
                throw new Java.Lang.Exception("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.ParentGroup = this;
            // An index past the end appends here, where Android throws IndexOutOfBoundsException.
            if (index < 0 || index > _children.Count)
                _children.Add(child);
            else
                _children.Insert(index, child);
            OnChildAdded(child);
        }

        internal virtual void OnChildAdded(View child) { }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view))
                view.ParentGroup = null;
        }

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
            public const int WrapContent = -2;

            /// <summary>
            /// The width is dropped here, where Android keeps it in Width.
            /// </summary>
            public LayoutParams(int width, int height)
            {
                Height = height;
            }

            public int Height { get; set; }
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
            // Both are skipped here, where Android requests focus for the parent or sets a tag on
            // it.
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
            // Unknown tags fall back to FrameLayout or View here, where Android throws an
            // InflateException.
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
                    default:
                        if (view is Android.Widget.IInflatable inflatable)
                            inflatable.SetAttribute(name, value);
                        break;
                }
            }
        }
    }

    #region Menus

    public interface IMenuItem
    {
        int ItemId { get; }
        int GroupId { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        void RemoveItem(int id);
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
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();

        /// <summary>
        /// The order argument is ignored and items keep insertion order, where Android sorts items
        /// by order.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(groupId, itemId, title);
            Items.Add(item);
            return item;
        }

        public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);
    }

    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater() { }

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
        NoTitle = 1,
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public int WindowAnimations { get; set; }
    }

    public class Window : Java.Lang.Object
    {
        internal Window() { }

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public bool RequestFeature(WindowFeatures featureId) => true;
    }

    #endregion Window
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
    }

    public enum ShowFlags
    {
        Implicit = 1,
    }

    /// <summary>There is no soft keyboard: the calls succeed and change nothing on screen.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => true;

        public bool ShowSoftInput(View view, ShowFlags flags) => true;
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        internal Animation() { }
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// The id is ignored and an empty Animation is returned, where Android loads the animation
        /// XML and throws for an unknown id.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }
}
