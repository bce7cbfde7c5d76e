/*
 * Runs a form for requesting a visit to the doctor held in SelectedDoctor. The user picks a clinic
 * service, writes a comment and attaches files, then saves the request as a draft or publishes it
 * through ManagerPotential. OnCreate first runs InitBaseForm, which binds the views and resets the
 * shared attachment list. It then picks one of three layouts from the static
 * CurrentExpertForDragForm: a blank new request, an editable existing request whose first
 * potential is in the "Progress" state, or a read-only view of any other state. Button handlers
 * call CreateDraft, EditDraft or PublishForm, which read the comment, service id, potential id and
 * attachment share guids kept in instance fields, while the static properties carry data in from
 * outside and NeedUpdateSelectedFiles lets callers refresh the attachment line.
 */
namespace Rennobex.Droid
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rennobex.Core.BusinessLayer.Managers;
    using Rennobex.Core.BusinessLayer.Models;
    using Rennobex.Core.BusinessLayer.Models.Meta;
    using Rennobex.Core.DataAccessLayer;
    using Rennobex.Droid.Core;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using Android.Net;
    using Rennobex.Core.BusinessLayer.Models.Storage;

    [Activity(Theme = "@style/ThemeWhiteSupport")]
    public class VisitDoctorMedicalTourismActivity : BaseSupportFragmentActivity
    {
        #region Fields

        private View _doctorItem;
        private EditText _editTextComment;
        private List<ModelListClinicService> _currentModelListClinicService;
        /// <summary>
        /// Service picker, created only when at least one service is available; a null Dialog on it
        /// is taken to mean it is not currently showing.
        /// </summary>
        private GenericMultiSelectDialog<ModelListClinicService> _dialogService;
        private List<ModelAttachments> _currentModelAttachemnts;
        /// <summary>
        /// Id of the request being edited or just created. A value of 0 means none exists yet,
        /// which makes PublishForm add one before publishing.
        /// </summary>
        private long _currentPotencialId;
        /// <summary>
        /// Id of the chosen clinic service; 0 means none was chosen, and CreateDraft then refuses
        /// to save. Only InitServicesInfo sets it, so it stays 0 on the existing-request layouts.
        /// </summary>
        private int _currentServiceId;
        /// <summary>
        /// Comment text kept in step with the comment field by InitComment; the draft methods
        /// replace an empty value with a single space before sending.
        /// </summary>
        private string _currentComment;
        /// <summary>
        /// Comma-joined ShareGuid values of the attached files, built by UpdateSelectedFiled, such
        /// as "g1,g2" for two files; empty when nothing is attached.
        /// </summary>
        private string _currentShareGuids;
        private string _currentGuuid;
        private TextView _formTitleTextView;
        private TextView _formSubtitleTextView;
        private EditText _formStateEditText;
        private EditText _formDateEditText;
        private EditText _formClinicEditText;
        private EditText _formServiceEditText;
        private EditText _formCommentEditText;
        private EditText _formFilesEditText;
        private Button _buttonSendRequest;
        private Button _buttonSaveDraft;
        private TextView _referenceTermsOfUse;
        private TextView _referenceLicenseToUse;
        private TextView _referencePrivacyPolicy;

        #endregion

        #region Properties

        /// <summary>
        /// Doctor whose card is shown at the top of the form and whose ExpertId is sent when a new
        /// request is added.
        /// </summary>
        public static ModelExpert SelectedDoctor { get; set; }

        /// <summary>
        /// Services offered on the new-request layout; the first entry becomes the default choice.
        /// A null or empty list leaves the service and clinic fields unfilled.
        /// </summary>
        public static List<ModelListClinicService> CurrentModelListClinicService { get; set; }

        /// <summary>
        /// When set and both its Potentials and Agents are present, OnCreate shows that existing
        /// request instead of a blank one.
        /// </summary>
        public static ModelExpert CurrentExpertForDragForm { get; set; }

        /// <summary>
        /// Attachments chosen for the request. InitBaseForm replaces it with a new empty list on
        /// every creation; for an editable request it is then seeded with the existing files, and
        /// UpdateSelectedFiled renders it.
        /// </summary>
        public static List<ModelAttachments> CurrentModelAttachemnts { get; set; }

        /// <summary>
        /// Points at the most recently created form's UpdateSelectedFiled after InitBaseForm, so
        /// code that changes CurrentModelAttachemnts can refresh that form's files line.
        /// </summary>
        public static Action NeedUpdateSelectedFiles { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// When hosted in TabDoctorDetailsActivity with pages on its navigation stack, back steps
        /// to the previous tab page; otherwise the default back behaviour closes the activity. The
        /// save and publish methods also call this to leave the form after success.
        /// </summary>
        public override void OnBackPressed()
        {
            var parent = Parent as TabDoctorDetailsActivity;
            if (parent != null && parent.NavigationStackTabs.Count > 0)
            {
                parent.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.VisitDoctorMedicalTourismActivity);

            this._doctorItem = this.FindViewById(Resource.Id.doctorItem);

            StaticData.FillInfo(this._doctorItem, this, VisitDoctorMedicalTourismActivity.SelectedDoctor);

            // InitBaseForm must run before the branches below, because it binds the views they
            // write to and creates the attachment list that the editable branch appends to.
            InitBaseForm();

            // With no existing request, or one lacking potentials or agents, the blank new-request
            // layout is shown.
            if (VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm != null && VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm.Potentials != null && VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm.Agents != null)
            {
                // Only the first potential in the record list feeds every branch below.
                var recordListPotentials = VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm.Potentials.GetRecordList();
                if (recordListPotentials != null && recordListPotentials.Count != 0)
                {
                    var modelPotentials = recordListPotentials.ToListByType<ModelPotential>();

                    string currentDate = string.Empty;
                    // A schedule time of DateTime.MinValue marks an unscheduled visit and is shown
                    // as the "not filled" string; any other time is formatted with
                    // DateTime.ToString in the current culture.
                    if (modelPotentials[0].ScheduleBeginTime.Equals(DateTime.MinValue))
                    {
                        currentDate = GetString(Resource.String.VisitDoctor_FormItem_CurrentDateNotFilled);
                    }
                    else
                    {
                        currentDate = modelPotentials[0].ScheduleBeginTime.ToString();
                    }

                    // "Progress" is the only state that keeps the form editable. The potential id
                    // is kept so Save and Send act on this request instead of adding a new one.
                    if (modelPotentials != null && modelPotentials.Count > 0 && modelPotentials[0].PotentialStateCode == "Progress")
                    {
                        this._currentPotencialId = modelPotentials[0].PotentialId;

                        if(modelPotentials[0].Attachments != null && modelPotentials[0].Attachments.Records != null && modelPotentials[0].Attachments.Records.Count > 0)
                        {
                            var recordListAtachments = modelPotentials[0].Attachments.GetRecordList();
                            var listAttachments = recordListAtachments.ToListByType<ModelAttachments>();
                            if (listAttachments != null && listAttachments.Count > 0)
                            {
                                // Drops attachments whose Exists flag is 0. Decrementing i after a
                                // removal re-checks the index the next item slid into: for
                                // example, flags [1, 0, 0, 1] lose position 1 and then the shifted
                                // second 0, leaving [1, 1].
                                for (int i = 0; i < listAttachments.Count; i++)
                                {
                                    var itemExist = listAttachments[i].Exists;
                                    if (itemExist == 0)
                                    {
                                        listAttachments.Remove(listAttachments[i]);
                                        i--;
                                    }
                                }
                            }

                            // Appends to the list freshly created in InitBaseForm, so the
                            // UpdateSelectedFiled call in InitDragFormForFilling then shows these
                            // names and share guids.
                            VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts.AddRange(listAttachments);
                        }

                        // The clinic name comes from the first agent when there is one, otherwise
                        // from the first entry of the expert's Clinics, and is left empty when
                        // neither has records.
                        var recordListAgents = VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm.Agents.GetRecordList();
                        if (recordListAgents != null && recordListAgents.Count != 0)
                        {
                            var modelAgents = recordListAgents.ToListByType<ModelAgent>();
                            if (modelAgents != null && modelAgents[0] != null)
                            {
                                InitDragFormForFilling(modelPotentials[0].PotentialStateName, modelAgents[0].ClinicName, modelPotentials[0].ClinicServiceName, string.Empty, modelPotentials[0].Description, string.Empty, currentDate);
                            }
                            else
                            {
                                InitDragFormForFilling(modelPotentials[0].PotentialStateName, string.Empty, modelPotentials[0].ClinicServiceName, string.Empty, modelPotentials[0].Description, string.Empty, currentDate);
                            }
                        }
                        else
                        {
                            var recordListClinicId = VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm.Clinics.GetRecordList();
                            if (recordListClinicId != null && recordListClinicId.Count != 0)
                            {
                                var modelClinicSpecialityIds = recordListClinicId.ToListByType<ModelClinicSpecialityIds>();
                                InitDragFormForFilling(modelPotentials[0].PotentialStateName, modelClinicSpecialityIds[0].ClinicName, modelPotentials[0].ClinicServiceName, string.Empty, modelPotentials[0].Description, string.Empty, currentDate);
                            }
                            else
                            {
                                InitDragFormForFilling(modelPotentials[0].PotentialStateName, string.Empty, modelPotentials[0].ClinicServiceName, string.Empty, modelPotentials[0].Description, string.Empty, currentDate);
                            }
                        }
                    }
                    else if (modelPotentials != null && modelPotentials.Count > 0)
                    {
                        var recordListAgents = VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm.Agents.GetRecordList();
                        if (recordListAgents != null && recordListAgents.Count != 0)
                        {
                            var modelAgents = recordListAgents.ToListByType<ModelAgent>();
                            if (modelAgents != null && modelAgents[0] != null)
                            {
                                InitReadyForm(modelPotentials[0].PotentialStateName, modelAgents[0].ClinicName, modelPotentials[0].ClinicServiceName, string.Empty, modelPotentials[0].Description, string.Empty, currentDate);
                            }
                            else
                            {
                                InitReadyForm(modelPotentials[0].PotentialStateName, string.Empty, modelPotentials[0].ClinicServiceName, string.Empty, modelPotentials[0].Description, string.Empty, currentDate);
                            }
                        }
                        else
                        {
                            var recordListClinicId = VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm.Clinics.GetRecordList();
                            if (recordListClinicId != null && recordListClinicId.Count != 0)
                            {
                                var modelClinicSpecialityIds = recordListClinicId.ToListByType<ModelClinicSpecialityIds>();
                                InitReadyForm(modelPotentials[0].PotentialStateName, modelClinicSpecialityIds[0].ClinicName, modelPotentials[0].ClinicServiceName, string.Empty, modelPotentials[0].Description, string.Empty, currentDate);
                            }
                            else
                            {
                                InitReadyForm(modelPotentials[0].PotentialStateName, string.Empty, modelPotentials[0].ClinicServiceName, string.Empty, modelPotentials[0].Description, string.Empty, currentDate);
                            }
                        }
                    }
                    else
                    {
                        InitReadyForm(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                    }
                }
                else
                {
                    // An expert with no potential records gets the editable layout with empty
                    // fields; the potential id stays 0 and the save button is wired to EditDraft.
                    InitDragFormForFilling(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            else
            {
                InitFirstFormFilling();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds the form's views and locks the clinic field. It also makes each of the three legal
        /// links open its ApiHelper address through an ACTION_VIEW intent, and wires the files
        /// field to the file picker.
        /// </summary>
        private void InitBaseForm()
        {
            // Reset on every creation so files chosen in an earlier form are not carried into this
            // one.
            VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts = new List<ModelAttachments>();

            this._formTitleTextView = this.FindViewById<TextView>(Resource.Id.visitDoctorFormTitleTextView);
            this._formSubtitleTextView = this.FindViewById<TextView>(Resource.Id.visitDoctorFormSubtitleTextView);
            this._formStateEditText = this.FindViewById<EditText>(Resource.Id.visitDoctorFormState);
            this._formDateEditText = this.FindViewById<EditText>(Resource.Id.visitDoctorFormDate);
            this._formClinicEditText = this.FindViewById<EditText>(Resource.Id.visitDoctorFormClinic);
            this._formServiceEditText = this.FindViewById<EditText>(Resource.Id.visitDoctorFormService);
            this._formCommentEditText = this.FindViewById<EditText>(Resource.Id.visitDoctorFormComment);
            this._formFilesEditText = this.FindViewById<EditText>(Resource.Id.visitDoctorFormFiles);
            this._formClinicEditText.Enabled = false;
            this._buttonSendRequest = this.FindViewById<Button>(Resource.Id.visitDoctorFormSendRequestButton);
            this._buttonSaveDraft = this.FindViewById<Button>(Resource.Id.visitDoctorFormSaveDraftButton);

            this._referenceTermsOfUse = this.FindViewById<TextView>(Resource.Id.visitDoctorFormReferenceTermsOfUse);
            this._referenceTermsOfUse.Click += (object sender, EventArgs e) =>
            {
                var uri = Android.Net.Uri.Parse(ApiHelper.ReferenceTermsOfUse);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };
            this._referenceLicenseToUse = this.FindViewById<TextView>(Resource.Id.visitDoctorFormReferenceLicenseToUse);
            this._referenceLicenseToUse.Click += (object sender, EventArgs e) =>
            {
                var uri = Android.Net.Uri.Parse(ApiHelper.ReferenceLicenseToUse);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };
            this._referencePrivacyPolicy = this.FindViewById<TextView>(Resource.Id.visitDoctorFormReferencePrivacyPolicy);
            this._referencePrivacyPolicy.Click += (object sender, EventArgs e) =>
            {
                var uri = Android.Net.Uri.Parse(ApiHelper.ReferencePrivacyPolicy);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };


            this.InitFilesInfo();
            // Hands out this instance's refresher; a later instance overwrites it.
            VisitDoctorMedicalTourismActivity.NeedUpdateSelectedFiles = this.UpdateSelectedFiled;
        }

        /// <summary>
        /// New-request layout: defaults the service from the supplied list, tracks the comment and
        /// wires Save to CreateDraft. State and date are hidden because a request that does not
        /// exist yet has neither.
        /// </summary>
        private void InitFirstFormFilling()
        {
            this._currentModelListClinicService = VisitDoctorMedicalTourismActivity.CurrentModelListClinicService;
            this.InitServicesInfo();
            this.InitComment();
            this.InitButtons();

            this._formStateEditText.Visibility = ViewStates.Gone;
            this._formDateEditText.Visibility = ViewStates.Gone;

            // With the list just reset in InitBaseForm, this shows the "files not attached" text
            // and clears the share guids.
            UpdateSelectedFiled();
        }

        /// <summary>
        /// Editable layout for an existing request: state, date and service are shown but locked,
        /// while comment and files stay editable. An empty date leaves the date field's text as it
        /// is.
        /// </summary>
        private void InitDragFormForFilling(string stateName, string clinicName, string serviceName, string patientName, string commentText, string fileNames, string date = "")
        {
            if (!string.IsNullOrEmpty(date))
            {
                this._formDateEditText.Text = date;
            }

            this._formStateEditText.Enabled = false;
            this._formDateEditText.Enabled = false;

            this._formStateEditText.Text = stateName;
            this._formClinicEditText.Text = clinicName;
            this._formServiceEditText.Enabled = false;
            this._formServiceEditText.Text = serviceName;
            this._formCommentEditText.Text = commentText;

            // Runs after the comment text is set, so _currentComment starts with the existing
            // description rather than empty.
            this.InitComment();
            // isDraft routes Save to EditDraft, and inActivityCurrentVisits makes each success
            // reload the current-visits list.
            this.InitButtons(true, true);
            // Renders the attachments appended in OnCreate into the files field.
            UpdateSelectedFiled();
        }

        /// <summary>
        /// Read-only layout: every field is filled and locked, and the headers, both buttons and
        /// the legal links are hidden. No button handlers are attached here, so this layout cannot
        /// save or publish. Invisible keeps the hidden views' layout space, unlike the Gone used on
        /// the new-request layout.
        /// </summary>
        private void InitReadyForm(string stateName, string clinicName, string serviceName, string patientName, string commentText, string fileNames, string date = "")
        {
            if (!string.IsNullOrEmpty(date))
            {
                this._formDateEditText.Text = date;
            }

            this._formStateEditText.Enabled = false;
            this._formDateEditText.Enabled = false;

            this._formStateEditText.Text = stateName;
            this._formClinicEditText.Text = clinicName;
            this._formServiceEditText.Text = serviceName;
            this._formFilesEditText.Text = fileNames;
            this._formCommentEditText.Text = commentText;

            this._formServiceEditText.Enabled = false;
            this._formCommentEditText.Enabled = false;
            this._formFilesEditText.Enabled = false;

            this._formTitleTextView.Text = string.Empty;
            this._formSubtitleTextView.Text = string.Empty;
            this._formTitleTextView.Visibility = ViewStates.Invisible;
            this._formSubtitleTextView.Visibility = ViewStates.Invisible;
            this._buttonSaveDraft.Visibility = ViewStates.Invisible;
            this._buttonSendRequest.Visibility = ViewStates.Invisible;
            this._referenceTermsOfUse.Visibility = ViewStates.Invisible;
            this._referenceLicenseToUse.Visibility = ViewStates.Invisible;
            this._referencePrivacyPolicy.Visibility = ViewStates.Invisible;
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Seeds the comment from the field's current text and updates it on every edit. Each call
        /// adds another TextChanged handler, so each layout calls it once.
        /// </summary>
        private void InitComment()
        {
            this._currentComment = this._formCommentEditText.Text;
            this._formCommentEditText.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
            {
                this._currentComment = this._formCommentEditText.Text;
            };
        }

        /// <summary>
        /// Both buttons check TabActivityBase.IsAutorized at click time and show an access-denied
        /// message when it is false. Save goes to CreateDraft on a new request and to EditDraft on
        /// an existing one.
        /// </summary>
        private void InitButtons(bool isDraft = false, bool inActivityCurrentVisits = false)
        {
            this._buttonSendRequest.Click += (object sender, EventArgs e) =>
            {
                if (TabActivityBase.IsAutorized)
                {
                    this.PublishForm(inActivityCurrentVisits);
                }
                else
                {
                    StaticData.ShowMessage(this, this.GetString(Resource.String.Authorization_AccessDenied), longtime: false);
                }

            };

            this._buttonSaveDraft.Click += (object sender, EventArgs e) =>
            {
                if (TabActivityBase.IsAutorized)
                {
                    if (!isDraft)
                    {
                        CreateDraft(inActivityCurrentVisits);
                    }
                    else
                    {
                        EditDraft(inActivityCurrentVisits);
                    }
                }
                else
                {
                    StaticData.ShowMessage(this, this.GetString(Resource.String.Authorization_AccessDenied), longtime: false);
                }
            };
        }

        /// <summary>
        /// Saves the comment and attachments onto the existing request identified by
        /// _currentPotencialId. An HTTP 202 Accepted reply counts as success: it shows the saved
        /// message, optionally reloads current visits and leaves the form. Any other status shows
        /// the text of ManagerPotential.MessageException.
        /// </summary>
        private async void EditDraft(bool inActivityCurrentVisits = false)
        {
            try
            {
                // An empty comment is sent as a single space, so saving a draft never stops on the
                // comment.
                if (string.IsNullOrEmpty(this._currentComment))
                {
                    this._currentComment = " ";
                }

                if (string.IsNullOrEmpty(this._currentComment))
                {
                    StaticData.ShowMessage(this, this.GetString(Resource.String.VisitDoctor_FormItem_NotAllFieldsFilled), longtime: false);
                    return;
                }

                System.Net.HttpStatusCode result = await ManagerPotential.PotentialEdit(this._currentPotencialId, this._currentComment, this._currentShareGuids);
                if (result == System.Net.HttpStatusCode.Accepted)
                {
                    StaticData.ShowMessage(this, this.GetString(Resource.String.VisitDoctor_FormItem_PotencialSaved), longtime: true);
                    if(inActivityCurrentVisits)
                    {
                        MyCurrentVisitsActivity.ReloadVisits();
                    }
                    this.OnBackPressed();
                }
                else
                {
                    StaticData.ShowMessageFail(this, ManagerPotential.MessageException.Message, longtime: false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a new request for SelectedDoctor with the chosen service, comment, share guids and
        /// _currentGuuid. A returned id of 0 means failure; any other value is stored as the
        /// current potential id before the form is left.
        /// </summary>
        private async void CreateDraft(bool inActivityCurrentVisits = false)
        {
            try
            {
                if (string.IsNullOrEmpty(this._currentComment))
                {
                    this._currentComment = " ";
                }

                // Because the comment was padded above, only a missing service (id 0) reaches the
                // "not all fields filled" message.
                if (this._currentServiceId == 0 || string.IsNullOrEmpty(this._currentComment))
                {
                    StaticData.ShowMessage(this, this.GetString(Resource.String.VisitDoctor_FormItem_NotAllFieldsFilled), longtime: false);
                    return;
                }

                long code = await ManagerPotential.PotentialAdd(VisitDoctorMedicalTourismActivity.SelectedDoctor.ExpertId, this._currentServiceId, this._currentComment, this._currentShareGuids, this._currentGuuid);
                if (code != 0)
                {
                    this._currentPotencialId = code;
                    StaticData.ShowMessage(this, this.GetString(Resource.String.VisitDoctor_FormItem_PotencialCreated), longtime: false);
                    if (inActivityCurrentVisits)
                    {
                        MyCurrentVisitsActivity.ReloadVisits();
                    }
                    this.OnBackPressed();
                }
                else
                {
                    StaticData.ShowMessageFail(this, ManagerPotential.MessageException.Message, longtime: false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the request. Unlike saving a draft, an empty comment is refused here. An existing
        /// request is published directly; otherwise one is added first and then published, with 202
        /// Accepted from PotentialPublish counting as success.
        /// </summary>
        private async void PublishForm(bool inActivityCurrentVisits = false)
        {
            try
            {
                if (string.IsNullOrEmpty(this._currentComment))
                {
                    StaticData.ShowMessage(this, this.GetString(Resource.String.VisitDoctor_FormItem_NotAllFieldsFilled), longtime: false);
                    return;
                }

                System.Net.HttpStatusCode result;
                if (this._currentPotencialId != 0)
                {
                    result = await ManagerPotential.PotentialPublish(this._currentPotencialId);
                    if (result == System.Net.HttpStatusCode.Accepted)
                    {
                        StaticData.ShowMessage(this, this.GetString(Resource.String.VisitDoctor_FormItem_PotencialPublish), longtime: true);
                        if (inActivityCurrentVisits)
                        {
                            MyCurrentVisitsActivity.ReloadVisits();
                        }
                        this.OnBackPressed();
                    }
                    else
                    {
                        StaticData.ShowMessageFail(this, ManagerPotential.MessageException.Message, longtime: false);
                    }
                }
                else
                {
                    long code = await ManagerPotential.PotentialAdd(VisitDoctorMedicalTourismActivity.SelectedDoctor.ExpertId, this._currentServiceId, this._currentComment, this._currentShareGuids, this._currentGuuid);
                    // The new id is stored before publishing, so if publishing fails, a second tap
                    // takes the first branch and publishes this request instead of adding another.
                    this._currentPotencialId = code;

                    if (this._currentPotencialId != 0)
                    {
                        result = await ManagerPotential.PotentialPublish(this._currentPotencialId);
                        if (result == System.Net.HttpStatusCode.Accepted)
                        {
                            StaticData.ShowMessage(this, this.GetString(Resource.String.VisitDoctor_FormItem_PotencialPublish), longtime: false);
                            if (inActivityCurrentVisits)
                            {
                                MyCurrentVisitsActivity.ReloadVisits();
                            }
                            this.OnBackPressed();
                        }
                        else
                        {
                            StaticData.ShowMessageFail(this, ManagerPotential.MessageException.Message, longtime: false);
                        }
                    }
                    else
                    {
                        // An id of 0 from PotentialAdd means adding failed, so there is nothing to
                        // publish.
                        StaticData.ShowMessageFail(this, ManagerPotential.MessageException.Message, longtime: false);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the first supplied service as the default, shows its name and clinic, and opens a
        /// GenericMultiSelectDialog from the service field. Both handlers capture currentItem, so
        /// after a pick the dialog next opens at the chosen entry.
        /// </summary>
        private async void InitServicesInfo()
        {
            try
            {
                ModelListClinicService currentItem = null;

                if (this._currentModelListClinicService != null)
                {
                    currentItem = this._currentModelListClinicService.FirstOrDefault();
                    if (currentItem != null)
                    {
                        var indexCurrentItem = this._currentModelListClinicService.IndexOf(currentItem);

                        this._formServiceEditText.Text = currentItem.ServiceName;

                        this._currentServiceId = currentItem.ClinicServiceId;
                        this._dialogService = new GenericMultiSelectDialog<ModelListClinicService>(this, this._currentModelListClinicService, this.GetString(Resource.String.VisitDoctor_FormItem_Service), true, false, indexCurrentItem);
                        this._formServiceEditText.Touch += (sender, e) =>
                        {
                            // Opens only on finger lift and only while the picker's Dialog is
                            // null, so touches while it is showing do nothing.
                            if (e.Event.ActionMasked == MotionEventActions.Up && this._dialogService != null && this._dialogService.Dialog == null)
                            {
                                this._dialogService.CurrentIndex = this._currentModelListClinicService.IndexOf(currentItem);
                                this._dialogService.Show(this.FragmentManager, "dialog_tag");
                            }
                        };

                        this._dialogService.OnDialogCompleted += (sender, selectedItem) =>
                        {
                            // Only the first selected item is used; a null or empty selection
                            // keeps the previous service.
                            if (selectedItem != null && selectedItem.Count > 0)
                            {
                                currentItem = selectedItem[0];
                                this._dialogService.CurrentIndex = this._currentModelListClinicService.IndexOf(currentItem);
                                this._formServiceEditText.Text = currentItem.ServiceName;
                                this._currentServiceId = currentItem.ClinicServiceId;
                            }
                        };
                    }
                    
                    // The clinic field is filled from the default service; an empty list leaves it
                    // blank.
                    if (currentItem != null)
                    {
                        this._formClinicEditText.Text = currentItem.ClinicName;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Touching the files field opens FileListActivity, but only on finger lift and only when
        /// the user is authorized; otherwise touches show the access-denied message.
        /// </summary>
        private void InitFilesInfo()
        {
            this._formFilesEditText.Touch += (sender, e) =>
            {
                if (TabActivityBase.IsAutorized)
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        this.StartActivity(typeof(FileListActivity));
                    }
                }
                else
                {
                    StaticData.ShowMessage(this, this.GetString(Resource.String.Authorization_AccessDenied), longtime: false);
                }
            };
        }

        /// <summary>
        /// Builds both the share-guid string sent with saves and the visible file list from
        /// CurrentModelAttachemnts. For example, "a.pdf" (guid g1) and "b.jpg" (guid g2) give
        /// "g1,g2" and "a.pdf, b.jpg". A null or empty list clears the guids and shows the "not
        /// attached" text.
        /// </summary>
        private void UpdateSelectedFiled()
        {
            if (VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts != null && VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts.Count > 0)
            {
                this._currentShareGuids = string.Join(",", VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts.Select(x => x.ShareGuid));
                var fileNames = string.Join(", ", VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts.Select(x => x.Name));
                this._formFilesEditText.Text = fileNames;
            }
            else
            {
                this._currentShareGuids = string.Empty;
                this._formFilesEditText.Text = this.GetString(Resource.String.VisitDoctor_FormItem_FilesNotAttached);
            }
        }

        #endregion
    }
}
