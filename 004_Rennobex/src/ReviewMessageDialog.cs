/*
 * Sends the entered text and star rating as a specialist review message for one room through the
 * message manager once the base dialog has accepted the input, then either runs the caller's
 * reload action or shows an error.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;

namespace Rennobex.Droid
{
	public class ReviewMessageDialog : ReviewMessageDialogAbstract
	{
		private ManagerMessage _manager;
		private long _roomId;

		public ReviewMessageDialog(Activity context, ManagerMessage manager, long roomId,  
			Button buttonToDisable, Action reload) 
			: base(context, buttonToDisable, reload)
		{
			_manager = manager;
			_roomId = roomId;
		}

		protected async override void OkAction()
		{
			var result = await _manager.AddMessage(_roomId, ModelMessage.MessageType.ESPECIALIST_REVIEW, _editText.Text, _ratingBar.Progress);

			// A zero result from AddMessage counts as failure; any other value counts as success.
			if (result != 0)
			{
				if (_reloadAction != null)
					_reloadAction();
			}
			else
			{
				StaticData.ShowMessage(_context, _context.GetString(Resource.String.dialog_unknown_error), false);
			}
		}	
	}
}
