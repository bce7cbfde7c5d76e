/*
 * Shows the clinic search map inside a TabClinicsAndMapActivity parent tab host. A clinic search
 * runs when the activity is created and again on each search button click, and the map is refilled
 * after each search. When a result is ready, the parent decides whether to switch to its result
 * tab. Back navigation first unwinds the parent's tab stack.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Rennobex.Droid.Core;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Org.Apache.Http;
using Java.Lang;
using Exception = System.Exception;

namespace Rennobex.Droid
{
	[Activity(Theme = "@style/ThemeWhiteSupport")]
	public class GmapSearchClinicActivity : GmapSearchClinicActivityBase, 
										     ISearchResultPresenter
	{
		/// <summary>
		/// This is true only while the search started from OnCreate is running. During that time
		/// PresentSearchResult passes true to the parent's GoToResultTab.
		/// </summary>
		private bool _notGoToResultTab;

		public override void OnBackPressed()
		{
			var tpa = Parent as TabClinicsAndMapActivity;
			if (tpa != null && tpa.NavigationStackTabs.Count > 0)
			{
				tpa.GoBack();
			}
			else
			{
				base.OnBackPressed();
			}
		}

		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			_notGoToResultTab = true;
			await SearchDialog.PerformSearchClinic(this, true, true);
			FillMapClinics();
			_notGoToResultTab = false;
		}

		/// <summary>
		/// Besides setting the layout, this wires the search button. BtnSearchClick repeats the
		/// same search-then-fill sequence that OnCreate runs.
		/// </summary>
		public override void SetContentLayout()
		{
			SetContentView(Resource.Layout.GmapSearchClinic);
			_btnSearch = FindViewById<ImageButton>(Resource.Id.buttonSearch);
			_btnSearch.Click += BtnSearchClick;
		}

		private async void BtnSearchClick(object sender, EventArgs e)
		{
			await SearchDialog.PerformSearchClinic(this, true, true);
			FillMapClinics();
		}

		/// <summary>
		/// This is called by the search as its result presenter. It does nothing when the activity
		/// is not hosted in a TabClinicsAndMapActivity.
		/// </summary>
		public void PresentSearchResult()
		{
			var tpa = Parent as TabClinicsAndMapActivity;
			if (tpa != null)
			{
				tpa.GoToResultTab(_notGoToResultTab);
			}
		}

		public void SearchFinished()
		{
		}

		public void NetworkUnavailable()
		{
		}
	}
}
