/*
 * Shows a DatePickerDialog seeded from a stored date and reports the result through two events.
 * OnDialogCompleted carries the picked date, and OnDialogClear fires from the extra neutral
 * button. The date is saved to the instance-state bundle as ticks and read back in OnCreate,
 * before OnCreateDialog builds the dialog from it.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Rennobex.Droid
{
	public class DatePickerDialogFragment : DialogFragment, DatePickerDialog.IOnDateSetListener
	{
		protected Activity _context;

		protected DateTime _date;

		public delegate void OnDialogCompletedDelegate(object sender, DateTime date);

		public delegate void OnDialogClearDelegate(object sender);

		public event OnDialogCompletedDelegate OnDialogCompleted;

		public event OnDialogClearDelegate OnDialogClear;

		public DatePickerDialogFragment()
		{
		}

		public DatePickerDialogFragment(Activity act, DateTime date)
		{
			_context = act;
			_date = date;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The parameterless constructor leaves _context null, so the hosting Activity is used
			// instead.
			if (_context == null)
			{
				_context = Activity;
			}
			if (savedInstanceState != null && savedInstanceState.ContainsKey("date_ticks"))
			{
				_date = new DateTime(savedInstanceState.GetLong("date_ticks"));
			}
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutLong("date_ticks", _date.Ticks);
		}

		public override void OnCancel(IDialogInterface dialog)
		{
			base.OnCancel(dialog);
		}

		public override void OnDismiss(IDialogInterface dialog)
		{
			base.OnDismiss(dialog);
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			// Android months are zero-based, so a date in March (Month 3) is passed as 2.
			var dialog = new DatePickerDialog(_context, (DatePickerDialog.IOnDateSetListener)this, _date.Year, _date.Month - 1, _date.Day);
			dialog.SetButton3(GetString(Resource.String.log_out_dialog_no), OnDateClear);
			return dialog;
		}

		public void OnDateClear(object sender, EventArgs e)
		{
			if (OnDialogClear != null)
			{
				OnDialogClear(this);
			}
		}

		public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
		{
			if (OnDialogCompleted != null)
			{
				// Reports the picker's own DateTime rather than the year, month and day arguments.
				OnDialogCompleted(this, view.DateTime);
			}
		}
	}
}
