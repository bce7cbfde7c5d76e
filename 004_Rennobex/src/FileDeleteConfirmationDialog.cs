/*
 * Shows a confirmation dialog for deleting one storage file or folder, titled by whether the item
 * is a directory and showing its name. OnCreateDialog builds the dialog and keeps it in _dialog,
 * and OnStart then wires the OK and Cancel buttons to DoOk and DoCancel. DoOk starts the delete
 * through ManagerStorage.DEL and dismisses the dialog. An Accepted status makes the owning
 * activity reload its storage data; any other status shows a failure message.
 */
using System;
using System.Net;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers.Storage;
using Rennobex.Core.BusinessLayer.Models.Storage;

namespace Rennobex.Droid
{
	public class FileDeleteConfirmationDialog : DialogFragment
	{
		private MyDocumentsActivity _context;
		private ModelStorageFile _currentStorageFile;

		private TextView _deleteFileNameTextView;
		private AlertDialog _dialog;

		/// <summary>
		/// The parameterless form leaves both fields null, and OnCreateDialog checks for that.
		/// </summary>
		public FileDeleteConfirmationDialog()
			: base()
		{
		}

		public FileDeleteConfirmationDialog(MyDocumentsActivity activity, ModelStorageFile currentStorageFile)
			: base()
		{
			_context = activity;
			_currentStorageFile = currentStorageFile;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			if (_context == null)
			{
				// Restored without its activity and file: close, as an empty dialog can't be set up.
				Dismiss();
				return base.OnCreateDialog(savedInstanceState);
			}

			AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

			string dialogTitle = string.Empty;

			// Only a value of 1 picks the folder title; any other value picks the file title.
			if (_currentStorageFile.IsDirectory == 1)
			{
				dialogTitle = _context.GetString(Resource.String.DeleteFolderDialigTitle);
			}
			else
			{
				dialogTitle = _context.GetString(Resource.String.DeleteFileDialigTitle);
			}

			View view = Activity.LayoutInflater.Inflate(Resource.Layout.StorageDeleteFile_Dialog, null);
			_deleteFileNameTextView = view.FindViewById<TextView>(Resource.Id.FileNameTextView);
			_deleteFileNameTextView.Text = _currentStorageFile.Name;

			builder
				.SetView(view)
				.SetTitle(dialogTitle)
				.SetNegativeButton(_context.GetString(Resource.String.MyDocuments_AlertDialog_Cancel), (EventHandler<DialogClickEventArgs>)null)
				.SetPositiveButton(_context.GetString(Resource.String.MyDocuments_AlertDialog_Ok), (EventHandler<DialogClickEventArgs>)null);

			_dialog = builder.Create();

			return _dialog;
		}

		public override void OnStart()
		{
			base.OnStart();

			if (_dialog != null)
			{
				// Removing each handler before adding it keeps exactly one subscription when
				// OnStart runs again for the same dialog.
				_dialog.GetButton((int)DialogButtonType.Negative).Click -= DoCancel;
				_dialog.GetButton((int)DialogButtonType.Negative).Click += DoCancel;
				_dialog.GetButton((int)DialogButtonType.Positive).Click -= DoOk;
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
				RemoveFile(_currentStorageFile.Guid);
				_dialog.Dismiss();
			}
			catch
			{
			}
		}

		private async void RemoveFile(string guid)
		{
			HttpStatusCode status = await ManagerStorage.DEL(guid);

			// Only Accepted counts as success; any other status shows the manager's last exception
			// message, which the null-conditional lets be null.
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
