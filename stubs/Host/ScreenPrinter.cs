// Describes the phone's screen as text: the current activity's visible views (with id names, texts,
// checked states and list rows), its dialogs, options menu, snackbars, toasts, outside intents,
// notifications, one line per map, and the app's crashes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.App;
using Android.Gms.Maps;
using Android.StandIn;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Host
{
    internal static class ScreenPrinter
    {
        public static string Print(Phone phone)
        {
            var sb = new StringBuilder();
            var activity = Device.TopActivity;
            if (activity == null)
                sb.AppendLine("=== (no activity: the app is closed) ===");
            else
            {
                sb.AppendLine("=== " + activity.GetType().Name + (string.IsNullOrEmpty(activity.Title) ? "" : " \"" + activity.Title + "\"") + " ===");
                foreach (var child in activity.ContentFrame.Children)
                    View(sb, child, 0);
                var menu = activity.OptionsMenu as Android.Views.Menu;
                var items = menu?.Items.Where(i => i.IsVisible).ToList();
                if (items != null && items.Count > 0)
                    sb.AppendLine("MENU: " + string.Join(" | ", items.Select(i => "[" + (i.IdName ?? i.ItemId.ToString()) + "] " + i.Title + (i.IsEnabled ? "" : " (disabled)"))));
            }
            foreach (var dialog in Device.VisibleDialogs())
                Dialog(sb, dialog);
            foreach (var bar in Device.VisibleSnackbars())
                sb.AppendLine("SNACKBAR \"" + bar.Text + "\"" + (bar.ActionText != null ? " [snackbar] " + bar.ActionText : ""));
            foreach (var message in Device.Messages)
                sb.AppendLine(message);
            int n = 1;
            foreach (var pair in Device.Notifications.ToList())
                sb.AppendLine("NOTIFICATION " + n++ + " (id " + pair.Key + "): \"" + pair.Value.Title + "\" " + pair.Value.Text);
            var crashes = phone.Crashes;
            for (int i = phone.ReportedCrashes; i < crashes.Count; i++)
                sb.AppendLine("CRASH " + Describe(crashes[i]));
            phone.ReportedCrashes = crashes.Count;
            return sb.ToString().TrimEnd();
        }

        static string Describe(Exception e)
        {
            while (e is System.Reflection.TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            var frame = e.StackTrace?.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Contains("RendaVan")) ?? e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            return e.GetType().Name + ": " + e.Message + (frame != null ? " (" + frame + ")" : "");
        }

        static void Dialog(StringBuilder sb, Dialog dialog)
        {
            if (dialog is ProgressDialog progress)
            {
                sb.AppendLine("--- PROGRESS \"" + progress.TitleText + "\": " + progress.MessageText);
                return;
            }
            if (dialog is AlertDialog alert)
            {
                sb.AppendLine("--- ALERT \"" + alert.TitleText + "\": " + alert.MessageText);
                foreach (var child in alert.Content.Children)
                    View(sb, child, 1);
                var buttons = alert.Buttons.OrderBy(b => -b.Key).Select(b => "[" + ButtonName(b.Key) + "] " + b.Value.Text);
                if (alert.Buttons.Count > 0)
                    sb.AppendLine("  " + string.Join("  ", buttons));
                return;
            }
            sb.AppendLine("--- DIALOG" + (dialog.TitleText != null ? " \"" + dialog.TitleText + "\"" : "") + " ---");
            foreach (var child in dialog.Content.Children)
                View(sb, child, 1);
        }

        internal static string ButtonName(int which) =>
            which == Android.Content.DialogInterface.ButtonPositive ? "positive" : which == Android.Content.DialogInterface.ButtonNegative ? "negative" : "neutral";

        static string Q(string text) => "\"" + (text ?? "").Replace("\n", "\\n") + "\"";

        static string Id(View v) => v.IdName != null ? " #" + v.IdName : "";

        static string State(View v) => !v.Enabled ? " (disabled)" : v.HasOnClickListeners && !v.Clickable ? " (not clickable)" : "";

        /// <summary>One line for a view that shows something or can be used; null for plain containers.</summary>
        internal static string Line(View v)
        {
            var type = v.GetType().Name;
            switch (v)
            {
                case TabLayout tabs:
                    return type + Id(v) + ": " + string.Join(" | ", tabs.Tabs.Select(t => t.IsSelected ? "[" + t.Text + "]" : t.Text));
                case Spinner spinner:
                    var texts = spinner.ItemTexts();
                    var selected = spinner.SelectedItemPosition >= 0 && spinner.SelectedItemPosition < texts.Count ? texts[spinner.SelectedItemPosition] : "";
                    return type + Id(v) + ": " + Q(selected) + " of (" + string.Join(" | ", texts.Select((t, i) => i + ":" + t)) + ")" + State(v);
                case MapView map:
                    return MapLine(map);
                case WebView web:
                    return type + Id(v) + " url=" + web.Url;
                case TextInputLayout layout:
                    return type + Id(v) + (layout.Hint != null ? " hint=" + Q(layout.Hint) : "") + (!string.IsNullOrEmpty(layout.Error) ? " error=" + Q(layout.Error) : "");
                case Toolbar toolbar:
                    return type + Id(v) + " " + Q(toolbar.Title) + (string.IsNullOrEmpty(toolbar.Subtitle) ? "" : " - " + Q(toolbar.Subtitle));
                case RadioButton radio:
                    return type + Id(v) + " (" + (radio.Checked ? "*" : " ") + ") " + Q(radio.Text) + State(v);
                case CompoundButton check:
                    return type + Id(v) + " [" + (check.Checked ? "x" : " ") + "] " + Q(check.Text) + State(v);
                case EditText edit:
                    return type + Id(v) + " " + Q(edit.Text) + (!string.IsNullOrEmpty(edit.Hint) ? " hint=" + Q(edit.Hint) : "") + (!string.IsNullOrEmpty(edit.Error) ? " error=" + Q(edit.Error) : "") + State(v);
                case Button button:
                    return type + Id(v) + " [" + button.Text + "]" + State(v);
                case TextView text:
                    if (v.IdName == null && string.IsNullOrEmpty(text.Text))
                        return null;
                    return type + Id(v) + " " + Q(text.Text) + (v.HasOnClickListeners ? " (tap)" : "");
                case ImageView image:
                    if (v.IdName == null)
                        return null;
                    return type + Id(v) + (image.ImageName != null ? " <" + image.ImageName + ">" : "") + (v.HasOnClickListeners ? " (tap)" : "") + State(v);
                case SwipeRefreshLayout refresh:
                    return refresh.Refreshing ? type + Id(v) + " (refreshing)" : null;
                case ListView list:
                    return type + Id(v) + " (" + list.Rows.Count + " rows)";
                case ViewPager pager:
                    return type + Id(v) + " page " + (pager.CurrentItem + 1) + "/" + (pager.Adapter?.Count ?? 0);
            }
            if (v.IdName != null && v.HasOnClickListeners)
                return type + Id(v) + " (tap)" + State(v);
            return null;
        }

        static void View(StringBuilder sb, View v, int depth)
        {
            if (!Visible(v))
                return;
            var line = Line(v);
            if (line != null)
                sb.Append(' ', depth * 2).AppendLine(line);
            int inner = line != null ? depth + 1 : depth;
            switch (v)
            {
                case Spinner _:
                case TabLayout _:
                case MapView _:
                case WebView _:
                    return;
                case AdapterView list:
                    foreach (var row in list.Rows)
                        if (Visible(row.Value))
                            sb.Append(' ', inner * 2).AppendLine("[" + row.Key + "] " + RowText(row.Value));
                    return;
                case ViewPager pager:
                    foreach (var page in pager.CurrentPageViews())
                        View(sb, page, inner);
                    return;
                case ViewGroup group:
                    foreach (var child in group.Children)
                        View(sb, child, inner);
                    return;
            }
        }

        internal static bool Visible(View v) => v.Visibility == ViewStates.Visible && !v.SheetHidden;

        /// <summary>A list row on one line: its visible views that show something.</summary>
        static string RowText(View row)
        {
            var parts = new List<string>();
            Collect(row, parts);
            return string.Join(" | ", parts);
        }

        static void Collect(View v, List<string> parts)
        {
            if (!Visible(v))
                return;
            string id = v.IdName != null ? "#" + v.IdName + " " : "";
            switch (v)
            {
                case CompoundButton check:
                    parts.Add(id + "[" + (check.Checked ? "x" : " ") + "] " + check.Text);
                    return;
                case TextView text:
                    if (!string.IsNullOrEmpty(text.Text))
                        parts.Add(id + Q(text.Text) + (v.HasOnClickListeners ? " (tap)" : ""));
                    return;
                case ImageView image:
                    if (image.ImageName != null || v.HasOnClickListeners)
                        parts.Add(id + "<" + (image.ImageName ?? "") + ">" + (v.HasOnClickListeners ? " (tap)" : ""));
                    return;
                case ViewGroup group:
                    if (v.IdName != null && v.HasOnClickListeners)
                        parts.Add(id + "(tap)");
                    foreach (var child in group.Children)
                        Collect(child, parts);
                    return;
            }
        }

        static string MapLine(MapView view)
        {
            var map = view.Map;
            if (map == null)
                return "MapView" + Id(view) + ": (loading)";
            string F(double d) => d.ToString("0.#####", CultureInfo.InvariantCulture);
            var type = map.MapType == GoogleMap.MapTypeSatellite ? "satellite" : map.MapType == GoogleMap.MapTypeNormal ? "normal" : map.MapType.ToString();
            var sb = new StringBuilder("MapView" + Id(view) + ": " + type);
            sb.Append(" camera=" + map.CameraPosition.Target + " zoom=" + F(map.CameraPosition.Zoom));
            if (map.MyLocationEnabled)
                sb.Append(" my-location");
            sb.Append(" markers=" + map.Markers.Count);
            if (map.Markers.Count > 0)
                sb.Append(" (" + string.Join("; ", map.Markers.Select(m => (m.Icon ?? "") + "@" + m.Position + (string.IsNullOrEmpty(m.Title) ? "" : " " + Q(m.Title)))) + ")");
            sb.Append(" circles=" + map.Circles.Count + " polygons=" + map.Polygons.Count + " polylines=" + map.Polylines.Count);
            foreach (var marker in map.Markers.Where(m => m.IsInfoWindowShown))
            {
                var info = map.InfoWindowOf(marker);
                if (info != null)
                    sb.Append(" info-window: " + RowText(info));
            }
            return sb.ToString();
        }
    }
}
