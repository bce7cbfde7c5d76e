/*
 * Keeps app settings in one private SharedPreferences file: CurrentLocationId as an int, and any
 * string under a caller's key, written by SetString and read back as object through the Sdc
 * indexer.
 */
using Android.App;
using Android.Content;

namespace Rennobex.Droid
{
    /// <summary>
    /// Настройки приложения (логин, пароль, токен, текущий город), сохраняются между запусками.
    /// </summary>
    public static class SettingsDataContext
    {
        private const string SettingsName = "RennobexSettings";
        private const string CurrentLocationIdKey = "CurrentLocationId";

        public static readonly SettingsIndexer Sdc = new SettingsIndexer();

        private static ISharedPreferences Settings
        {
            get { return Application.Context.GetSharedPreferences(SettingsName, FileCreationMode.Private); }
        }

        public static int CurrentLocationId
        {
            // Gives 0 until a location id has been stored.
            get { return Settings.GetInt(CurrentLocationIdKey, 0); }
            // Commit writes synchronously, so the next read sees the new value.
            set { Settings.Edit().PutInt(CurrentLocationIdKey, value).Commit(); }
        }

        public static void SetString(string key, string value)
        {
            Settings.Edit().PutString(key, value).Commit();
        }

        public class SettingsIndexer
        {
            public object this[string key]
            {
                // Gives null for a key that was never stored.
                get { return Settings.GetString(key, null); }
            }
        }
    }
}
