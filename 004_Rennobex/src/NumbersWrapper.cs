/*
 * Holds a picker range plus a chosen start and end inside it. The start begins at the minimum and
 * the end at the maximum.
 */
using Android.Widget;

namespace Rennobex.Droid
{
	public class NumbersWrapper
	{		
		public int Maximum { get; set; }

		public int Minimum { get; set; }

		public int ValueStart { get; set; }

		public int ValueEnd { get; set; }

		public NumbersWrapper(int min, int max)
		{			
			int value;
			Minimum = value = min;
			ValueStart = value;
			Maximum = value = max;
			ValueEnd = value;
		}
	}
}
