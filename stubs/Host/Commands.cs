// The user's commands (see Phone.Help), run on the UI thread. Each returns null, or an error text when
// the command cannot be done on the current screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.StandIn;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;

namespace Host
{
    internal static class Commands
    {
        public static string Run(Phone phone, string command)
        {
            var line = command.Trim();
            int space = line.IndexOf(' ');
            var verb = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "tap": return Tap(rest);
                case "type": return Type(rest);
                case "check": return Check(rest, true);
                case "uncheck": return Check(rest, false);
                case "pick": return Pick(rest);
                case "menu": return Menu(rest);
                case "refresh": return Refresh(rest);
                case "marker": return Marker(rest);
                case "back": return Back();
                case "push": return Push(phone, rest);
                case "token-refresh": return TokenRefresh(phone);
                case "tap-notification": return TapNotification(rest);
                case "wait":
                case "screen":
                    return null;
                default:
                    return "unknown command '" + verb + "' (help lists the commands)";
            }
        }

        /// <summary>The views the user can touch: the top dialog's (a dialog is modal), else the activity's.</summary>
        static IEnumerable<View> Roots()
        {
            var dialog = Device.VisibleDialogs().LastOrDefault();
            if (dialog != null)
            {
                yield return dialog.Content;
                yield break;
            }
            var activity = Device.TopActivity;
            if (activity != null)
                yield return activity.ContentFrame;
        }

        /// <summary>Visible views with the id name, with the key of the list row they are in (null outside rows).</summary>
        static IEnumerable<(View View, string Row)> Find(string idName)
        {
            var found = new List<(View, string)>();
            foreach (var root in Roots())
                Walk(root, null, idName, found);
            return found;
        }

        static void Walk(View v, string row, string idName, List<(View, string)> found)
        {
            if (!ScreenPrinter.Visible(v))
                return;
            if (v.IdName == idName)
                found.Add((v, row));
            switch (v)
            {
                case Spinner _:
                    return;
                case AdapterView list:
                    foreach (var r in list.Rows)
                        Walk(r.Value, r.Key, idName, found);
                    return;
                case ViewPager pager:
                    foreach (var page in pager.CurrentPageViews())
                        Walk(page, row, idName, found);
                    return;
                case ViewGroup group:
                    foreach (var child in group.Children.ToList())
                        Walk(child, row, idName, found);
                    return;
            }
        }

        static View Target(string spec, out string error)
        {
            error = null;
            string row = null;
            int at = spec.IndexOf('@');
            if (at >= 0)
            {
                row = spec.Substring(at + 1);
                spec = spec.Substring(0, at);
            }
            var matches = Find(spec).Where(m => row == null || m.Row == row).ToList();
            if (matches.Count == 0)
            {
                error = "no visible view #" + spec + (row != null ? " in row " + row : "");
                return null;
            }
            return matches[0].View;
        }

        static string Tap(string spec)
        {
            if (spec == "positive" || spec == "negative" || spec == "neutral")
            {
                var alert = Device.VisibleDialogs().OfType<AlertDialog>().LastOrDefault(a => a.Buttons.Count > 0);
                if (alert == null)
                    return "no alert on screen";
                int which = alert.Buttons.Keys.FirstOrDefault(k => ScreenPrinter.ButtonName(k) == spec);
                if (!alert.Buttons.ContainsKey(which))
                    return "the alert has no " + spec + " button";
                alert.Click(which);
                return null;
            }
            if (spec == "snackbar")
            {
                var bar = Device.VisibleSnackbars().LastOrDefault(s => s.ActionText != null);
                if (bar == null)
                    return "no snackbar action on screen";
                bar.ClickAction();
                return null;
            }
            var touched = Target(spec, out var error);
            if (touched == null)
                return error;
            // As Android passes a touch on: up to the nearest clickable view, or to the list when it reaches a row.
            var view = touched;
            while (view != null && !view.Clickable && !(view.ParentGroup is ListView))
                view = view.ParentGroup;
            if (view == null)
                return "#" + touched.IdName + " is not clickable: nothing happens";
            if (!view.Enabled)
                return "#" + view.IdName + " is disabled: nothing happens";
            view.RaiseFocusChange();
            if (!view.Clickable && view.ParentGroup is ListView list)
                list.ClickRow(list.Rows.First(r => r.Value == view).Key);
            else
                view.PerformClick();
            return null;
        }

        static string Type(string rest)
        {
            int space = rest.IndexOf(' ');
            var spec = space < 0 ? rest : rest.Substring(0, space);
            var text = space < 0 ? "" : rest.Substring(space + 1);
            var view = Target(spec, out var error);
            if (view == null)
                return error;
            if (!(view is EditText edit))
                return "#" + spec + " is a " + view.GetType().Name + ", not an EditText";
            if (!edit.Enabled)
                return "#" + spec + " is disabled";
            edit.RaiseFocusChange();
            // The field's whole text is replaced in one assignment, so any old content is dropped
            // and no per-key edits happen, unlike typing on a device's keyboard.
            edit.Text = text;
            return null;
        }

        static string Check(string spec, bool state)
        {
            var view = Target(spec, out var error);
            if (view == null)
                return error;
            if (!(view is CompoundButton button))
                return "#" + spec + " is a " + view.GetType().Name + ", not a check box, switch or radio button";
            if (!button.Clickable)
                return "#" + spec + " is not clickable: nothing happens";
            if (!button.Enabled)
                return "#" + spec + " is disabled";
            // The second comparison catches a click that leaves the state unchanged, as Android's
            // RadioButton does when it is tapped while already checked, so unchecking a radio
            // button ends in the error text.
            if (button.Checked != state)
                button.PerformClick();
            if (button.Checked != state)
                return "#" + spec + " cannot be " + (state ? "checked" : "unchecked") + " by a tap";
            return null;
        }

