/*
 * Shows a number-picker dialog that edits ValueStart of a shared NumbersWrapper and writes the
 * chosen number into whichever Spinner or EditText the constructor was given. OnCreateDialog
 * builds the view and cancel button, then calls the virtual Initialize, which subclasses override
 * to seed the picker and add their own OK handler. The ValueChanged handler keeps value in step
 * with the picker. Finished is raised by OK, the cancel button or a cancel, and Reinit lowers it
 * again for another showing.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid
{
	public class NumericDialogFragmentFrom : DialogFragment
	{
		protected Activity activity;

		protected NumberPicker picker;

		protected Spinner spValue;

		protected EditText _etValue;

		protected NumbersWrapper numbers;

		/// <summary>
		/// The picker number chosen so far; it is seeded from the stored number, so OK without
		/// scrolling keeps that number.
		/// </summary>
		protected int value;

		protected string header;

		public bool Finished { get; protected set; }

		/// <summary>
		/// Lets the system recreate the fragment; numbers is then null, which OnCreateDialog
		/// checks.
		/// </summary>
		public NumericDialogFragmentFrom()
		{
		}

		public NumericDialogFragmentFrom(Activity act, Spinner sp, NumbersWrapper num, string title)
		{
			activity = act;
			spValue = sp;
			numbers = num;
			header = title;
		}

		public NumericDialogFragmentFrom(Activity act, EditText et, NumbersWrapper num, string title)
		{
			activity = act;
			_etValue = et;
			numbers = num;
			header = title;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override void OnCancel(IDialogInterface dialog)
		{
			base.OnCancel(dialog);
			Finished = true;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			if (numbers == null)
			{
				// Recreated by the system: the numbers and the field they fill don't come back, so close.
				Dismiss();
				return base.OnCreateDialog(savedInstanceState);
			}

			var builder = new AlertDialog.Builder(Activity);
			var view = Activity.LayoutInflater.Inflate(Resource.Layout.NumericDialog, null);

			picker = view.FindViewById<NumberPicker>(Resource.Id.numberPicker1);
			// Keeps the picker's text field from taking focus, so the keyboard stays shut and
			// values change only by scrolling.
			picker.DescendantFocusability = DescendantFocusability.BlockDescendants;
			// Bounds go in before Initialize sets Value, since the picker clamps Value to its
			// range.
			picker.MinValue = numbers.Minimum;
			picker.MaxValue = numbers.Maximum;

			builder.SetTitle(header)
				.SetView(view)
				.SetNegativeButton(GetString(Resource.String.Cancel), DoCancel);

			Initialize(builder);
			picker.ValueChanged += (sender, e) =>
			{
				value = e.NewVal;
			};

			return builder.Create();
		}

		public void DoOk(object sender, DialogClickEventArgs e)
		{
			Finished = true;
		}

		public void DoCancel(object sender, DialogClickEventArgs e)
		{
			Finished = true;
		}

		public virtual void Initialize(AlertDialog.Builder builder)
		{
			picker.Value = value = numbers.ValueStart;

			builder.SetPositiveButton(GetString(Resource.String.OK), (sender, e) =>
			{
				numbers.ValueStart = value;

				if (numbers.ValueStart > numbers.ValueEnd)
				{
					numbers.ValueStart = numbers.ValueEnd;
				}

				if (spValue != null)
				{
					spValue.Adapter = new ArrayAdapter<int>(activity, 
						Android.Resource.Layout.SimpleSpinnerItem, new List<int>()
					{
						numbers.ValueStart
					});
				}

				if (_etValue != null)
				{
					_etValue.Text = numbers.ValueStart.ToString();
				}
				Finished = true;
			});
		}

		public virtual void Reinit()
		{			
			value = numbers.ValueStart;
			Finished = false;
		}
	}
}
