// Stand-in for the Android SDK (Mono.Android): the headless device itself, the host API a device program drives the app through.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Gms.Maps;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>The device a program runs the app on: configuration, the UI thread, the activity stack, and what is shown.</summary>
    public static class Device
    {
        // ---- configuration ----
        public static Assembly AppAssembly { get; private set; }
        public static Type ResourceType { get; private set; }
        public static string ResourcesFolder { get; private set; }
        public static string DataFolder { get; private set; }
        public static bool IsTablet { get; private set; }
        public static int ScreenWidthDp => IsTablet ? 1280 : 360;
        public static int ScreenHeightDp => IsTablet ? 800 : 640;
        public static bool NetworkConnected { get; set; } = true;
        /// <summary>RunUntilIdle stops waiting for pending async work after this long with nothing run.</summary>
        public static int QuietMilliseconds { get; set; } = 2000;

        /// <summary>Sets the app up; the calling thread becomes the UI thread.</summary>
        public static void Configure(Assembly appAssembly, Type resourceType, string resourcesFolder, string dataFolder, bool tablet)
        {
            AppAssembly = appAssembly;
            ResourceType = resourceType;
            ResourcesFolder = resourcesFolder;
            DataFolder = dataFolder;
            IsTablet = tablet;
            System.IO.Directory.CreateDirectory(dataFolder);
            AppRes.Reset();
            ui = new UiContext();
            uiThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(ui);
        }

        // ---- the UI thread ----
        static UiContext ui = new UiContext();
        static Thread uiThread;
        internal static bool OnUiThread => Thread.CurrentThread == uiThread;
        internal static void Post(Action action) => ui.Post(_ => action(), null);
        internal static void PostDelayed(Action action, long delayMillis) => ui.PostDelayed(action, delayMillis);
        public static readonly List<Exception> Crashes = new List<Exception>();

        /// <summary>Runs an action on the UI thread, then runs the thread until idle.</summary>
        public static void Run(Action action)
        {
            Post(action);
            RunUntilIdle();
        }

        /// <summary>Runs queued UI work until nothing is queued and no async work is pending (or nothing ran for QuietMilliseconds).</summary>
        public static bool RunUntilIdle(int timeoutMilliseconds = 30000)
        {
            SynchronizationContext.SetSynchronizationContext(ui);
            uiThread = Thread.CurrentThread;
            var start = Environment.TickCount64;
            var lastRun = start;
            while (true)
            {
                if (ui.RunOne()) { lastRun = Environment.TickCount64; continue; }
                var now = Environment.TickCount64;
                if (ui.Pending == 0 || now - lastRun >= QuietMilliseconds) return true;
                if (now - start >= timeoutMilliseconds) return false;
                ui.Wait(50);
            }
        }

        internal static void Crash(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Crashes.Add(e);
            Console.Error.WriteLine("FATAL EXCEPTION (UI thread): " + e);
        }

        sealed class UiContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            readonly List<(long due, Action action)> delayed = new List<(long, Action)>();
            readonly AutoResetEvent signal = new AutoResetEvent(false);
            int pending;
            public int Pending => Volatile.Read(ref pending);

            public override void Post(SendOrPostCallback d, object state) { queue.Enqueue((d, state)); signal.Set(); }
            public override void Send(SendOrPostCallback d, object state)
            {
                if (OnUiThread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
            public override void OperationStarted() => Interlocked.Increment(ref pending);
            public override void OperationCompleted() { Interlocked.Decrement(ref pending); signal.Set(); }
            public override SynchronizationContext CreateCopy() => this;

            public void PostDelayed(Action action, long ms)
            {
                lock (delayed) delayed.Add((Environment.TickCount64 + ms, action));
            }

            public bool RunOne()
            {
                lock (delayed)
                {
                    var now = Environment.TickCount64;
                    foreach (var d in delayed.Where(d => d.due <= now).ToList()) { delayed.Remove(d); Post(_ => d.action(), null); }
                }
                if (!queue.TryDequeue(out var item)) return false;
                try { item.Item1(item.Item2); }
                catch (Exception e) { Crash(e); }
                return true;
            }

            public void Wait(int ms) => signal.WaitOne(ms);
        }

        // ---- the activity stack ----
        static readonly List<Activity> stack = new List<Activity>();
        public static IReadOnlyList<Activity> Activities => stack;
        /// <summary>The top activity of the stack.</summary>
        public static Activity Current => stack.Count == 0 ? null : stack[stack.Count - 1];
        /// <summary>The activity the user sees: the top one, or the current tab's activity inside it.</summary>
        public static Activity CurrentShown
        {
            get
            {
                var a = Current;
                while (a is ActivityGroup g && g.CurrentActivity != null) a = g.CurrentActivity;
                return a;
            }
        }
        public static bool HasExited { get; private set; }
        public static int ExitCode { get; private set; }
        /// <summary>Intents that no activity of the app handles (view a page, dial, pick a file …), as sent.</summary>
        public static readonly List<Intent> OutsideIntents = new List<Intent>();

        /// <summary>The file (a full path) the next file picker (ActionGetContent) answers with, as a content:// Uri (as Android's picker does); else it is canceled.</summary>
        public static string PickedFile { get; set; }

        /// <summary>Starts an activity of the app by type (as the launcher does) and runs until idle.</summary>
        public static Activity Start(Type activityType, Intent intent = null)
        {
            HasExited = false;
            intent ??= new Intent();
            intent.Component = activityType;
            Run(() => Launch(intent, null, -1));
            return Current;
        }

        internal static void StartActivity(Intent intent, Activity from, int requestCode)
        {
            Post(() => Launch(intent, from, requestCode));
        }

        static void Launch(Intent intent, Activity from, int requestCode)
        {
            if (intent.Component == null || !typeof(Activity).IsAssignableFrom(intent.Component))
            {
                OutsideIntents.Add(intent);
                Console.WriteLine("intent: " + intent);
                var picked = intent.Action == Intent.ActionGetContent ? PickedFile : null;
                if (picked != null) PickedFile = null;
                if (from != null && requestCode >= 0)
                    from.DeliverResult(requestCode, picked != null ? Result.Ok : Result.Canceled, picked != null ? new Intent().SetData(Android.Net.Uri.Parse("content://com.android.externalstorage.documents" + new System.Uri(picked).AbsolutePath)) : null);
                return;
            }
            if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                foreach (var old in stack.ToList()) { stack.Remove(old); old.Destroy(); }
            var a = (Activity)Activator.CreateInstance(intent.Component);
            a.Intent = intent;
            if (requestCode >= 0) { a.ResultTo = from; a.RequestCode = requestCode; }
            stack.Add(a);
            a.Create(null);
            a.Resume();
        }

        internal static void Finished(Activity a)
        {
            var wasTop = Current == a;
            if (!stack.Remove(a)) return;
            a.Destroy();
            if (a.ResultTo != null) a.ResultTo.DeliverResult(a.RequestCode, a.ResultCode, a.ResultData);
            if (wasTop && Current != null) Current.Restart();
        }

        internal static void Exit(int status)
        {
            ExitCode = status;
            HasExited = true;
            foreach (var a in stack.ToList()) { stack.Remove(a); a.Destroy(); }
            Console.WriteLine("app exited (" + status + ")");
        }

        /// <summary>The back key: cancels the open dialog, or goes back from the shown activity.</summary>
        public static void Back()
        {
            Run(() =>
            {
                var d = CurrentDialog;
                if (d != null) { d.Cancel(); return; }
                CurrentShown?.OnBackPressed();
            });
        }

        // ---- dialogs, toasts, notifications ----
        internal static readonly List<Dialog> dialogs = new List<Dialog>();
        /// <summary>The dialog on top, or null.</summary>
        public static Dialog CurrentDialog => dialogs.Count == 0 ? null : dialogs[dialogs.Count - 1];
        static readonly List<string> toasts = new List<string>();
        internal static void Toast(string text) { toasts.Add(text); Console.WriteLine("toast: " + text); }
        /// <summary>The toasts shown since the last call.</summary>
        public static List<string> TakeToasts() { var t = toasts.ToList(); toasts.Clear(); return t; }
        public static readonly List<Notification> Notifications = new List<Notification>();
        /// <summary>Taps a notification: starts the activity of its content intent.</summary>
        public static void OpenNotification(Notification n)
        {
            if (n.ContentIntent != null) Run(() => Launch(n.ContentIntent.Intent, null, -1));
        }

        // ---- menus ----
        /// <summary>The shown activity's options menu, freshly built (OnCreateOptionsMenu, OnPrepareOptionsMenu).</summary>
        public static HeadlessMenu OptionsMenu()
        {
            var menu = new HeadlessMenu();
            var a = Current;
            if (a == null) return menu;
            Run(() => { a.OnCreateOptionsMenu(menu); a.OnPrepareOptionsMenu(menu); });
            return menu;
        }

        /// <summary>Selects an options menu item (or android.R.id.home) by id.</summary>
        public static bool SelectMenuItem(int id)
        {
            var item = OptionsMenu().Items.FirstOrDefault(i => i.ItemId == id) ?? new HeadlessMenu.Item(id, null);
            var handled = false;
            Run(() => { handled = Current != null && Current.OnOptionsItemSelected(item); });
            return handled;
        }

        // ---- views ----
        /// <summary>An activity's content (its layout's root view), or null.</summary>
        public static View ContentOf(Activity activity) => activity?.ContentRoot;

        /// <summary>The root of what is shown: the open dialog's view, or the shown activity's content.</summary>
        public static View ScreenRoot => CurrentDialog != null ? CurrentDialog.ContentView : Current?.ContentRoot;

        /// <summary>Visible views under a root, depth first (a TabHost shows its current tab's activity).</summary>
        public static IEnumerable<View> ShownViews(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible) yield break;
            yield return root;
            foreach (var c in root.ChildViews)
                foreach (var v in ShownViews(c)) yield return v;
        }

        /// <summary>A shown view by id: in the open dialog first, then in the activity.</summary>
        public static View FindView(int id)
        {
            var roots = new[] { CurrentDialog?.ContentView, Current?.ContentRoot };
            return roots.SelectMany(ShownViews).FirstOrDefault(v => v.Id == id);
        }

        public static string IdName(int id) => AppRes.Name("Id", id);
        public static int IdOf(string name) => AppRes.Value("Id", name);

        /// <summary>The rows an adapter view shows: the adapter's GetView for each position.</summary>
        public static List<View> Rows(AdapterView view)
        {
            var list = new List<View>();
            var adapter = view.RawAdapter;
            if (adapter == null) return list;
            Run(() => { for (var i = 0; i < adapter.Count; i++) list.Add(adapter.GetView(i, null, view)); });
            return list;
        }

        /// <summary>The text a view shows (the texts of its visible children for a container).</summary>
        public static string TextOf(View v)
        {
            switch (v)
            {
                case TextView t: return t.Text ?? "";
                case RatingBar r: return r.Rating.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case NumberPicker n: return n.Value.ToString();
                case DatePicker d: return d.DateTime.ToString("yyyy-MM-dd");
                case Spinner s: return s.SelectedItemPosition >= 0 && s.RawAdapter != null && s.SelectedItemPosition < s.RawAdapter.Count
                        ? TextOf(s.RawAdapter.GetView(s.SelectedItemPosition, null, s)) : "";
                case AdapterView _: return "";
                default: return string.Join(" | ", ShownViews(v).OfType<TextView>().Select(t => t.Text).Where(t => !string.IsNullOrEmpty(t)));
            }
        }

        /// <summary>The shown activity's title: its action bar title, else its [Activity] label, else its class name.</summary>
        public static string TitleOf(Activity a)
        {
            if (a == null) return null;
            if (a.TitleText != null) return a.TitleText;
            var attr = a.GetType().GetCustomAttribute<ActivityAttribute>();
            return AppRes.Text(attr?.Label) ?? a.GetType().Name;
        }

        /// <summary>The GoogleMap shown, if any.</summary>
        public static GoogleMap FindMap()
        {
            var root = ScreenRoot;
            return ShownViews(root).OfType<MapView>().Select(m => m.Map).FirstOrDefault() ?? GoogleMap.Last;
        }

        // ---- Gcm push ----
        public static string RegistrationId { get; internal set; }

        /// <summary>Delivers a push message (its data as intent extras) to the app's Gcm receiver.</summary>
        public static void Push(IDictionary<string, string> data)
        {
            var intent = new Intent(Gcm.Client.Constants.INTENT_FROM_GCM_MESSAGE);
            foreach (var kv in data) intent.PutExtra(kv.Key, kv.Value);
            Run(() => Gcm.Client.GcmClient.Broadcast(Application.Context, intent));
        }

        internal static IEnumerable<Type> AppTypes(Type baseType)
        {
            if (AppAssembly == null) return Enumerable.Empty<Type>();
            Type[] types;
            try { types = AppAssembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            return types.Where(t => !t.IsAbstract && baseType.IsAssignableFrom(t));
        }
    }
}
