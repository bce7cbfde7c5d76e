/*
 * Builds the navigation drawer list once, in the constructor, as a list of prebuilt row views and
 * a dictionary from row position to the action run when that row is tapped. Which rows exist
 * depends on static state read at construction time: the authorization flag, the profile user, and
 * whether a selected doctor or clinic is set. A hand-kept counter tracks the row count and
 * supplies the position keys, so every view added must be matched by a counter increment. The
 * drawer click handler in TabActivityBase looks up the tapped position in DictAction, runs the
 * action if there is one and then closes the drawer. Rows without an entry, such as spacers, do
 * nothing.
 */
namespace Rennobex.Droid
{
    using System;
    using System.Collections.Generic;

    using Android.App;
    using Android.Content;
    using Android.Graphics.Drawables;
    using Android.Views;
    using Android.Widget;

    using Rennobex.Core.BusinessLayer;

    /// <summary>
    /// The flyout menu adapter.
    /// </summary>
    public class FlyoutMenuAdapter : BaseAdapter<View>
    {
        /// <summary>
        /// Gets or sets selected tab number.
        /// </summary>
        public static int SelectedTabNumber { get; set; }

        /// <summary>
        /// Gets a value indicating whether is medical tourism filter enabled.
        /// </summary>
        public static bool IsMedicalTourismFilterEnabled { get; private set; }

        /// <summary>
        /// The _activity.
        /// </summary>
        private readonly Activity _activity;

        /// <summary>
        /// The _views.
        /// </summary>
        private readonly List<View> _views = new List<View>();

        /// <summary>
        /// The _dict action.
        /// </summary>
        private readonly Dictionary<int, Action> _dictAction = new Dictionary<int, Action>();

        /// <summary>
        /// The _count.
        /// </summary>
        private int _count;

        /// <summary>
        /// The _current image url.
        /// </summary>
        public string _currentImageUrl;

