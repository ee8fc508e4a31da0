// Stand-in for MvvmLight's Android platform part (GalaSoft.MvvmLight.Platform for MonoAndroid and
// MvvmLightAndroidSupport): the binding engine (Binding, Binding<TSource,TTarget>, SetBinding, BindingMode),
// ActivityBase, NavigationService and CachingViewHolder. The portable MvvmLight (INavigationService,
// Messenger, SimpleIoc) comes from the MvvmLightLibs package.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace GalaSoft.MvvmLight.Helpers
{
    /// <summary>
    /// Gives view models property bindings and Android page navigation. A
    /// Binding&lt;TSource,TTarget&gt; reads its source member path, converts the value and writes
    /// it to the target. It also hooks PropertyChanged along the source path and hooks again
    /// whenever a step changes. In TwoWay mode it writes target edits back, with an _updating flag
    /// keeping the two directions from feeding each other. SetBinding is shorthand for that
    /// constructor, CachingViewHolder keeps a row's looked-up views and saved bindings, and
    /// NavigationService starts the activity type configured for a page key from
    /// Device.TopActivity.
    /// </summary>
    public enum BindingMode
    {
        Default = 0,
        OneTime = 1,
        OneWay = 2,
        TwoWay = 3,
    }

    public abstract class Binding
    {
        public BindingMode Mode { get; protected set; }

        public abstract void Detach();

        public abstract void ForceUpdateValueFromSourceToTarget();

        public abstract void ForceUpdateValueFromTargetToSource();
    }

    /// <summary>
    /// Follows a property path (() => a.b.c) from source to target: sets the target at once, then again
    /// whenever an object on the source path raises PropertyChanged for the next step (intermediate
    /// objects too, re-hooking on swaps). TwoWay also flows back from an INotifyPropertyChanged target, or
    /// from EditText.TextChanged / CompoundButton.CheckedChange; other targets work one way. The source
    /// objects hold the binding only weakly, so it lives as long as the code keeps it.
    /// </summary>
    public class Binding<TSource, TTarget> : Binding
    {
        readonly Path _source;
        readonly Path _target;
        readonly TSource _fallbackValue;
        readonly TSource _targetNullValue;
        readonly List<Action> _unhook = new List<Action>();
        readonly List<Action> _unhookTarget = new List<Action>();
        bool _updating;
        bool _detached;

        public Binding(object source, Expression<Func<TSource>> sourcePropertyExpression, object target = null,
            Expression<Func<TTarget>> targetPropertyExpression = null, BindingMode mode = BindingMode.Default,
            TSource fallbackValue = default(TSource), TSource targetNullValue = default(TSource))
        {
            Mode = mode;
            _fallbackValue = fallbackValue;
            _targetNullValue = targetNullValue;
            _source = new Path(sourcePropertyExpression.Body);
            _target = targetPropertyExpression != null ? new Path(targetPropertyExpression.Body) : null;
            Attach();
        }

        void Attach()
        {
            HookSource();
            if (Mode != BindingMode.OneTime || _target != null)
                ForceUpdateValueFromSourceToTarget();
            if (Mode == BindingMode.TwoWay && _target != null)
                HookTarget();
        }

        /// <summary>Listens on every INotifyPropertyChanged object along the source path.</summary>
        void HookSource()
        {
            foreach (var unhook in _unhook)
                unhook();
            _unhook.Clear();
            if (Mode == BindingMode.OneTime || _detached)
                return;
            var weak = new WeakReference<Binding<TSource, TTarget>>(this);
            foreach (var (owner, member) in _source.Steps())
            {
                if (owner is INotifyPropertyChanged inpc)
                {
                    PropertyChangedEventHandler handler = null;
                    handler = (s, e) =>
                    {
                        if (!weak.TryGetTarget(out var binding))
                        {
                            inpc.PropertyChanged -= handler;
                            return;
                        }
                        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == member)
                            binding.SourceChanged();
                    };
                    inpc.PropertyChanged += handler;
                    _unhook.Add(() => inpc.PropertyChanged -= handler);
                }
            }
        }

        void SourceChanged()
        {
            if (_detached)
                return;
            HookSource();
            ForceUpdateValueFromSourceToTarget();
        }

        void HookTarget()
        {
            foreach (var unhook in _unhookTarget)
                unhook();
            _unhookTarget.Clear();
            var owner = _target.LastOwner(out string member);
            if (owner is INotifyPropertyChanged inpc)
            {
                PropertyChangedEventHandler handler = (s, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == member)
                        ForceUpdateValueFromTargetToSource();
                };
                inpc.PropertyChanged += handler;
                _unhookTarget.Add(() => inpc.PropertyChanged -= handler);
            }
            else if (owner is EditText edit && member == "Text")
            {
                EventHandler<Android.Text.TextChangedEventArgs> handler = (s, e) => ForceUpdateValueFromTargetToSource();
                edit.TextChanged += handler;
                _unhookTarget.Add(() => edit.TextChanged -= handler);
            }
            else if (owner is CompoundButton button && member == "Checked")
            {
                EventHandler<CompoundButton.CheckedChangeEventArgs> handler = (s, e) => ForceUpdateValueFromTargetToSource();
                button.CheckedChange += handler;
                _unhookTarget.Add(() => button.CheckedChange -= handler);
            }
        }

        public override void ForceUpdateValueFromSourceToTarget()
        {
            if (_updating || _detached)
                return;
            var raw = _source.GetValue(out bool ok);
            TSource value = ok ? Coerce<TSource>(raw) : _fallbackValue;
            if (ok && raw == null && _targetNullValue != null)
                value = _targetNullValue;
            if (_target != null)
            {
                _updating = true;
                try
                {
                    TTarget converted = Coerce<TTarget>(value);
                    _target.SetValue(converted);
                }
                finally
                {
                    _updating = false;
                }
            }
        }

        public override void ForceUpdateValueFromTargetToSource()
        {
            if (_updating || _detached || _target == null)
                return;
            var raw = _target.GetValue(out bool ok);
            if (!ok)
                return;
            _updating = true;
            try
            {
                TSource value = Coerce<TSource>(raw);
                _source.SetValue(value);
            }
            finally
            {
                _updating = false;
            }
        }

        public override void Detach()
        {
            _detached = true;
            foreach (var unhook in _unhook.Concat(_unhookTarget))
                unhook();
            _unhook.Clear();
            _unhookTarget.Clear();
        }

        static T Coerce<T>(object value)
        {
            if (value == null)
                return default(T);
            if (value is T typed)
                return typed;
            if (typeof(T) == typeof(string))
                return (T)(object)value.ToString();
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (type.IsEnum)
                    return (T)Enum.ToObject(type, value);
                return (T)Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>A member path such as this.Vm.Prop: a root expression, then the member names.</summary>
        sealed class Path
        {
            readonly Func<object> _root;
            readonly List<MemberInfo> _members = new List<MemberInfo>();

            public Path(Expression body)
            {
                while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                    body = unary.Operand;
                var members = new List<MemberInfo>();
                Expression e = body;
                while (e is MemberExpression m)
                {
                    members.Insert(0, m.Member);
                    e = m.Expression;
                    // Closure fields (the captured this or locals) belong to the root.
                    if (e is ConstantExpression)
                    {
                        var constant = ((ConstantExpression)e).Value;
                        var first = members[0];
                        if (first is FieldInfo field && field.DeclaringType.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute)))
                        {
                            members.RemoveAt(0);
                            _root = () => field.GetValue(constant);
                        }
                        else
                        {
                            _root = () => constant;
                        }
                        e = null;
                        break;
                    }
                }
                if (_root == null)
                {
                    if (e == null)
                        _root = () => null;
                    else
                    {
                        var compiled = Expression.Lambda<Func<object>>(Expression.Convert(e, typeof(object))).Compile();
                        _root = compiled;
                    }
                }
                _members = members;
            }

            static object Get(MemberInfo member, object owner)
            {
                if (member is PropertyInfo p)
                    return p.GetValue(owner);
                return ((FieldInfo)member).GetValue(owner);
            }

            static bool IsStatic(MemberInfo member)
            {
                if (member is PropertyInfo p)
                    return (p.GetMethod ?? p.SetMethod).IsStatic;
                return ((FieldInfo)member).IsStatic;
            }

            /// <summary>Each (owner, member name) pair along the path, as far as it can be walked.</summary>
            public IEnumerable<(object, string)> Steps()
            {
                var result = new List<(object, string)>();
                object current;
                try { current = _root(); }
                catch (Exception) { return result; }
                foreach (var member in _members)
                {
                    if (current == null && !IsStatic(member))
                        break;
                    result.Add((current, member.Name));
                    try { current = Get(member, current); }
                    catch (Exception) { break; }
                }
                return result;
            }

            public object GetValue(out bool ok)
            {
                ok = false;
                object current = _root();
                foreach (var member in _members)
                {
                    if (current == null && !IsStatic(member))
                        return null;
                    current = Get(member, current);
                }
                ok = true;
                return current;
            }

            public object LastOwner(out string member)
            {
                member = null;
                if (_members.Count == 0)
                    return null;
                object current = _root();
                for (int i = 0; i < _members.Count - 1; i++)
                {
                    if (current == null && !IsStatic(_members[i]))
                        return null;
                    current = Get(_members[i], current);
                }
                member = _members[_members.Count - 1].Name;
                return current;
            }

            public void SetValue(object value)
            {
                var owner = LastOwner(out _);
                var last = _members.LastOrDefault();
                if (last == null || (owner == null && !IsStatic(last)))
                    return;
                if (last is PropertyInfo p)
                {
                    if (p.SetMethod == null)
                        return;
                    p.SetValue(owner, value);
                }
                else
                    ((FieldInfo)last).SetValue(owner, value);
            }
        }
    }

    public static class Extensions
    {
        public static Binding<TSource, TTarget> SetBinding<TSource, TTarget>(this object target,
            Expression<Func<TSource>> sourcePropertyExpression, Expression<Func<TTarget>> targetPropertyExpression,
            BindingMode mode = BindingMode.Default, TSource fallbackValue = default(TSource), TSource targetNullValue = default(TSource))
        {
            return new Binding<TSource, TTarget>(target, sourcePropertyExpression, target, targetPropertyExpression, mode, fallbackValue, targetNullValue);
        }
    }

    /// <summary>A RecyclerView view holder that caches the views it looked up and the bindings saved on them.</summary>
    public class CachingViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
    {
        readonly Dictionary<int, View> _views = new Dictionary<int, View>();
        readonly Dictionary<View, List<Binding>> _bindings = new Dictionary<View, List<Binding>>();

        public T FindCachedViewById<T>(int viewId) where T : View
        {
            if (!_views.TryGetValue(viewId, out var view))
            {
                view = ItemView.FindViewById<T>(viewId);
                _views[viewId] = view;
            }
            return (T)view;
        }

        public void SaveBinding(View view, Binding binding)
        {
            if (!_bindings.TryGetValue(view, out var list))
                _bindings[view] = list = new List<Binding>();
            list.Add(binding);
        }
    }
}

