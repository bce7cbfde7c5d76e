/*
 * Launcher screen that sets up shared state and hands over at once. It records whether the device
 * is a tablet, restores the saved API token and location, and registers for GCM push. It then
 * starts the tablet or phone main tab screen and finishes itself.
 */
namespace Rennobex.Droid
{
    using Android.App;
    using Android.Content;
    using Android.Content.Res;
    using Android.OS;
    using Gcm.Client;
    using Rennobex.Core.DataAccessLayer;

    /// <summary>
    /// Запуск приложения: восстанавливает сессию, регистрирует push и открывает поиск врачей.
    /// </summary>
    [Activity(MainLauncher = true, Label = "@string/app_name")]
    public class HomeScreen : Activity
    {
        public static bool IsTablet { get; private set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Large and extra-large screen layouts count as tablets; the flag is public and
            // static, so any screen can read it.
            IsTablet = (this.Resources.Configuration.ScreenLayout & ScreenLayout.SizeMask) >= ScreenLayout.SizeLarge;
            ApiHelper.Token = SettingsDataContext.Sdc["Token"] as string;
            SearchDialog.LocationId = SettingsDataContext.CurrentLocationId;

            GcmClient.CheckDevice(this);
            GcmClient.CheckManifest(this);
            GcmClient.Register(this, GcmBroadcastReceiver.SENDER_IDS);

            var intent = new Intent(this, IsTablet ? typeof(TabletMainTabActivity) : typeof(TabListSearchMapActivity));
            // ClearTask with NewTask makes the started screen the only activity in its task, so
            // back never returns here.
            intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            intent.PutExtra("TabNumber", 1);
            this.StartActivity(intent);
            this.Finish();
        }
    }
}
