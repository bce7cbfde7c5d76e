// Stand-in for the Android SDK (Mono.Android): services, notifications (printed), pending intents, the download manager (recorded).
using System;
using Android.Content;
using Android.Database;
using Uri = Android.Net.Uri;

namespace Android.App
{
    public class Service : ContextWrapper
    {
        internal virtual void HandleIntent(Intent intent) { }
    }

    public abstract class IntentService : Service
    {
        protected abstract void OnHandleIntent(Intent intent);
        /// <summary>
        /// Runs at once on the calling thread; Android's IntentService runs OnHandleIntent on a
        /// worker thread, one intent at a time.
        /// </summary>
        internal override void HandleIntent(Intent intent) => OnHandleIntent(intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    [Flags]
    public enum NotificationDefaults { All = -1, Sound = 1, Vibrate = 2, Lights = 4 }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; private set; }
        public string Text { get; private set; }
        public PendingIntent ContentIntent { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public virtual Builder SetContentTitle(string title) { n.Title = title; return this; }
            public virtual Builder SetContentText(string text) { n.Text = text; return this; }
            public virtual Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public virtual Builder SetSmallIcon(int icon) => this;
            public virtual Builder SetAutoCancel(bool autoCancel) => this;
            public virtual Builder SetOngoing(bool ongoing) => this;
            public virtual Builder SetTicker(string tickerText) => this;
            public virtual Builder SetVibrate(long[] pattern) => this;
            public virtual Builder SetDefaults(NotificationDefaults defaults) => this;
            public virtual Notification Build() => n;
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        /// <summary>
        /// The id is ignored and each call adds another entry, where Android replaces a
        /// notification posted under the same id; Cancel removes nothing.
        /// </summary>
        public virtual void Notify(int id, Notification notification)
        {
            Device.Notifications.Add(notification);
            Console.WriteLine("notification: " + notification.Title + ": " + notification.Text);
        }

        public virtual void Cancel(int id) { }
    }

    [Flags]
    public enum PendingIntentFlags { CancelCurrent = 268435456 }

    public sealed class PendingIntent : Java.Lang.Object
    {
        internal Intent Intent;
        /// <summary>
        /// The request code and flags are ignored, so each call gives a new object; Android can
        /// hand back a matching existing one.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent };
    }

    public enum DownloadStatus { Successful = 8 }
    public enum DownloadVisibility { VisibleNotifyCompleted = 1 }

    /// <summary>Records each download and reports it complete to the registered receivers.</summary>
    public class DownloadManager : Java.Lang.Object
    {
        public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
        public const string ColumnStatus = "status";
        public const string ColumnTitle = "title";
        public const string ExtraDownloadId = "extra_download_id";
        static long lastId;
        readonly Context context;

        internal DownloadManager(Context context) { this.context = context; }

        /// <summary>
        /// No file is fetched; completion is posted at once.
        /// </summary>
        public virtual long Enqueue(Request request)
        {
            var id = ++lastId;
            Console.WriteLine("download: " + request.Uri + " -> " + request.Destination);
            Device.Post(() => Context.SendBroadcast(context, new Intent(ActionDownloadComplete).PutExtra(ExtraDownloadId, id)));
            return id;
        }

        public virtual ICursor InvokeQuery(Query query) =>
            new Cursor(new System.Collections.Generic.Dictionary<string, object> { [ColumnStatus] = (int)DownloadStatus.Successful, [ColumnTitle] = "download " + query.Id });

        public class Query : Java.Lang.Object
        {
            internal long Id;
            public virtual Query SetFilterById(params long[] ids) { Id = ids.Length > 0 ? ids[0] : 0; return this; }
        }

        public class Request : Java.Lang.Object
        {
            internal Uri Uri;
            internal string Destination;
            public Request(Uri uri) { Uri = uri; }
            public virtual Request SetDestinationInExternalPublicDir(string dirType, string subPath) { Destination = dirType + "/" + subPath; return this; }
            public virtual Request SetNotificationVisibility(DownloadVisibility visibility) => this;
            public virtual void AllowScanningByMediaScanner() { }
        }
    }
}
