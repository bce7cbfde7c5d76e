/*
 * Browses a remote file storage as a folder tree and lets the user open, rename, delete, download
 * or upload files and create folders. When started with the "from_form" extra, it instead attaches
 * a chosen file to a form. The activity forwards each listing request to the nested
 * MyDocumentsModelFragment, which fetches through ManagerStorage, builds the adapter and raises
 * OnModelLoaded so the activity can swap the progress, list and empty views. Navigation state
 * lives in static fields shared by both classes: _documentsTree is the path of opened folders,
 * _currentTree holds listings per level, and _fileListAdapter mirrors the fragment's adapter. The
 * fragment must be attached before LoadData runs, since LoadData returns early while it is
 * detached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Managers.Storage;
using Rennobex.Core.BusinessLayer.Models.Storage;
using Rennobex.Droid.Core;
using Android.Net;
using Android.Support.V4.App;
using System.Net;
using Android.Database;

namespace Rennobex.Droid
{
    [Activity(Theme = "@style/ThemeWhiteSupportActionBar")]
    public class MyDocumentsActivity : BaseSupportFragmentActivity
    {
        /// <summary>
        /// Set to ReloadFiles at the end of OnCreate, so code holding this activity can refresh the
        /// current folder.
        /// </summary>
        public Action ReloadCurrentStorageData { get; set; }
        public ModelStorageFile CurrentStorage { get; set; }
        private List<int> _notificationCache = new List<int>();

        public const string CurrentStorageExtrasKey = "current_storage";
        /// <summary>
        /// Listings kept per opened level, pushed alongside _documentsTree; each subfolder listing
        /// includes its synthetic previous-folder row.
        /// </summary>
        private static List<List<ModelStorageFile>> _currentTree;
        private static List<string> _guidsTree;
        /// <summary>
        /// Guid of the deepest folder in the path, written by UpdateTitle and used as the target
        /// for uploads, name suggestions and new folders.
        /// </summary>
        private static string _currentFolderGuid;

        /// <summary>
        /// Path of opened folders; index 0 is the root entry named from the my_files string, and
        /// Count &gt; 1 means the user is inside a subfolder.
        /// </summary>
        private static List<ModelStorageFile> _documentsTree;
        /// <summary>
        /// True when the "from_form" extra is present: a file tap attaches the file to a form, and
        /// long-click, the options menu and folder-up on Back are disabled.
        /// </summary>
        private bool _fromForm;

        private AdapterView<IListAdapter> _adapterView;
        private ProgressBar _progress;
        private View _emptyListMessage;
        private MyDocumentsModelFragment _model;
        /// <summary>
        /// Static so the nested fragment can set it; after a successful load it is the same
        /// instance as _model.Adapter, and LoadData nulls both at its start.
        /// </summary>
        private static MyDocumentsAdapter _fileListAdapter;

        /// <summary>
        /// Request code matched in OnActivityResult for the file picker launched by the upload menu
        /// item.
        /// </summary>
        private const int _fileSelectRequestCode = 0;

        /// <summary>
        /// Shows the deepest folder of the path in the title and remembers its Guid; does nothing
        /// while the path is empty.
        /// </summary>
        private void UpdateTitle()
        {
            if (SupportActionBar != null && _documentsTree != null && _documentsTree.Count > 0)
            {
                SupportActionBar.Title = _documentsTree.Last().Name;
                _currentFolderGuid = _documentsTree.Last().Guid;
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The static stacks are created only when null, so a new activity instance in the same
            // process continues from the previously browsed path.
            if (_currentTree == null || _documentsTree == null)
            {
                _currentTree = new List<List<ModelStorageFile>>();
                _documentsTree = new List<ModelStorageFile>();
            }
            var intentResult = Intent.GetStringExtra(CurrentStorageExtrasKey);
            if (intentResult == "from_form")
            {
                _fromForm = true;
            }

            SetContentView(Resource.Layout.activity_my_documents);
            var listView = FindViewById<ListView>(Resource.Id.lvAnimalAppointment);
            // Rename and delete through long-click are only offered when browsing, not when
            // picking for a form.
            if (!_fromForm)
            {
                listView.ItemLongClick += lvItemLongClick;
            }
            listView.ItemClick += lvItemClick;
            _adapterView = listView;
            _progress = FindViewById<ProgressBar>(Resource.Id.pbActivityRennobexProgress);
            _emptyListMessage = FindViewById(Resource.Id.lvAnimalAppointmentEmpryMessageHolder);
            FindViewById<TextView>(Resource.Id.lvAnimalAppointmentEmptyMessageTextView).Text = GetString(Resource.String.path_folder_was_empty);
            FindViewById<ImageView>(Resource.Id.lvAnimalAppointmentEmptyMessageImageView).SetImageResource(Resource.Drawable.ic_empty_documents);

            // Reuses a fragment already registered under SearchTag; otherwise adds one and
            // executes the transaction at once, because LoadData returns without loading while the
            // fragment has no Activity.
            _model = this.SupportFragmentManager.FindFragmentByTag(MyDocumentsModelFragment.SearchTag) as MyDocumentsModelFragment;
            if (_model == null)
            {
                _model = new MyDocumentsModelFragment();
                this.SupportFragmentManager.BeginTransaction().Add(_model, MyDocumentsModelFragment.SearchTag).Commit();
                this.SupportFragmentManager.ExecutePendingTransactions();
            }

            _model.OnModelLoaded += Model_OnModelLoaded;
            _adapterView.Adapter = _model.Adapter;

            ReloadFiles();

            ReloadCurrentStorageData = ReloadFiles;
        }

        /// <summary>
        /// Switches the visible view after each load: the list on Success, otherwise no adapter and
        /// the empty-folder message; Failed and NoConnection are handled identically.
        /// </summary>
        private void Model_OnModelLoaded(BaseModelFragment.LoadState state)
        {
            switch (state)
            {
                case BaseModelFragment.LoadState.Success:
                    _adapterView.Adapter = _model.Adapter;
                    HideView(_progress, true, true);
                    HideView(_emptyListMessage, true, true);
                    ShowView(_adapterView, false);
                    break;
                case BaseModelFragment.LoadState.Failed:
                    _adapterView.Adapter = null;
                    HideView(_progress, true, true);
                    ShowView(_emptyListMessage, true);
                    break;
                case BaseModelFragment.LoadState.NoConnection:
                    _adapterView.Adapter = null;
                    HideView(_progress, true, true);
                    ShowView(_emptyListMessage, true);
                    break;
            }            
        }

        protected async override void OnResume()
        {
            base.OnResume();

        }

        /// <summary>
        /// Re-fetches the folder currently shown. Inside a subfolder it reloads the last path entry
        /// with reloadOnly, which refreshes without pushing a new level; at the root it loads the
        /// root listing, which also resets the path to the root entry. A call made while a load is
        /// running is dropped.
        /// </summary>
        private async void ReloadFiles()
        {
            if (_model.IsLoading)
            {
                return; //Still loading
            }
            if (_documentsTree != null && _documentsTree.Count > 1)
            {
                await this._model.LoadData(_documentsTree.Last(), reloadOnly: true);
            }
            else
            {
                await this._model.LoadData();
            }
            // Runs after the awaited load so the title and _currentFolderGuid match the path the
            // load may have changed.
            UpdateTitle();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_model != null)
            {
                // Detaches the handler so the fragment no longer calls back into this destroyed
                // activity instance.
                _model.OnModelLoaded -= Model_OnModelLoaded;	    
            }
        }

        /// <summary>
        /// Pops one level from both stacks and reloads the new deepest folder. Example: path [My
        /// files, A, B] becomes [My files, A], so A is reloaded with an up-row named My files; from
        /// [My files, A] the root listing is loaded. At the root it does nothing.
        /// </summary>
        private async void GoUp()
        {
            if (_documentsTree != null && _documentsTree.Count > 1)
            {
                _currentTree.Remove(_currentTree.Last());
                _documentsTree.Remove(_documentsTree.Last());

                ReloadFiles();
            }
        }

        public override void OnBackPressed()
        {
            // In picking mode Back always leaves the activity, which is also how AddFileToForm
            // closes it.
            if (_fromForm)
            {
                base.OnBackPressed();
                return;
            }
            if (_documentsTree != null && _documentsTree.Count > 1)
            {
                GoUp();
            }
            else
            {
                base.OnBackPressed();                    
            }
        }

        private async void lvItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Taps are ignored while no adapter is set, which is the case during a load because
            // LoadData clears it first.
            if (_model.Adapter == null)
            {
                return;
            }
            // The synthetic first row of a subfolder listing navigates one level up.
            if (_model.Adapter[e.Position].IsPreviousFolder)
            {
                GoUp();
                return;
            }
            if (_model.Adapter[e.Position].IsDirectory == 1)
            {
                // Opening a folder pushes it onto the path inside LoadFilesData; _fileListAdapter
                // is the same instance as _model.Adapter at this point.
                await this._model.LoadData(_fileListAdapter[e.Position]);
                UpdateTitle();
            }
            else
            {
                if (_fromForm)
                {
                    AddFileToForm(_model.Adapter[e.Position]);
                }
                else
                {
                    this._model.DownloadAttachements(_fileListAdapter[e.Position]);
                }
            }
        }

        private void lvItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            // The previous-folder row cannot be renamed or deleted.
            if (_model.Adapter[e.Position].IsPreviousFolder)
            {
                return;
            }
            var items = new string[] { GetString(Resource.String.rename), GetString(Resource.String.delete) };
            AlertDialog.Builder alert = new AlertDialog.Builder(this);

            alert.SetTitle(_model.Adapter[e.Position].Name);

            alert.SetNegativeButton(GetString(Resource.String.cancel), (send2, e2) => { });

            alert.SetItems(items, (sender2, e2) =>
                {
                    // Which is the index into items, so 0 is rename and 1 is delete.
                    switch (e2.Which)
                    {
                        case 0:
                            var dialogRename = new FileRenameConfirmationDialog(this, _fileListAdapter[e.Position]);
                            dialogRename.Show(FragmentManager, "dialog_fragment_rename_file");
                            break;
                        case 1:
                            var dialogDelete = new FileDeleteConfirmationDialog(this, _fileListAdapter[e.Position]);
                            dialogDelete.Show(FragmentManager, "dialog_fragment_delete_file");
                            break;
                    }
                });

            alert.Show();
        }

        /// <summary>
        /// Only reached in picking mode. A file without a share Guid is shared first so the
        /// attachment carries one. The attachment is then appended to the form's static list,
        /// FileListActivity is told to refresh, and OnBackPressed closes this activity because
        /// _fromForm is true.
        /// </summary>
        private async void AddFileToForm(ModelStorageFile selectedFile)
        {
            if (string.IsNullOrEmpty(selectedFile.ShareGuid))
            {
                selectedFile.ShareGuid = await ManagerStorage.ShareADD(selectedFile.Guid);
            }
            VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts.Add(ConvertToModelAttachments(selectedFile));
            StaticData.ShowMessage(this, string.Format(GetString(Resource.String.file_message_for_append), selectedFile.Name));
            FileListActivity.NeedUpdateSelectedFiles();
            OnBackPressed();
        }

        /// <summary>
        /// Copies only Name and ShareGuid; a null input yields null.
        /// </summary>
        public static ModelAttachments ConvertToModelAttachments(ModelStorageFile modelStorageFile)
        {
            if (modelStorageFile == null)
            {
                return null;
            }
            return new ModelAttachments
                {
                    Name = modelStorageFile.Name,
                    ShareGuid = modelStorageFile.ShareGuid,
                };
        }

        /// <summary>
        /// Refreshes the listing after a successful upload.
        /// </summary>
        private void UpdateSelectedFiled()
        {
            ReloadFiles();
        }

        public override bool OnCreateOptionsMenu (IMenu menu)
        {
            // Returning false keeps the menu hidden in picking mode.
            if (_fromForm)
            {
                return false;
            }
            MenuInflater.Inflate(Resource.Menu.activity_my_documents, menu);
            return base.OnCreateOptionsMenu (menu);
        }
        public override bool OnOptionsItemSelected (IMenuItem item)
        {
            if (item.ItemId == Resource.Id.my_documents_menu_action_create)
            {
                // The new folder is created in the folder last recorded by UpdateTitle.
                var dialog = new FileCreateFolderConfirmationDialog(this, _currentFolderGuid);
                dialog.Show(this.FragmentManager, "dialog_fragment_create_folder");
                return false;
            }
            if (item.ItemId == Resource.Id.my_documents_menu_action_upload)
            {
                // Lets the user pick content of any type; the result arrives in OnActivityResult
                // with _fileSelectRequestCode.
                Intent intent = new Intent();
                intent.SetType("*/*");
                intent.SetAction(Intent.ActionGetContent);

                StartActivityForResult(intent, _fileSelectRequestCode);
                return false;
            }
            return base.OnOptionsItemSelected (item);
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Cancelled picks and other request codes are ignored.
            if (resultCode == Result.Ok && requestCode == _fileSelectRequestCode) 
            {
                SendAttachement(data.Data);
            }
        }

        /// <summary>
        /// Shows a spinner while the upload is awaited and hides it afterwards.
        /// </summary>
        public async void SendAttachement(Android.Net.Uri uri)
        {
            ProgressSpinner.ShowDialog(this);
            await SendAttachementMessage(uri);
            ProgressSpinner.HideDialog();
        }

        /// <summary>
        /// Reads the picked content fully into memory, names it and uploads it to the current
        /// folder. A null URI, a null stream or empty content uploads nothing.
        /// </summary>
        private async Task SendAttachementMessage(Android.Net.Uri fileUri)
        {
            if (fileUri != null)
            {
                var fileStream = ContentResolver.OpenInputStream(fileUri);
                if (fileStream != null)
                {
                    var buffer = ReadFileBytes(fileStream);
                    if (buffer != null && buffer.Length > 0)
                    {
                        // Fallback name, kept for non-content URIs or when the provider returns no
                        // row.
                        string fileName = "File";
                        if (fileUri.Scheme == "content")
                        {
                            var cursor = ContentResolver.Query(fileUri, null, null, null, null);
                            if (cursor != null && cursor.MoveToFirst())
                            {
                                // _display_name is the provider's display-name column for openable
                                // content.
                                fileName = cursor.GetString(cursor.GetColumnIndex("_display_name"));
                            }
                        }
                        // The server may propose a different name within the current folder; an
                        // empty answer keeps the local name.
                        var suggestedFileName = await ManagerStorage.SuggestName(fileName, _currentFolderGuid);
                        if (!string.IsNullOrEmpty(suggestedFileName))
                        {
                            fileName = suggestedFileName;
                        }
                        var result = await ManagerStorage.ADD(buffer, fileName, _currentFolderGuid, true);

                        // Only Accepted counts as success; any other status leaves the list
                        // unchanged and shows no message.
                        if (result == HttpStatusCode.Accepted) 
                        {
                            UpdateSelectedFiled();
                            StaticData.ShowMessage(this, string.Format(GetString(Resource.String.file_added_dialog_title), fileName));
                        }
                    }
                }                    
            }
        }

        /// <summary>
        /// Copies the stream into memory in 16 KB chunks until Read returns 0, so an empty stream
        /// yields an empty array; the input is not closed here. Example: a 40 KB stream is read as
        /// 16, 16 and 8 KB.
        /// </summary>
        public byte[] ReadFileBytes(Stream input)
        {
            var buffer = new byte[16 * 1024];
            using (var ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Copies only Name and ShareGuid; Guid and the other fields stay at their defaults. A null
        /// input yields null.
        /// </summary>
        public static ModelStorageFile ConvertToModelStorageFile(ModelStorageAddRennobex modelStorageAddRennobex)
        {
            if (modelStorageAddRennobex == null)
            {
                return null;
            }
            return new ModelStorageFile
                {
                    Name = modelStorageAddRennobex.Name,
                    ShareGuid = modelStorageAddRennobex.ShareGuid
                };
        }

        /// <summary>
        /// Holds the current listing adapter and performs loads for the activity, reporting results
        /// through OnModelLoaded; it reads and writes the activity's static path stacks directly.
        /// </summary>
        public class MyDocumentsModelFragment : BaseModelFragment
        {
            #region Tags

            /// <summary>
            /// Tag under which OnCreate finds or registers this fragment.
            /// </summary>
            public const string SearchTag = "MY_FILES_FRAGMENT";

            #endregion

            private ManagerListFiles _manager = new ManagerListFiles();

            #region Properties

            public MyDocumentsAdapter Adapter { get; private set; }

            #endregion

            #region Private Methods

            /// <summary>
            /// Builds the listing for one navigation step and updates the path stacks. goBack
            /// reuses the cached listing of the deepest level when in a subfolder, else fetches the
            /// root. A folder with a Guid is listed behind a synthetic previous-folder row and,
            /// unless reloadOnly, pushed onto both stacks. Without such a folder the root listing
            /// is fetched, and a null root listing returns null.
            /// </summary>
            private async Task<ManagerListFiles> LoadFilesData(
                ModelStorageFile selectedFolderGuid = null, bool goBack = false, bool reloadOnly = false)
            {
                _manager = new ManagerListFiles();

                if (goBack)
                {
                    if (_documentsTree != null && _documentsTree.Count > 1)
                    {
                        _manager.ListModelStorageFile = _currentTree.Last();
                    }
                    else
                    {
                        _manager.ListModelStorageFile = await ManagerStorage.LS();
                    }
                }
                else
                {
                    if (selectedFolderGuid != null && !string.IsNullOrEmpty(selectedFolderGuid.Guid))
                    {
                        var previousFolder = new ModelStorageFile();
                        previousFolder.IsPreviousFolder = true;
                        // Names the up-row after the parent. Opening B from [My files, A] names it
                        // A before B is pushed; reloading B in [My files, A, B] reads index Count
                        // - 2, which is also A.
                        if (!reloadOnly)
                        {
                            previousFolder.Name = _documentsTree.Last().Name;
                        }
                        else
                        {
                            previousFolder.Name = _documentsTree[_documentsTree.Count - 2].Name;   
                        }
                        var list = await ManagerStorage.LS(selectedFolderGuid.Guid);
                        _manager.ListModelStorageFile = new List<ModelStorageFile>();
                        _manager.ListModelStorageFile.Add(previousFolder);
                        // A null server listing still gives a one-row list containing only the
                        // up-row.
                        if (list != null)
                        {
                            _manager.ListModelStorageFile.AddRange(list);
                        }
                        if (!reloadOnly)
                        {
                            _currentTree.Add(_manager.ListModelStorageFile);
                            _documentsTree.Add(selectedFolderGuid);
                        }
                    }
                    else
                    { 
                        _manager.ListModelStorageFile = await ManagerStorage.LS();
                        if ( _manager.ListModelStorageFile == null)
                        {
                            return null;
                        }
                        _currentTree.Add(_manager.ListModelStorageFile);

                        // The root path entry only has a Name; when not reloadOnly the path is
                        // reset to just this entry.
                        selectedFolderGuid = new ModelStorageFile();
                        selectedFolderGuid.Name = GetString(Resource.String.my_files);
                        if (!reloadOnly)
                        {
                            _documentsTree.Clear();
                            _documentsTree.Add(selectedFolderGuid);
                        }
                    }

                }

                return _manager;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Clears both adapters first so taps are ignored during the load, and sets IsLoading
            /// so ReloadFiles drops overlapping calls. It raises OnModelLoaded once with Success or
            /// NoConnection. A null result and an empty listing both count as NoConnection; a
            /// subfolder listing is never empty because of its up-row.
            /// </summary>
            public async Task LoadData( ModelStorageFile selectedFolderGuid = null,  bool goBack = false, bool reloadOnly = false)
            {
                MyDocumentsActivity._fileListAdapter = null;
                Adapter = null;

                // A detached fragment has no context for the adapter, so nothing loads and no
                // event is raised.
                if (Activity == null)
                {
                    return;
                }
                IsLoading = true;

                _manager = new ManagerListFiles();

                _manager = await LoadFilesData(selectedFolderGuid, goBack, reloadOnly);

                if (_manager != null)
                {
                    if (_manager.ListModelStorageFile.Count == 0)
                    {
                        MyDocumentsActivity._fileListAdapter = Adapter = null;
                        OnModelLoadedInvoke(LoadState.NoConnection);
                    }
                    else
                    {
                        Adapter = MyDocumentsActivity._fileListAdapter = new MyDocumentsAdapter(Activity, _manager.ListModelStorageFile);
                        OnModelLoadedInvoke(LoadState.Success);
                    }
                }
                else
                {
                    MyDocumentsActivity._fileListAdapter = Adapter = null;
                    OnModelLoadedInvoke(LoadState.NoConnection);
                }
                IsLoading = false;
            }

            /// <summary>
            /// Makes sure the item has a share Guid, then asks for confirmation and hands the share
            /// URL to the system DownloadManager. If no share Guid is obtained, nothing is shown.
            /// </summary>
            public async void DownloadAttachements(ModelStorageFile item)
            {
                if (Activity == null || item == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(item.ShareGuid))
                {
                    item.ShareGuid = await ManagerStorage.ShareADD(item.Guid);
                }
                if (item != null && !string.IsNullOrEmpty(item.ShareGuid))
                {
                    CoreStaticData.CoreShowMessageBox(Activity, GetString(Resource.String.proceed_save_files), 
                        Resource.String.save, Resource.String.cancel, () =>
                        {
                            // Saves into the public Downloads directory under the item's name,
                            // shows a notification on completion and lets the media scanner index
                            // the file.
                            DownloadManager manager = Activity.GetSystemService(Context.DownloadService) as DownloadManager;
                            DownloadManager.Request request = new DownloadManager.Request(
                                Android.Net.Uri.Parse(ManagerStorage.ShareGetUrl(item.ShareGuid)));
                            request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
                            request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, item.Name);
                            request.AllowScanningByMediaScanner();
                            manager.Enqueue(request);
                        });
                }              
            }

           #endregion
        }  
    }
}
