/*
 * Displays the user's past visits, as a grid on tablets and as a list on phones. A model fragment,
 * found or added by tag, holds the manager and adapter and raises a load-state event. OnCreate
 * subscribes to that event, OnResume starts loading when no adapter exists yet, and the handler
 * toggles the spinner, the empty message and the list. Tapping an item loads current visits for
 * its first potential, puts the result in static fields of other activities, and starts a tab
 * activity from the static OwnerActivity. OnDestroy unsubscribes from the event.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Android.Util;
using Rennobex.Core;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;
using NorreRia.Transport;
using Fragment = Android.Support.V4.App.Fragment;

using Android.Support.V7.App;

namespace Rennobex.Droid
{
	[Activity()]
	public class MyOldVisitsActivity : BaseFragmentActivity
	{
		#region Private members

		private AdapterView<IListAdapter> _adapterView;
		private ProgressBar _progress;
		private View _emptyListMessage;
		private MyOldVisitsModelFragment _model;
		protected bool _isOldVisits;
		public static Activity OwnerActivity { get; set; }
		#endregion

		/// <summary>
		/// Back is handled only through the tab parent's GoBack. The base method is never called,
		/// so outside that parent, Back does nothing.
		/// </summary>
		public override void OnBackPressed()
		{
			var parentActivity = Parent as TabMyVisitsAndProfileActivity;
			if(parentActivity != null)
			{
				parentActivity.GoBack();
			}
		}


		#region Private methods
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			if (HomeScreen.IsTablet)
			{
				SetContentView(Resource.Layout.GridViewListPotential);
				var list = FindViewById<GridView>(Resource.Id.lvFastVisits);
				list.ItemClick += list_ItemClick;
				_adapterView = list;

			}
			else
			{
				SetContentView(Resource.Layout.OldVisitsData);
				var list = FindViewById<ListView>(Resource.Id.listView);
				list.ItemClick += list_ItemClick;
				_adapterView = list;
			}

			_progress = FindViewById<ProgressBar>(Resource.Id.pbSpinner);
			_emptyListMessage = FindViewById(Resource.Id.tvEmptyList);
			FindViewById<TextView>(Resource.Id.textMessage).Text = GetString(Resource.String.old_visits_empty);
			FindViewById<ImageView>(Resource.Id.imageMessage).SetImageResource(Resource.Drawable.message_visit);

			// Finding the fragment by tag reuses the adapter and loading flag it already holds, so
			// a recreated activity does not build them again.
			_model = SupportFragmentManager.FindFragmentByTag(MyOldVisitsModelFragment.SearchTag)as MyOldVisitsModelFragment;
            if (_model == null)
            {
                _model = new MyOldVisitsModelFragment();
                SupportFragmentManager.BeginTransaction().Add(_model, MyOldVisitsModelFragment.SearchTag).Commit();
				// Running pending transactions at once attaches the fragment now, so its Activity
				// is set by the time LoadData checks it in OnResume.
				SupportFragmentManager.ExecutePendingTransactions();
				// This is copied only into a newly created fragment. A fragment that is found
				// keeps its own value.
				_model.IsOldVisits = _isOldVisits;
            }

            _model.OnModelLoaded += Model_OnModelLoaded;
			// The adapter is null until the first successful load, which assigns it again in the
			// handler.
			_adapterView.Adapter = _model.Adapter;
		}

		/// <summary>
		/// Failed means the request was accepted but returned no old visits. NoConnection covers
		/// every other status code.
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

		protected async override void OnResume()
		{
			base.OnResume();
			// The IsLoading check stops a second request when the activity resumes while a load is
			// still running.
			if (_model.Adapter == null)
			{
				if (!_model.IsLoading)
					await _model.LoadData();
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
				_model.OnModelLoaded -= Model_OnModelLoaded;
			}
		}

		private async void list_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
				if (_model.Adapter != null)
				{
					ProgressSpinner.ShowDialog(this);

					// Items are indexed by the clicked position, so they must stay in the same
					// order as the rows the adapter shows.
					await GoToFormForCurrentExpert(_model.Adapter.Items[e.Position]);

					 ProgressSpinner.HideDialog();
				}
			}
			catch (Exception e1)
			{
			}
		}

		private async Task GoToFormForCurrentExpert(ModelExpert selectedDoctor)
		{
			if (selectedDoctor.Potentials != null)
			{
				var potentialRecordList = selectedDoctor.Potentials.GetRecordList();

				if (potentialRecordList.Count > 0)
				{
					var potentialModelList = ApiHelper.ToListByType<ModelPotential>(potentialRecordList);
					var manager = new ManagerExpert();

					// Requests the first page of 20 for only the first potential; any others on
					// the expert are not used. Only Accepted counts as success.
					var result = await manager.LoadVisitsCurrent(20, 0,potentialModelList[0].PotentialId);
					if (result == HttpStatusCode.Accepted)
					{
						var potential = manager.CurrentPotential;
						if (potential != null)
						{
							DoctorInfoActivity.SelectedDoctor = potential;
							VisitDoctorMedicalTourismActivity.SelectedDoctor = selectedDoctor;
							VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm = potential;

							// The static fields are set either way, but navigation is skipped when
							// the owner is the doctor details tab activity.
							if (!(OwnerActivity is TabDoctorDetailsActivity))
							{
								OwnerActivity.StartActivity(typeof(TabVisitDoctorMedicalTourismActivityCurrent));
							}
						}

					}
				}
			}
		}

		#endregion

		#region Model Fragment
		private class MyOldVisitsModelFragment : BaseModelFragment
		{
			public const string SearchTag = "MY_OLD_VISITS_FRAGMENT";
            private ManagerExpert _manager = new ManagerExpert();
			public DoctorAdapter Adapter { get; private set; }
			public bool IsOldVisits { get; set; }

			public async Task LoadData()
			{
				// Without a token or an attached activity, no request is made and no event fires,
				// so the spinner stays visible.
				if (!String.IsNullOrEmpty(ApiHelper.Token) && Activity != null)
				{
					IsLoading = true;

                    var result = await _manager.LoadVisitsOld(20, 0);

					if (result == HttpStatusCode.Accepted)
					{
						if (_manager.ListModelOld.Any())
						{
							// The adapter is built once over the same _manager, and later
							// successful loads keep it.
							if (Adapter == null)
							{
                                Adapter = new DoctorAdapter(Activity, _manager, Resource.Drawable.offline_pen,"isOldVisits");
							}

							OnModelLoadedInvoke(BaseModelFragment.LoadState.Success);

						}
						else
							OnModelLoadedInvoke(BaseModelFragment.LoadState.Failed);
					}
					else
						OnModelLoadedInvoke(BaseModelFragment.LoadState.NoConnection);

					IsLoading = false;
				}
            }
        }
		#endregion
	}
}
