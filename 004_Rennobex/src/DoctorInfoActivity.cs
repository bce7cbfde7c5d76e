namespace Rennobex.Droid
{
    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using Rennobex.Core.BusinessLayer.Models;
    using Rennobex.Droid.Core;

    /// <summary>
    /// The doctor tab of the doctor details: the doctor's card and the details loaded by the DoctorInfoAdapter.
    /// </summary>
    [Activity]
    public class DoctorInfoActivity : BaseFragmentActivity
    {
        /// <summary>
        /// The doctor card.
        /// </summary>
        private View _doctorItem;

        /// <summary>
        /// The list of the doctor's details.
        /// </summary>
        private ListView _listView;

        /// <summary>
        /// Gets or sets the doctor whose details are shown.
        /// </summary>
        public static ModelExpert SelectedDoctor { get; set; }

        /// <summary>
        /// The on back pressed.
        /// </summary>
        public override void OnBackPressed()
        {
            var tabDoctor = Parent as TabDoctorDetailsActivity;
            // Inside the doctor details tabs, Back first walks that tab navigation stack. The
            // activity closes normally only when the stack is empty.
            if (tabDoctor != null && tabDoctor.NavigationStackTabs.Count > 0)
            {
                tabDoctor.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="bundle">
        /// The bundle.
        /// </param>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.DoctorInfoList);

            this._doctorItem = this.FindViewById(Resource.Id.doctor_item);
            // SelectedDoctor must be set before this activity starts; it is passed to the card and
            // to the adapter as is.
            StaticData.FillInfo(this._doctorItem, this, SelectedDoctor);

            this._listView = this.FindViewById<ListView>(Resource.Id.listViewDoctorInfo);
            var adapter = new DoctorInfoAdapter(this, SelectedDoctor);
            this._listView.Adapter = adapter;
            this._listView.ItemClick += (sender, e) =>
            {
                // Rows without a clinic ignore taps.
                var clinic = adapter[e.Position].ModelClinic;
                if (clinic != null)
                {
                    // Both static fields get the same clinic before the clinic details start,
                    // because that activity reads them.
                    ReviewActivity.ItemForStart = TabClinicDetailsActivity.Clinic = clinic;
                    this.StartActivity(typeof(TabClinicDetailsActivity));
                }
            };
        }

        /// <summary>
        /// The on resume.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            // Chat availability on the card is refreshed every time the activity returns to the
            // foreground, not only at creation.
            if (this._doctorItem != null && SelectedDoctor != null)
            {
                StaticData.RefreshChatAvabilityStatus(this._doctorItem, this, SelectedDoctor);
            }
        }
    }
}
