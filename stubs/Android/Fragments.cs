// Stand-in for the Xamarin.Android.Support.Fragment/Core.UI/Compat bindings (Android.Support.V4.App,
// Android.Support.V4.Content, Android.Support.V4.View): FragmentActivity, Fragment with its lifecycle,
// DialogFragment, FragmentManager and transactions with a back stack, FragmentPagerAdapter and ViewPager,
// ContextCompat/ActivityCompat/ViewCompat and NotificationCompat.Builder.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Activity
    {
        FragmentManager _fragments;

        public FragmentActivity() { }

        public FragmentManager SupportFragmentManager => _fragments ?? (_fragments = new FragmentManager(this, null));

        internal override void PerformCreate()
        {
            base.PerformCreate();
            SupportFragmentManager.DispatchState(Fragment.CreatedState);
        }

        internal override void PerformStart()
        {
            base.PerformStart();
            SupportFragmentManager.ExecutePendingTransactions();
            SupportFragmentManager.DispatchState(Fragment.StartedState);
        }

        internal override void PerformResume()
        {
            base.PerformResume();
            SupportFragmentManager.DispatchState(Fragment.ResumedState);
        }

        internal override void PerformPause()
        {
            SupportFragmentManager.DispatchState(Fragment.StartedState);
            base.PerformPause();
        }

        internal override void PerformStop()
        {
            SupportFragmentManager.DispatchState(Fragment.ActivityCreatedState);
            base.PerformStop();
        }

        internal override void PerformDestroy()
        {
            SupportFragmentManager.DispatchState(Fragment.InitializingState);
            base.PerformDestroy();
        }

        /// <summary>Back pops the fragment back stack first, then closes the activity.</summary>
        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
                base.OnBackPressed();
        }

        internal override void CreateFragmentMenus(IMenu menu) => SupportFragmentManager.CreateMenus(menu, MenuInflater);

        internal override bool FragmentsItemSelected(IMenuItem item) => SupportFragmentManager.ItemSelected(item);
    }

    public class Fragment : Java.Lang.Object
    {
        internal const int InitializingState = 0;
        internal const int CreatedState = 1;
        internal const int ActivityCreatedState = 2;
        internal const int StartedState = 3;
        internal const int ResumedState = 4;

        internal int State;
        internal int ContainerId;
        internal ViewGroup Container;
        internal FragmentManager Manager;
        internal FragmentManager Children;
        bool _hasOptionsMenu;

        public Fragment() { }

        internal bool Attached;

        /// <summary>The host activity while the fragment is attached (null before OnAttach and after OnDetach).</summary>
        public FragmentActivity Activity => Attached ? Manager?.Host : null;

        public Context Context => Activity;

        /// <summary>
        /// When the fragment is not attached, this falls back to the application's resources. On
        /// Android, a detached fragment's Resources throws IllegalStateException.
        /// </summary>
        public Android.Content.Res.Resources Resources => (Activity ?? (Context)Device.Application)?.Resources;

        public FragmentManager FragmentManager => Manager;

        public FragmentManager ChildFragmentManager => Children ?? (Children = new FragmentManager(Manager?.Host, this, State));

        public Fragment ParentFragment => Manager?.Parent;

        public Android.Views.View View { get; internal set; }

        public string Tag { get; internal set; }

        public Android.OS.Bundle Arguments { get; set; }

        public bool IsAdded { get; internal set; }

        public bool IsDetached { get; internal set; }

        public bool IsHidden { get; internal set; }

        public bool IsRemoving { get; internal set; }

        internal bool MenuVisible { get; private set; } = true;

        public bool HasOptionsMenu
        {
            get => _hasOptionsMenu;
            set
            {
                if (_hasOptionsMenu == value)
                    return;
                _hasOptionsMenu = value;
                if (IsAdded && !IsHidden)
                    Activity?.InvalidateOptionsMenu();
            }
        }

        public void SetMenuVisibility(bool menuVisible)
        {
            if (MenuVisible == menuVisible)
                return;
            MenuVisible = menuVisible;
            if (_hasOptionsMenu && IsAdded && !IsHidden)
                Activity?.InvalidateOptionsMenu();
        }

        public void StartActivity(Intent intent) => Device.StartActivity(Activity, intent, -1);

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnLowMemory() { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }

        internal virtual LayoutInflater GetLayoutInflater(Bundle savedInstanceState) => Activity.LayoutInflater;

        internal virtual void PerformActivityCreated()
        {
            OnActivityCreated(null);
        }

        internal virtual void PerformStart() => OnStart();

        internal virtual void PerformStop() => OnStop();

        internal virtual void PerformDestroyView() => OnDestroyView();
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly List<Fragment> _added = new List<Fragment>();
        readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();
        readonly List<FragmentTransaction> _backStack = new List<FragmentTransaction>();
        readonly List<Fragment> _retained = new List<Fragment>();
        int _state;
        bool _executing;
        bool _postPending;

        internal FragmentManager(FragmentActivity host, Fragment parent, int state = Fragment.InitializingState)
        {
            Host = host;
            Parent = parent;
            _state = state;
        }

        internal FragmentActivity Host { get; }

        internal Fragment Parent { get; }

        internal IReadOnlyList<Fragment> Added => _added;

        public int BackStackEntryCount => _backStack.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentByTag(string tag) => _added.LastOrDefault(f => f.Tag == tag) ?? _retained.LastOrDefault(f => f.Tag == tag);

        internal void Enqueue(FragmentTransaction transaction)
        {
            _pending.Add(transaction);
            if (_postPending)
                return;
            _postPending = true;
            MainThread.Post(() =>
            {
                _postPending = false;
                ExecutePendingTransactions();
            });
        }

        public bool ExecutePendingTransactions()
        {
            // A nested call while transactions are running just returns false here. The support
            // library throws IllegalStateException when it is re-entered during execution.
            if (_executing)
                return false;
            bool any = false;
            _executing = true;
            try
            {
                while (_pending.Count > 0)
                {
                    var transaction = _pending[0];
                    _pending.RemoveAt(0);
                    Run(transaction);
                    any = true;
                }
            }
            finally
            {
                _executing = false;
            }
            return any;
        }

        internal void RunNow(FragmentTransaction transaction)
        {
            // Queued transactions run first, then this one, and a back stack entry is allowed. On
            // Android, CommitNow runs only its own transaction and throws if AddToBackStack was
            // called.
            ExecutePendingTransactions();
            Run(transaction);
        }

        void Run(FragmentTransaction transaction)
        {
            transaction.Removed.Clear();
            foreach (var op in transaction.Ops)
            {
                switch (op.Kind)
                {
                    case OpKind.Add:
                        AddFragment(op.Fragment, op.ContainerId, op.Tag);
                        break;
                    case OpKind.Replace:
                        foreach (var old in _added.Where(f => f.ContainerId == op.ContainerId).ToList())
                        {
                            transaction.Removed.Add(old);
                            RemoveFragment(old, transaction.AddToBackStackCalled);
                        }
                        AddFragment(op.Fragment, op.ContainerId, op.Tag);
                        break;
                    case OpKind.Remove:
                        if (_added.Contains(op.Fragment))
                        {
                            transaction.Removed.Add(op.Fragment);
                            RemoveFragment(op.Fragment, transaction.AddToBackStackCalled);
                        }
                        break;
                    case OpKind.Detach:
                        if (_added.Contains(op.Fragment))
                        {
                            op.Fragment.IsDetached = true;
                            _added.Remove(op.Fragment);
                            _retained.Add(op.Fragment);
                            MoveTo(op.Fragment, Math.Min(_state, Fragment.CreatedState));
                            op.Fragment.IsAdded = false;
                        }
                        break;
                    case OpKind.Attach:
                        if (op.Fragment.IsDetached)
                        {
                            op.Fragment.IsDetached = false;
                            _retained.Remove(op.Fragment);
                            _added.Add(op.Fragment);
                            op.Fragment.IsAdded = true;
                            MoveTo(op.Fragment, _state);
                        }
                        break;
                }
            }
            if (transaction.AddToBackStackCalled)
                _backStack.Add(transaction);
            if (transaction.Ops.Any(o => o.Fragment != null && o.Fragment.HasOptionsMenu))
                Host?.InvalidateOptionsMenu();
        }

        void AddFragment(Fragment fragment, int containerId, string tag)
        {
            if (_added.Contains(fragment))
                throw new Java.Lang.Exception("Fragment already added: " + fragment.GetType().Name);
            fragment.Manager = this;
            fragment.ContainerId = containerId;
            if (tag != null)
                fragment.Tag = tag;
            fragment.IsAdded = true;
            fragment.IsRemoving = false;
            fragment.IsDetached = false;
            _retained.Remove(fragment);
            _added.Add(fragment);
            MoveTo(fragment, _state);
        }

        void RemoveFragment(Fragment fragment, bool keepForBackStack)
        {
            fragment.IsRemoving = true;
            _added.Remove(fragment);
            if (keepForBackStack)
            {
                _retained.Add(fragment);
                MoveTo(fragment, Math.Min(_state, Fragment.CreatedState));
            }
            else
            {
                MoveTo(fragment, Fragment.InitializingState);
            }
            fragment.IsAdded = false;
        }

        /// <summary>Undoes the last back stack transaction; false when the back stack is empty.</summary>
        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (_backStack.Count == 0)
                return false;
            var transaction = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            // Popping undoes only Add and Replace steps, and then re-adds the fragments the
            // transaction removed. Detach and Attach steps stay as they are. On Android, popping
            // reverses every operation of the transaction.
            foreach (var op in Enumerable.Reverse(transaction.Ops))
            {
                if (op.Kind == OpKind.Add || op.Kind == OpKind.Replace)
                {
                    if (_added.Contains(op.Fragment))
                        RemoveFragment(op.Fragment, false);
                }
            }
            foreach (var old in transaction.Removed)
            {
                _retained.Remove(old);
                old.IsRemoving = false;
                old.IsAdded = true;
                _added.Add(old);
                MoveTo(old, _state);
            }
            Host?.InvalidateOptionsMenu();
            return true;
        }

        internal void DispatchState(int state)
        {
            _state = state;
            foreach (var fragment in _added.ToList())
                MoveTo(fragment, state);
            foreach (var fragment in _retained.ToList())
                MoveTo(fragment, Math.Min(state, Fragment.CreatedState));
        }

        ViewGroup FindContainer(int containerId)
        {
            Android.Views.View root = Parent != null ? Parent.View : Host?.ContentFrame;
            var container = root?.FindViewById(containerId) as ViewGroup;
            if (container == null)
                throw new Java.Lang.Exception("No view found for id 0x" + containerId.ToString("x") + " (" + (AppResources.NameOf(containerId) ?? "?") + ") for fragment");
            return container;
        }

        /// <summary>Moves the fragment up or down its lifecycle to the given state.</summary>
        internal void MoveTo(Fragment f, int target)
        {
            while (f.State < target)
            {
                switch (f.State)
                {
                    case Fragment.InitializingState:
                        f.Attached = true;
                        f.OnAttach(Host);
                        // The saved state passed to every lifecycle callback is always null,
                        // because this stub never saves fragment state or restores it.
                        f.OnCreate(null);
                        f.State = Fragment.CreatedState;
                        break;
                    case Fragment.CreatedState:
                        var inflater = f.GetLayoutInflater(null);
                        f.Container = f.ContainerId != 0 ? FindContainer(f.ContainerId) : null;
                        f.View = f.OnCreateView(inflater, f.Container, null);
                        if (f.View != null)
                        {
                            if (f.Container != null)
                            {
                                if (f.View.ParentGroup != null)
                                    f.View.ParentGroup.RemoveView(f.View);
                                f.Container.AddView(f.View);
                            }
                            if (f.IsHidden)
                                f.View.Visibility = ViewStates.Gone;
                            f.OnViewCreated(f.View, null);
                        }
                        f.PerformActivityCreated();
                        f.State = Fragment.ActivityCreatedState;
                        f.Children?.ExecutePendingTransactions();
                        f.Children?.DispatchState(Fragment.ActivityCreatedState);
                        break;
                    case Fragment.ActivityCreatedState:
                        f.PerformStart();
                        f.State = Fragment.StartedState;
                        f.Children?.ExecutePendingTransactions();
                        f.Children?.DispatchState(Fragment.StartedState);
                        break;
                    case Fragment.StartedState:
                        f.OnResume();
                        f.State = Fragment.ResumedState;
                        f.Children?.DispatchState(Fragment.ResumedState);
                        break;
                }
            }
            while (f.State > target)
            {
                switch (f.State)
                {
                    case Fragment.ResumedState:
                        f.Children?.DispatchState(Fragment.StartedState);
                        f.OnPause();
                        f.State = Fragment.StartedState;
                        break;
                    case Fragment.StartedState:
                        f.Children?.DispatchState(Fragment.ActivityCreatedState);
                        f.PerformStop();
                        f.State = Fragment.ActivityCreatedState;
                        break;
                    case Fragment.ActivityCreatedState:
                        f.Children?.DispatchState(Fragment.CreatedState);
                        f.PerformDestroyView();
                        if (f.View != null && f.View.ParentGroup != null)
                            f.View.ParentGroup.RemoveView(f.View);
                        f.View = null;
                        f.Container = null;
                        f.State = Fragment.CreatedState;
                        break;
                    case Fragment.CreatedState:
                        f.Children?.DispatchState(Fragment.InitializingState);
                        f.OnDestroy();
                        f.OnDetach();
                        f.Attached = false;
                        f.State = Fragment.InitializingState;
                        break;
                }
            }
        }

        internal void CreateMenus(IMenu menu, MenuInflater inflater)
        {
            foreach (var f in _added.ToList())
            {
                if (f.IsHidden || !f.MenuVisible || f.State < Fragment.CreatedState)
                    continue;
                if (f.HasOptionsMenu)
                    f.OnCreateOptionsMenu(menu, inflater);
                f.Children?.CreateMenus(menu, inflater);
            }
        }

        internal bool ItemSelected(IMenuItem item)
        {
            foreach (var f in _added.ToList())
            {
                if (f.IsHidden || !f.MenuVisible)
                    continue;
                if (f.HasOptionsMenu && f.OnOptionsItemSelected(item))
                    return true;
                if (f.Children != null && f.Children.ItemSelected(item))
                    return true;
            }
            return false;
        }
    }

    internal enum OpKind
    {
        Add,
        Replace,
        Remove,
        Detach,
        Attach,
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager _manager;
        bool _committed;

        internal readonly List<(OpKind Kind, Fragment Fragment, int ContainerId, string Tag)> Ops = new List<(OpKind, Fragment, int, string)>();
        internal readonly List<Fragment> Removed = new List<Fragment>();
        internal bool AddToBackStackCalled;

        internal FragmentTransaction(FragmentManager manager) { _manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            Ops.Add((OpKind.Add, fragment, containerViewId, tag));
            return this;
        }

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            Ops.Add((OpKind.Add, fragment, 0, tag));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            Ops.Add((OpKind.Replace, fragment, containerViewId, tag));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            Ops.Add((OpKind.Remove, fragment, 0, null));
            return this;
        }

        public FragmentTransaction Detach(Fragment fragment)
        {
            Ops.Add((OpKind.Detach, fragment, 0, null));
            return this;
        }

        public FragmentTransaction Attach(Fragment fragment)
        {
            Ops.Add((OpKind.Attach, fragment, 0, null));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            // The name is ignored. Entries are kept only in order, so they cannot be popped by
            // name.
            AddToBackStackCalled = true;
            return this;
        }

        /// <summary>Runs the transaction after the current UI callback.</summary>
        public int Commit()
        {
            if (_committed)
                throw new Java.Lang.Exception("commit already called");
            _committed = true;
            _manager.Enqueue(this);
            return AddToBackStackCalled ? _manager.BackStackEntryCount : -1;
        }

        /// <summary>
        /// The stub has no saved-state check, so this behaves exactly like Commit. On Android,
        /// Commit throws once the activity has saved its state, while this variant does not.
        /// </summary>
        public int CommitAllowingStateLoss() => Commit();

        public void CommitNow()
        {
            if (_committed)
                throw new Java.Lang.Exception("commit already called");
            _committed = true;
            _manager.RunNow(this);
        }

        public void CommitNowAllowingStateLoss() => CommitNow();
    }

    public class DialogFragment : Fragment, IDialogInterface
    {
        bool _dismissed;

        public DialogFragment() { }

        public Dialog Dialog { get; private set; }

        public bool Cancelable { get; set; } = true;

        public bool ShowsDialog { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!_dismissed)
                Dismiss();
        }

        public virtual void OnCancel(IDialogInterface dialog) { }

        public int Show(FragmentTransaction transaction, string tag)
        {
            _dismissed = false;
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        public void Dismiss() => DismissInternal();

        public void DismissAllowingStateLoss() => DismissInternal();

        void IDialogInterface.Dismiss() => DismissInternal();

        void IDialogInterface.Cancel() => Dialog?.Cancel();

        void DismissInternal()
        {
            if (_dismissed)
                return;
            _dismissed = true;
            Dialog?.Dismiss();
            if (Manager != null && IsAdded)
                Manager.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        internal override LayoutInflater GetLayoutInflater(Bundle savedInstanceState)
        {
            if (ShowsDialog && Dialog == null)
            {
                Dialog = OnCreateDialog(savedInstanceState);
                Dialog.SetCancelable(Cancelable);
                Dialog.OnDismissed = () => OnDismiss(this);
                Dialog.CancelEvent += (s, e) => OnCancel(this);
            }
            return base.GetLayoutInflater(savedInstanceState);
        }

        internal override void PerformActivityCreated()
        {
            if (ShowsDialog && Dialog != null && View != null && View.ParentGroup == null)
                Dialog.SetContentView(View);
            base.PerformActivityCreated();
        }

        internal override void PerformStart()
        {
            base.PerformStart();
            if (Dialog != null && !_dismissed)
            {
                Dialog.SetCancelable(Cancelable);
                Dialog.Show();
            }
        }

        internal override void PerformStop()
        {
            base.PerformStop();
            Dialog?.Hide();
        }

        internal override void PerformDestroyView()
        {
            base.PerformDestroyView();
            if (Dialog != null)
            {
                _dismissed = true;
                var dialog = Dialog;
                Dialog = null;
                dialog.Dismiss();
            }
        }
    }

    public static class ActivityCompat
    {
        /// <summary>The user grants every permission asked for; the result arrives after the current callback.</summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            MainThread.Post(() =>
            {
                var results = permissions.Select(p => Device.Grant(p)).ToArray();
                activity.OnRequestPermissionsResult(requestCode, permissions, results);
                // Every added fragment of the activity's top-level manager receives the result,
                // whichever one asked. On Android, a result reaches a fragment only when that
                // fragment made the request.
                if (activity is FragmentActivity fa)
                {
                    foreach (var f in fa.SupportFragmentManager.Added.ToList())
                        f.OnRequestPermissionsResult(requestCode, permissions, results);
                }
            });
        }
    }

    public static class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            readonly Notification _notification = new Notification();

            public Builder(Context context, string channelId) { }

            /// <summary>
            /// The icon, vibration pattern, sound, defaults and channel id are ignored. Only the
            /// title, text, auto-cancel flag and content intent are kept on the notification.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
            public Builder SetContentText(string text) { _notification.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetVibrate(long[] pattern) => this;
            public Builder SetSound(Android.Net.Uri sound) => this;
            public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }
            public Builder SetDefaults(int defaults) => this;
            public Notification Build() => _notification;
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission) => Device.PermissionState(permission);

        public static int GetColor(Context context, int id) => AppResources.GetColor(id);
    }
}

