/*
 * Turns picker values into labels a thousand times larger. For example, min 2 and max 4 give
 * "2000", "3000" and "4000" at positions 0 to 2.
 */
using Android.Widget;
using Java.Lang;

namespace Rennobex.Droid
{
	public class Format1000 : Object, NumberPicker.IFormatter
	{
		public Format1000 ()
		{
		}

		public string Format(int value)
		{
			return (value * 1000).ToString();
		}

		public static string[] GetFormat1000(int min, int max)
		{
			var format = new string[max - min + 1];
			for (int i = min; i <= max; ++i)
			{
				format[i - min] = (i * 1000).ToString();
			}

			return format;
		}
	}
}
