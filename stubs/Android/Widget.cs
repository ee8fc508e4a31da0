// Stand-in for Mono.Android's Android.Widget: text, buttons, checkable buttons, radio groups, images,
// layouts, spinners, list views and expandable list views (rows built through their adapters), adapters
// and toasts. State stays in memory; events fire as on a phone.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.StandIn;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    /// <summary>A view that takes attributes from the layout XML beyond id/visibility/enabled.</summary>
    internal interface IInflatable
    {
        void SetAttribute(string name, string value);
        void OnFinishInflate();
    }

    #region Layouts

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public void AddRule(LayoutRules verb) { }
            public void AddRule(LayoutRules verb, int subject) { }
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignParentTop = 10,
        AlignParentBottom = 12,
        CenterInParent = 13,
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public void ScrollTo(int x, int y) { }
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public enum FocusSearchDirection
    {
        Up = 33,
        Down = 130,
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
    }

    public class GridLayout : ViewGroup
    {
        public GridLayout(Context context) : base(context) { }
    }

    #endregion Layouts

    #region Text and buttons

    public class TextView : View, IInflatable
    {
        string _text = "";

        public TextView(Context context) : base(context) { }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }

        public virtual string Text
        {
            get => _text;
            set => SetTextCore(value);
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => new Java.Lang.String(_text);
            set => SetTextCore(value?.ToString());
        }

        public string Hint { get; set; }

        public string Error { get; set; }

        public float TextSize { get; set; } = 14f;

        public Android.Graphics.Typeface Typeface { get; private set; }

        public GravityFlags Gravity { get; set; }

        public InputTypes InputType { get; set; }

        internal Android.Graphics.Color? TextColor { get; private set; }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        void SetTextCore(string value)
        {
            value = value ?? "";
            var old = _text;
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, value.Length));
            _text = value;
            TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(null));
        }

        public void SetText(string text, BufferType type) => Text = text;

        public void SetText(Java.Lang.ICharSequence text, BufferType type) => Text = text?.ToString();

        public void SetText(int resid) => Text = Context.GetString(resid);

        public void SetTextColor(Android.Graphics.Color color) => TextColor = color;

        public void SetTextSize(Android.Util.ComplexUnitType unit, float size) => TextSize = size;

        public void SetTypeface(Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style) => Typeface = tf;

        public void SetTypeface(Android.Graphics.Typeface tf) => Typeface = tf;

        public void SetTextIsSelectable(bool selectable) { }

        public void SetMaxLines(int maxLines) { }

        public void SetLines(int lines) { }

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }

        public virtual void SetAttribute(string name, string value)
        {
            switch (name)
            {
                case "text":
                    _text = AppResources.ResolveText(value);
                    break;
                case "hint":
                    Hint = AppResources.ResolveText(value);
                    break;
            }
        }

        public virtual void OnFinishInflate() { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Clickable = true; }

        public void SetSelection(int index) { }

        public void SelectAll() { }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
    }

    public class CompoundButton : Button
    {
        bool _checked;

        public CompoundButton(Context context) : base(context) { }

        public virtual bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                OnCheckedChanged(value);
            }
        }

        internal virtual void OnCheckedChanged(bool isChecked) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Toggle() => Checked = !Checked;

        /// <summary>A tap toggles the button first, then runs the click listeners (as Android does).</summary>
        public override bool PerformClick()
        {
            if (!Enabled)
                return false;
            Toggle();
            base.PerformClick();
            return true;
        }

        public override void SetAttribute(string name, string value)
        {
            if (name == "checked")
                _checked = value == "true";
            else
                base.SetAttribute(name, value);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public string TextOn { get; set; }
        public string TextOff { get; set; }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public string TextOn { get; set; }
        public string TextOff { get; set; }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        /// <summary>A checked radio button stays checked when tapped again.</summary>
        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }

        internal RadioGroup Group
        {
            get
            {
                for (var p = ParentGroup; p != null; p = p.ParentGroup)
                    if (p is RadioGroup g)
                        return g;
                return null;
            }
        }

        internal override void OnCheckedChanged(bool isChecked)
        {
            if (isChecked)
                Group?.ChildChecked(this);
        }
    }

    public class RadioGroup : LinearLayout, IInflatable
    {
        bool _protect;
        string _checkedButtonName;

        public RadioGroup(Context context) : base(context) { }

        public int CheckedRadioButtonId { get; private set; } = -1;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        IEnumerable<RadioButton> Buttons()
        {
            var stack = new Stack<View>(Children.Reverse());
            while (stack.Count > 0)
            {
                var v = stack.Pop();
                if (v is RadioButton rb)
                    yield return rb;
                else if (v is ViewGroup g && !(v is RadioGroup))
                    foreach (var c in g.Children.Reverse())
                        stack.Push(c);
            }
        }

        internal void ChildChecked(RadioButton button)
        {
            if (_protect)
                return;
            _protect = true;
            try
            {
                foreach (var other in Buttons())
                    if (other != button && other.Checked)
                        other.Checked = false;
            }
            finally
            {
                _protect = false;
            }
            SetCheckedId(button.Id);
        }

        void SetCheckedId(int id)
        {
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        public void Check(int id)
        {
            if (id != -1 && id == CheckedRadioButtonId)
                return;
            if (id == -1)
            {
                ClearCheck();
                return;
            }
            var button = Buttons().FirstOrDefault(b => b.Id == id);
            if (button != null)
                button.Checked = true;
            else
                SetCheckedId(id);
        }

        public void ClearCheck()
        {
            _protect = true;
            try
            {
                foreach (var b in Buttons())
                    b.Checked = false;
            }
            finally
            {
                _protect = false;
            }
            SetCheckedId(-1);
        }

        internal override void OnChildAdded(View child)
        {
            if (child is RadioButton rb && rb.Checked)
            {
                _protect = true;
                foreach (var other in Buttons())
                    if (other != rb && other.Checked)
                        other.Checked = false;
                _protect = false;
                CheckedRadioButtonId = rb.Id;
            }
        }

        public void SetAttribute(string name, string value)
        {
            if (name == "checkedButton")
                _checkedButtonName = AppResources.IdName(value);
        }

        public void OnFinishInflate()
        {
            if (CheckedRadioButtonId == -1)
            {
                var nested = Buttons().FirstOrDefault(b => b.Checked);
                if (nested != null)
                    CheckedRadioButtonId = nested.Id;
            }
            if (_checkedButtonName != null)
            {
                var button = Buttons().FirstOrDefault(b => b.IdName == _checkedButtonName);
                if (button != null)
                {
                    _protect = true;
                    foreach (var other in Buttons())
                        other.Checked = other == button;
                    _protect = false;
                    CheckedRadioButtonId = button.Id;
                }
            }
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }
    }

    public enum ScaleType
    {
        Center,
        CenterCrop,
        CenterInside,
        FitCenter,
        FitXy,
    }

    public class ImageView : View, IInflatable
    {
        public ImageView(Context context) : base(context) { }

        /// <summary>The drawable shown: its resource name, "bitmap", or null.</summary>
        internal string ImageName { get; private set; }

        public void SetImageResource(int resId)
        {
            AppResources.TryGetName(resId, out _, out var name);
            ImageName = name ?? resId.ToString();
        }

        public void SetImageBitmap(Android.Graphics.Bitmap bitmap) => ImageName = bitmap != null ? "bitmap" : null;

        public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable) => ImageName = drawable != null ? "drawable" : null;

        public void SetColorFilter(Android.Graphics.Color color) { }

        public void SetColorFilter(Android.Graphics.Color color, Android.Graphics.PorterDuff.Mode mode) { }

        public void ClearColorFilter() { }

        public void SetScaleType(ScaleType scaleType) { }

        public virtual void SetAttribute(string name, string value)
        {
            if ((name == "src" || name == "srcCompat") && value.StartsWith("@"))
                ImageName = AppResources.IdName(value);
        }

        public virtual void OnFinishInflate() { }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public bool Indeterminate { get; set; } = true;
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        readonly string _text;

        Toast(string text) { _text = text; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

        public void Show() => Device.Messages.Add("TOAST " + _text);
    }

    #endregion Text and buttons

    #region Adapters

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool HasStableIds => false;
        public virtual bool IsEnabled(int position) => true;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool IsEmpty => Count == 0;
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
        public virtual void NotifyDataSetInvalidated() => Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.Wrap(this[position]);
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context _context;
        readonly int _resource;
        readonly int _textViewResourceId;
        readonly List<T> _items;
        int _dropDownResource;

        public ArrayAdapter(Context context, int resource) : this(context, resource, 0, new List<T>()) { }

        public ArrayAdapter(Context context, int resource, IList<T> objects) : this(context, resource, 0, objects) { }

        public ArrayAdapter(Context context, int resource, T[] objects) : this(context, resource, 0, objects) { }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
        {
            _context = context;
            _resource = resource;
            _dropDownResource = resource;
            _textViewResourceId = textViewResourceId;
            _items = objects.ToList();
        }

        public Context Context => _context;

        public override int Count => _items.Count;

        public override T this[int position] => _items[position];

        public new T GetItem(int position) => _items[position];

        public override long GetItemId(int position) => position;

        public int GetPosition(T item) => _items.IndexOf(item);

        public void Add(T item) { _items.Add(item); NotifyDataSetChanged(); }

        public void AddAll(ICollection<T> items) { _items.AddRange(items); NotifyDataSetChanged(); }

        public void Clear() { _items.Clear(); NotifyDataSetChanged(); }

        public void SetDropDownViewResource(int resource) => _dropDownResource = resource;

        public override View GetView(int position, View convertView, ViewGroup parent) => Build(_resource, position, convertView, parent);

        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Build(_dropDownResource, position, convertView, parent);

        View Build(int resource, int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(_context).Inflate(resource, parent, false);
            TextView text = _textViewResourceId != 0 ? view.FindViewById<TextView>(_textViewResourceId) : view as TextView;
            if (text == null)
                throw new Java.Lang.Exception("ArrayAdapter requires the resource ID to be a TextView");
            var item = _items[position];
            text.Text = item is Java.Lang.ICharSequence cs ? cs.ToString() : Convert.ToString(item);
            return view;
        }
    }

    public interface IExpandableListAdapter
    {
        int GroupCount { get; }
        int GetChildrenCount(int groupPosition);
        Java.Lang.Object GetGroup(int groupPosition);
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetGroupId(int groupPosition);
        long GetChildId(int groupPosition, int childPosition);
        bool HasStableIds { get; }
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
        void OnGroupExpanded(int groupPosition);
        void OnGroupCollapsed(int groupPosition);
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        internal event Action Changed;

        public abstract int GroupCount { get; }
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract bool HasStableIds { get; }
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
        public virtual void OnGroupExpanded(int groupPosition) { }
        public virtual void OnGroupCollapsed(int groupPosition) { }
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEmpty => GroupCount == 0;
        public virtual int ChildTypeCount => 1;
        public virtual int GroupTypeCount => 1;
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
        public virtual void NotifyDataSetInvalidated() => Changed?.Invoke();

        internal void Watch(Action onChange) => Changed += onChange;
        internal void Unwatch(Action onChange) => Changed -= onChange;
    }

    #endregion Adapters

    #region Adapter views

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }

        bool _layoutPending;

        /// <summary>The rows on screen with their keys ("3", or "1.2" for a child of an expandable list).</summary>
        internal readonly List<KeyValuePair<string, View>> Rows = new List<KeyValuePair<string, View>>();

        /// <summary>Rebuilds the rows on the next layout pass (after the current UI callback).</summary>
        public override void RequestLayout()
        {
            if (_layoutPending)
                return;
            _layoutPending = true;
            MainThread.Post(() =>
            {
                _layoutPending = false;
                Layout();
            });
        }

        internal abstract void Layout();

        internal void SetRows(List<KeyValuePair<string, View>> rows)
        {
            RemoveAllViews();
            Rows.Clear();
            foreach (var row in rows)
            {
                if (row.Value == null)
                    throw new Java.Lang.Exception(GetType().Name + " '" + IdName + "': the adapter returned a null view for row " + row.Key);
                if (row.Value.ParentGroup != null)
                    row.Value.ParentGroup.RemoveView(row.Value);
                AddView(row.Value);
                Rows.Add(row);
            }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; }
            public AdapterView Parent { get; }
        }
    }

    public class ListView : AdapterView
    {
        IListAdapter _adapter;

        public ListView(Context context) : base(context) { }

        public virtual IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter is BaseAdapter old)
                    old.Changed -= RequestLayout;
                _adapter = value;
                if (_adapter is BaseAdapter adapter)
                    adapter.Changed += RequestLayout;
                RequestLayout();
            }
        }

        public int DividerHeight { get; set; }

        public Android.Graphics.Drawables.Drawable Divider { get; set; }

        public bool NestedScrollingEnabled { get; set; }

        public ChoiceMode ChoiceMode { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public void SetSelection(int position) { }

        public void SmoothScrollToPosition(int position) { }

        public void AddHeaderView(View view) { }

        internal override void Layout()
        {
            var rows = new List<KeyValuePair<string, View>>();
            if (_adapter != null)
                for (int i = 0; i < _adapter.Count; i++)
                    rows.Add(new KeyValuePair<string, View>(i.ToString(), _adapter.GetView(i, null, this)));
            SetRows(rows);
        }

        /// <summary>A tap on a row: the list's item click listener runs.</summary>
        internal virtual void ClickRow(string key)
        {
            int position = int.Parse(key);
            var row = Rows.FirstOrDefault(r => r.Key == key).Value;
            if (row == null)
                throw new InvalidOperationException("no row " + key + " in " + IdName);
            if (!row.PerformClick())
                ItemClick?.Invoke(this, new ItemClickEventArgs(this, row, position, _adapter.GetItemId(position)));
        }
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
    }

    public class ExpandableListView : ListView
    {
        IExpandableListAdapter _expandableAdapter;
        readonly HashSet<int> _expanded = new HashSet<int>();

        public ExpandableListView(Context context) : base(context) { }

        public IExpandableListAdapter ExpandableListAdapter => _expandableAdapter;

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            if (_expandableAdapter is BaseExpandableListAdapter old)
                old.Unwatch(RequestLayout);
            _expandableAdapter = adapter;
            _expanded.Clear();
            if (adapter is BaseExpandableListAdapter watched)
                watched.Watch(RequestLayout);
            RequestLayout();
        }

        public event EventHandler<GroupClickEventArgs> GroupClick;
        public event EventHandler<ChildClickEventArgs> ChildClick;
        public event EventHandler<GroupExpandEventArgs> GroupExpand;
        public event EventHandler<GroupCollapseEventArgs> GroupCollapse;

        public bool ExpandGroup(int groupPosition) => ExpandGroup(groupPosition, false);

        public bool ExpandGroup(int groupPosition, bool animate)
        {
            if (!_expanded.Add(groupPosition))
                return false;
            _expandableAdapter?.OnGroupExpanded(groupPosition);
            GroupExpand?.Invoke(this, new GroupExpandEventArgs(groupPosition));
            RequestLayout();
            return true;
        }

        public bool CollapseGroup(int groupPosition)
        {
            if (!_expanded.Remove(groupPosition))
                return false;
            _expandableAdapter?.OnGroupCollapsed(groupPosition);
            GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(groupPosition));
            RequestLayout();
            return true;
        }

        public bool IsGroupExpanded(int groupPosition) => _expanded.Contains(groupPosition);

        public void SetGroupIndicator(Android.Graphics.Drawables.Drawable groupIndicator) { }

        public void SetChildDivider(Android.Graphics.Drawables.Drawable childDivider) { }

        internal override void Layout()
        {
            var rows = new List<KeyValuePair<string, View>>();
            var adapter = _expandableAdapter;
            if (adapter != null)
            {
                for (int g = 0; g < adapter.GroupCount; g++)
                {
                    bool expanded = _expanded.Contains(g);
                    rows.Add(new KeyValuePair<string, View>(g.ToString(), adapter.GetGroupView(g, expanded, null, this)));
                    if (!expanded)
                        continue;
                    int count = adapter.GetChildrenCount(g);
                    for (int c = 0; c < count; c++)
                        rows.Add(new KeyValuePair<string, View>(g + "." + c, adapter.GetChildView(g, c, c == count - 1, null, this)));
                }
            }
            SetRows(rows);
        }

        /// <summary>A tap on a group row toggles it unless a group click handler takes it; a child row raises ChildClick.</summary>
        internal override void ClickRow(string key)
        {
            var row = Rows.FirstOrDefault(r => r.Key == key).Value;
            if (row == null)
                throw new InvalidOperationException("no row " + key + " in " + IdName);
            if (row.PerformClick())
                return;
            var parts = key.Split('.');
            int g = int.Parse(parts[0]);
            if (parts.Length == 1)
            {
                var args = new GroupClickEventArgs(this, row, g, _expandableAdapter.GetGroupId(g));
                if (GroupClick != null)
                {
                    GroupClick(this, args);
                    if (args.Handled)
                        return;
                }
                if (IsGroupExpanded(g))
                    CollapseGroup(g);
                else
                    ExpandGroup(g);
                return;
            }
            int c = int.Parse(parts[1]);
            ChildClick?.Invoke(this, new ChildClickEventArgs(this, row, g, c, _expandableAdapter.GetChildId(g, c)));
        }

        public class GroupClickEventArgs : EventArgs
        {
            public GroupClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, long id)
            {
                Parent = parent;
                ClickedView = clickedView;
                GroupPosition = groupPosition;
                Id = id;
            }
            public ExpandableListView Parent { get; }
            public View ClickedView { get; }
            public int GroupPosition { get; }
            public long Id { get; }
            public bool Handled { get; set; } = true;
        }

        public class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
            {
                Parent = parent;
                ClickedView = clickedView;
                GroupPosition = groupPosition;
                ChildPosition = childPosition;
                Id = id;
            }
            public ExpandableListView Parent { get; }
            public View ClickedView { get; }
            public int GroupPosition { get; }
            public int ChildPosition { get; }
            public long Id { get; }
            public bool Handled { get; set; } = true;
        }

        public class GroupExpandEventArgs : EventArgs
        {
            public GroupExpandEventArgs(int groupPosition) { GroupPosition = groupPosition; }
            public int GroupPosition { get; }
        }

        public class GroupCollapseEventArgs : EventArgs
        {
            public GroupCollapseEventArgs(int groupPosition) { GroupPosition = groupPosition; }
            public int GroupPosition { get; }
        }
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter _adapter;
        int _reported = -1;

        public Spinner(Context context) : base(context) { Clickable = true; }

        public ISpinnerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter is BaseAdapter old)
                    old.Changed -= RequestLayout;
                _adapter = value;
                if (_adapter is BaseAdapter adapter)
                    adapter.Changed += RequestLayout;
                SelectedItemPosition = _adapter != null && _adapter.Count > 0 ? 0 : -1;
                _reported = -1;
                RequestLayout();
            }
        }

        public int SelectedItemPosition { get; private set; } = -1;

        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 && _adapter != null ? _adapter.GetItem(SelectedItemPosition) : null;

        public long SelectedItemId => SelectedItemPosition >= 0 && _adapter != null ? _adapter.GetItemId(SelectedItemPosition) : long.MinValue;

        public int Count => _adapter?.Count ?? 0;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

        public void SetSelection(int position) => SetSelection(position, false);

        public void SetSelection(int position, bool animate)
        {
            SelectedItemPosition = position;
            RequestLayout();
        }

        /// <summary>Shows the selected item, then reports a changed selection to ItemSelected.</summary>
        internal override void Layout()
        {
            var rows = new List<KeyValuePair<string, View>>();
            if (_adapter != null && SelectedItemPosition >= _adapter.Count)
                SelectedItemPosition = _adapter.Count - 1;
            if (_adapter != null && SelectedItemPosition >= 0)
                rows.Add(new KeyValuePair<string, View>(SelectedItemPosition.ToString(), _adapter.GetView(SelectedItemPosition, null, this)));
            SetRows(rows);
            if (SelectedItemPosition != _reported)
            {
                _reported = SelectedItemPosition;
                if (SelectedItemPosition >= 0)
                    ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, rows.Count > 0 ? rows[0].Value : null, SelectedItemPosition, SelectedItemId));
                else
                    NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
            }
        }

        /// <summary>The texts of the items in the drop-down, as a user opening it would read them.</summary>
        internal List<string> ItemTexts()
        {
            var texts = new List<string>();
            if (_adapter == null)
                return texts;
            for (int i = 0; i < _adapter.Count; i++)
            {
                var view = _adapter.GetDropDownView(i, null, this);
                texts.Add(TextOf(view));
            }
            return texts;
        }

        internal static string TextOf(View view)
        {
            if (view is TextView tv)
                return tv.Text;
            if (view is ViewGroup g)
                return string.Join(" ", g.Children.Select(TextOf).Where(t => !string.IsNullOrEmpty(t)));
            return "";
        }
    }

    #endregion Adapter views
}