namespace GalaSoft.MvvmLight.Views
{
    /// <summary>
    /// This ActivityBase adds nothing to Activity, unlike MvvmLight's, which records the current
    /// activity on resume for its NavigationService to use.
    /// </summary>
    public class ActivityBase : Activity
    {
    }

    /// <summary>Maps page keys to activity types; NavigateTo starts the activity from the one on screen.</summary>
    public class NavigationService : INavigationService
    {
        readonly Dictionary<string, Type> _pages = new Dictionary<string, Type>();
        const string RootPageKey = "-- ROOT --";

        public string CurrentPageKey
        {
            get
            {
                var activity = Device.TopActivity;
                if (activity == null)
                    return null;
                var pair = _pages.FirstOrDefault(p => p.Value == activity.GetType());
                return pair.Key ?? RootPageKey;
            }
        }

        public void Configure(string key, Type activityType)
        {
            lock (_pages)
                _pages[key] = activityType;
        }

        public void GoBack()
        {
            var activity = Device.TopActivity;
            if (activity != null)
                MainThread.Run(activity.OnBackPressed);
        }

        public void NavigateTo(string pageKey) => NavigateTo(pageKey, null);

        /// <summary>
        /// The parameter is ignored in this stub. MvvmLight's NavigationService stores it and puts
        /// a key in the intent so that the new activity can read it back with
        /// GetAndRemoveParameter.
        /// </summary>
        public void NavigateTo(string pageKey, object parameter)
        {
            Type type;
            lock (_pages)
            {
                if (!_pages.TryGetValue(pageKey, out type))
                    throw new ArgumentException(string.Format("No such page: {0}. Did you forget to call NavigationService.Configure?", pageKey), nameof(pageKey));
            }
            var intent = new Intent(Device.TopActivity, type);
            MainThread.Run(() => Device.StartActivity(Device.TopActivity, intent, -1));
        }
    }
}
