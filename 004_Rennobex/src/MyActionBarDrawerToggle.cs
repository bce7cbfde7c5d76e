/*
 * Subclasses the support-library ActionBarDrawerToggle without adding behavior; the constructor
 * passes the activity, drawer layout, icon resource and both content-description resources
 * straight to the base.
 */
namespace Rennobex.Droid
{
    using Android.App;
    using Android.Support.V4.App;
    using Android.Support.V4.Widget;

    /// <summary>
    /// Кнопка меню (drawer) в action bar вкладок.
    /// </summary>
    public class MyActionBarDrawerToggle : ActionBarDrawerToggle
    {
        public MyActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, drawerImageRes, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }
    }
}
