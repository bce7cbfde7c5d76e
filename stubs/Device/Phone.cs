// The device program's phone: starts the app's launcher activity on the headless device and carries out the commands the README lists.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Rennobex.Device
{
    public class Phone
    {
        public Phone(bool tablet, string dataFolder)
        {
            var app = typeof(Rennobex.Droid.Resource).Assembly;
            Android.App.Device.Configure(app, typeof(Rennobex.Droid.Resource), System.IO.Path.Combine(AppContext.BaseDirectory, "Resources"), dataFolder, tablet);
        }

        /// <summary>Starts the activity marked MainLauncher and shows the screen.</summary>
        public string Launch()
        {
            var launcher = typeof(Rennobex.Droid.Resource).Assembly.GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Android.App.Device.Start(launcher);
            return Screen();
        }

        /// <summary>Carries out one command line and returns the screen after it.</summary>
        public string Execute(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return Screen();
            }

            try
            {
                switch (words[0])
                {
                    case "screen":
                        break;
                    case "tap":
                        Run(() => View(words[1]).PerformTap());
                        break;
                    case "type":
                        Run(() => View(words[1]).PerformType(words.Length > 2 ? words[2] : string.Empty));
                        break;
                    case "item":
                        Run(() => ((AdapterView)View(words[1])).PerformItemClick(int.Parse(words[2])));
                        break;
                    case "longitem":
                        Run(() => ((AdapterView)View(words[1])).PerformItemLongClick(int.Parse(words[2])));
                        break;
                    case "menu":
                        Android.App.Device.SelectMenuItem(words[1] == "home" ? Android.Resource.Id.Home : Android.App.Device.IdOf(words[1]));
                        break;
                    case "tab":
                        Run(() => ((TabActivity)Android.App.Device.Current).TabHost.CurrentTab = int.Parse(words[1]));
                        break;
                    case "dialog":
                        Dialog(words);
                        break;
                    case "back":
                        Android.App.Device.Back();
                        break;
                    case "marker":
                        var map = Android.App.Device.FindMap();
                        var marker = map.Markers[int.Parse(words[1])];
                        Run(() => { if (map.InfoWindowMarker == marker) map.PerformInfoWindowClick(marker); else map.PerformMarkerClick(marker); });
                        break;
                    case "pick":
                        Android.App.Device.PickedFile = System.IO.Path.GetFullPath(line.Trim().Substring(5));
                        break;
                    case "push":
                        var notifications = Android.App.Device.Notifications.Count;
                        Android.App.Device.Push(line.Trim().Split(' ').Skip(1).Select(w => w.Split('=', 2)).ToDictionary(w => w[0], w => w.Length > 1 ? w[1] : string.Empty));
                        if (Android.App.Device.Notifications.Count > notifications)
                        {
                            Android.App.Device.OpenNotification(Android.App.Device.Notifications.Last()); // the user taps the notification the push raised
                        }

                        break;
                    default:
                        return "unknown command: " + words[0];
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is InvalidCastException || e is FormatException || e is NullReferenceException)
            {
                return "cannot " + line.Trim() + ": " + e.Message + "\n" + Screen();
            }

            return Screen();
        }

        private static void Run(Action action)
        {
            Android.App.Device.Run(action);
        }

        private static View View(string name)
        {
            var id = Android.App.Device.IdOf(name);
            // Else a view inside a shown list's rows (a time in a tablet's schedule row): the first one.
            return Android.App.Device.FindView(id)
                ?? Android.App.Device.ShownViews(Android.App.Device.ScreenRoot).OfType<AdapterView>().SelectMany(Android.App.Device.Rows).SelectMany(Android.App.Device.ShownViews).FirstOrDefault(v => v.Id == id)
                ?? throw new ArgumentException("no view " + name + " on the screen");
        }

        private static void Dialog(string[] words)
        {
            var dialog = Android.App.Device.CurrentDialog ?? throw new ArgumentException("no dialog open");
            if (words[1] == "item")
            {
                var position = int.Parse(words[2].Split(' ')[0]);
                var list = dialog.Items == null ? Android.App.Device.ShownViews(dialog.ContentView).OfType<AdapterView>().FirstOrDefault() : null;
                Run(() => { if (list != null) list.PerformItemClick(position); else dialog.PerformItemClick(position); });
                return;
            }

            var button = (DialogButtonType)Enum.Parse(typeof(DialogButtonType), words[1], true);
            Run(() => dialog.ButtonViews[button].PerformClick());
        }

        /// <summary>The shown activity, its views with ids, lists, map markers, the open dialog and the new toasts.</summary>
        public string Screen()
        {
            var text = new StringBuilder();
            var shown = Android.App.Device.CurrentShown;
            if (Android.App.Device.HasExited || shown == null)
            {
                text.AppendLine("app closed");
            }
            else
            {
                text.AppendLine("activity " + shown.GetType().Name + " \"" + Android.App.Device.TitleOf(Android.App.Device.Current) + "\"");
                Views(text, Android.App.Device.ContentOf(Android.App.Device.Current), "  ");
                var map = Android.App.Device.ShownViews(Android.App.Device.ContentOf(Android.App.Device.Current)).OfType<Android.Gms.Maps.MapView>().FirstOrDefault()?.Map;
                if (map != null)
                {
                    for (int i = 0; i < map.Markers.Count; i++)
                    {
                        text.AppendLine("  marker " + i + ": " + map.Markers[i].Title + " (" + map.Markers[i].Position.Latitude + ", " + map.Markers[i].Position.Longitude + ")"
                            + (map.InfoWindowMarker == map.Markers[i] ? " info window open" : string.Empty));
                    }
                }
            }

            var dialog = Android.App.Device.CurrentDialog;
            if (dialog != null)
            {
                text.AppendLine("dialog \"" + dialog.Title + "\" " + dialog.Message);
                Views(text, dialog.ContentView, "  ");
                for (int i = 0; dialog.Items != null && i < dialog.Items.Length; i++)
                {
                    text.AppendLine("  item " + i + ": " + dialog.Items[i]);
                }

                foreach (var button in dialog.ButtonViews)
                {
                    text.AppendLine("  button " + button.Key.ToString().ToLowerInvariant() + ": " + button.Value.Text);
                }
            }

            foreach (var toast in Android.App.Device.TakeToasts())
            {
                text.AppendLine("toast: " + toast);
            }

            return text.ToString().TrimEnd();
        }

        private static void Views(StringBuilder text, View root, string indent)
        {
            foreach (var view in Android.App.Device.ShownViews(root))
            {
                var name = view.Id > 0 ? Android.App.Device.IdName(view.Id) : view is AdapterView ? "list" : null;
                if (name == null)
                {
                    continue;
                }

                if (view is AdapterView list && !(view is Spinner))
                {
                    var rows = Android.App.Device.Rows(list);
                    text.AppendLine(indent + name + ": " + view.GetType().Name + " (" + rows.Count + " rows)");
                    for (int i = 0; i < rows.Count; i++)
                    {
                        text.AppendLine(indent + "  " + i + ": " + Android.App.Device.TextOf(rows[i]));
                    }
                }
                else if (view is ViewGroup && !(view is Spinner))
                {
                    text.AppendLine(indent + name + ": " + view.GetType().Name);
                }
                else
                {
                    text.AppendLine(indent + name + ": " + view.GetType().Name + " \"" + Android.App.Device.TextOf(view) + "\"");
                }
            }
        }
    }
}
