/*
 * Edits the start of a range counted in thousands. The picker covers Minimum to Maximum with
 * labels from Format1000, while value, ValueStart and ValueEnd stay in picker units. OK stores
 * value as ValueStart and fills the spinner or text field with it times 1000.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid
{
	public class Numeric1000DialogFragmentFrom : NumericDialogFragmentFrom
	{
		public Numeric1000DialogFragmentFrom()
		{ 
		}

		public Numeric1000DialogFragmentFrom(Activity act, Spinner sp, NumbersWrapper num, string title) : 
		base(act, sp, num, title)
		{ 
		}

		public Numeric1000DialogFragmentFrom(Activity act, EditText et, NumbersWrapper num, string title) : 
		base(act, et, num, title)
		{ 
		}

		public override void Initialize(AlertDialog.Builder builder)
		{
			picker.Value = numbers.ValueStart;
			value = numbers.ValueStart;

			// The labels are display only, so the times-1000 step happens only when the field is
			// filled.
			picker.SetDisplayedValues(Format1000.GetFormat1000(numbers.Minimum, numbers.Maximum));

			builder.SetPositiveButton(GetString(Resource.String.OK), (sender, e) =>
			{
				numbers.ValueStart = value;

				// Start may not pass end: with end 7 and 9 chosen, start becomes 7 and the field
				// shows 7000.
				if (numbers.ValueStart > numbers.ValueEnd)
				{
					numbers.ValueStart = numbers.ValueEnd;
				}

				if (spValue != null)
				{
					spValue.Adapter = new ArrayAdapter<int>(activity, 
						Android.Resource.Layout.SimpleSpinnerItem, new List<int>()
						{
							1000 * numbers.ValueStart
						});
				}

				if (_etValue != null)
				{
					_etValue.Text = (1000 * numbers.ValueStart).ToString();
				}
				Finished = true;
			});
		}

		public override void Reinit()
		{			
			value = numbers.ValueStart;
			Finished = false;
		}
	}
}
