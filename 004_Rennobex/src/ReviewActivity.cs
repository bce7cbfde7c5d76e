/*
 * Shows reviews for the entity handed in through the static ItemForStart, optionally under a
 * doctor info header, inside a tab host activity. Loading is handed to a nested fragment, found or
 * added by tag, which owns the review manager and adapter and reports results through
 * OnModelLoaded. The activity subscribes in OnCreate, binds the adapter or starts a load in
 * OnResume, and unsubscribes in OnDestroy. Whether a token exists decides whether the menu offers
 * writing a review or signing in; writing a review opens a dialog that reloads the list when done.
 */
using System;
using System.Linq;
using System.Net;

using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
	[Activity]
	public class ReviewActivity : BaseFragmentActivity, IOptionsMenuPreparation
	{
		/// <summary>
		/// Set only when the doctor layout is used and null otherwise, which OnResume checks before
		/// refreshing chat status.
		/// </summary>
		View _doctorItem;

		ListView _listView;
		ReviewModelFragment _model;
		ProgressBar _progress;
		
		View _emptyListMessage;
		TextView _emptyListMessageText;
		ImageView _emptyListMessageImage;

		/// <summary>
		/// Static, so all instances share it; OnCreate reads it both to pick the layout and to
		/// initialise the model.
		/// </summary>
		public static IBusinessEntity ItemForStart { get; set; }

		public override void OnBackPressed()
		{
			// Back is handed to whichever tab host parent is found; base.OnBackPressed is not
			// called, so with neither parent the press does nothing.
			var tabDoctor = Parent as TabDoctorDetailsActivity;
			if (tabDoctor != null)
			{
				tabDoctor.GoBack();
			}
			else
			{
				var tabClinic = Parent as TabClinicDetailsActivity;
				if (tabClinic != null)
				{
					tabClinic.GoBack();
				}
			}
		}

		public void CreateOptionsMenu(IMenu menu)
		{
			PrepareOptionsMenu(menu);
		}

		public void PrepareOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.ActionBarReview, menu);
			// Keeps exactly one of the two review items: with a null or empty token the
			// make-review item is removed, leaving sign-in; otherwise the sign-in item is removed.
			menu.RemoveItem(string.IsNullOrEmpty(ApiHelper.Token) ? Resource.Id.menuItemMakeReview : Resource.Id.menuItemSignInForReview);
		}

		public bool OptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Resource.Id.menuItemMakeReview)
			{
				_model.MakeReview(null);
				return true;
			}

			if (item.ItemId == Resource.Id.menuItemSignInForReview)
			{
				StartActivity(typeof(SignInActivity));
				return true;
			}

			return false;
		}

		protected override async void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Reference comparison: the doctor header layout is used only when the start item is
			// the same object as the selected doctor.
			if (DoctorInfoActivity.SelectedDoctor == ItemForStart)
			{
				SetContentView(Resource.Layout.DoctorView);

				_doctorItem = FindViewById(Resource.Id.doctor_item);

				StaticData.FillInfo(_doctorItem, this, DoctorInfoActivity.SelectedDoctor);
			}
			else
			{
				SetContentView(Resource.Layout.ReviewForm);
			}

			_listView = FindViewById<ListView>(Resource.Id.ListView);
			_progress = FindViewById<ProgressBar>(Resource.Id.progress_loader);

			_emptyListMessage = FindViewById<View>(Resource.Id.empty_list_message);
			_emptyListMessageText = FindViewById<TextView>(Resource.Id.txt_alert_message);
			_emptyListMessageText.Text = GetString(Resource.String.empty_list_message);
			_emptyListMessageImage = FindViewById<ImageView>(Resource.Id.img_alert_message);
			_emptyListMessageImage.SetImageResource(Resource.Drawable.ic_review_black);

			// A fragment already registered under the tag is reused, so no new load starts here
			// and OnResume can rebind its adapter.
			_model = SupportFragmentManager.FindFragmentByTag(ReviewModelFragment.SearchTag) as ReviewModelFragment;
			if (_model == null)
			{
				_model = new ReviewModelFragment();
				SupportFragmentManager.BeginTransaction().Add(_model, ReviewModelFragment.SearchTag).Commit();
				// Runs the commit now so the fragment is attached and its Activity is non-null;
				// LoadReviews returns at once while Activity is null.
				SupportFragmentManager.ExecutePendingTransactions();
				ShowView(_progress);

				// Subscribing before InitModel matters because a null item makes LoadReviews raise
				// Success synchronously.
				_model.OnModelLoaded += Model_OnModelLoaded;
				_model.InitModel(ItemForStart);
			}
			else
			{
				_model.OnModelLoaded += Model_OnModelLoaded;
			}
		}

		protected override void OnResume()
		{
			base.OnResume();

			// On first start InitModel has already set IsLoading, so no second request is made; a
			// load starts only when there is no adapter and none is in flight.
			if (_model.Adapter == null)
			{
				if (!_model.IsLoading)
				{
					_model.LoadReviews();
				}
			}
			else
			{
				_listView.Adapter = _model.Adapter;
				_progress.Visibility = ViewStates.Gone;
			}
			
			if (_doctorItem != null && DoctorInfoActivity.SelectedDoctor != null)
			{
				StaticData.RefreshChatAvabilityStatus(_doctorItem, this, DoctorInfoActivity.SelectedDoctor);
			}
		}

        private void Model_OnModelLoaded(BaseModelFragment.LoadState state)
        {
            switch (state)
            {
                case BaseModelFragment.LoadState.Success:
                    _listView.Adapter = _model.Adapter;
                    HideView(_progress, true, true);
                    HideView(_emptyListMessage, true, true);
                    ShowView(_listView, false);
                    break;

                // Failed means the request was accepted but returned no reviews; it and
                // NoConnection show the same empty-list message.
                case BaseModelFragment.LoadState.Failed:
                    HideView(_progress, true, true);
                    ShowView(_emptyListMessage, true);
                    break;

                case BaseModelFragment.LoadState.NoConnection:
                    HideView(_progress, true, true);
                    ShowView(_emptyListMessage, true);
                    break;
            }
        }

		protected override void OnDestroy()
		{
			base.OnDestroy();

            // Keeps a reused fragment from calling back into this destroyed instance.
            if(_model != null)
            {
                _model.OnModelLoaded -= Model_OnModelLoaded;
            }
		}

		private class ReviewModelFragment : BaseModelFragment
		{
			public const string SearchTag = "REVIEW_FRAGMENT";

			IBusinessEntity _selectedItem;
			ManagerReview _managerReview;

			public ReviewAdapter Adapter { get; private set; }

			public void InitModel(IBusinessEntity selectedItem)
			{
				_selectedItem = selectedItem;
				if (_selectedItem != null)
				{
					_managerReview = ManagerReview.Initialize(_selectedItem);
				}

				LoadReviews();
			}

			public async void LoadReviews()
			{
				if (Activity == null)
				{
					return;
				}

				if (_selectedItem == null)
                {
                    OnModelLoadedInvoke(LoadState.Success);
					return;
                }

                IsLoading = true;

				var httpStatus = await this._managerReview.LoadData();
				// Only HTTP 202 Accepted counts as a completed request; any other status is
				// reported as NoConnection, and a null or empty result as Failed, leaving Adapter
				// unchanged.
				if (httpStatus == HttpStatusCode.Accepted)
                {
                    if ((_managerReview.CurrentResultReviewExt != null) && (_managerReview.CurrentResultReviewExt.Any()))
                    {
                        Adapter = new ReviewAdapter(Activity, this._managerReview.CurrentResultReviewExt, null);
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

			public void MakeReview(Button buttonToDisable)
			{
				if (Activity == null)
				{
					return;
				}

				// The callback reruns InitModel with the same item, reinitialising the manager and
				// reloading the list after a review.
				var reviewDialogFragment = new ReviewDialog(Activity, _managerReview, buttonToDisable, () => InitModel(_selectedItem));
				reviewDialogFragment.Show(Activity.FragmentManager, "dialog_fragment");
			}
		}
	}
}
