/*
 * Asks for a new folder name and, on confirmation, has ManagerStorage create that folder in the
 * storage identified by the held guid. It then reloads the host activity's listing or shows the
 * manager's error message. The guid is saved in the instance state so that a dialog recreated by
 * the system can recover it, along with the host activity, in OnCreateDialog.
 */
using System;
using System.Net;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers.Storage;
using Rennobex.Droid;

namespace Rennobex.Droid
{
	public class FileCreateFolderConfirmationDialog : DialogFragment
	{
		private MyDocumentsActivity _context;
		private string _currentStorageGuid;

		private TextView _createFolderTextView;
		private AlertDialog _dialog;

		public FileCreateFolderConfirmationDialog()
			: base()
		{
		}

		public FileCreateFolderConfirmationDialog(MyDocumentsActivity activity, string currentStorageGuid)
			: base()
		{
			_context = activity;
			_currentStorageGuid = currentStorageGuid;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			// A null context means the system recreated the fragment through the parameterless
			// constructor, so both values come from the host activity and the saved bundle.
			if (_context == null)
			{
				_context = Activity as MyDocumentsActivity;
				_currentStorageGuid = savedInstanceState?.GetString("currentStorageGuid");
			}

			AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

			View view = Activity.LayoutInflater.Inflate(Resource.Layout.StorageRenameFile_Dialog, null);
			_createFolderTextView = view.FindViewById<TextView>(Resource.Id.renameFileName);

			builder
				.SetView(view)
				.SetTitle(_context.GetString(Resource.String.RenameFolderCreate))
				.SetNegativeButton(_context.GetString(Resource.String.HistoryCancel), (EventHandler<DialogClickEventArgs>)null)
				.SetPositiveButton(_context.GetString(Resource.String.HistoryContinue), (EventHandler<DialogClickEventArgs>)null);

			_dialog = builder.Create();

			return _dialog;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString("currentStorageGuid", _currentStorageGuid);
		}

		/// <summary>
		/// The buttons exist only once the dialog is shown, so handlers are attached here.
		/// Replacing the button's click with this handler keeps the dialog from closing by itself,
		/// which lets an empty name leave it open. Removing before adding keeps one handler when
		/// OnStart runs again.
		/// </summary>
		public override void OnStart()
		{
			base.OnStart();

			if (_dialog != null)
			{
				_dialog.GetButton((int)DialogButtonType.Negative).Click -= DoCancel;
				_dialog.GetButton((int)DialogButtonType.Positive).Click -= DoOk;
				_dialog.GetButton((int)DialogButtonType.Negative).Click += DoCancel;
				_dialog.GetButton((int)DialogButtonType.Positive).Click += DoOk;
			}
		}

		public void DoCancel(object sender, EventArgs e)
		{
			_dialog.Dismiss();
		}

		public async void DoOk(object sender, EventArgs e)
		{
			try
			{
				if (!string.IsNullOrEmpty(_createFolderTextView.Text))
				{
					// CreateFolder is not awaited, so the dialog closes at once and the reload or
					// error message follows when the server answers.
					CreateFolder(_createFolderTextView.Text);
					_dialog.Dismiss();
				}
			}
			catch
			{
			}
		}

		private async void CreateFolder(string nameFolder)
		{
			HttpStatusCode status = await ManagerStorage.MKDir(nameFolder, _currentStorageGuid);

			// Only HttpStatusCode.Accepted counts as success; any other status shows the message
			// of ManagerStorage.MessageException, if one is set.
			if (status == HttpStatusCode.Accepted)
			{
				_context.ReloadCurrentStorageData();
			}
			else
			{
				StaticData.ShowMessageFail(_context, ManagerStorage.MessageException?.Message, false);
			}
		}
	}
}