        /// <summary>
        /// Конструктор адаптера выплывающего меню.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        public FlyoutMenuAdapter(Activity context)
        {
            this._activity = context;
            // These static properties end up holding the activity of whichever adapter was built
            // last.
            MyCurrentVisitsActivity.OwnerActivity = this._activity;
            MyOldVisitsActivity.OwnerActivity = this._activity;

            // The profile block needs both the flag and a loaded user. With the flag set but no
            // user, the list starts straight at the general rows, and the sign-in block below is
            // skipped as well.
            if (TabActivityBase.IsAutorized && ClientProfileActivity.User != null)
            {
                View header = this._activity.LayoutInflater.Inflate(Resource.Layout.NavigationDrawerHeader, null);
                var profileImage = header.FindViewById<ImageView>(Resource.Id.navHeader_profileImage);
                StaticData.SetProfileImageForUser(ClientProfileActivity.User, profileImage, this._activity, true);
                var profileName = header.FindViewById<TextView>(Resource.Id.navHeader_profileName);
                profileName.Text = ClientProfileActivity.User.NameTwoLine;
                this._views.Add(header);
                // This block always starts from an empty list, so the header is position 0 and its
                // four items take the fixed keys 1 to 4.
                this._dictAction.Add(0, () => this._activity.StartActivity(typeof(ClientProfileActivity)));
                // Six rows are counted at once: the header, four items and the spacer at the end
                // of this block. The counter runs ahead of _views until that spacer is added.
                this._count += 6;
                this.InitItem(context.GetString(Resource.String.MyVisits_text), Resource.Drawable.Visit);
                this._dictAction.Add(1, () =>
                    {
	                    // The type check avoids starting a second copy of the screen the drawer is
	                    // already shown over; the drawer still closes after the tap.
	                    if (!(this._activity is TabMyVisitsAndProfileActivity))
                        {
	                        this._activity.StartActivity(typeof(TabMyVisitsAndProfileActivity));
                        }
                    });
                this.InitItem(context.GetString(Resource.String.MyClinics_text), Resource.Drawable.Clinics);
                this._dictAction.Add(2, () =>
	                {
		                if (!(this._activity is TabMyClinicsActivity))
		                {
			                this._activity.StartActivity(typeof(TabMyClinicsActivity));
		                }
	                });
                this.InitItem(context.GetString(Resource.String.MyDoc_text), Resource.Drawable.MenuMyDocument);
                // There is no type check here, so each tap starts another documents screen.
                this._dictAction.Add(3, () => this._activity.StartActivity(typeof(MyDocumentsActivity)));
                this.InitItem(context.GetString(Resource.String.navdrawer_my_chats), Resource.Drawable.chat);
                this._dictAction.Add(4, () =>
                    {
                        if (!(this._activity is TabMyChatsActivity))
                        {
                            this._activity.StartActivity(typeof(TabMyChatsActivity));
                        }
                    });
                this.InitSpacerMenu();
            }
            // The four general rows get keys counted back from the new total. Signed in with a
            // user, 6+4=10 gives news 6, experts 7, clinic map 8 and tourism 9; otherwise they get
            // 0 to 3.
            this._count += 4;
            this.InitItem(context.GetString(Resource.String.LentaOfNews_text), Resource.Drawable.menustelka2);
            this.InitItem(context.GetString(Resource.String.HeaderExpertList), Resource.Drawable.menustelka);
            this.InitItem(context.GetString(Resource.String.MapOfClinic_text), Resource.Drawable.menustelka3);
            this.InitItem(context.GetString(Resource.String.title_tab_medical_tourism), Resource.Drawable.FilterGrey);

            // On these two expert-search screens, the experts row changes tabs in place instead of
            // starting an activity.
            if (this._activity is TabletMainTabActivity || this._activity is TabListSearchMapActivity)
            {
                var tab = this._activity as TabActivityBase;
                this._dictAction.Add(this._count - 3, () =>
                    {
                        if (tab.TabHost.CurrentTab == 0)
                        {
                            tab.TabHost.CurrentTab = 0;
                        }
                        else
                        {
                            tab.TabHost.CurrentTab = 1;
                        }
                    });
            }
            else
            {
                if (HomeScreen.IsTablet)
                {
                    // Elsewhere, the experts row opens the start screen for the device type as a
                    // fresh task, asking for tab 1.
                    this._dictAction.Add(this._count - 3, () => GoToStartTablet(1));
                }
                else
                {
                    this._dictAction.Add(this._count - 3, () => GoToStart(1));
                }
            }

            this._dictAction.Add(this._count - 1, () =>
                {
	                if (!(this._activity is TabMedicalTourismActivity))
	                {
		                this._activity.StartActivity(typeof(TabMedicalTourismActivity));
	                }
                });
            this._dictAction.Add(this._count - 2, () =>
	            {
		            if (!(this._activity is TabClinicsAndMapActivity))
		            {
			            this._activity.StartActivity(typeof(TabClinicsAndMapActivity));
		            }
	            });
            this._dictAction.Add(this._count - 4, () =>
	            {
		            if (!(this._activity is TabLentaOfNewsActivity))
		            {
			            this._activity.StartActivity(typeof(TabLentaOfNewsActivity));
		            }
	            });

            // Signed-out users get a spacer and rows for sign-in and registration. For example,
            // 4+3=7 gives spacer 4, sign-in 5 and registration 6; the spacer gets no key.
            if (!TabActivityBase.IsAutorized)
            {
                this._count += 3;
                this.InitSpacerMenu();
                this.InitItem(this._activity.GetString(Resource.String.Login_text), Resource.Drawable.MenuLogin);
                this._dictAction.Add(this._count - 2, () => this._activity.StartActivity(typeof(SignInActivity)));
                this.InitItem(this._activity.GetString(Resource.String.Registration_text), Resource.Drawable.MenuRegistration);
                this._dictAction.Add(this._count - 1, () => this._activity.StartActivity(typeof(RegistrationActivity)));
            }

            // Here the counter is bumped after the spacer view is added. From this point each row
            // takes the current _count as its key and then increments it.
            this.InitSpacerMenu();
            this._count++;
            // Without authorization the spacer is row 7 and _count is 8, so the doctor row gets
            // key 8 and the clinic row gets 9, or 8 if there is no doctor row.
            if (DoctorInfoActivity.SelectedDoctor != null)
            {
	            this.InitItem(this._activity.GetString(Resource.String.Doctor_text), Resource.Drawable.Doctors);
	            this._dictAction.Add(this._count, () =>
		            {
			            if (!(this._activity is TabDoctorDetailsActivity))
			            {
				            this._activity.StartActivity(typeof (TabDoctorDetailsActivity));
			            }
		            });
	            this._count++;
            }

            // Like the doctor row, this shortcut appears only while the static clinic selection is
            // set.
            if (TabClinicDetailsActivity.Clinic != null)
            {
	            this.InitItem(this._activity.GetString(Resource.String.Clinic_text), Resource.Drawable.Hospital);
	            this._dictAction.Add(this._count, () =>
		            {
			            if (!(this._activity is TabClinicDetailsActivity))
			            {
				            this._activity.StartActivity(typeof (TabClinicDetailsActivity));
			            }
		            });
	            this._count++;
            }
        }

