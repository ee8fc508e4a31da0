// Stand-in for Mono.Android's Android.Widget: text, buttons, checkable buttons, radio groups, images,
// layouts, spinners, list views and expandable list views (rows built through their adapters) and
// adapters. State stays in memory; events fire as on a phone.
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

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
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
        }

        public virtual string Text
        {
            get => _text;
            set => SetTextCore(value);
        }

        public string Hint { get; set; }

        /// <summary>
        /// In this stub the error text is only stored; setting it on Android also shows an error
        /// icon and message on the view.
        /// </summary>
        public string Error { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        void SetTextCore(string value)
        {
            _text = value ?? "";
            TextChanged?.Invoke(this, new TextChangedEventArgs());
        }

        /// <summary>
        /// The buffer type is ignored in this stub; Android uses it to choose whether the text is
        /// kept as plain, spannable or editable text.
        /// </summary>
        public void SetText(string text, BufferType type) => Text = text;

        /// <summary>
        /// These three setters ignore their arguments in this stub, unlike Android, where they
        /// change the color, size and typeface the text is drawn with.
        /// </summary>
        public void SetTextColor(Android.Graphics.Color color) { }

        public void SetTextSize(Android.Util.ComplexUnitType unit, float size) { }

        public void SetTypeface(Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style) { }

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
            // Android's CompoundButton.performClick has no Enabled check and returns whether a
            // click listener handled the click. This stub skips disabled buttons without toggling
            // them and otherwise always returns true.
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

        /// <summary>
        /// This search descends into nested layouts, so a button inside a child layout joins the
        /// group here. Android's RadioGroup keeps only its direct RadioButton children mutually
        /// exclusive.
        /// </summary>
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

        /// <summary>
        /// When a checked button is added, Android's RadioGroup also runs its checked-change
        /// listener. This stub only records the id and raises no CheckedChange.
        /// </summary>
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

        /// <summary>
        /// The color is ignored in this stub; Android applies it as a filter on the drawable shown.
        /// </summary>
        public void SetColorFilter(Android.Graphics.Color color) { }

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
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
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

        public ArrayAdapter(Context context, int resource, IList<T> objects) : this(context, resource, 0, objects) { }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
        {
            _context = context;
            _resource = resource;
            _dropDownResource = resource;
            _textViewResourceId = textViewResourceId;
            _items = objects.ToList();
        }

        public override int Count => _items.Count;

        public override T this[int position] => _items[position];

        public override long GetItemId(int position) => position;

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

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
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
                _adapter = value;
                RequestLayout();
            }
        }

        internal override void Layout()
        {
            var rows = new List<KeyValuePair<string, View>>();
            if (_adapter != null)
                for (int i = 0; i < _adapter.Count; i++)
                    rows.Add(new KeyValuePair<string, View>(i.ToString(), _adapter.GetView(i, null, this)));
            SetRows(rows);
        }

        /// <summary>A tap on a row: the row's click listeners run.</summary>
        internal virtual void ClickRow(string key)
        {
            var row = Rows.FirstOrDefault(r => r.Key == key).Value;
            if (row == null)
                throw new InvalidOperationException("no row " + key + " in " + IdName);
            row.PerformClick();
        }
    }

    public class ExpandableListView : ListView
    {
        IExpandableListAdapter _expandableAdapter;
        readonly HashSet<int> _expanded = new HashSet<int>();

        public ExpandableListView(Context context) : base(context) { }

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            _expandableAdapter = adapter;
            _expanded.Clear();
            RequestLayout();
        }

        public bool ExpandGroup(int groupPosition) => ExpandGroup(groupPosition, false);

        /// <summary>
        /// The animate flag is ignored in this stub; on Android it controls whether the group's
        /// children appear with an animation.
        /// </summary>
        public bool ExpandGroup(int groupPosition, bool animate)
        {
            if (!_expanded.Add(groupPosition))
                return false;
            _expandableAdapter?.OnGroupExpanded(groupPosition);
            RequestLayout();
            return true;
        }

        public bool CollapseGroup(int groupPosition)
        {
            if (!_expanded.Remove(groupPosition))
                return false;
            _expandableAdapter?.OnGroupCollapsed(groupPosition);
            RequestLayout();
            return true;
        }

        public bool IsGroupExpanded(int groupPosition) => _expanded.Contains(groupPosition);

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

        /// <summary>A tap on a group row toggles it; on a child row only the row's own click listeners run.</summary>
        internal override void ClickRow(string key)
        {
            var row = Rows.FirstOrDefault(r => r.Key == key).Value;
            if (row == null)
                throw new InvalidOperationException("no row " + key + " in " + IdName);
            if (row.PerformClick())
                return;
            var parts = key.Split('.');
            if (parts.Length == 1)
            {
                int g = int.Parse(parts[0]);
                if (IsGroupExpanded(g))
                    CollapseGroup(g);
                else
                    ExpandGroup(g);
            }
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
                _adapter = value;
                SelectedItemPosition = _adapter != null && _adapter.Count > 0 ? 0 : -1;
                _reported = -1;
                RequestLayout();
            }
        }

        public int SelectedItemPosition { get; private set; } = -1;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public void SetSelection(int position) => SetSelection(position, false);

        /// <summary>
        /// The animate flag is ignored in this stub. An out-of-range position is only clamped
        /// later, in Layout.
        /// </summary>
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
                    ItemSelected?.Invoke(this, new ItemSelectedEventArgs(SelectedItemPosition));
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
