/*
 * Receives GCM push intents and device boot, and hands each to GcmService while a partial wake
 * lock keeps the CPU running until the service has handled it. The registration callback stores
 * the ID in a static field and sends it with device details through ManagerPushNot.SendToken, and
 * Register can resend the stored ID later. Push messages whose URL matches the app server become a
 * notification that opens a review screen, a visit screen or the home screen, depending on the
 * URL. The static wake lock and registration ID are shared by all calls, and _lockObject guards
 * the wake lock's creation and release.
 */
namespace Rennobex.Droid
{
  using System;
  using Android.App;
  using Android.Content;
  using Android.Graphics;
  using Android.Media;
  using Android.OS;
  using Gcm.Client;

  using LorraVel.Core.Managers;
  using Rennobex.Core;

  [BroadcastReceiver(Permission = Gcm.Client.Constants.PERMISSION_GCM_INTENTS)]
  [IntentFilter(new string[] { Gcm.Client.Constants.INTENT_FROM_GCM_MESSAGE }, Categories = new string[] { "com.lantetor.rennobex" })]
  [IntentFilter(new string[] { Gcm.Client.Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK }, Categories = new string[] { "com.lantetor.rennobex" })]
  [IntentFilter(new string[] { Gcm.Client.Constants.INTENT_FROM_GCM_LIBRARY_RETRY }, Categories = new string[] { "com.lantetor.rennobex" })]
  [IntentFilter(new string[] { Intent.ActionBootCompleted })]
  public class GcmBroadcastReceiver : GcmBroadcastReceiverBase<GcmService>
  {
    public static string[] SENDER_IDS = new string[] { "YOUR_GCM_SENDER_ID" };

    public override void OnReceive(Context context, Intent intent)
    {
      // RunIntentInService acquires the wake lock before this method returns, and OnHandleIntent
      // releases it after the service has processed the intent.
      GcmService.RunIntentInService(context, intent);
      SetResult(Result.Ok, null, null);
    }
  }

  [Service]
  public class GcmService : GcmServiceBase
  {
    public static string RegistrationId
    {
      get
      {
        return _registrationId;
      }
    }

    public static void Register(Context context)
    {
      // Resends the stored ID; until a registration callback has set it, the ID is empty and
      // RegisterInternal returns without sending anything.
      RegisterInternal(context, _registrationId);
    }

    private const string wakeLockKey = "GCM_LIB";
    private static object _lockObject = new object();
    private static string _registrationId = string.Empty;
    private static PowerManager.WakeLock _wakeLock;

    public GcmService()
      : base(GcmBroadcastReceiver.SENDER_IDS)
    {
    }

    private static async void RegisterInternal(Context context, string registrationId)
    {
      if (string.IsNullOrEmpty(registrationId))
      {
        return;
      }

      // The ID is stored before the await, so RegistrationId already returns it while the token is
      // still being sent. The same manufacturer-and-model string fills two separate SendToken
      // parameters.
      _registrationId = registrationId;
      string manufacturer_model = Build.Manufacturer + " " + Build.Model;
      await ManagerPushNot.SendToken(Build.Serial, registrationId, "gcm", HomeScreen.IsTablet, manufacturer_model, manufacturer_model);
    }

    public static void RunIntentInService(Context context, Intent intent)
    {
      lock (_lockObject)
      {
        // The wake lock is created once, lazily, under the lock, and every later call reuses it.
        // Android wake locks are reference-counted by default, so each acquire here is matched by
        // the single release in OnHandleIntent.
        if (_wakeLock == null)
        {
          PowerManager pm = PowerManager.FromContext(context);
          _wakeLock = pm.NewWakeLock(WakeLockFlags.Partial, wakeLockKey);
        }
      }
        
      _wakeLock.Acquire();
      // SetClass redirects the received intent to GcmService while keeping its original action and
      // extras.
      intent.SetClass(context, typeof(GcmService));
      context.StartService(intent);
    }

    protected override void OnHandleIntent(Intent intent)
    {
      try
      {
        // The finally block releases the wake lock even when the base handling throws.
        base.OnHandleIntent(intent);
      }
      finally
      {
        lock (_lockObject)
        {
          if (_wakeLock != null && _wakeLock.IsHeld)
          {
            _wakeLock.Release();
          }
        }
      }
    }

    protected override void OnRegistered(Context context, string registrationId)
    {
      RegisterInternal(context, registrationId);
    }
    
    protected override void OnUnRegistered(Context context, string registrationId)
    {
    }
    
    protected override void OnMessage(Context context, Intent intent)
    {
      // A push needs both extras: "message" holds the text shown, and "value" holds a URL. If
      // either is missing, or ManagerPushNot does not match the URL to the app server, the push is
      // dropped without a notification.
      if (intent == null || intent.Extras == null)
      {
        return;
      }
      
      string title = "message";
      string value = "value";
      if (!intent.Extras.ContainsKey(title))
      {
        return;
      }

      if (!intent.Extras.ContainsKey(value))
      {
        return;
      }

      string url = intent.Extras.Get(value).ToString();
      if (ManagerPushNot.IsPushUrlAndAppServerMatch(url) == false)
      {
        return;
      }

      PendingIntent notificationIntent = null;
      // Review URLs open ExpertReviewActivity and visit URLs open SubmitVisitAcivity, each given
      // the ID parsed from the URL and the raw URL; any other URL opens HomeScreen. Request code 0
      // with CancelCurrent cancels a matching earlier pending intent before this one is created.
      if (ManagerPushNot.IsReview(url))
      {
        Intent doctorChatIntent = new Intent(context, typeof(ExpertReviewActivity));
        doctorChatIntent.PutExtra("push_id", ManagerPushNot.GetVisitIdFromUrl(url));
        doctorChatIntent.PutExtra("push_value", url);
        notificationIntent = PendingIntent.GetActivity(context, 0, doctorChatIntent, PendingIntentFlags.CancelCurrent);
      }
      else if (ManagerPushNot.IsVisit(url))
      {
        Intent submitChatIntent = new Intent(context, typeof(SubmitVisitAcivity));
        submitChatIntent.PutExtra("push_id", ManagerPushNot.GetVisitIdFromUrl(url));
        submitChatIntent.PutExtra("push_value", url);
        notificationIntent = PendingIntent.GetActivity(context, 0, submitChatIntent, PendingIntentFlags.CancelCurrent);
      }
      else
      {
        Intent mainIntent = new Intent(context, typeof(HomeScreen));
        notificationIntent = PendingIntent.GetActivity(context, 0, mainIntent, PendingIntentFlags.CancelCurrent);
      }

      string msg = intent.Extras.Get(title).ToString();
      var notificationBuilder = new Notification.Builder(context)
        .SetSmallIcon(Resource.Drawable.tele_logo_main2)
        .SetContentTitle(GetString(Resource.String.app_name))
        .SetContentText(msg)
        .SetAutoCancel(true)
        .SetVibrate(new Int64[] { 10, 10 })
        .SetTicker(msg)
        .SetContentIntent(notificationIntent)
        .SetDefaults(NotificationDefaults.All);
      NotificationManager mNotificationManager = (NotificationManager)this.GetSystemService(NotificationService);
      // The notification ID is fixed at 0, so each new push replaces the previous notification
      // instead of adding another.
      mNotificationManager.Notify(0, notificationBuilder.Build());
    }

    protected override bool OnRecoverableError (Context context, string errorId)
    {
      return true;
    }
    
    protected override void OnError(Context context, string errorId)
    {
    }
  }
}
