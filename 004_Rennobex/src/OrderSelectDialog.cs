/*
 * Lets the user pick a sort order for results, either for the general expert search or for a
 * clinic's doctor list. The mode decides which localized labels are shown and which row
 * SearchDialog reports as the current order. OK writes the chosen row back through SearchDialog
 * and refreshes the screens that depend on it. For search that means a new search, then the phone
 * or tablet map, then the expert list; from clinic details it reloads the phone or tablet list of
 * doctors for that clinic.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

using Rennobex.Core.LocalizationConst;
using Rennobex.Droid.Core;
using System;
using Android.Views;

namespace Rennobex.Droid
{
    public class OrderSelectDialog : DialogFragment
    {
        Activity _activity;
        /// <summary>
        /// Selects both the label list and the refresh path used when OK is pressed.
        /// </summary>
        bool _fromClinicDetails;

        public OrderSelectDialog(Activity act, bool fromClinicDetails = false)
        {
            _activity = act;
            _fromClinicDetails = fromClinicDetails;
        }

        ListView lv;

        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            // The list is built in code with no layout file, as a single-choice list of the order
            // labels.
            lv = new ListView(_activity);
            if (!_fromClinicDetails)
            {
                lv.Adapter = new ArrayAdapter<string>(_activity, Android.Resource.Layout.SimpleListItemSingleChoice, LocalizationHelper.ListOrderDirection);
                lv.ChoiceMode = ChoiceMode.Single;
                // Preselects the row that matches the order currently held by the search state.
                lv.SetItemChecked(SearchDialog.ToSpinnerOrderDirection(), true);
            }
            else
            {
                lv.Adapter = new ArrayAdapter<string>(_activity, Android.Resource.Layout.SimpleListItemSingleChoice, LocalizationHelper.ListOrderDirectionClinicDetails);
                lv.ChoiceMode = ChoiceMode.Single;
                lv.SetItemChecked(SearchDialog.ToSpinnerOrderDirectionClinicDetails(), true);
            }
            builder.SetView(lv)
				.SetNegativeButton(this.GetString(Core.LocalizationConst.Resource.ButtonCancel), DoCancel)
				.SetPositiveButton(this.GetString(Core.LocalizationConst.Resource.ButtonOk), DoOk);

            return builder.Create();
        }

        /// <summary>
        /// Leaves the stored order unchanged; the AlertDialog closes on its own after the click.
        /// </summary>
        public void DoCancel(object sender, DialogClickEventArgs e)
        {

        }

        /// <summary>
        /// async void: the click returns at once, and the map and list refresh only after
        /// PerformSearch completes.
        /// </summary>
        public async void DoOk(object sender, DialogClickEventArgs e)
        {
            if (!_fromClinicDetails)
            {
                // The order is stored before the search runs, so the search uses the newly chosen
                // order.
                SearchDialog.FromSpinnerOrderDirection(lv.CheckedItemPosition);

                await SearchDialog.PerformSearch(_activity, true, true, false, false);

                if (!HomeScreen.IsTablet)
                {
                    GmapSearchExpertActivity.FillMapActionWithZoom();
                }
                else
                {
                    GmapSearchExpertTabletActivity.FillMapTabletAction();
                }

                ListExpertActivity.SetDoctors();
            }
            else
            {
                SearchDialog.FromSpinnerOrderDirectionClinicDetails(lv.CheckedItemPosition);

                if (!HomeScreen.IsTablet)
                {
                    ListDoctorsFromClinicActivity.ReloadData();
                }
                else
                {
                    ListDoctorsFromClinicTabletActivity.ReloadData();
                }
            }
        }
    }
}
