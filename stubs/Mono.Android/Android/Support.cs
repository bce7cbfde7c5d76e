// Stand-in for the Android SDK (Mono.Android): the Android support libraries (v4 fragments and drawer, v7 app compat).
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        public FragmentActivity Activity { get; internal set; }
        public string Tag { get; internal set; }
        public bool RetainInstance { get; set; }
        public Resources Resources => Activity?.Resources;
        public string GetString(int resId) => AppRes.String(resId);
        public virtual void OnCreate(Bundle savedInstanceState) { }
    }

    public class FragmentActivity : global::Android.App.Activity
    {
        FragmentManager supportFragmentManager;
        public virtual FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager(this);
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        internal readonly List<Fragment> Fragments = new List<Fragment>();
        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

        public virtual Fragment FindFragmentByTag(string tag) => Fragments.LastOrDefault(f => f.Tag == tag);
        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        /// <summary>
        /// Commit has already run every add, so nothing is ever pending. Android returns true only
        /// when there were pending transactions to run.
        /// </summary>
        public virtual bool ExecutePendingTransactions() => true;

        internal void Add(Fragment fragment, string tag)
        {
            Fragments.Add(fragment);
            fragment.Activity = activity;
            fragment.Tag = tag;
            fragment.OnCreate(null);
        }
    }

    /// <summary>The drawer's home button; the drawer itself shows nothing here.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, global::Android.Support.V4.Widget.DrawerLayout.IDrawerListener
    {
        public ActionBarDrawerToggle(global::Android.App.Activity activity, global::Android.Support.V4.Widget.DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes) { }
        public virtual void SyncState() { }
        /// <summary>
        /// This returns true for the home item without opening or closing the drawer. The support
        /// library toggles the drawer and also checks whether the drawer indicator is enabled.
        /// </summary>
        public virtual bool OnOptionsItemSelected(global::Android.Views.IMenuItem item) => item != null && item.ItemId == global::Android.Resource.Id.Home;
    }

    /// <summary>Runs its operations when committed.</summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(Fragment, string)> adds = new List<(Fragment, string)>();
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public virtual FragmentTransaction Add(Fragment fragment, string tag) { adds.Add((fragment, tag)); return this; }
        /// <summary>
        /// The adds run at once, each fragment's OnCreate is called with null, and 0 is returned.
        /// Android schedules the commit to run later and returns a negative number unless the
        /// transaction was added to the back stack.
        /// </summary>
        public virtual int Commit()
        {
            foreach (var (f, t) in adds) manager.Add(f, t);
            return 0;
        }
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>A drawer layout; the drawer's views stay in the tree, opening and closing changes nothing shown.</summary>
    public class DrawerLayout : global::Android.Views.ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }
        public virtual void SetDrawerListener(IDrawerListener listener) { }
        public virtual void OpenDrawer(global::Android.Views.View drawerView) { }
        public virtual void CloseDrawer(global::Android.Views.View drawerView) { }

        public interface IDrawerListener : global::Android.Runtime.IJavaObject { }
    }
}

namespace Android.Support.V7.App
{
    public abstract class ActionBar : Java.Lang.Object
    {
        public abstract string Title { get; set; }
        public abstract void SetDisplayHomeAsUpEnabled(bool showHomeAsUp);
        public abstract void SetHomeButtonEnabled(bool enabled);
    }

    public class AppCompatActivity : global::Android.Support.V4.App.FragmentActivity
    {
        ActionBar supportActionBar;
        public ActionBar SupportActionBar => supportActionBar ??= new SupportBar(this);

        sealed class SupportBar : ActionBar
        {
            readonly global::Android.App.Activity activity;
            public SupportBar(global::Android.App.Activity activity) { this.activity = activity; }
            public override string Title { get => activity.TitleText; set => activity.TitleText = value; }
            public override void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
            public override void SetHomeButtonEnabled(bool enabled) { }
        }
    }

    public class ActionBarActivity : AppCompatActivity { }
}
