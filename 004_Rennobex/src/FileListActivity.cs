/*
 * Lists the files attached to the visit request form, which live in
 * VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts. The user can add more through My
 * documents, opened in "from_form" mode. Changes made elsewhere reach this screen through the
 * static NeedUpdateSelectedFiles. That method calls the refresh this activity registers in
 * OnCreate and clears in OnDestroy, and then the form's own refresh. Each refresh builds a new
 * adapter over the current list and shows the empty message when the list holds no files.
 */
namespace Rennobex.Droid
{
    using System;
    using System.Collections.Generic;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using Rennobex.Core.BusinessLayer.Models.Storage;

    /// <summary>
    /// The files attached to the visit request form; more are picked from My documents in "from_form" mode.
    /// </summary>
    [Activity(Theme = "@style/ThemeWhiteSupport")]
    public class FileListActivity : BaseSupportFragmentActivity
    {
        #region Fields

        /// <summary>
        /// Set only while this activity exists, so static code such as the row's remove handler can
        /// refresh it; null means no file list is open.
        /// </summary>
        private static Action _updateFiles;
        private ListView _listView;
        private View _emptyListMessage;

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes the attached files here and in the form (a file was picked in My documents or removed here).
        /// </summary>
        public static void NeedUpdateSelectedFiles()
        {
            if (_updateFiles != null)
            {
                _updateFiles();
            }

            if (VisitDoctorMedicalTourismActivity.NeedUpdateSelectedFiles != null)
            {
                VisitDoctorMedicalTourismActivity.NeedUpdateSelectedFiles();
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.list_only_list_common);

            // The files are already in memory, so the loading indicator is hidden from the start.
            this.FindViewById(Resource.Id.progress).Visibility = ViewStates.Gone;
            this._listView = this.FindViewById<ListView>(Resource.Id.listView);
            this._emptyListMessage = this.FindViewById(Resource.Id.empty_list_message);
            this.FindViewById<TextView>(Resource.Id.txt_encouragement_back).Text = this.GetString(Resource.String.VisitDoctor_FormItem_FilesNotAttached);
            this.SupportActionBar.Title = this.GetString(Resource.String.my_files);

            // Registered before the first fill; OnDestroy clears it so a destroyed activity is
            // never refreshed.
            _updateFiles = this.UpdateFiles;
            this.UpdateFiles();
        }

        protected override void OnDestroy()
        {
            _updateFiles = null;
            base.OnDestroy();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.ActionBarAttachFile, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItemLoadFileFromStorage)
            {
                var intent = new Intent(this, typeof(MyDocumentsActivity));
                // Tells the documents screen it is picking a file for the form rather than
                // browsing.
                intent.PutExtra(MyDocumentsActivity.CurrentStorageExtrasKey, "from_form");
                this.StartActivity(intent);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void UpdateFiles()
        {
            // A form with no attachment list yet shows as an empty list instead of failing on
            // null.
            var files = VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts ?? new List<ModelAttachments>();
            this._listView.Adapter = new FileListAdapter(this, files);
            this._emptyListMessage.Visibility = files.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        #endregion
    }
}
