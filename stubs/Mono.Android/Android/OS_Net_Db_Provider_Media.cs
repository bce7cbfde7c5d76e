// Stand-in for the Android SDK (Mono.Android): Android.OS, Android.Net, Android.Database, Android.Provider and Android.Media.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal void Put(string key, object value) => values[key] = value;
        public void PutString(string key, string value) => Put(key, value);
        public void PutLong(string key, long value) => Put(key, value);

        public bool ContainsKey(string key) => values.ContainsKey(key);
        public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var v) && v != null ? new Java.Lang.Boxed(v) : null;
        /// <summary>
        /// Values of another type are converted here (a stored "5" gives 5), whereas Android
        /// returns 0 when the key holds a mismatched type.
        /// </summary>
        public int GetInt(string key) => values.TryGetValue(key, out var v) ? Convert.ToInt32(v, CultureInfo.InvariantCulture) : 0;
        public long GetLong(string key) => values.TryGetValue(key, out var v) ? Convert.ToInt64(v, CultureInfo.InvariantCulture) : 0;
        public float GetFloat(string key) => values.TryGetValue(key, out var v) ? Convert.ToSingle(v, CultureInfo.InvariantCulture) : 0;
        /// <summary>
        /// Non-string values become text here, whereas Android returns null for them.
        /// </summary>
        public string GetString(string key) => values.TryGetValue(key, out var v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;

        public override string ToString() => "{" + string.Join(", ", values.Select(kv => kv.Key + "=" + kv.Value)) + "}";
    }

    public static class Build
    {
        /// <summary>
        /// These are fixed values, whereas Android reports the running device's.
        /// </summary>
        public static string Manufacturer => "Headless";
        public static string Model => "Device";
        public static string Serial => "HEADLESS0001";
    }

    public class Environment : Java.Lang.Object
    {
        public static string DirectoryDownloads => "Download";
    }

    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        public bool PostDelayed(Action action, long delayMillis) { Device.PostDelayed(action, delayMillis); return true; }
    }

    public enum WakeLockFlags { Partial = 1 }

    public sealed class PowerManager : Java.Lang.Object
    {
        public static PowerManager FromContext(Context context) => new PowerManager();
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock();

        public sealed class WakeLock : Java.Lang.Object
        {
            int count;
            public bool IsHeld => count > 0;
            public void Acquire() => count++;
            /// <summary>
            /// Extra releases push the count below zero here, whereas Android throws for an
            /// under-locked wake lock.
            /// </summary>
            public void Release() => count--;
        }
    }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString) => new StringUri(uriString);
        public abstract string Path { get; }
        public abstract string Scheme { get; }

        sealed class StringUri : Uri
        {
            readonly string text;
            public StringUri(string text) { this.text = text; }
            public override string Scheme { get { var i = text.IndexOf(':'); return i > 0 ? text.Substring(0, i) : null; } }
            public override string Path
            {
                get
                {
                    if (System.Uri.TryCreate(text, UriKind.Absolute, out var u)) return u.IsFile ? u.LocalPath : System.Uri.UnescapeDataString(u.AbsolutePath);
                    return text;
                }
            }
            public override string ToString() => text;
        }
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public virtual NetworkInfo ActiveNetworkInfo => Device.NetworkConnected ? new NetworkInfo() : null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public virtual bool IsConnected => Device.NetworkConnected;
    }
}

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        int GetInt(int columnIndex);
        string GetString(int columnIndex);
    }
}

namespace Android.Provider
{
    public sealed class CalendarContract : Java.Lang.Object
    {
        public const string ExtraEventBeginTime = "beginTime";
        public const string ExtraEventEndTime = "endTime";

        public sealed class Events : Java.Lang.Object
        {
            public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse("content://com.android.calendar/events");

            public static class InterfaceConsts
            {
                public const string Availability = "availability";
                public const string Description = "description";
                public const string Title = "title";
            }
        }
    }

    public enum EventsAvailability { Busy = 0 }

    public sealed class MediaStore : Java.Lang.Object
    {
        public sealed class Images : Java.Lang.Object
        {
            public static class ImageColumns
            {
                public const string Data = "_data";
            }
        }
    }
}

namespace Android.Media
{
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        public ExifInterface(string filename) { }
        /// <summary>
        /// No file is read and defaultValue is always returned, unlike Android, which returns the
        /// image's EXIF value.
        /// </summary>
        public virtual int GetAttributeInt(string tag, int defaultValue) => defaultValue;
    }

    public enum Orientation { Normal = 1, Rotate180 = 3, Rotate90 = 6, Rotate270 = 8 }
}
