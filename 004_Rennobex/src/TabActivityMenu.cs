namespace Rennobex.Droid
{
    using System;
    using System.Collections.Generic;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Android.Graphics;
    using Android.Support.V4.Widget;
    using Android.Content.PM;
    using Rennobex.Core.DataAccessLayer;

    /// <summary>
    /// The tab activity base.
    /// </summary>
    public class TabActivityBase : TabActivity
    {
        /// <summary>
        /// The _is autorized.
        /// </summary>
        protected static bool _isAutorized;

        /// <summary>
        /// The is go back.
        /// </summary>
        public bool IsGoBack;

        /// <summary>
        /// The _selected tab.
        /// </summary>
        protected int _selectedTab;

        /// <summary>
        /// The _drawer layout.
        /// </summary>
        protected DrawerLayout _drawerLayout;

        /// <summary>
        /// The _drawer toggle.
        /// </summary>
        protected MyActionBarDrawerToggle _drawerToggle;

        /// <summary>
        /// The _list view menu.
        /// </summary>
        protected ListView _listViewMenu;

        /// <summary>
        /// The _layout left menu.
        /// </summary>
        protected FrameLayout _layoutLeftMenu;
        
        /// <summary>
        /// The _tabs.
        /// </summary>
        private readonly List<TabViewHolder> _tabs = new List<TabViewHolder>();

        /// <summary>
        /// The navigation stack tabs.
        /// </summary>
        private readonly List<string> navigationStackTabs = new List<string>();

        /// <summary>
        /// Gets the navigation stack tabs.
        /// </summary>
        public List<string> NavigationStackTabs
        {
            get
            {
                // This holds tab tags in the order they were visited, and the last entry is the
                // tab now shown. GoBack pops entries from the end.
                return this.navigationStackTabs;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is autorized.
        /// </summary>
        public static bool IsAutorized
        {
            get
            {
                // The value is static, so every tab activity in the process shares it. OnStart
                // reads it to decide how the flyout menu is filled.
                return _isAutorized;
            }

            set
            {
                _isAutorized = value;
            }
        }

        /// <summary>
        /// Gets the current tab activity.
        /// </summary>
        public Activity CurrentTabActivity { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether is menu.
        /// </summary>
        public bool IsMenu { get; set; }

        /// <summary>
        /// Gets or sets selected tab number.
        /// </summary>
        public int SelectedTabNumber { get; set; }

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="bundle">
        /// The bundle.
        /// </param>
        protected override void OnCreate(Bundle bundle)
        {
            // Every subclass calls this before adding its tabs. The last tab it adds is never
            // shown as a page. Selecting that tab opens the drawer instead, so each Menu tab must
            // be added last.
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.Layout1);
            this._layoutLeftMenu = this.FindViewById<FrameLayout>(Resource.Id.LeftMenu);
            this._drawerLayout = this.FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            this._listViewMenu = this.FindViewById<ListView>(Resource.Id.tabViewMenu);
            this.SetupServerInfo();
            // The handler is attached once here, but the adapter is assigned later in OnStart and
            // can be replaced there.
            this._listViewMenu.ItemClick += this.DrawerList_ItemClick;
            if (this.ActionBar != null)
            {
                this.ActionBar.SetDisplayHomeAsUpEnabled(true);
                this.ActionBar.SetHomeButtonEnabled(true);
            }

            this._drawerToggle = new MyActionBarDrawerToggle(this, this._drawerLayout, Resource.Drawable.holo_ic_drawer, Resource.String.open_drawer, Resource.String.open_drawer);
            this._drawerLayout.SetDrawerListener(this._drawerToggle);
            this.TabHost.TabChanged += (sender, e) =>
                {
                    // Change events raised before any tab is registered in _tabs are ignored.
                    // AddTabToActivityInternal adds to _tabs only after TabHost.AddTab.
                    if (this._tabs.Count == 0)
                    {
                        return;
                    }

                    // This is the second event raised by switching back to _selectedTab below.
                    // Clearing the flag and returning keeps that revert out of the navigation
                    // stack.
                    if (this.IsMenu)
                    {
                        this.IsMenu = false;
                        return;
                    }

                    // The options menu is rebuilt so that OnPrepareOptionsMenu asks the newly
                    // shown tab's activity for its items.
                    this.InvalidateOptionsMenu();
                    if (this.TabHost.CurrentTab < this._tabs.Count - 1)
                    {
                        this._selectedTab = this.TabHost.CurrentTab;
                        // The loop stops before the menu tab. CurrentTabActivity comes from
                        // whichever tab's DetermineState accepts the selected index.
                        for (int i = 0; i < this._tabs.Count - 1; i++)
                        {
                            TabViewHolder tab = this._tabs[i];
                            if (tab.DetermineState(this._selectedTab))
                            {
                                this.CurrentTabActivity = this.LocalActivityManager.GetActivity(tab.TabTag);
                            }
                        }

                        if (!this.IsMenu)
                        {
                            // A change caused by GoBack is not pushed again, and the flag is
                            // consumed here.
                            if (!this.IsGoBack)
                            {
                                this.navigationStackTabs.Add(e.TabId);
                            }
                            else
                            {
                                this.IsGoBack = false;
                            }
                        }
                    }
                    else
                    {
                        // IsMenu has to be set before CurrentTab is assigned, because that
                        // assignment raises TabChanged again straight away.
                        this.IsMenu = true;
                        this._drawerLayout.OpenDrawer(this._layoutLeftMenu);
                        this.TabHost.CurrentTab = this._selectedTab;
                    }
                };

            if (this.Intent.Extras != null)
            {
                // GetInt yields 0 when the extras have no TabNumber key.
                int tabNumber = this.Intent.Extras.GetInt("TabNumber");
                this.SelectedTabNumber = tabNumber;
            }
        }

        /// <summary>
        /// The go back.
        /// </summary>
        public void GoBack()
        {
            // Suppose the stack is [Map, Doctors] with Doctors shown: Doctors is removed and Map
            // is selected by tag. If the stack is only [Map], it empties and tab 0 is selected.
            if (this.navigationStackTabs != null && this.navigationStackTabs.Count > 0)
            {
                // The flag is set before switching so that the resulting TabChanged does not push
                // the tag being returned to.
                this.IsGoBack = true;
                this.navigationStackTabs.RemoveAt(this.navigationStackTabs.Count - 1);
                if (this.navigationStackTabs.Count > 0)
                {
                    this.TabHost.SetCurrentTabByTag(this.navigationStackTabs[this.navigationStackTabs.Count - 1]);
                }
                else
                {
                    this.TabHost.CurrentTab = 0;
                }
            }
        }

        /// <summary>
        /// The on post create.
        /// </summary>
        /// <param name="savedInstanceState">
        /// The saved instance state.
        /// </param>
        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // This runs after OnCreate so the drawer icon matches the drawer's restored open or
            // closed state.
            this._drawerToggle.SyncState();
        }

        /// <summary>
        /// The on start.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // This runs on every start, so the flyout menu follows the current authorization state
            // each time the screen comes back.
            if (_isAutorized)
            {
                this._listViewMenu.Adapter = new FlyoutMenuAdapter(this);
            }
            else
            {
                StaticData.CheckAutorization(this, this._listViewMenu);
            }
        }

        /// <summary>
        /// The setup server info.
        /// </summary>
        private void SetupServerInfo()
        {
            TextView serverUrl = this.FindViewById<TextView>(Resource.Id.tabMenu_serverUrl);
            serverUrl.Text = this.GetString(Resource.String.app_name);
            serverUrl.Click += (sender, args) =>
                {
                    // Tapping the header opens the about page URL in whichever app handles
                    // ACTION_VIEW.
                    Android.Net.Uri uri = Android.Net.Uri.Parse(ApiHelper.AboutServiceUrl);
                    var intent = new Intent(Intent.ActionView, uri);
                    this.StartActivity(intent);
                };
        }

        /// <summary>
        /// The make phone call.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void MakePhoneCall(object sender, EventArgs e)
        {
            StaticData.MakeCall(this, "8 (800) 000 00 00");
        }

        /// <summary>
        /// The drawer list_ item click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DrawerList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var adapter = this._listViewMenu.Adapter as FlyoutMenuAdapter;
            // Clicks are ignored when the position has no entry in DictAction or the adapter is of
            // another type. In those cases the drawer stays open.
            if (adapter != null && adapter.DictAction.ContainsKey(e.Position))
            {
                adapter.DictAction[e.Position]();
                this._drawerLayout.CloseDrawer(this._layoutLeftMenu);
            }
        }

        /// <summary>
        /// The add tab to activity.
        /// </summary>
        /// <param name="activityType">
        /// The activity type.
        /// </param>
        /// <param name="tag">
        /// The tag.
        /// </param>
        /// <param name="idRes">
        /// The id res.
        /// </param>
        /// <param name="text">
        /// The text.
        /// </param>
        /// <param name="isSelected">
        /// The is selected.
        /// </param>
        /// <returns>
        /// Returns a tab view holder.
        /// </returns>
        public TabViewHolder AddTabToActivity(Type activityType, string tag, int idRes, string text, bool isSelected)
        {
            // This overload is chosen when a bool is passed positionally, and it sets the action
            // bar title to an empty string. The other overload defaults the title to null.
            return this.AddTabToActivityInternal(activityType, tag, idRes, text, string.Empty, isSelected);
        }

        /// <summary>
        /// Добавление вкладки в Tab Activity.
        /// </summary>
        /// <param name="activityType">
        /// Тип вкладки.
        /// </param>
        /// <param name="tag">
        /// Аналог HTML Тэга.
        /// </param>
        /// <param name="idRes">
        /// id иконки.
        /// </param>
        /// <param name="text">
        /// Текст.
        /// </param>
        /// <param name="actionBarTitle">
        /// Заголовок action bar.
        /// </param>
        /// <param name="isSelected">
        /// The is Selected.
        /// </param>
        /// <returns>
        /// The <see cref="TabViewHolder"/>.
        /// </returns>
        public TabViewHolder AddTabToActivity(Type activityType, string tag, int idRes, string text, string actionBarTitle = null, bool isSelected = false)
        {
            return this.AddTabToActivityInternal(activityType, tag, idRes, text, actionBarTitle, isSelected);
        }

        /// <summary>
        /// The add tab to activity internal.
        /// </summary>
        /// <param name="activityType">
        /// The activity type.
        /// </param>
        /// <param name="tag">
        /// The tag.
        /// </param>
        /// <param name="idRes">
        /// The id res.
        /// </param>
        /// <param name="text">
        /// The text.
        /// </param>
        /// <param name="actionBarTitle">
        /// The action bar title.
        /// </param>
        /// <param name="isSelected">
        /// The is selected.
        /// </param>
        /// <returns>
        /// Returns tab view holder internal.
        /// </returns>
        private TabViewHolder AddTabToActivityInternal(Type activityType, string tag, int idRes, string text, string actionBarTitle, bool isSelected)
        {
            var intent = new Intent(this, activityType);
            intent.AddFlags(ActivityFlags.NewTask);
            TabHost.TabSpec spec = this.TabHost.NewTabSpec(tag);
            var tabMenu = LayoutInflater.From(this).Inflate(Resource.Layout.Layout2, null);
            var tabIcon = tabMenu.FindViewById<ImageView>(Resource.Id.tabIcon);
            var tabText = tabMenu.FindViewById<TextView>(Resource.Id.tabText);
            tabIcon.SetImageBitmap(BitmapFactory.DecodeResource(this.Resources, idRes));
            tabText.Text = text;
            spec.SetIndicator(tabMenu);
            spec.SetContent(intent);
            this.TabHost.AddTab(spec);

            // TabCount - 1 is the index of the tab just added. _tabs positions match TabHost
            // indices only while tabs are added through this method.
            var tabViewHolder = new TabViewHolder(this, this.TabWidget.TabCount - 1, tabIcon, tabText, actionBarTitle, tag);
            tabViewHolder.Selected = isSelected;
            if (isSelected)
            {
                // GetActivity returns null if the host has not started this tab's activity yet.
                this.CurrentTabActivity = this.LocalActivityManager.GetActivity(tag);
            }

            this._tabs.Add(tabViewHolder);
            return tabViewHolder;
        }

        /// <summary>
        /// The on create options menu.
        /// </summary>
        /// <param name="menu">
        /// The menu.
        /// </param>
        /// <returns>
        /// Индикатор завершения создания меню.
        /// </returns>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // CurrentActivity is the activity of the shown tab. Only tabs implementing
            // IOptionsMenuPreparation contribute items.
            var curAct = this.CurrentActivity as IOptionsMenuPreparation;
            if (curAct != null)
            {
                curAct.CreateOptionsMenu(menu);
            }

            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// The on prepare options menu.
        /// </summary>
        /// <param name="menu">
        /// The menu.
        /// </param>
        /// <returns>
        /// Индикатор
        /// </returns>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // The menu is cleared first so items from the previously shown tab do not remain after
            // a switch.
            menu.Clear();
            var curAct = this.CurrentActivity as IOptionsMenuPreparation;
            if (curAct != null)
            {
                curAct.PrepareOptionsMenu(menu);
            }

            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// The on options item selected.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// Индикатор
        /// </returns>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var curAct = this.CurrentActivity as IOptionsMenuPreparation;
            // The tab's activity gets first claim on an item. The drawer toggle then handles the
            // home button, and anything left goes to the base class.
            if (curAct != null && curAct.OptionsItemSelected(item))
            {
                return true;
            }

            if (this._drawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
