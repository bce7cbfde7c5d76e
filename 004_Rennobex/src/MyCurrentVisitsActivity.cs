/*
 * Shows the current visits as a grid on tablets or a list on phones. The list data comes from a
 * nested model fragment that fetches the first 20 visits and owns the adapter. The activity
 * subscribes to the fragment's load event to switch between the progress bar, the empty-list
 * message and the list. OnResume starts a load only when there is no adapter and no load is
 * running. A tap fetches the tapped expert's first potential and passes the result through static
 * properties to the visit form.
 */
using System;
using Rennobex.Core.BusinessLayer.Models;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using System.Threading.Tasks;
using System.Net;
using Android.Support.V4.App;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.BusinessLayer.Managers;
using Android.Media;
using System.Linq;
using System.Collections.Generic;
using NorreRia.Transport;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
	[Activity]			
	public class MyCurrentVisitsActivity : BaseFragmentActivity
	{

		public MyCurrentVisitsActivity () : base ()
		{
		}

		/// <summary>
		/// Set at the end of each OnCreate to that instance's ReloadData, so other code can refresh
		/// the list without a reference to the activity.
		/// </summary>
		public static Action ReloadVisits { get; set; }
		/// <summary>
		/// The visit form is started from this activity unless it is a TabDoctorDetailsActivity.
		/// </summary>
		public static Activity OwnerActivity { get; set; }

		/// <summary>
		/// Back is delegated to the hosting tab activity; with any other parent, pressing back does
		/// nothing.
		/// </summary>
		public override void OnBackPressed ()
		{
			TabMyVisitsAndProfileActivity tab = Parent as TabMyVisitsAndProfileActivity;
			if (tab != null) {
				tab.GoBack ();
			}
		}

		/// <summary>
		/// Read only when OnCreate creates a new model fragment; a fragment found by tag keeps its
		/// own value.
		/// </summary>
		protected bool _isOldVisits;
		/// <summary>
		/// Holds the GridView or the ListView chosen in OnCreate, so the rest of the code handles
		/// both alike.
		/// </summary>
		AdapterView<IListAdapter> _adapterView;
		ProgressBar _progress;
		View _emptyListMessage;
		MyCurrentVisitsModelFragment _model;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			if (HomeScreen.IsTablet) {
				SetContentView (Resource.Layout.list_grid_common);
				var gridView = FindViewById<GridView> (Resource.Id.gridView);
				gridView.ItemClick += list_ItemClick;
				_adapterView = gridView;
			} else {
				SetContentView (Resource.Layout.list_only_list_common);
				var listView = FindViewById<ListView> (Resource.Id.listView);
				listView.ItemClick += list_ItemClick;
				_adapterView = listView;
			}

			_progress = FindViewById<ProgressBar> (Resource.Id.progress);
			_emptyListMessage = FindViewById<View> (Resource.Id.empty_list_message);
			FindViewById<TextView> (Resource.Id.txt_encouragement_back).Text = GetString(Resource.String.tab_my_current_visits_empty);
			FindViewById<ImageView> (Resource.Id.encouragement_back).SetImageResource (Resource.Drawable.anm_pan_dont_have_visits);

			// If the fragment manager still holds a fragment with this tag, it is reused together
			// with its adapter and loading state.
			_model = SupportFragmentManager.FindFragmentByTag ("MY_CURRENT_VISITS_FRAGMENT") as MyCurrentVisitsModelFragment;
			if (_model == null) {
				// add the fragment
				_model = new MyCurrentVisitsModelFragment ();
				SupportFragmentManager.BeginTransaction ().Add (_model, "MY_CURRENT_VISITS_FRAGMENT").Commit ();
				// force the fragment manager to process the transaction synchronously
				SupportFragmentManager.ExecutePendingTransactions ();
				// ExecutePendingTransactions attaches the fragment right away, so its Activity is
				// non-null when LoadData runs.
				_model.IsOldVisits = _isOldVisits;
			}
			// This is unsubscribed in OnDestroy, so a reused fragment does not raise events on a
			// destroyed activity.
			_model.OnModelLoaded += Model_OnModelLoaded;
			// This is null until the first successful load, which assigns the adapter again.
			_adapterView.Adapter = _model.Adapter;
			ReloadVisits = ReloadData;
		}

		void Model_OnModelLoaded (BaseModelFragment.LoadState state)
		{
			// Failed means the request succeeded but returned no visits; both Failed and
			// NoConnection show the empty message.
			switch (state) {
			case BaseModelFragment.LoadState.Success:
				_adapterView.Adapter = _model.Adapter;
				HideView (_progress, true, true);
				HideView (_emptyListMessage, true, true);
				ShowView (_adapterView, false);
				break;
			case BaseModelFragment.LoadState.Failed:
				HideView (_progress, true, true);
				ShowView (_emptyListMessage, true);
				break;
			case BaseModelFragment.LoadState.NoConnection:
				StaticData.ShowMessageNoInternet (this);
				HideView (_progress, true, true);
				ShowView (_emptyListMessage, true);
				break;
			}
		}

		/// <summary>
		/// Setting the adapter to null makes LoadData build a new DoctorAdapter; the call is
		/// skipped while a load is running.
		/// </summary>
		async void ReloadData ()
		{
			if (!_model.IsLoading) {
				_model.Adapter = null;
				await _model.LoadData ();
			}
		}

		protected async override void OnResume ()
		{
			base.OnResume ();
			// An existing adapter means earlier data is still shown, so only the progress bar is
			// hidden.
			if (_model.Adapter == null) {
				if (!_model.IsLoading) {
					await _model.LoadData ();
				}
			} else {
				_progress.Visibility = ViewStates.Gone;
			}
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			if (_model != null) {
				_model.OnModelLoaded -= Model_OnModelLoaded;
			}
		}

		async void list_ItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			// Taps that arrive before any data has loaded are ignored.
			if (_model.Adapter == null) {
				return;
			}
			ProgressSpinner.ShowDialog (this);
			var datamodel = _model.Adapter.Items [e.Position];

			await GoToFormForCurrentExpert (datamodel);
			ProgressSpinner.HideDialog ();
		}

		/// <summary>
		/// Only the first potential is used. If there is none, the status is not Accepted, or
		/// CurrentPotential is null, nothing is opened.
		/// </summary>
		async Task GoToFormForCurrentExpert (ModelExpert selectedDoctor)
		{
			if (selectedDoctor.Potentials != null) {
				var potentials = selectedDoctor.Potentials.GetRecordList ();
				if (potentials.Count != 0) {
					List<ModelPotential> pots = ApiHelper.ToListByType<ModelPotential> (potentials);
					ManagerExpert manager = new ManagerExpert ();
					var state = await manager.LoadVisitsCurrent (limit: 20, offset: 0, potentialId: pots [0].PotentialId);
					if (state == HttpStatusCode.Accepted) {
						var xpt = manager.CurrentPotential;
						if(xpt != null)
						{
							DoctorInfoActivity.SelectedDoctor = xpt;
							VisitDoctorMedicalTourismActivity.SelectedDoctor = selectedDoctor;
							VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm = xpt;
							// When the owner is a TabDoctorDetailsActivity, only the static fields
							// are set.
							if (MyCurrentVisitsActivity.OwnerActivity  as TabDoctorDetailsActivity == null) {
								MyCurrentVisitsActivity.OwnerActivity.StartActivity(typeof(TabVisitDoctorMedicalTourismActivityCurrent));
							}
						}
					}
				}
			}
		}

		class MyCurrentVisitsModelFragment:BaseModelFragment
		{
			/// <summary>
			/// For find specific instance of this fragment.
			/// </summary>
			public const string SearchTag = "MY_CURRENT_VISITS_FRAGMENT";

			ManagerExpert _manager = new ManagerExpert ();
			public async Task LoadData ()
			{
				// Returning here raises no event, so the progress bar stays visible.
				if (string.IsNullOrEmpty (ApiHelper.Token) || Activity == null) {
					return;
				}

				IsLoading = true;

				// Loads the first page of 20 with potentialId 0.
				HttpStatusCode state = await _manager.LoadVisitsCurrent (20, offset: 0, potentialId: 0);
				if (state == HttpStatusCode.Accepted) {
					if (_manager.ListModelCurrent.Any ()) {
						// An existing adapter is kept, so ReloadData sets it to null first to
						// force a new one.
						if (Adapter == null) {
							Adapter = new DoctorAdapter (Activity, _manager, Resource.Drawable.activity_current_missing_icon, "isCurrentVisits");
						}

						OnModelLoadedInvoke (BaseModelFragment.LoadState.Success);
					} else {
						OnModelLoadedInvoke (BaseModelFragment.LoadState.Failed);
					}
				} else {
					OnModelLoadedInvoke (BaseModelFragment.LoadState.NoConnection);
				}

				IsLoading = false;
			}

			public DoctorAdapter Adapter { get; set; }

			public bool IsOldVisits {
				get;
				set;
			}
		}
	}
}
