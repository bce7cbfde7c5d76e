/*
 * Shows one doctor's schedule for a single day on a tablet layout. A calendar picks the day, a
 * list shows the upcoming time slots, and a button starts booking the selected slot. Schedule
 * state lives in a view-less fragment added under a fixed tag, so a re-created activity finds the
 * existing fragment and skips its Init. The fragment's LoadSchedule fetches slots and raises
 * OnModelLoaded with Success, Failed or NoConnection. The activity's handler then swaps the list
 * adapter and toggles the progress bar, the empty-list overlay and the visit button.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Android.Support.V4.App;

namespace Rennobex.Droid
{
    [Activity(Label = "ScheduleActivity")]
    public class DoctorScheduleTabletActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Holds the doctor, day, loaded slots and chosen slot apart from the activity's views;
        /// OnCreate looks it up by SearchTag before creating a new one.
        /// </summary>
        public class ModelHolderFragment : BaseModelFragment
        {
            public static string SearchTag = "MODEL_HOLDER_FRAGMENT";

            public ModelHolderFragment()
            {

            }

            public ManagerSchedule ManagerSchedule { get; private set; }
            public ModelExpert SelectedDoctor { get; private set; }

            public ModelScheduleDetailed SelectedTimeDetailed { get; set; }

            public TimeGroupTabletAdapter Adapter { get; private set; }

            public DateTime CurrentDate { get; set; }

            /// <summary>
            /// CurrentDate is only defaulted while it is still DateTime.MinValue, so a day chosen
            /// earlier survives a repeat call.
            /// </summary>
            public void Init(ModelExpert selectedDoctor)
            {
                SelectedDoctor = selectedDoctor;

                if (this.CurrentDate == DateTime.MinValue)
                {
                    this.CurrentDate = DateTime.Now;
                }
                ManagerSchedule = new ManagerSchedule(null);
            }

            /// <summary>
            /// Returns without raising OnModelLoaded when the fragment is detached. IsLoading stays
            /// true across the await so LoadData ignores overlapping requests, and it is only reset
            /// after the request returns.
            /// </summary>
            public async void LoadSchedule(ListView listViewSchedule, Button btnGoToVisit)
            {
                if (Activity == null)
                {
                    return;
                }

                IsLoading = true;

                // Only when CurrentDate is today's date with a zero time does the query start at
                // the current moment. Otherwise it starts at CurrentDate itself. The end is always
                // midnight after that day.
                var date = this.CurrentDate == DateTime.Now.Date ? DateTime.Now : this.CurrentDate;
                var endDate = date.Date.AddDays(1);

                var result = await this.ManagerSchedule.LoadData(this.SelectedDoctor.ExpertId, date, endDate, 0, 0);
                // Only HttpStatusCode.Accepted is treated as a reply; every other status is
                // reported as NoConnection.
                if (result == System.Net.HttpStatusCode.Accepted)
                {
                    if (this.ManagerSchedule.ListModelSchedule != null && this.ManagerSchedule.ListModelSchedule.Any())
                    {
                        // Keeps slots with IsPassed equal to 0. When every slot is filtered out,
                        // Failed is raised but Adapter keeps its previous value, whereas an empty
                        // response sets it to null first.
                        var listModelScheduleComingSoon = this.ManagerSchedule.ListModelSchedule.Where(x => x.IsPassed == 0).ToList();
                        if (listModelScheduleComingSoon != null && listModelScheduleComingSoon.Any())
                        {
                            this.Adapter = new TimeGroupTabletAdapter(Activity, listModelScheduleComingSoon, this.CurrentDate, null);
                            OnModelLoadedInvoke(LoadState.Success); 
                        }
                        else
                        {
                            OnModelLoadedInvoke(LoadState.Failed);
                        }
                    }
                    else
                    {
                        this.Adapter = null;
                        OnModelLoadedInvoke(LoadState.Failed);
                    }
                }
                else
                {
                    OnModelLoadedInvoke(LoadState.NoConnection);
                }
                IsLoading = false;
            }

            /// <summary>
            /// Clears both references so SetSelection and the visit button handler see no adapter.
            /// </summary>
            public void ClearSchedule(ListView listViewSchedule)
            {
                this.Adapter = null;
                listViewSchedule.Adapter = null;
            }

            /// <summary>
            /// Ignored until a successful load has created an adapter.
            /// </summary>
            public void SetSelection(int position)
            {
                if (Adapter != null)
                {
                    Adapter.SetSelection(position);
                }
            }
        }

        ModelHolderFragment _model;
        private DatePicker _datePicker;
        private Rennobex.Droid.Core.RennobexCalendarView _calendarView;
        private ListView _listSchedule;
        private Button _visitButton;
        private View _doctorItem;
        private ProgressBar _progress;
        private View _emptyListMessage;
        private TextView _emptyListMessageText;
        private ImageView _emptyListMessageImage;

        /// <summary>
        /// Token seen at the last start; OnStart compares it with ApiHelper.Token to detect sign-in
        /// or sign-out.
        /// </summary>
        private string _token;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.DoctorScheduleLayoutTablet);

            // After re-creation the existing fragment is reused with its doctor, day and adapter;
            // only a newly added fragment gets Init.
            _model = (ModelHolderFragment)SupportFragmentManager.FindFragmentByTag(ModelHolderFragment.SearchTag);

            if (_model == null)
            {
                _model = new ModelHolderFragment();

                SupportFragmentManager.BeginTransaction()
                .Add(_model, ModelHolderFragment.SearchTag)
                .Commit();

                // Runs the add right away so the fragment is attached before Init and the first
                // LoadData.
                SupportFragmentManager.ExecutePendingTransactions();
                _model.Init(DoctorInfoActivity.SelectedDoctor);
            }
            // Subscribed on every OnCreate and removed in OnDestroy, so a reused fragment never
            // calls back into a destroyed activity.
            _model.OnModelLoaded += Model_OnModelLoaded;

            _doctorItem = FindViewById(Resource.Id.ViewInfo_Doc);
            StaticData.FillInfo(_doctorItem, this, _model.SelectedDoctor, null);

            _calendarView = FindViewById<Rennobex.Droid.Core.RennobexCalendarView>(Resource.Id.CalendarView);
            _calendarView.CurrentDate = _model.CurrentDate;

            _calendarView.UpdateCalendar();

            // Reloads only when a different day is pressed; pressing the current day does nothing.
            _calendarView.OnDayPress += (date) =>
            {
                if (date != _model.CurrentDate)
                {
                    _model.CurrentDate = date;
                    LoadData();
                }

            };
            _listSchedule = FindViewById<ListView>(Resource.Id.viewAvailable_Schedules1);
            _listSchedule.ItemClick += gridViewItemClick;

            _visitButton = FindViewById<Button>(Resource.Id.btnGoToVisit);
            _visitButton.Click += BtnGoToVisit_Click;
            _progress = FindViewById<ProgressBar>(Resource.Id.Progress);

            _emptyListMessage = FindViewById<View>(Resource.Id.ViewOverlay_1);
            _emptyListMessageText = FindViewById<TextView>(Resource.Id.TxtViewOverlay_Txt_1);
            _emptyListMessageText.Text = GetString(Resource.String.MsgScheduleIsNotAvailable);

            _emptyListMessageImage = FindViewById<ImageView>(Resource.Id.ImgViewOverlay_1);
            _emptyListMessageImage.SetImageResource(Resource.Drawable.phone);

            _token = ApiHelper.Token;

            LoadData();
        }

        /// <summary>
        /// Handles every load result. Calendar input is restored and the progress bar hidden
        /// whatever the state.
        /// </summary>
        private void Model_OnModelLoaded(BaseModelFragment.LoadState state)
        {
            switch (state)
            {
                case BaseModelFragment.LoadState.Success:
                    // Each successful load creates a new adapter, so these handlers are attached
                    // to that new instance. Selecting a slot enables booking, and a header tap
                    // opens the clinic details through static fields.
                    this._model.Adapter.OnItemSelected += (_, __) =>
                    {
                        _visitButton.Enabled = true;
                    };

                    this._model.Adapter.OnHeaderSelected += (_, args) =>
                    {
                        ReviewActivity.ItemForStart = args.Clinic;
                        TabClinicDetailsActivity.Clinic = args.Clinic;
                        this.StartActivity(typeof(TabClinicDetailsActivity));
                    };

                    HideView(_emptyListMessage, true, true);
                    ShowView(_listSchedule, false);
                    ShowView(_visitButton, true);
                    _listSchedule.Adapter = _model.Adapter;
                    _listSchedule.Enabled = true;
                    break;
                case BaseModelFragment.LoadState.Failed:
                    // An empty string adapter clears the list while keeping an adapter assigned,
                    // unlike the NoConnection case.
                    _listSchedule.Adapter = new Android.Widget.ArrayAdapter<string>(
                        this,
                        Android.Resource.Layout.SimpleListItem1,
                        new System.Collections.Generic.List<string>()
                    );
                    StaticData.ShowMessage(this, GetString(Resource.String.MsgErrorLoadData), longtime: true);

                    HideView(_visitButton, true, false);
                    ShowView(_emptyListMessage, checkViewVisibility: false);
                    break;
                case BaseModelFragment.LoadState.NoConnection:
                    StaticData.ShowMessage(this, GetString(Resource.String.MsgErrorNoConnection), longtime: true);
                    _listSchedule.Adapter = null;

                    HideView(_visitButton, true, false);
                    ShowView(_emptyListMessage, checkViewVisibility: true);
                    break;
            }
            _calendarView.Enabled = true;
            HideView(_progress, true, true);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_model != null)
            {
                _model.OnModelLoaded -= Model_OnModelLoaded;
            }
        }

        /// <summary>
        /// Booking needs a selected slot and a token; without a token the user is sent to sign-in
        /// instead.
        /// </summary>
        private async void BtnGoToVisit_Click(object sender, EventArgs e)
        {
            if (_model.Adapter == null || _model.Adapter.SelectedItem == null)
            {
                StaticData.ShowMessage(this, GetString(Resource.String.MsgPleaseSelectTime), true);
                return;
            }

            if (string.IsNullOrEmpty(ApiHelper.Token))
            {
                StaticData.ShowMessage(this, GetString(Resource.String.MsgPleaseSignIn), false);
                StartActivity(typeof(SignInActivity));
            }
            else
            {
                // Disabled during the detail request so repeated taps can't start several loads or
                // screens.
                _visitButton.Enabled = false;
                _model.SelectedTimeDetailed = await ManagerScheduleDetailed.LoadData(_model.Adapter.SelectedItem, _model.SelectedDoctor);
                // The detailed slot is handed to the next screen through a static field.
                TimeGroupAdapter.SelectedTime = _model.SelectedTimeDetailed;

                StartActivity(typeof(TabSubmitVisitAndMap));
                _visitButton.Enabled = true;
            }
        }

        /// <summary>
        /// Republishes the slot and doctor through static fields because other screens may have
        /// replaced them while this one was stopped.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            TimeGroupAdapter.SelectedTime = this._model.SelectedTimeDetailed;
            DoctorInfoActivity.SelectedDoctor = _model.SelectedDoctor;

            // Reloads after a sign-in or sign-out, or when the booked slot's busy state changed,
            // so the list shows current availability.
            if (_token != ApiHelper.Token)
            {
                _token = ApiHelper.Token;
                LoadData();
            }
            else if (this._model.SelectedTimeDetailed != null && this._model.SelectedTimeDetailed.IsBusyChanged)
            {
                LoadData();
            }

            if (_doctorItem != null)
            {
                StaticData.RefreshChatAvabilityStatus(_doctorItem, this, DoctorInfoActivity.SelectedDoctor);
            }
        }

        /// <summary>
        /// The single entry for reloading, called on create, on a day change and from OnStart.
        /// </summary>
        private async void LoadData()
        {
            if (_model.IsLoading)
            {
                return;
            }
            // Compares against today's midnight. Today and later days are requested; for example,
            // yesterday takes the else branch and shows the not-available overlay without a
            // request.
            if (_model.CurrentDate >= DateTime.Now.Date)
            {
                _listSchedule.Enabled = false;
                _visitButton.Enabled = false;
                _calendarView.Enabled = false;

                HideView(_listSchedule, true, false);
                ShowView(_progress, true);

                // Not awaited; the result arrives through OnModelLoaded, which re-enables the
                // controls.
                _model.LoadSchedule(_listSchedule, _visitButton);
            }
            else
            {
                _model.ClearSchedule(_listSchedule);
                HideView(_visitButton, true, false);
                ShowView(_emptyListMessage, true);
                StaticData.ShowMessage(this, GetString(Resource.String.MsgScheduleIsNotAvailable), true);
            }
        }

        /// <summary>
        /// Forwards the tapped row position to the adapter's selection, which fires OnItemSelected.
        /// </summary>
        private void gridViewItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            _model.SetSelection(e.Position);
        }
    }
}
