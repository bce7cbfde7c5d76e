// Stand-in for the Android SDK (Mono.Android): activities, activity groups and tabs, the action bar, the [Activity] attribute.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public Type ParentActivity { get; set; }
    }

    /// <summary>The app's global context.</summary>
    public class Application : ContextWrapper
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : ContextThemeWrapper
    {
        FragmentManager fragmentManager;
        ActionBar actionBar;
        internal View ContentRoot;
        internal string TitleText;
        internal Activity ResultTo;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal bool IsFinishingNow;

        public Activity() { }

        public Activity Parent { get; internal set; }
        public virtual Intent Intent { get; set; }
        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);
        /// <summary>An activity inside a tab uses its group's action bar.</summary>
        public virtual ActionBar ActionBar => Parent != null ? Parent.ActionBar : actionBar ??= new ActivityActionBar(this);
        public virtual LayoutInflater LayoutInflater => new LayoutInflater(this);
        public virtual MenuInflater MenuInflater => new MenuInflater();
        public virtual Window Window { get; } = new Window();

        /// <summary>
        /// Unlike Android, which throws SuperNotCalledException when an override skips
        /// base.OnCreate, this base does nothing and nothing checks the call.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        // The device drives the protected lifecycle through these.
        internal virtual void Create(Bundle state) { OnCreate(state); OnStart(); OnPostCreate(state); }
        internal virtual void Resume() { OnResume(); OnPostResume(); }
        /// <summary>
        /// Unlike Android, no OnRestart runs before OnStart.
        /// </summary>
        internal virtual void Restart() { OnStart(); Resume(); }
        /// <summary>
        /// Unlike Android, no OnPause or OnStop runs before OnDestroy.
        /// </summary>
        internal virtual void Destroy() { fragmentManager?.DestroyAll(); OnDestroy(); }
        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public virtual void SetContentView(int layoutResID) => ContentRoot = AppRes.Inflate(layoutResID, this, null);
        public virtual View FindViewById(int id) => ContentRoot?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        /// <summary>
        /// Empty here; in Android this makes the options menu be rebuilt through
        /// OnCreateOptionsMenu.
        /// </summary>
        public virtual void InvalidateOptionsMenu() { }

        /// <summary>
        /// Android first pops the fragment back stack and finishes only when it is empty; this stub
        /// always finishes.
        /// </summary>
        public virtual void OnBackPressed() => Finish();

        /// <summary>Finishes; an activity inside a tab finishes its group.</summary>
        public virtual void Finish()
        {
            if (Parent != null) { Parent.Finish(); return; }
            if (IsFinishingNow) return;
            IsFinishingNow = true;
            Device.Post(() => Device.Finished(this));
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(intent, this, requestCode);
        public void SetResult(Result resultCode) => ResultCode = resultCode;
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        public void RunOnUiThread(Action action)
        {
            if (Device.OnUiThread) action();
            else Device.Post(action);
        }
    }

    public class ActivityGroup : Activity
    {
        public LocalActivityManager LocalActivityManager { get; }
        public Activity CurrentActivity => LocalActivityManager.Current;

        public ActivityGroup() { LocalActivityManager = new LocalActivityManager(this); }

        internal override void Resume() { base.Resume(); CurrentActivity?.Resume(); }
        /// <summary>Back on top: the shown tab's activity is started again too, as LocalActivityManager does.</summary>
        internal override void Restart() { OnStart(); base.Resume(); CurrentActivity?.Restart(); }
        internal override void Destroy() { LocalActivityManager.DestroyAll(); base.Destroy(); }
    }

    public class LocalActivityManager : Java.Lang.Object
    {
        readonly Activity host;
        readonly Dictionary<string, Activity> activities = new Dictionary<string, Activity>();
        internal Activity Current;

        internal LocalActivityManager(Activity host) { this.host = host; }

        public virtual Activity GetActivity(string id) => id != null && activities.TryGetValue(id, out var a) ? a : null;

        /// <summary>Creates (once) the activity for a tab, embedded in the host.</summary>
        internal Activity StartActivity(string id, Intent intent)
        {
            // An existing id returns its activity whatever the intent; Android finishes it and
            // starts a new one when the intent differs.
            if (activities.TryGetValue(id, out var a)) return a;
            a = (Activity)Activator.CreateInstance(intent.Component);
            a.Intent = intent;
            a.Parent = host;
            activities[id] = a;
            a.Create(null);
            a.Resume();
            return a;
        }

        internal void DestroyAll()
        {
            foreach (var a in activities.Values) a.Destroy();
            activities.Clear();
            Current = null;
        }
    }

    public class TabActivity : ActivityGroup
    {
        TabHost tabHost;

        /// <summary>The TabHost of the content (one is made when the layout has none).</summary>
        public TabHost TabHost
        {
            get
            {
                if (tabHost != null) return tabHost;
                tabHost = Device.ShownViews(ContentRoot).OfType<TabHost>().FirstOrDefault() ?? ContentRoot?.All().OfType<TabHost>().FirstOrDefault();
                // Android throws when the content has no TabHost; this stub makes one and adds it.
                if (tabHost == null)
                {
                    tabHost = new TabHost(this);
                    if (ContentRoot is ViewGroup g) g.AddView(tabHost); else ContentRoot = tabHost;
                }
                tabHost.Owner = this;
                return tabHost;
            }
        }

        public TabWidget TabWidget => TabHost.TabWidget;
    }

    public abstract class ActionBar : Java.Lang.Object
    {
        public abstract string Title { get; set; }
        public abstract void SetDisplayHomeAsUpEnabled(bool showHomeAsUp);
        public abstract void SetHomeButtonEnabled(bool enabled);
    }

    internal sealed class ActivityActionBar : ActionBar
    {
        readonly Activity activity;
        public ActivityActionBar(Activity activity) { this.activity = activity; }
        public override string Title { get => activity.TitleText; set => activity.TitleText = value; }
        /// <summary>
        /// Does nothing here; Android shows an up arrow on the home button.
        /// </summary>
        public override void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
        public override void SetHomeButtonEnabled(bool enabled) { }
    }
}
