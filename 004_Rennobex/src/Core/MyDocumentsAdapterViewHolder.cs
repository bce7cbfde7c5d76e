/*
 * Binds one storage entry to a row of the documents list. The constructor looks up the row's name
 * and icon views once. PopulateViewHolder runs for each entry the row shows: it sets the name and
 * picks an icon.
 */
using Android.App;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models.Storage;

namespace Rennobex.Droid.Core
{
	/// <summary>
	/// Derives from Java.Lang.Object so that an instance can be stored in a view's Tag and reused
	/// when the list recycles the row.
	/// </summary>
	public class MyDocumentsAdapterViewHolder : Java.Lang.Object
	{
		private Activity _context;

		public MyDocumentsAdapterViewHolder(Android.Views.View view, Activity context)
		{
			FileNameTextView = view.FindViewById<TextView>(Resource.Id.FileNameTextView);
			FileNameImageView = view.FindViewById<ImageView>(Resource.Id.FileNameImageView);
			_context = context;
		}

		public ImageView FileNameImageView { get; private set; }

		public TextView FileNameTextView { get; private set; }

		public ModelStorageFile DataSourceItem { get; set; }

		public void PopulateViewHolder(ModelStorageFile item)
		{
			DataSourceItem = item;
			FileNameTextView.Text = item.Name;

			// The previous-folder check comes first, so that entry gets the back arrow whatever
			// its IsDirectory value. Directories are marked by IsDirectory equal to 1.
			if (item.IsPreviousFolder)
			{
				FileNameImageView.SetImageDrawable(_context.Resources.GetDrawable(Resource.Drawable.chat_backArrow));
			}
			else
				if (item.IsDirectory == 1)
				{
					FileNameImageView.SetImageDrawable(_context.Resources.GetDrawable(Resource.Drawable.Folder));
				}
				else
				{
					int iconId = GetExpansionFileImage(item.Name);
					FileNameImageView.SetImageDrawable(_context.Resources.GetDrawable(iconId));
				}
		}

		/// <summary>
		/// Compares the last four characters exactly and case-sensitively. "song.mp3" gives ".mp3"
		/// and the Mp3 icon, and "scan.PNG" gives the picture icon. "report.PDF" and "notes.docx"
		/// (which yields "docx") fall through to the default icon.
		/// </summary>
		private int GetExpansionFileImage(string fileName)
		{
			int MP3Image = Resource.Drawable.Mp3;
			int XlsImage = Resource.Drawable.Excel;
			int DefaultFileImage = Resource.Drawable.Default;
			int Pdf = Resource.Drawable.Pdf;
			int Jpeg = Resource.Drawable.Picture;
			int Txt = Resource.Drawable.Txt;
			int Video = Resource.Drawable.Video;
			int Doc = Resource.Drawable.Word;

			string lastFourChars = string.Empty;

			// Names of four characters or fewer, such as ".mp3" on its own, skip matching and get
			// the default icon.
			if (!string.IsNullOrEmpty(fileName) && fileName.Length > 4)
			{
				lastFourChars = fileName.Substring(fileName.Length - 4);

				if (lastFourChars == ".mp3")
				{
					return MP3Image;
				}
				else
					if (lastFourChars == ".xls")
					{
						return XlsImage;
					}
					else
						if (lastFourChars == ".pdf")
						{
							return Pdf;
						}
						else
							if (lastFourChars == ".jpg" || lastFourChars == ".png" || lastFourChars == ".PNG" || lastFourChars == ".JPG")
							{
								return Jpeg;
							}
							else
								if (lastFourChars == ".txt")
								{
									return Txt;
								}
								else
									if (lastFourChars == ".mp4")
									{
										return Video;
									}
									else
										if (lastFourChars == ".doc")
										{
											return Doc;
										}
			}

			return DefaultFileImage;
		}
	}
}
