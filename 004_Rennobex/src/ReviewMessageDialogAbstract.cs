/*
 * Builds a rating-and-text alert dialog that disables a caller-supplied button while it is shown.
 * OnCreateDialog binds the rating bar and edit text that subclasses read. DoOk checks both fields
 * before handing off to OkAction, and otherwise shows a warning. The button and the reload action
 * may be null.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid
{
	public abstract class ReviewMessageDialogAbstract : DialogFragment
	{
		protected Activity _context;
		protected EditText _editText;
		protected RatingBar _ratingBar;
		protected Action _reloadAction;

		private Button _button;

		/// <summary>
		/// Called only from DoOk after validation, so _ratingBar and _editText are already bound.
		/// </summary>
		protected abstract void OkAction();

		public ReviewMessageDialogAbstract(Activity context, Button buttonToDisable, 
			Action reload)
		{
			_context = context;
			_button = buttonToDisable;
			_reloadAction = reload;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

			var view = Activity.LayoutInflater.Inflate(Resource.Layout.view_enter_review, null);
			_ratingBar = view.FindViewById<RatingBar>(Resource.Id.ratingBar);
			_editText = view.FindViewById<EditText>(Resource.Id.reviewEditText);

			builder.SetView(view)
			.SetNegativeButton(GetString(Resource.String.dialog_cancel), DoCancel)
			.SetPositiveButton(GetString(Resource.String.dialog_ok), DoOk);

			return builder.Create();
		}

		public override void OnStart()
		{
			base.OnStart();

			// OnDismiss, DoCancel and DoOk each turn the button back on.
			if (_button != null)
				_button.Enabled = false;	
		}

		public override void OnDismiss(IDialogInterface dialog)
		{
			base.OnDismiss(dialog);

			if (_button != null)
				_button.Enabled = true;
		}

		public void DoCancel(object sender, DialogClickEventArgs e)
		{
			if (_button != null)
				_button.Enabled = true;
		}

		public async void DoOk(object sender, DialogClickEventArgs e)
		{
			// A rating of zero, or null or empty text, fails the check.
			if (_ratingBar.Progress > 0 && 
				!string.IsNullOrEmpty (_editText.Text))
			{
				OkAction();
			}
			else
			{
				StaticData.ShowMessage(_context, GetString(Resource.String.dialog_empty_fields), true);
			}

			// OkAction is not awaited, so an async override may still be running when this line
			// runs.
			if (_button != null)
				_button.Enabled = true;
		}
	}
}
