/*
 * Hosts the chats screen as two tabs: MyClientChatsActivity under the tag "MyChats" and
 * EmptyActivity under "Menu".
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
    [Activity(Label = "@string/navdrawer_my_chats")]
    public class TabMyChatsActivity : TabActivityBase
    {
        private TabViewHolder _messagesTab;
        private TabViewHolder _menuTab;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
         
            // Each tab gets a tag, a selector drawable and a string label, and the returned
            // holders are kept in the fields above.
            _messagesTab = AddTabToActivity (typeof(MyClientChatsActivity), "MyChats", Resource.Drawable.tab_chat_selector, GetString(Resource.String.prompt_chats), true);
            _menuTab = AddTabToActivity (typeof(EmptyActivity), "Menu", Resource.Drawable.tab_menu_selector, GetString(Resource.String.navdrawer_description), null, false);
        }
    }
}
