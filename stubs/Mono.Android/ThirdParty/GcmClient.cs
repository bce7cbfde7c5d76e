// Stand-in for the Xamarin GCM client component (Gcm.Client): registration hands out an id, push messages reach the app's receiver and service.
using System;
using System.Linq;
using Android.App;
using Android.Content;

namespace Gcm.Client
{
    public static class Constants
    {
        public const string INTENT_FROM_GCM_LIBRARY_RETRY = "com.google.android.gcm.intent.RETRY";
        public const string INTENT_FROM_GCM_MESSAGE = "com.google.android.c2dm.intent.RECEIVE";
        public const string INTENT_FROM_GCM_REGISTRATION_CALLBACK = "com.google.android.c2dm.intent.REGISTRATION";
        public const string PERMISSION_GCM_INTENTS = "com.google.android.c2dm.permission.SEND";
        public const string EXTRA_REGISTRATION_ID = "registration_id";
    }

    public static class GcmClient
    {
        public static void CheckDevice(Context context) { }
        public static void CheckManifest(Context context) { }
        public static string GetRegistrationId(Context context) => Device.RegistrationId ?? "";
        public static bool IsRegistered(Context context) => Device.RegistrationId != null;

        /// <summary>Hands out a registration id; the app's receiver gets it as the registration callback.</summary>
        public static void Register(Context context, params string[] senderIds)
        {
            // The id is made locally and kept once made, whereas the component gets it by
            // registering with Google's GCM servers.
            Device.RegistrationId ??= "headless-" + Guid.NewGuid().ToString("N");
            var intent = new Intent(Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK).PutExtra(Constants.EXTRA_REGISTRATION_ID, Device.RegistrationId);
            Device.Post(() => Broadcast(context, intent));
        }

        /// <summary>Sends an intent to the app's Gcm broadcast receiver(s).</summary>
        internal static void Broadcast(Context context, Intent intent)
        {
            foreach (var t in Device.AppTypes(typeof(BroadcastReceiver)).Where(IsGcmReceiver))
                ((BroadcastReceiver)Activator.CreateInstance(t)).OnReceive(context, intent);
        }

        static bool IsGcmReceiver(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(GcmBroadcastReceiverBase<>)) return true;
            return false;
        }
    }

    public abstract class GcmBroadcastReceiverBase<TService> : BroadcastReceiver where TService : GcmServiceBase
    {
        public override void OnReceive(Context context, Intent intent)
        {
            intent.SetClass(context, typeof(TService));
            context.StartService(intent);
        }
    }

    public abstract class GcmServiceBase : IntentService
    {
        protected GcmServiceBase(params string[] senderIds) { }

        protected abstract void OnRegistered(Context context, string registrationId);
        protected abstract void OnUnRegistered(Context context, string registrationId);
        protected abstract void OnMessage(Context context, Intent intent);
        protected abstract void OnError(Context context, string errorId);
        protected virtual bool OnRecoverableError(Context context, string errorId) => true;

        /// <summary>
        /// Only registration callbacks and messages are handled here; the component's base class
        /// also calls OnUnRegistered and OnError for unregistration and error intents.
        /// </summary>
        protected override void OnHandleIntent(Intent intent)
        {
            if (intent.Action == Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK)
                OnRegistered(this, intent.GetStringExtra(Constants.EXTRA_REGISTRATION_ID));
            else if (intent.Action == Constants.INTENT_FROM_GCM_MESSAGE)
                OnMessage(this, intent);
        }
    }
}