        /// <summary>
        /// The init item.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        /// <param name="resId">
        /// The res id.
        /// </param>
        private void InitItem(string text, int resId = 0)
        {
            // The view is inflated without a parent and kept for the adapter's lifetime; GetView
            // returns it as is.
            View packageView = this._activity.LayoutInflater.Inflate(Resource.Layout.NavigationDrawerItem, null);
            packageView.FindViewById<TextView>(Resource.Id.navDrawerItem_title).Text = text;
            // A resource id of 0, the default, hides the icon instead of showing an empty image.
            if (resId > 0)
            {
                packageView.FindViewById<ImageView>(Resource.Id.navDrawerItem_icon).SetImageResource(resId);
            }
            else
            {
                packageView.FindViewById<ImageView>(Resource.Id.navDrawerItem_icon).Visibility = ViewStates.Gone;
            }

            // The caller must bump _count to match this added view, or Count and the action keys
            // drift away from the rows.
            this._views.Add(packageView);
        }

        /// <summary>
        /// The init spacer menu.
        /// </summary>
        private void InitSpacerMenu()
        {
            // A spacer has no text, no icon and never an action key.
            View packageView = this._activity.LayoutInflater.Inflate(Resource.Layout.NavigationDrawerSpacer, null);
            this._views.Add(packageView);
        }

        /// <summary>
        /// The go to start.
        /// </summary>
        /// <param name="tabNumber">
        /// The tab number.
        /// </param>
        private void GoToStart(int tabNumber)
        {
            var intent = new Intent(this._activity, typeof(TabListSearchMapActivity));
            // ClearTask together with NewTask makes the target the root of a fresh task, which
            // drops the current back stack, this activity included.
            intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            // TabActivityBase.OnCreate reads this extra into SelectedTabNumber.
            intent.PutExtra("TabNumber", tabNumber);
            this._activity.StartActivity(intent);
        }

        /// <summary>
        /// The go to start tablet.
        /// </summary>
        /// <param name="tabNumber">
        /// The tab number.
        /// </param>
        private void GoToStartTablet(int tabNumber)
        {
            var intent = new Intent(this._activity, typeof(TabletMainTabActivity));
            intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            intent.PutExtra("TabNumber", tabNumber);
            this._activity.StartActivity(intent);
        }

        /// <summary>
        /// The go next.
        /// </summary>
        /// <param name="tabNumber">
        /// The tab number.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        private void GoNext(int tabNumber, Type type)
        {
            // Unlike GoToStart, this sets no flags, so the new screen is pushed on top of the
            // existing back stack.
            var intent = new Intent(this._activity, type);
            intent.PutExtra("TabNumber", tabNumber);
            this._activity.StartActivity(intent);
        }

        /// <summary>
        /// The go next tablet.
        /// </summary>
        /// <param name="tabNumber">
        /// The tab number.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        private void GoNextTablet(int tabNumber, Type type)
        {
            // The body is the same as GoNext: no flags, and the screen is pushed on the current
            // stack.
            var intent = new Intent(this._activity, type);
            intent.PutExtra("TabNumber", tabNumber);
            this._activity.StartActivity(intent);
        }

        /// <summary>
        /// The get item id.
        /// </summary>
        /// <param name="position">
        /// The palce.
        /// </param>
        /// <returns>
        /// Возвращает позицию
        /// </returns>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// The this.
        /// </summary>
        /// <param name="position">
        /// The place.
        /// </param>
        /// <returns>
        /// Метод элемента
        /// </returns>
        public override View this[int position]
        {
            // Returns the prebuilt row view for the position.
            get { return this._views[position]; }
        }

        /// <summary>
        /// Local Property Count.
        /// </summary>
        public override int Count
        {
            // Count comes from the counter, not _views.Count; the two agree only if every added
            // row was counted.
            get { return this._count; }
        }

        /// <summary>
        /// Local Property DictAction.
        /// </summary>
        public Dictionary<int, Action> DictAction
        {
            // TabActivityBase's drawer click handler reads this to find and run the action for the
            // tapped position.
            get { return this._dictAction; }
        }

        /// <summary>
        /// The get view.
        /// </summary>
        /// <param name="position">
        /// Позиция в меню.
        /// </param>
        /// <param name="convertView">
        /// Ссылка на вью.
        /// </param>
        /// <param name="parent">
        /// В каком тебе будет вью.
        /// </param>
        /// <returns>
        /// The <see cref="View"/>.
        /// </returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // convertView is ignored, and each position returns its own prebuilt view, whatever
            // its layout.
            return this._views[position];
        }
    }
}
