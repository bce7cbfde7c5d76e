/*
 * Carries a row request to OnGetView handlers. A handler that sets ResultView replaces the
 * adapter's own row; leaving it null keeps the default.
 */
using Android.Content;
using Android.Views;
using System;

namespace Rennobex.Droid
{
	public class OnGetViewEventArgs : EventArgs
	{
		public OnGetViewEventArgs(int position, View convertView, ViewGroup parent)
		{
			this.Position = position;
			this.ConvertView = convertView;
			this.Parent = parent;
		}

		public int Position { get; private set; }
		public View ConvertView { get; private set; }
		public ViewGroup Parent { get; private set; }

		public View ResultView { get; set; }
	}
}
