// Stand-in for the Android SDK (Mono.Android): Android.Content (contexts, intents, receivers, settings), .PM and .Res.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Uri = Android.Net.Uri;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string DownloadService = "download";
        public const string NotificationService = "notification";
        public const string ConnectivityService = "connectivity";

        static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        static readonly Resources resources = new Resources();

        public string GetString(int resId) => AppRes.String(resId);
        public virtual Resources Resources => resources;
        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
        public virtual PackageManager PackageManager { get; } = new PackageManager();

        public virtual void StartActivity(Intent intent) => Device.StartActivity(intent, this as Activity, -1);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        /// <summary>
        /// Runs the service at once on the calling thread, with a new instance for each call;
        /// Android creates the service later on its main thread and reuses an instance that is
        /// already running.
        /// </summary>
        public virtual ComponentName StartService(Intent service)
        {
            if (service.Component == null || !typeof(Service).IsAssignableFrom(service.Component)) return null;
            var s = (Service)Activator.CreateInstance(service.Component);
            s.HandleIntent(service);
            return new ComponentName();
        }

        /// <summary>
        /// Receivers join one static list shared by all contexts; Android also returns null when no
        /// sticky broadcast matches.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            receivers.Add((receiver, filter));
            return null;
        }

        internal static void SendBroadcast(Context context, Intent intent)
        {
            // Only the single action string is compared, and receivers run synchronously in
            // registration order; Android also checks categories and data, and delivers later on
            // the main thread.
            foreach (var r in receivers.Where(r => r.filter.Action == intent.Action).ToList())
                r.receiver.OnReceive(context, intent);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case DownloadService: return new DownloadManager(this);
                case NotificationService: return new NotificationManager();
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                default: return null;
            }
        }

        /// <summary>
        /// The mode is ignored and each call reads the file into a new object, so callers share no
        /// unsaved state; Android returns one cached instance per name.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
    }

    public class ContextWrapper : Context { }

    public enum FileCreationMode { Private = 0 }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        bool Contains(string key);
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    /// <summary>Settings kept as a JSON file per name in the device's data folder.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string file;
        readonly Dictionary<string, string> values;

        SharedPreferences(string file)
        {
            this.file = file;
            values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        }

        public static SharedPreferences Open(string name) =>
            new SharedPreferences(System.IO.Path.Combine(Device.DataFolder ?? ".", "shared_prefs", name + ".json"));

        public bool Contains(string key) => values.ContainsKey(key);
        public string GetString(string key, string defValue) => values.TryGetValue(key, out var v) ? v : defValue;
        public bool GetBoolean(string key, bool defValue) => values.TryGetValue(key, out var v) ? v == "true" : defValue;
        public int GetInt(string key, int defValue) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defValue;
        /// <summary>
        /// The editor is the preferences object itself, so each Put shows in reads at once, before
        /// Commit; on Android, reads see edits only after Commit or Apply.
        /// </summary>
        public ISharedPreferencesEditor Edit() => this;
        public ISharedPreferencesEditor PutString(string key, string value) { if (value == null) values.Remove(key); else values[key] = value; return this; }
        public ISharedPreferencesEditor PutBoolean(string key, bool value) { values[key] = value ? "true" : "false"; return this; }
        public ISharedPreferencesEditor PutInt(string key, int value) { values[key] = value.ToString(); return this; }
        public ISharedPreferencesEditor Remove(string key) { values.Remove(key); return this; }
        public ISharedPreferencesEditor Clear() { values.Clear(); return this; }
        public void Apply() => Commit();
        public bool Commit()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonSerializer.Serialize(values));
            return true;
        }
    }

    [Flags]
    public enum ActivityFlags { NewTask = 268435456, ClearTask = 32768 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionInsert = "android.intent.action.INSERT";
        public const string ActionView = "android.intent.action.VIEW";

        Bundle extras;
        internal Type Component { get; set; }
        internal ActivityFlags Flags { get; private set; }
        internal string MimeType { get; private set; }

        public Intent() { }
        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Uri uri) { Action = action; Data = uri; }

        public virtual string Action { get; set; }
        public virtual Uri Data { get; private set; }
        /// <summary>The extras, or null when none were put.</summary>
        public virtual Bundle Extras => extras;

        Intent Put(string name, object value) { (extras ??= new Bundle()).Put(name, value); return this; }
        public virtual Intent PutExtra(string name, int value) => Put(name, value);
        public virtual Intent PutExtra(string name, long value) => Put(name, value);
        public virtual Intent PutExtra(string name, string value) => Put(name, value);
        public virtual int GetIntExtra(string name, int defaultValue) => extras != null && extras.ContainsKey(name) ? extras.GetInt(name) : defaultValue;
        public virtual long GetLongExtra(string name, long defaultValue) => extras != null && extras.ContainsKey(name) ? extras.GetLong(name) : defaultValue;
        public virtual string GetStringExtra(string name) => extras?.GetString(name);

        public virtual Intent SetAction(string action) { Action = action; return this; }
        public virtual Intent SetClass(Context packageContext, Type type) { Component = type; return this; }
        public virtual Intent SetData(Uri data) { Data = data; return this; }
        public virtual Intent SetType(string type) { MimeType = type; return this; }
        public virtual Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public virtual Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        // The headless device has a handler (it records the intent) for every action.
        public virtual ComponentName ResolveActivity(PackageManager pm) => new ComponentName();

        public override string ToString() =>
            string.Join(" ", new[] { Action, Component?.Name, Data?.ToString(), MimeType, extras?.ToString() }.Where(s => !string.IsNullOrEmpty(s)));
    }

    public class IntentFilter : Java.Lang.Object
    {
        public IntentFilter(string action) { Action = action; }
        internal string Action { get; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
        /// <summary>
        /// Does nothing here; Android keeps these as the result of an ordered broadcast.
        /// </summary>
        public void SetResult(Result code, string data, Bundle extras) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Permission { get; set; }
    }

    public sealed class ComponentName : Java.Lang.Object { }

    public class ContentResolver : Java.Lang.Object
    {
        /// <summary>The picker's content: addresses, file: and plain paths open the file at their path.</summary>
        public Stream OpenInputStream(Uri uri)
        {
            var path = uri?.Path;
            return path != null && File.Exists(path) ? File.OpenRead(path) : null;
        }

        /// <summary>One row describing the file: its path (_data) and name (_display_name).</summary>
        public ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) =>
            new Cursor(new Dictionary<string, object> { ["_data"] = uri?.Path, ["_display_name"] = System.IO.Path.GetFileName(uri?.Path ?? "") });
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Dismiss();
        void Cancel();
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    /// <summary>A one-row cursor over named values.</summary>
    internal sealed class Cursor : Java.Lang.Object, ICursor
    {
        readonly List<string> columns;
        readonly List<object> row;
        public Cursor(IDictionary<string, object> values) { columns = values.Keys.ToList(); row = values.Values.ToList(); }
        public bool MoveToFirst() => true;
        public int GetColumnIndex(string columnName) => columns.IndexOf(columnName);
        public int GetInt(int columnIndex) => columnIndex < 0 ? 0 : Convert.ToInt32(row[columnIndex]);
        public string GetString(int columnIndex) => columnIndex < 0 ? null : row[columnIndex]?.ToString();
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }

    public class PackageManager : Java.Lang.Object { }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public virtual string GetString(int id) => AppRes.String(id);
        public virtual Drawable GetDrawable(int id) => new ResourceDrawable(id);
        /// <summary>
        /// Every id gives black here; Android returns the color the resource defines.
        /// </summary>
        public virtual Color GetColor(int id) => Color.Black;
        /// <summary>The screen: a phone (360x640 dp) or, when the device runs as a tablet, 1280x800 dp.</summary>
        public virtual Configuration Configuration => new Configuration();
    }

    public class Configuration : Java.Lang.Object
    {
        public int ScreenWidthDp => Device.ScreenWidthDp;
        public int ScreenHeightDp => Device.ScreenHeightDp;
        public int SmallestScreenWidthDp => Math.Min(Device.ScreenWidthDp, Device.ScreenHeightDp);
        public ScreenLayout ScreenLayout => Device.IsTablet ? ScreenLayout.SizeXlarge : ScreenLayout.SizeNormal;
    }

    [Flags]
    public enum ScreenLayout { SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15 }
}
