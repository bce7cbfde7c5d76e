/*
 * Shows a rename dialog for one storage file or folder, with an edit field prefilled with the
 * current name and a title chosen by whether the item is a directory. OnCreateDialog builds the
 * dialog and keeps it and the edit field in fields, and OnStart wires OK and Cancel to DoOk and
 * DoCancel. DoOk sends the file's Guid and the edited text to ManagerStorage.RENAME and dismisses
 * the dialog. An Accepted status makes the owning activity reload its storage data; otherwise a
 * failure message is shown.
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
using Rennobex.Droid;

namespace Rennobex.Droid
{
	public class FileRenameConfirmationDialog : DialogFragment
	{
		private MyDocumentsActivity _context;
		private ModelStorageFile _currentStorageFile;

		private EditText _renameFileNameTextView;
		private AlertDialog _dialog;

		/// <summary>
		/// The parameterless form leaves both fields null, and OnCreateDialog checks for that.
		/// </summary>
		public FileRenameConfirmationDialog()
			: base()
		{
		}

		public FileRenameConfirmationDialog(MyDocumentsActivity activity, ModelStorageFile currentStorageFile)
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

			if (_currentStorageFile.IsDirectory == 1)
			{
				dialogTitle = _context.GetString(Resource.String.RenameFolderDialigTitle);
			}
			else
			{
				dialogTitle = _context.GetString(Resource.String.RenameFileDialigTitle);
			}

			View view = Activity.LayoutInflater.Inflate(Resource.Layout.StorageRenameFile_Dialog, null);
			_renameFileNameTextView = view.FindViewById<EditText>(Resource.Id.renameFileName);
			// Prefilling the field means that pressing OK without editing sends the unchanged
			// name.
			_renameFileNameTextView.Text = _currentStorageFile.Name;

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
				// The text is read when OK is pressed and passed as it stands, so an empty or
				// whitespace name goes to RENAME unchanged.
				RenameFile(_currentStorageFile.Guid, _renameFileNameTextView.Text);
				_dialog.Dismiss();
			}
			catch
			{
			}
		}

		private async void RenameFile(string guid, string nameFile)
		{
			HttpStatusCode status = await ManagerStorage.RENAME(guid, nameFile);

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
