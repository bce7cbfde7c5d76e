/*
 * Shows one schedule slot and lets the user book it, cancel it and pay for it. OnCreate first
 * loads the slot from a push id if there is one, then sets the layout, and only then runs Init,
 * because Init finds its views by id. The slot lives in _selectedTime and is mirrored into the
 * static TimeGroupAdapter.SelectedTime. Family members, clinics and services load in async void
 * methods that finish after Init returns. SubmitVisit toggles the booking by the slot's
 * IsBusyCurrently state, and the payment flow returns through OnActivityResult with request code
 * 0.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Android.Text.Method;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.LocalizationConst;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;
using Android.Text;
using Android.Views.InputMethods;
using Android.Provider;

namespace Rennobex.Droid
{
    /// <summary>
    /// Up navigation targets HomeScreen, but OnOptionsItemSelected intercepts Home when the screen
    /// was opened from a push.
    /// </summary>
    [Activity(ParentActivity = typeof(HomeScreen), Theme = "@style/ThemeWhiteSupport")]
    public class SubmitVisitAcivity : BaseSupportFragmentActivity, IOptionsMenuPreparation
    {
        private EditText _editTextComment;
        private TextView _txtDateTime;
        private TextView _txtClinic;
        private TextView _paymentStatus;
        private ModelClinics _clinic;
        private ManagerOrder _managerOrder;
        /// <summary>
        /// The slot being booked or cancelled. It is null when no slot was selected and no push id
        /// was supplied; UpdateUIState then keeps the buttons hidden.
        /// </summary>
        private ModelScheduleDetailed _selectedTime;
        private Spinner _spinnerPatients;
        private FamilyItem _patient;
        private View _doctorItem;
        private Spinner _chooseServices;
        private Button _submitVisit;
        private Button _cancelVisit;
        private Button _payVisit;
        private LinearLayout _buttonsCollection;
        private TextView _priceDescriptionText;
        private TextView _priceValueText;
        /// <summary>
        /// Created only after the services load succeeds with at least one service. While it is
        /// null, the spinner's Touch handler does nothing.
        /// </summary>
        private GenericMultiSelectDialog<ModelServiceInScheduleItem> _dialogService;
        private float _totalPriceValue;
        private List<ModelListClinicService> _currentModelListClinicService;
        /// <summary>
        /// ClinicServiceId of the chosen service, passed to PotentialAdd. It stays 0 if no services
        /// were loaded.
        /// </summary>
        private int _currentServiceId;
        /// <summary>
        /// Id of the booking that cancel deletes. It is seeded from the slot and replaced by each
        /// PotentialAdd.
        /// </summary>
        private long _currentPotentialId;

        /// <summary>
        /// When a push id extra is present, loads that slot and publishes it to the static, so Init
        /// reads it the same way as a slot picked in a list. Convert.ToInt64 throws FormatException
        /// if the id is not numeric.
        /// </summary>
        private async Task InitModelsForPush()
        {
            var pushId = StaticData.GetPushIdFromExtra(Intent); // if we have push that launched us, then pushId will be NOT null
            if (!string.IsNullOrEmpty(pushId))
            {
                //Initialize data from push
                _selectedTime = await ManagerScheduleDetailed.LoadData(Convert.ToInt64(pushId));
                TimeGroupAdapter.SelectedTime = _selectedTime;
            }
        }

        /// <summary>
        /// _selectedTime must be assigned before the Init helpers run, because each of them reads
        /// it.
        /// </summary>
        private void Init()
        {
            _managerOrder = new ManagerOrder(ShowMessageFail);
            _selectedTime = TimeGroupAdapter.SelectedTime;
            // For example, a slot with PotentialId 57 makes a later cancel delete potential 57; a
            // null slot gives 0.
            _currentPotentialId = _selectedTime?.PotentialId ?? 0;

            _doctorItem = FindViewById(Resource.Id.DoctorItem);
            // Reuses the doctor already shown on DoctorInfoActivity when it is the slot's expert;
            // otherwise the card is filled asynchronously from the slot.
            if (DoctorInfoActivity.SelectedDoctor != null
                && _selectedTime != null
                && _selectedTime.ExpertId == DoctorInfoActivity.SelectedDoctor.ExpertId)
            {
                StaticData.FillInfo(_doctorItem, this, DoctorInfoActivity.SelectedDoctor);
            }
            else
            {
                StaticData.FillInfoAsync(this, _selectedTime);
            }

            InitButtons();
            InitPriceAndPaymentInfo();
            InitFamilyMemberInfo();
            InitCommentInfo();
            InitClinicInfo();
            InitServicesInfo();

            UpdateUIState();
        }

        private void InitButtons()
        {
            _buttonsCollection = FindViewById<LinearLayout>(Resource.Id.linearButtonsLayout);
            // Kept hidden until UpdateUIState confirms a slot exists.
            _buttonsCollection.Visibility = ViewStates.Gone;

            _payVisit = FindViewById<Button>(Resource.Id.PayVisit);
            _payVisit.Click += PayVisit_Click;
            _submitVisit = FindViewById<Button>(Resource.Id.btnSubmitVisit);
            _submitVisit.Click += delegate { SubmitVisit(); };

            _cancelVisit = FindViewById<Button>(Resource.Id.btnCancelVisit);
            _cancelVisit.Click += delegate
            {
                // Cancels only a booked visit (SubmitVisit toggles: on a free time it would book).
                if (_selectedTime.IsBusyCurrently == (int)TimeGroupAdapter.ETimezoneStates.eBusy)
                {
                    SubmitVisit();
                }
            };
        }

        private void InitPriceAndPaymentInfo()
        {
            // Price info
            _priceValueText = FindViewById<TextView>(Resource.Id.txtVisitPriceValue);
            _paymentStatus = FindViewById<TextView>(Resource.Id.paySchedule);
        }

        /// <summary>
        /// async void, so Init continues before the family list arrives. The spinner adapter and
        /// preselection are applied when the await completes.
        /// </summary>
        private async void InitFamilyMemberInfo()
        {
            _spinnerPatients = FindViewById<Spinner>(Resource.Id.spinnerPatients);

            if (FamilyManager.ListFamilyItems == null)
            {
                await FamilyManager.FamilyListGet();
            }

            if (FamilyManager.ListFamilyItems != null)
            {
                _spinnerPatients.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem,
                    FamilyManager.ListFamilyItems.Select(s => s.NameFull).ToList());
                // An empty Guuid means a new booking, so the first member with IsChild 0 is
                // preselected. Otherwise the slot already belongs to that member and the spinner
                // is locked.
                if (string.IsNullOrEmpty(_selectedTime?.Guuid))
                {
                    _patient = FamilyManager.ListFamilyItems.FirstOrDefault(f => f.IsChild == 0);
                }
                else
                {
                    _patient = FamilyManager.ListFamilyItems.FirstOrDefault(f => string.Equals(f.Guuid, _selectedTime.Guuid));
                    _spinnerPatients.Enabled = false;
                }

                if (_patient != null)
                {
                    // Spinner positions equal list indices, because the adapter was built from the
                    // same list in the same order.
                    int spinnerPos = FamilyManager.ListFamilyItems.IndexOf(_patient);
                    _spinnerPatients.SetSelection(spinnerPos);
                }
            }
        }

        private void InitCommentInfo()
        {
            _editTextComment = FindViewById<EditText>(Resource.Id.editTextComment);
            _editTextComment.Text = _selectedTime?.StrData;
        }

        /// <summary>
        /// Fetches the clinic list only when the static cache is null, then shows the slot's clinic
        /// as a link to its details.
        /// </summary>
        private async void InitClinicInfo()
        {
            _txtDateTime = FindViewById<TextView>(Resource.Id.txtDateTime);
            _txtClinic = FindViewById<TextView>(Resource.Id.txtClinic);

            _txtDateTime.Text = _selectedTime?.DateTimeFull;

            // The lifted comparison is false for a null slot, so nothing is loaded.
            if (_selectedTime?.ClinicId > 0)
            {
                if (ManagerClinic.ListModelClinics == null)
                {
                    var managerClinic = new ManagerClinic();
                    await managerClinic.LoadData();
                    managerClinic.GetBusinessEntities();
                }

                if (ManagerClinic.ListModelClinics != null)
                {
                    _clinic = ManagerClinic.ListModelClinics.FirstOrDefault(c => c.Id == _selectedTime.ClinicId);
                    if (_clinic != null)
                    {
                        var consultWith = new SpannableString(_clinic.ClinicName);
                        _txtClinic.TextFormatted = consultWith;
                        _txtClinic.Click += (c, e) =>
                        {
                            // The chained assignment hands the same clinic to both screens through
                            // their static fields.
                            ReviewActivity.ItemForStart = TabClinicDetailsActivity.Clinic = _clinic;
                            StartActivity(typeof(TabClinicDetailsActivity));
                        };
                    }
                }
            }
        }

        /// <summary>
        /// The spinner only displays a single label; the real choice is made in _dialogService,
        /// which the spinner's touch opens.
        /// </summary>
        private void InitServicesInfo()
        {
            _chooseServices = FindViewById<Spinner>(Resource.Id.spinnerChooseSevices);

            UpdateChooseServicesSpinner(GetString(Resource.String.PleaseSelect));

            InitServicesDataSource();

            // Editable only for a new booking. UpdatePaymentState sets Enabled again from the busy
            // state.
            _chooseServices.Enabled = string.IsNullOrEmpty(_selectedTime?.Guuid);

            _chooseServices.Touch += (sender, e) =>
            {
                // Reacts on finger lift. The Dialog null check stops a second copy from opening
                // while one is already showing.
                if (e.Event.ActionMasked == MotionEventActions.Up
                      && _dialogService != null
                      && _dialogService.Dialog == null)
                {
                    // Show dialog for selecting Service Type only once
                    _dialogService.Show(FragmentManager, "dialog_tag");
                }
            };
        }

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The push slot must be loaded before Init reads TimeGroupAdapter.SelectedTime.
            await InitModelsForPush();

            SetContentView(Resource.Layout.SubmitVisitLayout);

            Init();
        }

        protected override void OnStart()
        {
            base.OnStart();
            
            // Each time the screen becomes visible, it rewrites the shared static with this
            // screen's slot, so code reading TimeGroupAdapter.SelectedTime sees this slot.
            TimeGroupAdapter.SelectedTime = _selectedTime;
        }

        protected override void OnResume()
        {
            if (Parent != null)
            {
                Parent.InvalidateOptionsMenu();
            }

            TimeGroupAdapter.SelectedTime = _selectedTime;
            
            UpdateUIState();

            base.OnResume();
        }

        /// <summary>
        /// Does nothing without a slot, so buttons stay hidden and input states are left as Init
        /// set them.
        /// </summary>
        private void UpdateUIState()
        {
            if (_selectedTime == null)
            {
                return;
            }

            _buttonsCollection.Visibility = ViewStates.Visible;
            UpdatePaymentState();
        }

        private void UpdatePaymentState()
        {
            // For a booked slot, the submit button turns into a cancel button and the booking
            // inputs are locked. Both branches clear the payment status text.
            if (_selectedTime.IsBusyCurrently == (int)TimeGroupAdapter.ETimezoneStates.eBusy)
            {
                _paymentStatus.Text = string.Empty;
                _submitVisit.Text = GetString(Resource.String.CancelVisit);

                //Disable Service spinner
                _chooseServices.Enabled = false;
                _spinnerPatients.Enabled = false;
                _editTextComment.Enabled = false;

            }
            else
            {
                _paymentStatus.Text = string.Empty;

                // Enable Service spinner
                _chooseServices.Enabled = true;
                _spinnerPatients.Enabled = true;
                _editTextComment.Enabled = true;
            }
        }

        private void UpdateChatAvailability()
        {
            // Refreshes the chat status on the doctor card only when both the card view and the
            // slot exist.
            if (_doctorItem != null && _selectedTime != null)
            {
                StaticData.RefreshChatAvabilityStatus(_doctorItem, this, _selectedTime);
            }
        }

        /// <summary>
        /// Both menu callbacks inflate the same cancel_appointment menu.
        /// </summary>
        public void CreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.cancel_appointment, menu);
        }

        public void PrepareOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.cancel_appointment, menu);
        }

        public bool OptionsItemSelected(IMenuItem item)
        {
            // Returning false reports that the item was not handled here.
            return false;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Opened from a push, Up would lead to a parent that was never started, so the home
            // screen is relaunched as a fresh task instead.
            if (item.ItemId == Android.Resource.Id.Home && StaticData.IsLaunchedFromPush(Intent))
            {
                StopActivityAndLaunchMainApp();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private bool IsTryingToMakeAnAppointment()
        {
            // True only when the slot's ModelShedule is a ModelSchedule; a null slot yields false.
            return _selectedTime?.ModelShedule is ModelSchedule;
        }

        /// <summary>
        /// Loads the slot's services and, on Accepted, builds the selection dialog with the first
        /// service preselected. Other status codes leave the spinner showing the PleaseSelect
        /// label.
        /// </summary>
        private async void InitServicesDataSource()
        {
            if (IsTryingToMakeAnAppointment())
            {
                var statusCode = await ManagerScheduleService.LoadData(_selectedTime.ModelShedule as ModelSchedule);

                if (statusCode == HttpStatusCode.Accepted)
                {
                    var allServices = _selectedTime.Services.GetRecordList();

                    if (allServices != null && allServices.Count > 0)
                    {
                        var modelServiceInScheduleItem = ApiHelper.ToListByType<ModelServiceInScheduleItem>(allServices);

                        var currentItem = modelServiceInScheduleItem.FirstOrDefault();
                        _currentServiceId = currentItem.ClinicServiceId;
                        // currentItem is the first element, so idx is 0 and the dialog opens on
                        // it.
                        var idx = modelServiceInScheduleItem.IndexOf(currentItem);

                        _dialogService = new GenericMultiSelectDialog<ModelServiceInScheduleItem>(this, modelServiceInScheduleItem,
                            GetString(Resource.String.UnderlyingServices), true, false, idx);

                        _dialogService.OnDialogCompleted += delegate(GenericMultiSelectDialog<ModelServiceInScheduleItem> sender, IList<ModelServiceInScheduleItem> selectedItem)
                        {
                            // The first selected item wins. An empty or null selection keeps the
                            // previous service, label and index.
                            if (selectedItem != null && selectedItem.Count > 0)
                            {
                                currentItem = selectedItem[0];

                                _dialogService.CurrentIndex = modelServiceInScheduleItem.IndexOf(currentItem);

                                UpdateChooseServicesSpinner(currentItem.Name);
                                _currentServiceId = currentItem.ClinicServiceId;
                            }
                        };

                        UpdateChooseServicesSpinner(currentItem.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the whole adapter with a one-item list, so the spinner always shows exactly the
        /// given text.
        /// </summary>
        private void UpdateChooseServicesSpinner(string value)
        {
            _chooseServices.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, new List<string>
            {
                value
            }
                );
        }

        /// <summary>
        /// Show price info (2 TextViews)
        /// </summary>
        /// <param name="value">value price value in any currency</param>
        /// <param name="priceDescriptionText">way to first TextView in layout</param>
        /// <param name="priceValueText">way to second TextView in layout</param>
        public static void UpdatePriceInfo(float value, TextView priceDescriptionText, TextView priceValueText)
        {
            // Reveals both views together, keyed only on the description view's visibility.
            if (priceDescriptionText.Visibility == ViewStates.Gone)
            {
                priceDescriptionText.Visibility = ViewStates.Visible;
                priceValueText.Visibility = ViewStates.Visible;
            }

            priceDescriptionText.Text = LocalizationHelper.Instance.VisitPriceCost.AddColonExtension();

            // Both branches use RubFormat; the zero branch passes the integer 0 instead of the
            // float value.
            if (value == 0)
            {
                priceValueText.Text = string.Format(LocalizationHelper.Instance.RubFormat, 0);
            }
            else
            {
                priceValueText.Text = string.Format(LocalizationHelper.Instance.RubFormat, value);
            }
        }

        /// <summary>
        /// Toggles the booking. An available slot is booked by creating a potential and then
        /// publishing it; any other state deletes _currentPotentialId. UpdatePaymentState runs
        /// afterwards on every path, so the inputs reflect the final state.
        /// </summary>
        private async void SubmitVisit()
        {
            if (_selectedTime.IsBusyCurrently == (int)TimeGroupAdapter.ETimezoneStates.eAvaible)
            {
                var patientGuuid = string.Empty;
                if (FamilyManager.ListFamilyItems != null)
                {
                    // Maps the spinner position back to the family list, which works because both
                    // share the same order.
                    patientGuuid = FamilyManager.ListFamilyItems[_spinnerPatients.SelectedItemPosition].Guuid;
                }

                _currentPotentialId = await ManagerPotential.PotentialAdd(_selectedTime.ExpertId,
                    _currentServiceId, _editTextComment.Text, null, patientGuuid, _selectedTime.ScheduleId);

                // A returned id of 0 means the add failed. A non-zero id still has to be published
                // before the slot counts as busy.
                if (_currentPotentialId != 0)
                {
                    var httpStatusCode = await ManagerPotential.PotentialPublish(_currentPotentialId);
                    if (httpStatusCode == HttpStatusCode.Accepted)
                    {
                        _selectedTime.IsBusyCurrently = (int) TimeGroupAdapter.ETimezoneStates.eBusy;
                        _submitVisit.Text = GetString(Resource.String.CancelVisit);

                        StaticData.ShowMessage(this, GetString(Resource.String.DoctorCardRequested), false);
                        // Offers a calendar entry only after the publish succeeded.
                        AddCalendarEntry(_selectedTime);   
                    }
                    else
                    {
                        ShowMessageFail(ManagerPotential.MessageException.Message);
                    }
                }
                else
                {
                    ShowMessageFail(ManagerPotential.MessageException.Message);
                }
            }
            else
            {
                // Deletes the potential seeded from the slot or created by the last successful add
                // in this screen.
                HttpStatusCode httpStatusCode = await ManagerPotential.PotentialDelete(_currentPotentialId);

                if (httpStatusCode == HttpStatusCode.Accepted)
                {
                    _selectedTime.IsBusyCurrently = (int)TimeGroupAdapter.ETimezoneStates.eAvaible;

                    StaticData.ShowMessage(this, GetString(Resource.String.DoctorCardCancelled), false);

                    _submitVisit.Text = GetString(Resource.String.SubmitVisit);
                }
                else
                {
                    ShowMessageFail(ManagerPotential.MessageException.Message);
                }
            }

            UpdatePaymentState();
        }

        /// <summary>
        /// Requires a token. The payment record is looked up by the slot's ScheduleId, and a
        /// PaymentId above 0 means a payment page URL is available.
        /// </summary>
        private async void PerformPayment() 
        {
            if (string.IsNullOrEmpty(ApiHelper.Token))
            {
                //User is not logged in
                StaticData.ShowMessage(this, GetString(Resource.String.ToConnectWithDoctor), true);
                return;
            }

            var payment = await ManagerPayment.LoadData(_selectedTime.ScheduleId);

            if (payment.PaymentId > 0)
            {
                var intent = new Intent(this, typeof(PaymentActivity));
                intent.PutExtra("PayUrl", payment.PaymentUrl);
                // Request code 0 is the value OnActivityResult matches to recognise the payment
                // result.
                StartActivityForResult(intent, 0);
            }
            else
            {
                StaticData.ShowMessage(this, GetString(Resource.String.ErrorLoadingPaymentInformation), true);
            }
        }

        /// <summary>
        /// Opens the calendar app's insert screen, prefilled with the slot's times in milliseconds,
        /// the expert's name as title, and the clinic name and address as description. The user
        /// confirms the event in that app.
        /// </summary>
        private void AddCalendarEntry(ModelScheduleDetailed schedule)
        {
            if (schedule == null)
            {
                return;
            }

            var intent = new Intent(Intent.ActionInsert);
            intent.SetData(CalendarContract.Events.ContentUri);
            intent.PutExtra(CalendarContract.ExtraEventBeginTime, CoreStaticData.GetDateTimeMS(schedule.BeginTime));
            intent.PutExtra(CalendarContract.ExtraEventEndTime, CoreStaticData.GetDateTimeMS(schedule.EndTime));
            intent.PutExtra(CalendarContract.Events.InterfaceConsts.Title, schedule.ExpertFirstName + " " + schedule.ExpertLastName);
            intent.PutExtra(CalendarContract.Events.InterfaceConsts.Description, schedule.ClinicName + " - " + schedule.ClinicAddress);
            intent.PutExtra(CalendarContract.Events.InterfaceConsts.Availability, (int)Android.Provider.EventsAvailability.Busy);
            StartActivity(intent);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // This is the payment result. The slot is marked paid only on Ok, but the calendar
            // entry is offered whatever the outcome.
            if (requestCode == 0)
            {
                if (resultCode == Result.Ok)
                {
                    _selectedTime.IsPayed = 1;
                }
                AddCalendarEntry(_selectedTime);
            }
        }

        private void PayVisit_Click(object sender, EventArgs e)
        {
            PerformPayment();
        }

        /// <summary>
        /// User pressed Back to the Home button. We need to start MainActivity coz we don't want to come back to 3rd party app.
        /// </summary>
        public override void OnBackPressed()
        {
            if (StaticData.IsLaunchedFromPush(Intent)) // pushId != null, then we are launched from push
            {
                StopActivityAndLaunchMainApp();

                return;
            }

            base.OnBackPressed();
        }

        /// <summary>
        /// User pressed Back to the Home button. We need to start MainActivity coz we don't want to come back to GCM app.
        /// </summary>
        private void StopActivityAndLaunchMainApp()
        {
            var intent = new Intent(this, typeof(HomeScreen));
            // NewTask with ClearTask drops the current task stack, so HomeScreen becomes the only
            // activity. Finish then closes this screen.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            StartActivity(intent);
            Finish();
        }
    }
}