        static string Pick(string rest)
        {
            var parts = rest.Split(new[] { ' ' }, 2);
            if (parts.Length < 2)
                return "pick <id> <row or item>";
            var view = Target(parts[0], out var error);
            if (view == null)
                return error;
            var what = parts[1].Trim();
            switch (view)
            {
                case Spinner spinner:
                    var texts = spinner.ItemTexts();
                    int index = int.TryParse(what, out var i) ? i : texts.FindIndex(t => string.Equals(t, what, StringComparison.OrdinalIgnoreCase));
                    if (index < 0 || index >= texts.Count)
                        return "no item " + what + " in #" + parts[0];
                    spinner.SetSelection(index);
                    return null;
                case ListView list:
                    if (!list.Rows.Any(r => r.Key == what))
                        return "no row " + what + " in #" + parts[0];
                    list.ClickRow(what);
                    return null;
                case TabLayout tabs:
                    var tab = int.TryParse(what, out var t) ? tabs.GetTabAt(t) : tabs.Tabs.FirstOrDefault(x => string.Equals(x.Text, what, StringComparison.OrdinalIgnoreCase));
                    if (tab == null)
                        return "no tab " + what + " in #" + parts[0];
                    tab.Select();
                    return null;
                case ViewPager pager:
                    if (!int.TryParse(what, out var page))
                        return "pick <pager id> <page number from 0>";
                    pager.CurrentItem = page;
                    return null;
            }
            return "#" + parts[0] + " is a " + view.GetType().Name + ": nothing to pick";
        }

        static string Menu(string idName)
        {
            var activity = Device.TopActivity;
            if (activity == null)
                return "no activity";
            var menu = activity.OptionsMenu as Android.Views.Menu;
            var item = menu?.Items.FirstOrDefault(i => i.IsVisible && (i.IdName == idName || i.Title == idName));
            if (item != null)
            {
                if (!item.IsEnabled)
                    return "menu item " + idName + " is disabled";
                activity.SelectOptionsItem(item);
                return null;
            }
            return "no menu item " + idName;
        }

        static IEnumerable<(T, string)> FindAll<T>() where T : View
        {
            var found = new List<(View, string)>();
            foreach (var root in Roots())
                WalkType<T>(root, found);
            return found.Select(f => ((T)f.Item1, f.Item2));
        }

        static void WalkType<T>(View v, List<(View, string)> found)
        {
            if (!ScreenPrinter.Visible(v))
                return;
            if (v is T)
                found.Add((v, null));
            if (v is ViewGroup g)
                foreach (var c in g.Children.ToList())
                    WalkType<T>(c, found);
        }

        static string Refresh(string spec)
        {
            var view = Target(spec, out var error);
            if (view == null)
                return error;
            if (!(view is SwipeRefreshLayout refresh))
                return "#" + spec + " is not a SwipeRefreshLayout";
            refresh.Pull();
            return null;
        }

        static string Marker(string rest)
        {
            var map = FindAll<Android.Gms.Maps.MapView>().Select(m => m.Item1.Map).FirstOrDefault(m => m != null);
            if (map == null)
                return "no map on screen";
            if (!int.TryParse(rest, out var n) || n < 1 || n > map.Markers.Count)
                return "marker <1.." + map.Markers.Count + ">";
            foreach (var m in map.Markers)
                m.HideInfoWindow();
            map.ClickMarker(map.Markers[n - 1]);
            return null;
        }

        static string Back()
        {
            var dialog = Device.VisibleDialogs().LastOrDefault();
            if (dialog != null)
            {
                // A dialog that is not cancelable keeps the back press and nothing happens, as on
                // Android; the press never reaches the activity while any dialog is showing.
                if (dialog.Cancelable)
                    dialog.Cancel();
                return null;
            }
            var activity = Device.TopActivity;
            if (activity == null)
                return "the app is closed";
            activity.OnBackPressed();
            return null;
        }

        static Type ServiceType(Phone phone, Type baseType) =>
            phone.App.GetTypes().FirstOrDefault(t => baseType.IsAssignableFrom(t) && !t.IsAbstract);

        static string Push(Phone phone, string rest)
        {
            var parts = rest.Split(new[] { '|' }, 2);
            var data = new Dictionary<string, string> { ["title"] = parts[0].Trim(), ["body"] = parts.Length > 1 ? parts[1].Trim() : "" };
            var type = ServiceType(phone, typeof(Firebase.Messaging.FirebaseMessagingService));
            if (type == null)
                return "the app has no FirebaseMessagingService";
            MainThread.RunWorker(() =>
            {
                var service = (Firebase.Messaging.FirebaseMessagingService)Activator.CreateInstance(type, true);
                service.OnCreate();
                service.OnMessageReceived(new Firebase.Messaging.RemoteMessage(data));
            });
            return null;
        }

        static string TokenRefresh(Phone phone)
        {
            var type = ServiceType(phone, typeof(Firebase.Iid.FirebaseInstanceIdService));
            if (type == null)
                return "the app has no FirebaseInstanceIdService";
            MainThread.RunWorker(() =>
            {
                var service = (Firebase.Iid.FirebaseInstanceIdService)Activator.CreateInstance(type, true);
                service.OnCreate();
                service.OnTokenRefresh();
            });
            return null;
        }

        static string TapNotification(string rest)
        {
            var list = Device.Notifications.ToList();
            if (list.Count == 0)
                return "no notification";
            int index = list.Count;
            if (rest.Length > 0 && (!int.TryParse(rest, out index) || index < 1 || index > list.Count))
                return "tap-notification <1.." + list.Count + ">";
            Device.TapNotification(list[index - 1].Key);
            return null;
        }
    }
}
