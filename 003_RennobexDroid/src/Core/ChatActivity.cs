/*
 * Runs a chat screen for one room: it shows the room's messages in a list, sends text and file
 * attachments, and downloads attachments through the system download manager. The activity holds
 * only views and UI state. A retained ChatModelFragment holds the message manager, the list
 * adapter and a polling loop that reloads messages every few seconds on the UI thread. Each load
 * that brings in new messages calls back into the activity to show or hide the "new messages"
 * button. A broadcast receiver, registered against the activity, reports each download that
 * finishes successfully.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Core;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Managers.Storage;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Java.Net;
using Environment = Android.OS.Environment;
using Stream = System.IO.Stream;
using Uri = Android.Net.Uri;

namespace Rennobex.Droid.Core
{
    [Activity(Label = "ChatActivity")]
    public class ChatActivity : Activity
    {
        /// <summary>
        /// Optional styling passed in through the static DesignHolder field. The activity reads
        /// only ChatBackgroundColor; the whole holder is handed to ChatAdapter.
        /// </summary>
        public class ChatActivityDesignHolder
        {
            public Color ChatBackgroundColor { get; set; }

            public Drawable ChatMessageOtherDrawable { get; set; }

            public Color ChatFileTextColor { get; set; }

            public Drawable MessageAttachementIconDrawable { get; set; }
        }

        /// <summary>
        /// Static and optional: when it is null the root background is left unchanged and the
        /// adapter receives null.
        /// </summary>
        public static ChatActivityDesignHolder DesignHolder;

        /// <summary>
        /// Chooses between jumping and animated scrolling when the "new messages" button is tapped.
        /// </summary>
        public static bool UseSmoothScrolling = false;

        /// <summary>
        /// Handles download-complete broadcasts. It looks up the finished download by its id and
        /// shows a message naming its title, but only when the status is Successful; failed
        /// downloads and ids it cannot find pass silently.
        /// </summary>
        public class DownloadManagerReceiver : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
                if (intent.Action == Android.App.DownloadManager.ActionDownloadComplete)
                {
                    var manager = (Android.App.DownloadManager) context.GetSystemService(Context.DownloadService);
                    var downloadId = intent.GetLongExtra(Android.App.DownloadManager.ExtraDownloadId, -1);
                    // A missing extra reads as -1, so there is no id to query.
                    if (downloadId == -1)
                        return;
                    var query = new Android.App.DownloadManager.Query();
                    query.SetFilterById(downloadId);
                    var c = manager.InvokeQuery(query);
                    if (c != null && c.MoveToFirst())
                    {
                        int status = c.GetInt(c.GetColumnIndex(Android.App.DownloadManager.ColumnStatus));
                        if (status == (int) DownloadStatus.Successful)
                        {
                            string title = c.GetString(c.GetColumnIndex(Android.App.DownloadManager.ColumnTitle));
                            CoreStaticData.CoreShowMessage(context, string.Format(context.GetString(Resource.String.chat_attachement_succesfully_downloaded), title), false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds the chat state and outlives activity re-creation because RetainInstance is set.
        /// The activity finds it again by SearchTag, so messages and the polling loop survive a
        /// rotation and are not rebuilt.
        /// </summary>
        public class ChatModelFragment : Fragment
        {
            public static string SearchTag = "CHAT_MODEL_FRAGMENT";

            /// <summary>
            /// Raised once, when the first successful load creates the adapter.
            /// </summary>
            public event EventHandler OnModelInitialized;

            private long _roomId;
            private int _currentUserId;
            private ManagerMessage _manager;
            private ChatAdapter _adapter;
            private DownloadManagerReceiver _downloadManagerReceiver;
            /// <summary>
            /// Reentrancy guard: a poll that fires while a load or send-triggered load is still
            /// running returns at once instead of starting a second request.
            /// </summary>
            private bool _isLoading;
            /// <summary>
            /// Volatile because the polling loop reads it from a thread-pool thread while OnDestroy
            /// writes it on the UI thread.
            /// </summary>
            private volatile bool _isDestroyed;
            private object _lockObject = new object();
            /// <summary>
            /// Notification ids of uploads in progress, so that two uploads at once do not share
            /// one notification.
            /// </summary>
            private List<int> _notificationCache = new List<int>();

            public ChatAdapter Adapter
            {
                get { return _adapter; }
            }

            /// <summary>
            /// Call order: InitModel performs the first load before the polling loop starts, and
            /// PostInit must follow it because it registers the receiver created here. On a null
            /// adapter after this call, the adapter appears later through OnModelInitialized.
            /// </summary>
            public async Task InitModel(Context context, long roomId, int currentUserId)
            {
                _roomId = roomId;
                _currentUserId = currentUserId;
                _manager = new ManagerMessage();

                await LoadData(_roomId, _currentUserId);

                // The loop runs until OnDestroy. Its task is not kept.
                ThreadPool.QueueUserWorkItem(o => LoadDataUpdateCycle());

                _downloadManagerReceiver = new DownloadManagerReceiver();
            }

            /// <summary>
            /// Registers against the context passed in, which is the current activity, on every
            /// activity creation.
            /// </summary>
            public void PostInit(Context context)
            {
                context.RegisterReceiver(_downloadManagerReceiver, new IntentFilter(Android.App.DownloadManager.ActionDownloadComplete));
            }

            public override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // Keeps this fragment instance across configuration changes, so OnDestroy, and
                // with it the end of polling, happens only when the fragment is really removed.
                RetainInstance = true;
            }

            public override void OnDestroy()
            {
                _isDestroyed = true;
                base.OnDestroy();
            }

            /// <summary>
            /// Asks the user once per message, then queues one DownloadManager request per
            /// attachment. Each file goes to the public Downloads folder with a completion
            /// notification. Messages without attachments do nothing.
            /// </summary>
            public void DownloadAttachements(ModelMessage item)
            {
                if (Activity == null)
                    return;
                if (item.Attachments != null && item.Attachments.Records.Any())
                {
                    CoreStaticData.CoreShowMessageBox(Activity, GetString(Resource.String.chat_should_download_attachement), Resource.String.yes_text, Resource.String.no_text, () =>
                    {
                        foreach (ModelMessageFile file in ApiHelper.ToListByType<ModelMessageFile>(item.Attachments.Records))
                        {
                            var downloadManager = (Android.App.DownloadManager)Activity.GetSystemService(Context.DownloadService);
                            var request = new Android.App.DownloadManager.Request(Uri.Parse(ManagerStorage.ShareGetUrl(file.ShareGuid)));
                            request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
                            request.SetDestinationInExternalPublicDir(Environment.DirectoryDownloads, GetDownloadFileName(file.Name));
                            request.AllowScanningByMediaScanner();
                            downloadManager.Enqueue(request);
                        }
                    });
                }
            }

            /// <summary>
            /// Keeps only the last path segment, so a name cannot point outside Downloads. For
            /// example "a/b/report.pdf" becomes "report.pdf", while null, blank, ".", ".." or a
            /// name ending in a separator such as "dir/" all become "File".
            /// </summary>
            private static string GetDownloadFileName(string name)
            {
                var fileName = System.IO.Path.GetFileName(name ?? string.Empty);
                if (string.IsNullOrWhiteSpace(fileName) || fileName == "." || fileName == "..")
                    fileName = "File";
                return fileName;
            }

            /// <summary>
            /// Polls every _updateMessagesDelayMs (3000 ms). It skips a tick while no activity is
            /// attached, as during re-creation, and marshals each load onto the UI thread. Any
            /// exception ends the loop silently.
            /// </summary>
            private async Task LoadDataUpdateCycle()
            {
                try
                {
                    while (!_isDestroyed)
                    {
                        await Task.Delay(_updateMessagesDelayMs);
                        if (Activity == null)
                            continue;
                        Activity.RunOnUiThread(async () => await LoadData(_roomId, _currentUserId));
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Asks the manager for messages after the last one it holds, or from the start when
            /// the list is empty. Only HttpStatusCode.Accepted counts as success. The first success
            /// builds the adapter and raises OnModelInitialized. Later ones refresh the adapter
            /// only when the message count grew. For example, with 10 messages before and 12 after,
            /// the adapter is repopulated and the button check receives the old adapter count.
            /// </summary>
            private async Task LoadData(long roomId, int userId)
            {
                if (Activity == null)
                    return;

                if (_isLoading)
                    return;
                _isLoading = true;

                var oldMessagesCount = _manager.MessageList.Count;
                var resultCode = await _manager.LoadData(roomId,
                    _manager.MessageList.Count > 0 ? _manager.MessageList[_manager.MessageList.Count - 1] : null);

                lock (_lockObject)
                {
                    if (resultCode == HttpStatusCode.Accepted)
                    {
                        if (_adapter != null)
                        {
                            // No new messages, so the adapter and button are left alone.
                            if (_manager.MessageList.Count <= oldMessagesCount)
                            {
                                _isLoading = false;
                                return;
                            }

                            // Taken before repopulating, so RefreshNewMessagesButton can tell that
                            // items were added.
                            int lastItemsCout = _adapter.Items.Count;
                            _adapter.PopulateWithData(_manager.MessageList);
                            ((ChatActivity) Activity).RefreshNewMessagesButton(lastItemsCout);
                            _isLoading = false;

                            return;
                        }
                        _adapter = new ChatAdapter(Activity, _manager.MessageList, userId, DesignHolder);
                        if (OnModelInitialized != null)
                            OnModelInitialized(this, new EventArgs());
                    }

                }

                _isLoading = false;
            }

            /// <summary>
            /// Reloads right after a send attempt so the sent message appears without waiting for
            /// the next poll.
            /// </summary>
            public async Task SendMessage(EditText editTextMessage)
            {
                if (await SendTextMessage(editTextMessage))
                    await LoadData(_roomId, _currentUserId);
            }

            /// <summary>
            /// Async void: the caller starts the upload and does not wait for it or see its result.
            /// </summary>
            public async void SendAttachement(Uri uri)
            {
                await SendAttachementMessage(uri);
                await LoadData(_roomId, _currentUserId);
            }

            /// <summary>
            /// Returns false only for blank text or a missing room or manager, and then nothing is
            /// reloaded. A server failure (result 0) shows a message but still returns true and
            /// clears the box, so the text typed is lost.
            /// </summary>
            private async Task<bool> SendTextMessage(EditText editTextMessage)
            {
                if (string.IsNullOrEmpty(editTextMessage.Text.Trim()))
                    return false;

                // -1 is the value the activity treats as "no room".
                if (_manager == null || _roomId == -1)
                    return false;

                var result = await _manager.AddMessage(_roomId, ModelMessage.MessageType.Content, editTextMessage.Text.Trim(), 0f, null, 0);

                if (result == 0)
                    CoreStaticData.CoreShowMessage(Activity, GetString(Resource.String.chat_cant_leave_message), false);

                editTextMessage.Text = string.Empty;

                return true;
            }

            private async Task SendAttachementMessage(Uri fileUri)
            {
                if (Activity == null)
                    return;

                if (fileUri == null || _manager == null || _roomId == -1)
                    return;

                // The whole file is read into memory before upload, and an empty file is not sent.
                var inputStream = Activity.ContentResolver.OpenInputStream(fileUri);
                if (inputStream == null)
                    return;

                var fileBytes = ReadFileBytes(inputStream);
                if (fileBytes == null || fileBytes.Length == 0)
                    return;

                // Used when the URI is not a content URI or the provider gives no row.
                var fileName = "File";

                if (fileUri.Scheme == "content")
                {
                    ICursor cursor = Activity.ContentResolver.Query(fileUri, null, null, null, null);
                    if (cursor != null && cursor.MoveToFirst())
                        fileName = cursor.GetString(cursor.GetColumnIndex("_display_name"));
                }

                // Draws ids from 1 to 999. Zero is excluded by the loop condition, and ids already
                // in the cache are redrawn.
                var random = new Random(System.Environment.TickCount);
                var notificationId = 0;
                while (notificationId == 0 || _notificationCache.Contains(notificationId))
                {
                    notificationId = random.Next(1, 1000);
                }
                _notificationCache.Add(notificationId);

                // An ongoing, non-cancelable notification shows while the upload runs. It is
                // removed below whatever the result, so it never stays behind after a failed
                // upload.
                var notificationBuilder = new Notification.Builder(Activity);
                notificationBuilder.SetSmallIcon(Resource.Drawable.send_file_32x32)
                    .SetContentTitle(fileName)
                    .SetContentText(Activity.GetString(Resource.String.chat_attachement_uploading))
                    .SetAutoCancel(false)
                    .SetOngoing(true)
                    .SetDefaults(NotificationDefaults.Lights);

                var notificationManager = (Android.App.NotificationManager)Activity.GetSystemService(Context.NotificationService);
                notificationManager.Notify(notificationId, notificationBuilder.Build());

                // An empty or null share URL means the upload failed: no message is posted and no
                // error is shown.
                var shareUrl = await _manager.RoomAttachFile(fileName, fileBytes, _roomId);

                if (!string.IsNullOrEmpty(shareUrl))
                {
                    // The attachment is posted as a content message whose text is a single space,
                    // with the share URL as its only attachment.
                    var messageCode = await _manager.AddMessage(_roomId, ModelMessage.MessageType.Content, " ", 0f, new[] { shareUrl }, 0);

                    if (messageCode == 0)
                    {
                        CoreStaticData.CoreShowMessage(Activity, GetString(Resource.String.chat_cant_leave_message), false);
                    }
                    else
                        CoreStaticData.CoreShowMessage(Activity, string.Format(GetString(Resource.String.chat_attachement_successfully_uploaded), fileName), false);
                }

                notificationManager.Cancel(notificationId);
                _notificationCache.Remove(notificationId);
            }

            /// <summary>
            /// Copies the stream in 16 KB chunks until Read returns 0. An empty stream gives an
            /// empty array.
            /// </summary>
            public byte[] ReadFileBytes(Stream input)
            {
                byte[] buffer = new byte[16*1024];
                using (MemoryStream ms = new MemoryStream())
                {
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        ms.Write(buffer, 0, read);
                    }
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Intent extra keys. The room id is read as a long and the user id as an int, each
        /// defaulting to -1 when missing.
        /// </summary>
        public const string RoomIdExtrasKey = "chat_room_id";
        public const string CurrentUserId = "chat_user_guid";

        private const int _fileSelectRequestCode = 0;
        /// <summary>
        /// Read by the nested fragment's polling loop.
        /// </summary>
        private const int _updateMessagesDelayMs = 3000;

        private ChatModelFragment _model;

        private EditText _editTextMessage;

        private ListView _listViewMessages;

        private ImageButton _newMessageAvailableButton;

        private FrameLayout _dateBalloonContainer;

        private TextView _dateBalloonTextView;

        /// <summary>
        /// Set when messages arrived while the user was scrolled away from the bottom. It decides
        /// whether the "new messages" button fades in or out.
        /// </summary>
        private bool _newMessageHasArrived;

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            ActionBar.Title = GetString(Resource.String.chat_header_text);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // Keeps the keyboard hidden when the screen opens.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
            SetContentView(Resource.Layout.chat_activity);

            var headerLayout = FindViewById<LinearLayout>(Resource.Id.header_layout);
            var headerIcon = FindViewById<ImageView>(Resource.Id.icon_header);
            var headerText = FindViewById<TextView>(Resource.Id.text_view_header);
            headerLayout.Visibility = ViewStates.Gone;

            _dateBalloonContainer = FindViewById<FrameLayout>(Resource.Id.date_balloon_container);
            _dateBalloonTextView = FindViewById<TextView>(Resource.Id.text_view_date_balloon);
            _dateBalloonContainer.Visibility = ViewStates.Invisible;

            _editTextMessage = FindViewById<EditText>(Resource.Id.edit_text_message);
            var buttonSend = FindViewById<ImageButton>(Resource.Id.button_send);
            // The button is disabled during the send so repeated taps cannot post the same text
            // twice.
            buttonSend.Click += async (sender, args) =>
            {
                if (_model == null)
                    return;
                buttonSend.Enabled = false;
                await _model.SendMessage(_editTextMessage);
                buttonSend.Enabled = true;
            };

            var buttonSendAny = FindViewById<ImageButton>(Resource.Id.button_attach);
            buttonSendAny.Click += ButtonAttach_Click;

            _newMessageAvailableButton = FindViewById<ImageButton>(Resource.Id.button_new_message_available);
            _newMessageAvailableButton.Click += NewMessagesAvailableButton_Click;
            // Starts fully transparent; RefreshNewMessagesButton fades it in and out.
            _newMessageAvailableButton.Alpha = 0;

            _listViewMessages = FindViewById<ListView>(Resource.Id.list_view_messages);
            _listViewMessages.ItemClick+= ListViewMessages_ItemClick;
            _listViewMessages.Scroll += ListViewMessages_Scroll;

            if (DesignHolder != null)
            {
                var rootLinearLayout = FindViewById<LinearLayout>(Resource.Id.root_wrapper);
                rootLinearLayout.SetBackgroundColor(DesignHolder.ChatBackgroundColor);
            }

            // Without a valid room and user the screen stays empty: _model remains null, and the
            // send, attach and scroll handlers guard against that.
            if (Intent.Extras == null)
                return;

            var roomId = Intent.GetLongExtra(RoomIdExtrasKey, -1);
            var currentUserId = Intent.GetIntExtra(CurrentUserId, -1);
            if (roomId == -1 || currentUserId == -1)
                return;

            // After a rotation the retained fragment is found again and already has data, so no
            // spinner or first load is needed.
            _model = FragmentManager.FindFragmentByTag(ChatModelFragment.SearchTag) as ChatModelFragment;

            if (_model == null)
            {
                ProgressSpinner.ShowDialog(this);
                _model = new ChatModelFragment();
                FragmentManager.BeginTransaction().Add(_model, ChatModelFragment.SearchTag).Commit();
                // Awaited so the spinner stays up during the first load.
                await _model.InitModel(this, roomId, currentUserId);
                ProgressSpinner.HideDialog();
            }
            // Covers the case where the first load did not build the adapter and a later poll
            // does.
            _model.OnModelInitialized += (serder, args) =>
            {
                _listViewMessages.Adapter = _model.Adapter;
                ProgressSpinner.HideDialog();
            };
            _model.PostInit(this);
            // Null when the first load failed; the event handler above then attaches the adapter
            // once it exists.
            _listViewMessages.Adapter = _model.Adapter;
        }

        private void ListViewMessages_Scroll(object sender, AbsListView.ScrollEventArgs e)
        {
            if (_model == null || _model.Adapter == null)
                return;

            // Reaching the last item counts as having seen the new messages.
            if (_newMessageHasArrived && _listViewMessages.LastVisiblePosition == _model.Adapter.Items.Count - 1)
                _newMessageHasArrived = false;

            RefreshDateBalloon();
        }

        private void NewMessagesAvailableButton_Click(object sender, EventArgs e)
        {
            if (_model == null || _model.Adapter == null)
                return;

            _newMessageHasArrived = false;
            if (!UseSmoothScrolling)
            {
                // Jumps to the last item without animation.
                _listViewMessages.SetSelection(_model.Adapter.Items.Count - 1);
            }
            else
            {
                _listViewMessages.SmoothScrollToPosition(_model.Adapter.Items.Count - 1);
            }
            // Passing the current count means no new items are seen, and with the flag cleared the
            // button fades out.
            RefreshNewMessagesButton(_model.Adapter.Items.Count);
        }

        private void ButtonAttach_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent();
            // Any MIME type may be picked. The result returns to OnActivityResult with
            // _fileSelectRequestCode.
            intent.SetType("*/*");
            intent.SetAction(Intent.ActionGetContent);
            StartActivityForResult(intent, _fileSelectRequestCode);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (resultCode == Result.Ok && requestCode == _fileSelectRequestCode)
            {
                if (_model == null)
                    return;
                // Only a successful pick with this request code starts an upload.
                _model.SendAttachement(data.Data);
            }
        }

        /// <summary>
        /// Clicks can only come once an adapter is set, so _model and its adapter exist here.
        /// </summary>
        private void ListViewMessages_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var item = _model.Adapter.Items[e.Position];
            _model.DownloadAttachements(item);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Marks new messages only when the count grew and the last visible row is more than one
        /// row above the end. For example, going from 20 to 22 items with LastVisiblePosition 15
        /// gives 15 &lt; 20, so the button fades to alpha 1 over 300 ms. If the user was already at
        /// the bottom, the flag stays unset and the button fades to 0.
        /// </summary>
        private void RefreshNewMessagesButton(int lastItemsCout)
        {
            if (_model == null || _model.Adapter == null)
                return;

            if (lastItemsCout < _model.Adapter.Items.Count && _listViewMessages.LastVisiblePosition < _model.Adapter.Items.Count - 2)
                _newMessageHasArrived = true;

            if (_newMessageHasArrived)
            {
                // Animates from the current alpha, so a fade that is cut short continues smoothly
                // from where it stopped.
                var animator = ObjectAnimator.OfFloat(_newMessageAvailableButton, "alpha", _newMessageAvailableButton.Alpha, 1);
                animator.SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator());
                animator.SetDuration(300);
                animator.Start();
            }
            else
            {
                var animator = ObjectAnimator.OfFloat(_newMessageAvailableButton, "alpha", _newMessageAvailableButton.Alpha, 0);
                animator.SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator());
                animator.SetDuration(300);
                animator.Start();
            }
        }

        /// <summary>
        /// Shows a date balloon for the top visible message when that message is not from today,
        /// and hides it otherwise. The fade-in runs only on the change from hidden to visible, and
        /// the text is written only when it differs, so repeated scroll events do not restart the
        /// animation.
        /// </summary>
        private void RefreshDateBalloon()
        {
            if (_model == null || _model.Adapter == null || _model.Adapter.Items == null || _model.Adapter.Items.Count == 0)
                return;

            var firstVisibleIndex = _listViewMessages.FirstVisiblePosition;
            var firstVisibleItem = _model.Adapter.Items[firstVisibleIndex];
            if (firstVisibleItem.LocalTime.Date != DateTime.Now.Date)
            {
                if (_dateBalloonContainer.Visibility != ViewStates.Visible)
                {
                    _dateBalloonContainer.Visibility = ViewStates.Visible;
                    var animator = ObjectAnimator.OfFloat(_dateBalloonContainer, "alpha", 0, 1);
                    animator.SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator());
                    animator.SetDuration(500);
                    animator.Start();                    
                }

                if (_dateBalloonTextView.Text != firstVisibleItem.ShowDate)
                    _dateBalloonTextView.Text = firstVisibleItem.ShowDate;
            }
            else
            {
                if (_dateBalloonContainer.Visibility != ViewStates.Invisible)
                    _dateBalloonContainer.Visibility = ViewStates.Invisible;
            }
        }
    }
}
