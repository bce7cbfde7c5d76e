/*
 * Shows the clinics of one map cluster as a list of their names in an alert dialog. When the user
 * taps a clinic, the dialog reports it through OnDialogCompleted and closes. The constructor
 * stores the host activity and the clinic list, and OnCreateDialog builds the view from them.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models;

namespace Rennobex.Droid
{
    /// <summary>
    /// Выбор одной клиники из группы (кластера) на карте.
    /// </summary>
    public class ClinicSelectDialog : DialogFragment
    {
        /// <summary>
        /// Receives the dialog as the sender and the clinic the user tapped.
        /// </summary>
        public delegate void OnDialogCompletedDelegate(object sender, ModelClinics selectedClinic);

        public event OnDialogCompletedDelegate OnDialogCompleted;

        Activity _activity;

        List<ModelClinics> _clinics;

        public ClinicSelectDialog(Activity activity, List<ModelClinics> clinics)
        {
            _activity = activity;
            _clinics = clinics;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            View view = Activity.LayoutInflater.Inflate(Resource.Layout.ClinicSelectDialog, null);

            var listView = view.FindViewById<ListView>(Resource.Id.listViewClinicSelect);
            // Rows are the clinic names in list order, so a row's position indexes _clinics
            // directly; for example, a tap on row 2 reports _clinics[2].
            listView.Adapter = new ArrayAdapter<string>(_activity, Android.Resource.Layout.SimpleListItem1, _clinics.Select(c => c.ClinicName).ToList());
            listView.ItemClick += (sender, e) =>
            {
                // With no subscriber, the tap still closes the dialog but reports nothing.
                if (OnDialogCompleted != null)
                {
                    OnDialogCompleted(this, _clinics[e.Position]);
                }

                Dismiss();
            };

            builder.SetTitle(Resource.String.clinicsListTitle)
                .SetView(view);

            return builder.Create();
        }
    }
}
