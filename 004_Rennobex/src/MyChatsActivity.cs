/*
 * Shows a list of detailed chat rooms loaded by ManagerListRoomsDetailed and opens ChatActivity
 * for the tapped room. The activity holds no room data itself. A ChatListModelFragment with no
 * view, found or added under SearchTag in the support fragment manager, owns the loader and the
 * adapter. OnCreate connects the list to that fragment and subscribes to its OnModelLoaded event.
 * OnResume starts InitModel only when there is no adapter and no load is running, and the event
 * handler then switches between the progress bar, the empty-result message and the list. OnDestroy
 * unsubscribes, so later results no longer reach this activity's views.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Droid.Core;
using Rennobex.Core.BusinessLayer.Managers;

namespace Rennobex.Droid
{
    [Activity(Label = "@string/navdrawer_my_chats")]
    public class MyChatsActivity : BaseFragmentActivity
    {
        private ListView _chatListView;
        private ProgressBar _progress;
        private View _emptyListMessage;

        /// <summary>
        /// Owns the loaded adapter and is reassigned in OnCreate, so a fragment already registered
        /// under SearchTag is reused instead of a second one being added.
        /// </summary>
        private ChatListModelFragment _model;


        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (ActionBar != null)
            {
                ActionBar.SetDisplayHomeAsUpEnabled(true);
            }

            SetContentView(Resource.Layout.FragmentMessages);

            _chatListView = FindViewById<ListView>(Resource.Id.messages);
            _emptyListMessage = FindViewById<View>(Resource.Id.no_result_message_container);
            _progress = FindViewById<ProgressBar>(Resource.Id.loading);

            FindViewById<TextView>(Resource.Id.no_result_message).Text = Resources.GetString(Resource.String.no_results_messages);
            FindViewById<ImageView>(Resource.Id.no_content).SetImageResource(Resource.Drawable.ic_empty);

            _chatListView.ItemClick += OnItemClick;

            // The cast yields null when no fragment carries the tag, which is what sends the code
            // into the create-and-add branch below.
            _model = SupportFragmentManager.FindFragmentByTag(ChatListModelFragment.SearchTag)
                as ChatListModelFragment;

            if (_model == null)
            {
                ShowView(_progress, true); // Create and set the Model Fragment
                _model = new ChatListModelFragment();
                SupportFragmentManager.BeginTransaction().Add(_model, ChatListModelFragment.SearchTag).Commit();
                // Commit only schedules the add, so the pending transaction is run now. This
                // attaches the fragment before OnResume calls InitModel, which does nothing while
                // its Activity is still null.
                SupportFragmentManager.ExecutePendingTransactions();
            }

            _model.OnModelLoaded += Model_OnModelLoaded;
            // This is null for a newly created fragment; the Success handler assigns the real
            // adapter once loading ends.
            _chatListView.Adapter = _model.Adapter;

            if (_model.Adapter != null)
            {
                _progress.Visibility = ViewStates.Gone;
            }
        }


        /// <summary>
        /// Maps the load result to view state. Success shows the list. Failed (an accepted response
        /// with no rooms) and NoConnection (any other status) both show the empty-result message,
        /// and NoConnection first shows a no-internet notice.
        /// </summary>
        private void Model_OnModelLoaded(BaseModelFragment.LoadState state)
        {
            switch (state)
            {
                case BaseModelFragment.LoadState.Success:

                    _chatListView.Adapter = _model.Adapter;

                    HideView(_progress, true, true);
                    HideView(_emptyListMessage, true, true);
                    ShowView(_chatListView, false);

                    break;

                case BaseModelFragment.LoadState.Failed:
                    HideView(_progress, true, true);
                    ShowView(_emptyListMessage, true);
                    break;

                case BaseModelFragment.LoadState.NoConnection:
                    StaticData.ShowMessageNoInternet(this);
                    HideView(_progress, true, true);
                    ShowView(_emptyListMessage, true);
                    break;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // IsLoading stays true from the start of InitModel until the result has been reported,
            // so resuming the activity mid-load does not start a second request.
            if (_model.Adapter == null)
            {
                //Initiate model only if it doesn't have adapter
                if (!_model.IsLoading)
                {
                    _model.InitModel();
                }
            }
            else
            {
                _progress.Visibility = ViewStates.Gone;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_model != null)
            {
                // Detaching the handler stops a load that finishes later from updating views of
                // this destroyed activity.
                _model.OnModelLoaded -= Model_OnModelLoaded;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // The Home button closes this activity instead of navigating to a declared parent.
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (_model == null || _model.Adapter == null)
                return;

            // The click position indexes the adapter's Items directly, so the list rows must stay
            // in the same order as that collection.
            var model = _model.Adapter.Items [e.Position];

            var chatIntent = new Intent(this, typeof(ChatActivity));
            chatIntent.PutExtra("chat_room_id", model.RoomId);
            // The user GUID extra is added only when a client profile user is set. Otherwise
            // ChatActivity receives only the room id.
            if (ClientProfileActivity.User != null)
            {
                chatIntent.PutExtra("chat_user_guid", ClientProfileActivity.User.ClientId);
            }

            StartActivity(chatIntent);
        }


        public class ChatListModelFragment : BaseModelFragment
        {
            private ManagerListRoomsDetailed _manager;
            private ChatListAdapter _adapter;
            private object _lockObject = new object ();

            public ChatListModelFragment()
            {
            }

            public ChatListAdapter Adapter
            {
                get { return _adapter; }
            }

            public static string SearchTag = "CHAT_LIST_FRAGMENT"; // TAG for the model fragment

            /// <summary>
            /// When the fragment is not attached, this returns without loading or reporting
            /// anything. Only HTTP 202 Accepted counts as a valid response: a non-empty room list
            /// builds the adapter and reports Success, an empty list reports Failed, and any other
            /// status reports NoConnection.
            /// </summary>
            public async System.Threading.Tasks.Task InitModel()
            {
                if (Activity != null)
                {
                    IsLoading = true;

                    _manager = new ManagerListRoomsDetailed();

                    var responseStatus = await _manager.LoadRooms();

                    if (responseStatus == System.Net.HttpStatusCode.Accepted)
                    {
                        if (_manager.ListModelRoomsDetailed.Any())
                        {
                            _adapter = new ChatListAdapter(Activity, _manager.ListModelRoomsDetailed);
                            OnModelLoadedInvoke(LoadState.Success);
                        }
                        else
                        {
                            OnModelLoadedInvoke(LoadState.Failed);
                        }
                    }
                    else
                    {
                        OnModelLoadedInvoke(LoadState.NoConnection);
                    }

                    IsLoading = false;
                }
            }
        }
    }

}
