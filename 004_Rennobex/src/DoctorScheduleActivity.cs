/*
 * Shows a chosen doctor's schedule: a calendar grid picks the day, a list shows that day's time
 * slots, and a button moves on to booking the selected slot. A nested fragment, found by tag or
 * else created and initialized once, holds the calendar adapter, slot adapter, selected day and
 * schedule manager. LoadData disables the calendar and button, shows progress and asks the
 * fragment to load. The fragment raises OnModelLoaded with Success, Failed or NoConnection, and
 * Model_OnModelLoaded swaps the visible views. OnStart reloads when the sign-in token or the
 * chosen slot's busy flag has changed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;


namespace Rennobex.Droid
{
    [Activity]
    public class DoctorScheduleActivity : BaseFragmentActivity
    {
        private ListView _listSchedule;
        private Button _visitButton;
        private GridView _gvCalendar;

        private ProgressBar _progress;
        private View _emptyListMessage;
        private TextView _emptyListMessageText;
        private ImageView _emptyListMessageImage;

        private ModelScheduleDetailed _selectedTimeDetailed;
        private string _token;
        private View _doctorItem;

        private ModelHolderFragment _model;
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.DoctorScheduleActivity);

            // Doctor details.
            _doctorItem = FindViewById(Resource.Id.DoctorScheduleDoctorItem);
            // The header is filled from the doctor held statically by DoctorInfoActivity, not from
            // the intent.
            StaticData.FillInfo(_doctorItem, this, DoctorInfoActivity.SelectedDoctor);
            
            // The token is cached so OnStart can tell that the user signed in or out while away
            // and reload.
            _token = ApiHelper.Token;

            // On recreation the existing fragment is reused with its adapters and selected day, so
            // Init runs only when no fragment was found.
            _model = SupportFragmentManager.FindFragmentByTag(ModelHolderFragment.SearchTag) as ModelHolderFragment;

			if (_model == null)
			{
				_model = new ModelHolderFragment();

				SupportFragmentManager.BeginTransaction()
									  .Add(_model, ModelHolderFragment.SearchTag)
									  .Commit();

				// Executing the commit at once attaches the fragment before Init, which returns
				// without doing anything while Activity is null.
				SupportFragmentManager.ExecutePendingTransactions();

                _model.Init(DoctorInfoActivity.SelectedDoctor);
			}

            // Calendar.
			_gvCalendar = FindViewById<GridView>(Resource.Id.DoctorScheduleCalendar);
			_gvCalendar.Adapter = _model.CalendarAdapter;

			// The calendar is scrolled to the selected day only when today is earlier than the
			// search start date.
			if (DateTime.Now.Date < SearchDialog.DateStart)
			{
				_gvCalendar.SetSelection(_model.CalendarAdapter.SelectedIndex);
				_gvCalendar.SmoothScrollToPosition(_model.CalendarAdapter.SelectedIndex);
			}

			_gvCalendar.ItemClick += (sender, e) =>
			{
				if (_model.CalendarAdapter == null)
				{
					return;
				}

				// When SetSelection returns false nothing is loaded and a message is shown
				// instead.
				var isSuccessful = _model.CalendarAdapter.SetSelection(e.Position);

				if (isSuccessful)
				{
					LoadData();
				}
				else
				{
					StaticData.ShowMessage(this, GetString(Resource.String.alert_no_working_hours_for_this_day), true);
				}
			};

			// Timing.
			_listSchedule = FindViewById<ListView>(Resource.Id.DoctorScheduleTiming);
			_listSchedule.ItemClick += (sender2, e2) =>
			{
				if (_model.Adapter == null)
				{
					return;
				}

				// The adapter's OnItemSelected event, hooked up in Model_OnModelLoaded, enables
				// the visit button.
				_model.Adapter.SetSelection(e2.Position);
			};

            // Visit.
            _visitButton = FindViewById<Button>(Resource.Id.DoctorScheduleVisitButton);
            _visitButton.Click += BtnGoToVisit_Click;
            
            // Indicators.
            _progress = FindViewById<ProgressBar>(Resource.Id.DoctorScheduleProgress);

            _emptyListMessage = FindViewById(Resource.Id.EmptyListMessage);

            _emptyListMessageText = FindViewById<TextView>(Resource.Id.EmptyListMessageText);
            _emptyListMessageText.Text = GetString(Resource.String.alert_can_not_load_schedule);

            _emptyListMessageImage = FindViewById<ImageView>(Resource.Id.EmptyListMessageImage);
            _emptyListMessageImage.SetImageResource(Resource.Drawable.history);

            // Model loaded delegate.
            _model.OnModelLoaded += Model_OnModelLoaded;

            // Runs on every creation, including when a reused fragment already holds data.
            LoadData();
        }

        private void Model_OnModelLoaded(BaseModelFragment.LoadState state)
        {
            switch (state)
            {
                case BaseModelFragment.LoadState.Success:
                    // Each Success comes with a new TimeGroupAdapter built in LoadSchedule, so
                    // these handlers attach to that fresh instance.
                    _model.Adapter.OnItemSelected += (sender, args) =>
                    {
                        _visitButton.Enabled = true;
                    };

                    _model.Adapter.OnHeaderSelected += (sender, args) =>
                    {
                        // The clinic screen reads the clinic from these static fields rather than
                        // from the intent.
                        ReviewActivity.ItemForStart = args.Clinic;
                        TabClinicDetailsActivity.Clinic = args.Clinic;
                        StartActivity(typeof(TabClinicDetailsActivity));
                    };

                    HideView(_emptyListMessage, true, true);
                    ShowView(_listSchedule, false);
                    ShowView(_visitButton, true);

                    _listSchedule.Adapter = _model.Adapter;
                    break;
                case BaseModelFragment.LoadState.Failed:
                    StaticData.ShowMessage(this, GetString(Resource.String.alert_no_working_hours_for_this_day), true);

                    HideView(_visitButton, true, false);
                    ShowView(_emptyListMessage, false);
                    break;
                case BaseModelFragment.LoadState.NoConnection:
                    StaticData.ShowMessage(this, GetString(Resource.String.alert_internet), true);
                    // Only this branch clears the list's adapter, and the list itself stays hidden
                    // from LoadData.
                    _listSchedule.Adapter = null;

                    HideView(_visitButton, true, false);
                    ShowView(_emptyListMessage, true);
                    break;
            }

            // Runs for every state, undoing the disabling and progress display done in LoadData.
            _gvCalendar.Enabled = true;
            HideView(_progress, true, true);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_model != null)
            {
                // The fragment can outlive this activity, so the handler is removed to stop it
                // calling back into a destroyed instance.
                _model.OnModelLoaded -= Model_OnModelLoaded;
            }
        }

        private async void BtnGoToVisit_Click(object sender, EventArgs e)
        {
            try
            {
                if (_model.Adapter == null || _model.Adapter.SelectedItem == null)
                {
                    StaticData.ShowMessage(this, GetString(Resource.String.alert_error_fill_select_time), true);
                    return;
                }

                // Checks the live token rather than the cached _token.
                if (string.IsNullOrEmpty(ApiHelper.Token))
                {
                    StaticData.ShowMessage(this, GetString(Resource.String.sign_in_before_get_visit), false);
                    StartActivity(typeof(SignInActivity));
                    return;
                }

                // Disabled while the slot details load so a second tap cannot start another
                // booking.
                _visitButton.Enabled = false;
                
                _selectedTimeDetailed = await ManagerScheduleDetailed.LoadData(_model.Adapter.SelectedItem,
                                                                                           _model.SelectedDoctor);
                // The booking screen picks up the selected slot through this static field.
                TimeGroupAdapter.SelectedTime = _selectedTimeDetailed;

                StartActivity(typeof(TabSubmitVisitAndMap));

                _visitButton.Enabled = true;
            }
            catch (Exception ex)
            {
                DataManager.SendException(ex);
            }
            finally
            {
                GC.Collect();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            // A token change, for example after SignInActivity, updates the cache and reloads the
            // schedule.
            if (_token != ApiHelper.Token)
            {
                _token = ApiHelper.Token;
                LoadData();
            }
            else if (_selectedTimeDetailed != null && _selectedTimeDetailed.IsBusyChanged)
            {
                LoadData();
            }
        }
        
        protected override void OnResume()
        {
            base.OnResume();

            if (_doctorItem != null && DoctorInfoActivity.SelectedDoctor != null)
            {
                StaticData.RefreshChatAvabilityStatus(_doctorItem, this, DoctorInfoActivity.SelectedDoctor);    
            }
        }
        
        private async void LoadData()
        {
            try
            {
                // Overlapping requests are dropped; the fragment clears IsLoading at the end of
                // LoadSchedule.
                if (_model.IsLoading)
                {
                    return;
                }

                _visitButton.Enabled = false;
                _gvCalendar.Enabled = false;
                // The list is shown again only on Success in Model_OnModelLoaded.
                HideView(_listSchedule, true, true);
                ShowView(_progress, true);

                await _model.LoadSchedule();
            }
            catch (Exception ex)
            {
                DataManager.SendException(ex);
            }
            finally
            {
                GC.Collect();
            }
        }
        
        /// <summary>
        /// Contains business layer stuff.
        /// Survives configuration change.
        /// </summary>
        public class ModelHolderFragment : BaseModelFragment
        {
			/// <summary>
			/// Tag used by the activity to find an existing instance in the fragment manager.
			/// </summary>
			public static string SearchTag = "MODEL_HOLDER_FRAGMENT";

			public ManagerSchedule ManagerSchedule { get; private set; }

            public ModelExpert SelectedDoctor { get; private set; }
            /// <summary>
            /// Holds a detailed time slot; LoadSchedule and Init do not read it.
            /// </summary>
            public ModelScheduleDetailed SelectedTimeDetailed { get; set; }
            public CalendarAdapter CalendarAdapter { get; private set; }
			public TimeGroupAdapter Adapter { get; private set; }

			public DateTime Today { get; set; } // Fragment should store selected day.

            public async Task LoadSchedule()
            {
                // With no attached activity nothing is loaded and no state event is raised, so the
                // activity's progress indicator stays visible.
                if (Activity == null)
                {
                    return;
                }
                
                IsLoading = true;

                // For the current day, which must match midnight exactly, loading starts now: if
                // it is 14:30, start is 14:30 and end is the next midnight, so earlier slots are
                // not requested. Any other day starts at Today itself.
                var selectedDate = Today == DateTime.Now.Date ? DateTime.Now : Today;

                var start = selectedDate;
                // The end is always the midnight after start's date, so one calendar day is
                // queried.
                var end = start.Date.AddDays(1);

                var httpStatusCode = await ManagerSchedule.LoadData(SelectedDoctor.ExpertId, start, end);

		        // Only Accepted counts as success; any other status code is reported as
		        // NoConnection.
		        if (httpStatusCode == System.Net.HttpStatusCode.Accepted)
		        {
					if (ManagerSchedule.ListModelSchedule != null && ManagerSchedule.ListModelSchedule.Any()) 
					{
						// Slots with IsPassed equal to zero are kept; all others are dropped from
						// the list.
						var notPassedList = ManagerSchedule.ListModelSchedule.Where(x => x.IsPassed == 0).ToList();

                		if (notPassedList != null && notPassedList.Any())
                		{
							// The adapter receives the filtered slots and the selected day.
							Adapter = new TimeGroupAdapter(Activity, notPassedList, Today);
							OnModelLoadedInvoke(LoadState.Success);
                		}
                		else
                		{
							// When every slot has passed, Failed is raised and the previous
							// Adapter is left in place.
							OnModelLoadedInvoke(LoadState.Failed);
                		}
					}
					else
					{
						Adapter = null;
                		OnModelLoadedInvoke(LoadState.Failed);
					}
		        }
		        else
		        {
		        	OnModelLoadedInvoke(LoadState.NoConnection);
		        }
	
                IsLoading = false;
            }
            
			public void Init(ModelExpert selectedDoctor)
            {
                if (Activity == null)
                {
                    return;
                }

                SelectedDoctor = selectedDoctor;

                // MinValue means Today was never set, so the current moment is used as the default
                // day.
                if (Today == DateTime.MinValue)
                {
                    Today = DateTime.Now;
                }

                // The calendar starts at Today's date and is bounded by the search start date.
                CalendarAdapter = new CalendarAdapter(Activity, Today.Date, SearchDialog.DateStart,
                                                       SelectedDoctor, Resources.GetColor(Resource.Color.RennobexBlue), null);
                // Keeps Today in step with the calendar so the next LoadSchedule queries the
                // picked day.
                CalendarAdapter.OnSelectedDateChanged += (sender, e) => Today = CalendarAdapter.SelectedDate;
				
				ManagerSchedule = new ManagerSchedule();
            }

			/// <summary>
			/// Forwards to the slot adapter and does nothing while no schedule has loaded.
			/// </summary>
			public void SetSelection(int position)
			{
                if (Adapter != null)
				{
					Adapter.SetSelection(position);
				}
			}
        }
    }
}
