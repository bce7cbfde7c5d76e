/*
 * Holds the views of one attached-file row and the attachment currently bound to it. The remove
 * link deletes that attachment from the form's list and triggers the shared refresh in
 * FileListActivity.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models.Storage;
using Rennobex.Droid;
using Resource = Rennobex.Droid.Resource;

/// <summary>
/// A file attached to the visit request form: its name, its icon, and its remove button.
/// </summary>
public class FileListAdapterViewHolder : Java.Lang.Object
{
	private Activity _context;

	public FileListAdapterViewHolder(View view, Activity context)
	{
		_context = context;
		FileNameTextView = view.FindViewById<TextView>(Resource.Id.textViewFileName);
		FileImageView = view.FindViewById<ImageView>(Resource.Id.imageViewFileImage);
		RemoveFileTextView = view.FindViewById<TextView>(Resource.Id.textViewRemoveFile);
		RemoveFileTextView.Click += (sender, e) =>
		{
			// Removes whatever item the row shows at click time, because PopulateViewHolder
			// rebinds DataSourceItem when the row is reused.
			VisitDoctorMedicalTourismActivity.CurrentModelAttachemnts.Remove(DataSourceItem);
			FileListActivity.NeedUpdateSelectedFiles();
		};
	}

	public TextView FileNameTextView { get; private set; }

	public ImageView FileImageView { get; private set; }

	public TextView RemoveFileTextView { get; private set; }

	public ModelAttachments DataSourceItem { get; private set; }

	public void PopulateViewHolder(ModelAttachments item)
	{
		DataSourceItem = item;
		FileNameTextView.Text = item.Name;
		// Every file gets the same default icon, whatever its type.
		FileImageView.SetImageDrawable(_context.Resources.GetDrawable(Resource.Drawable.Default));
	}
}