namespace Android.Support.V4.View
{
    using Android.Support.V4.App;

    public static class ViewCompat
    {
        /// <summary>
        /// This body is empty, so nested scrolling is never changed on the view.
        /// </summary>
        public static void SetNestedScrollingEnabled(Android.Views.View view, bool enabled) { }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException();

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { }

        public virtual void StartUpdate(ViewGroup container) { }

        public virtual void FinishUpdate(ViewGroup container) { }

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
    }

    public class ViewPager : ViewGroup
    {
        PagerAdapter _adapter;
        int _current;
        bool _layoutPending;
        readonly Dictionary<int, Java.Lang.Object> _items = new Dictionary<int, Java.Lang.Object>();

        public ViewPager(Context context) : base(context) { }

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                {
                    _adapter.StartUpdate(this);
                    foreach (var pair in _items)
                        _adapter.DestroyItem(this, pair.Key, pair.Value);
                    _adapter.FinishUpdate(this);
                    _items.Clear();
                }
                _adapter = value;
                _current = 0;
                RequestLayout();
                AdapterChanged?.Invoke();
            }
        }

        internal event Action AdapterChanged;

        public int CurrentItem
        {
            get => _current;
            set => SetCurrentItem(value, true);
        }

        int _offscreenPageLimit = 1;

        /// <summary>How many pages on each side of the current one are kept built (at least 1, as on Android).</summary>
        public int OffscreenPageLimit
        {
            get => _offscreenPageLimit;
            set
            {
                value = Math.Max(1, value);
                if (value == _offscreenPageLimit)
                    return;
                _offscreenPageLimit = value;
                RequestLayout();
            }
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        /// <summary>
        /// The smoothScroll flag is ignored: the page changes at once, and PageSelected fires right
        /// away when the position differs.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter != null && _adapter.Count > 0)
                item = Math.Max(0, Math.Min(item, _adapter.Count - 1));
            bool changed = item != _current;
            _current = item;
            if (changed)
                PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            RequestLayout();
        }

        public override void RequestLayout()
        {
            if (_layoutPending)
                return;
            _layoutPending = true;
            MainThread.Post(() =>
            {
                _layoutPending = false;
                Populate();
            });
        }

        /// <summary>Makes the current page and those within OffscreenPageLimit of it (the current one first,
        /// then the left side, then the right); the adapter destroys the pages further away.</summary>
        internal void Populate()
        {
            if (_adapter == null || _adapter.Count == 0)
                return;
            if (_current >= _adapter.Count)
                _current = _adapter.Count - 1;
            int first = Math.Max(0, _current - _offscreenPageLimit);
            int last = Math.Min(_adapter.Count - 1, _current + _offscreenPageLimit);
            _adapter.StartUpdate(this);
            foreach (var pair in _items.Where(p => p.Key < first || p.Key > last).ToList())
            {
                _adapter.DestroyItem(this, pair.Key, pair.Value);
                _items.Remove(pair.Key);
            }
            var positions = new List<int> { _current };
            for (int p = _current - 1; p >= first; p--)
                positions.Add(p);
            for (int p = _current + 1; p <= last; p++)
                positions.Add(p);
            foreach (var position in positions)
                if (!_items.ContainsKey(position))
                    _items[position] = _adapter.InstantiateItem(this, position);
            _adapter.SetPrimaryItem(this, _current, _items[_current]);
            _adapter.FinishUpdate(this);
        }

        /// <summary>The views of the current page (the others are off screen).</summary>
        internal IEnumerable<Android.Views.View> CurrentPageViews()
        {
            if (_adapter == null || !_items.TryGetValue(_current, out var item))
                return Enumerable.Empty<Android.Views.View>();
            return Children.Where(c => _adapter.IsViewFromObject(c, item)).ToList();
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }
}

