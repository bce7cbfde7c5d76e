/*
 * Edits the end of a range counted in thousands, mirroring Numeric1000DialogFragmentFrom. The
 * picker covers Minimum to Maximum with labels from Format1000, while value and the stored numbers
 * stay in picker units. OK stores value as ValueEnd and writes it times 1000 into the spinner or
 * text field.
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
	public class Numeric1000DialogFragmentTo : NumericDialogFragmentFrom
	{
		public Numeric1000DialogFragmentTo()
		{ 
		}

		public Numeric1000DialogFragmentTo(Activity act, Spinner sp, NumbersWrapper num, string title) : 
		base(act, sp, num, title)
		{ 
		}

		public Numeric1000DialogFragmentTo(Activity act, EditText et, NumbersWrapper num, string title) : 
		base(act, et, num, title)
		{ 
		}

		public override void Initialize(AlertDialog.Builder builder)
		{
			picker.Value = numbers.ValueEnd;
			value = numbers.ValueEnd;

			picker.SetDisplayedValues(Format1000.GetFormat1000(numbers.Minimum, numbers.Maximum));

			builder.SetPositiveButton(GetString(Resource.String.OK), (sender, e) =>
			{
				numbers.ValueEnd = value;

				// End may not fall below start: with start 4 and 2 chosen, end becomes 4 and the
				// field shows 4000.
				if (numbers.ValueStart > numbers.ValueEnd)
				{
					numbers.ValueEnd = numbers.ValueStart;
				}

				if (spValue != null)
				{
					spValue.Adapter = new ArrayAdapter<int>(activity, 
						Android.Resource.Layout.SimpleSpinnerItem, new List<int>()
						{
							1000 * numbers.ValueEnd
						});
				}

				if (_etValue != null)
				{
					_etValue.Text = (1000 * numbers.ValueEnd).ToString();
				}
				Finished = true;
			});
		}

		public override void Reinit()
		{			
			value = numbers.ValueEnd;
			Finished = false;
		}
	}
}