namespace Android.Support.V4.App
{
    using Android.Support.V4.View;

    public abstract class FragmentPagerAdapter : PagerAdapter
    {
        readonly FragmentManager _manager;
        FragmentTransaction _transaction;
        Fragment _primary;

        protected FragmentPagerAdapter(FragmentManager fm) { _manager = fm; }

        public abstract Fragment GetItem(int position);

        public virtual long GetItemId(int position) => position;

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (_transaction == null)
                _transaction = _manager.BeginTransaction();
            var name = "android:switcher:" + container.Id + ":" + GetItemId(position);
            var fragment = _manager.FindFragmentByTag(name);
            if (fragment != null)
                _transaction.Attach(fragment);
            else
            {
                fragment = GetItem(position);
                _transaction.Add(container.Id, fragment, name);
            }
            if (fragment != _primary)
                fragment.SetMenuVisibility(false);
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (_transaction == null)
                _transaction = _manager.BeginTransaction();
            _transaction.Detach((Fragment)@object);
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = @object as Fragment;
            if (fragment == _primary)
                return;
            if (_primary != null)
                _primary.SetMenuVisibility(false);
            // Only menu visibility follows the primary page here. The stub has no user-visible
            // hint to update, unlike the support library's adapter.
            if (fragment != null)
                fragment.SetMenuVisibility(true);
            _primary = fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (_transaction != null)
            {
                var t = _transaction;
                _transaction = null;
                t.CommitNowAllowingStateLoss();
            }
        }
    }
}
