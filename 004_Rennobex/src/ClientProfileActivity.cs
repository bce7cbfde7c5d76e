/*
 * Client profile screen that swaps between three layouts within one activity: the profile with its
 * family list, the profile editor (for the user's own data or a new child), and the password form.
 * SetLayout records the current layout, and both the options menu and Back branch on it; Back
 * returns to the profile from either of the other layouts. Edits, photo uploads and removals go
 * through the managers and count only HttpStatusCode.Accepted as success. After a successful edit
 * of the user's own data or photo, the static User is reloaded before the profile is redrawn.
 * Sign-out clears the token and the user, then closes the activity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
	/// <summary>
	/// Профиль клиента: данные и фото, смена пароля, выход, список семьи.
	/// </summary>
	[Activity (Theme = "@style/ThemeWhiteSupportActionBar")]
	public class ClientProfileActivity : BaseSupportFragmentActivity
	{
		/// <summary>
		/// Request code that OnActivityResult matches to recognise the photo picker's result.
		/// </summary>
		private const int _photoSelectRequestCode = 0;

		/// <summary>
		/// Вошедший клиент; null, пока вход не выполнен.
		/// </summary>
		public static ModelClient User { get; set; }

		/// <summary>
		/// Layout id last passed to SetLayout; the menu and the Back handling both branch on it.
		/// </summary>
		private int _layout;
		/// <summary>
		/// True while the editor is adding a child; in that case no editor menu is inflated.
		/// </summary>
		private bool _editingChild;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			ShowProfile ();
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			// The profile layout gets the profile menu and the editor for the user's own data gets
			// the edit menu; the child editor and the password form get none.
			if (_layout == Resource.Layout.ClientProfile)
			{
				this.MenuInflater.Inflate (Resource.Menu.ActionBarProfile, menu);
			}
			else if (_layout == Resource.Layout.ProfileEditor && !_editingChild)
			{
				this.MenuInflater.Inflate (Resource.Menu.ActionBarEditProfile, menu);
			}

			return base.OnCreateOptionsMenu (menu);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Resource.Id.menuItemChangePassword:
					ShowChangePassword ();
					return true;
				case Resource.Id.menuItemRemoveProfile:
					// A null member means removing the whole profile, which ends in sign-out.
					RemoveFamilyMember (null);
					return true;
				case Resource.Id.menuItemLogOut:
					SignOut ();
					return true;
				case Resource.Id.menuItemChangePhoto:
					var intent = new Intent ();
					intent.SetType ("image/*");
					intent.SetAction (Intent.ActionGetContent);
					// Lets any app that returns an image be chosen; the result arrives in
					// OnActivityResult.
					StartActivityForResult (intent, _photoSelectRequestCode);
					return true;
			}

			return base.OnOptionsItemSelected (item);
		}

		public override void OnBackPressed ()
		{
			// From the editor or the password form, Back returns to the profile instead of leaving
			// the activity.
			if (_layout != Resource.Layout.ClientProfile)
			{
				ShowProfile ();
				return;
			}

			base.OnBackPressed ();
		}

		protected override async void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			// Ignores cancelled picks, other request codes, empty results and a missing user; the
			// save below resends the current user's fields.
			if (resultCode != Result.Ok || requestCode != _photoSelectRequestCode || data == null || User == null)
			{
				return;
			}

			var photo = StaticData.GetAndPrepareBitmapForUserProfile (this, data.Data);
			if (photo == null)
			{
				return;
			}

			byte[] imageData;
			using (var stream = new MemoryStream ())
			{
				// The picked photo is re-encoded as JPEG at quality 90 before upload.
				photo.Bitmap.Compress (Bitmap.CompressFormat.Jpeg, 90, stream);
				imageData = stream.ToArray ();
			}

			var imageGuid = await ImageManager.ImageAdd (imageData);
			// The uploaded image id is saved together with the user's current names and Snils,
			// resent unchanged; an empty id or a non-Accepted status shows the save error.
			if (string.IsNullOrEmpty (imageGuid)
				|| await ManagerClient.EditClient (User.ClientFirstName, User.ClientLastName, User.ClientMiddleName, User.Snils, null, imageGuid) != HttpStatusCode.Accepted)
			{
				StaticData.ShowMessage (this, GetString (Resource.String.UnableToSaveProfile));
				return;
			}

			await ReloadUser ();
			ShowProfile ();
		}

		/// <summary>
		/// Данные клиента и список семьи.
		/// </summary>
		private void ShowProfile ()
		{
			// SetContentView replaces all views, so the handlers below attach to freshly inflated
			// views on every call.
			SetLayout (Resource.Layout.ClientProfile, Resource.String.MyProfile);

			if (User != null)
			{
				StaticData.SetProfileImageForUser (User, FindViewById<ImageView> (Resource.Id.imageViewUserPhoto), this);
				FindViewById<TextView> (Resource.Id.textViewProfileName).Text = User.ClientLastName + " " + User.ClientFirstName + " " + User.ClientMiddleName;
				FindViewById<TextView> (Resource.Id.textViewProfileEmail).Text = User.ClientEmail;
			}

			FindViewById<Button> (Resource.Id.buttonProfileEdit).Click += (sender, e) => ShowEditor (false);

			var familyList = FindViewById<ListView> (Resource.Id.listViewFamily);
			familyList.ItemClick += FamilyList_ItemClick;
			// Runs asynchronously; the family list stays empty until FamilyListGet finishes.
			LoadFamily (familyList);
		}

		private async void LoadFamily (ListView familyList)
		{
			await FamilyManager.FamilyListGet ();
			// A null manager list gives an empty adapter; otherwise the adapter gets its own copy
			// of the list.
			var items = FamilyManager.ListFamilyItems != null ? new List<FamilyItem> (FamilyManager.ListFamilyItems) : new List<FamilyItem> ();
			familyList.Adapter = new FamilyListAdapter (this, items, null);
		}

		private void FamilyList_ItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			var member = ((FamilyListAdapter)((ListView)sender).Adapter) [e.Position];
			// The add-entry row opens the child editor; any other row asks for confirmation before
			// removal.
			if (member is FamilyListAdapter.FamilyAddItem)
			{
				ShowEditor (true);
				return;
			}

			new AlertDialog.Builder (this)
				.SetTitle (member.NameFull)
				.SetMessage (GetString (Resource.String.ConfirmDeleteFamilyMember))
				.SetNegativeButton (Resource.String.Cancel, (EventHandler<DialogClickEventArgs>)null)
				.SetPositiveButton (Resource.String.remove_family_member, (s, args) => RemoveFamilyMember (member))
				.Show ();
		}

		/// <summary>
		/// Запрос кода на удаление члена семьи (null - всего профиля), затем ввод кода.
		/// </summary>
		private async void RemoveFamilyMember (FamilyItem member)
		{
			// Removal takes two steps: this request must be accepted before the code dialog opens;
			// on failure, the manager's exception message is shown if there is one.
			if (await FamilyManager.RemoveFamilyMemberRequest (member) != HttpStatusCode.Accepted)
			{
				ShowMessageFail (FamilyManager.MessageException != null ? FamilyManager.MessageException.Message : null);
				return;
			}

			// After the code is confirmed, removing the whole profile signs out, while removing a
			// family member redraws the profile.
			var dialog = new ProfileRemoveConfirmationDialog (this, member, member == null ? (Action)SignOut : ShowProfile);
			dialog.Show (FragmentManager, "dialog_remove_profile");
		}

		/// <summary>
		/// Правка своих данных или новый ребёнок.
		/// </summary>
		private void ShowEditor (bool forChild)
		{
			_editingChild = forChild;
			SetLayout (Resource.Layout.ProfileEditor, forChild ? Resource.String.AddFamilyMember : Resource.String.EditProfile);

			var txtLastName = FindViewById<EditText> (Resource.Id.editTextProfileSurmame);
			var txtFirstName = FindViewById<EditText> (Resource.Id.editTextProfileName);
			var txtMiddleName = FindViewById<EditText> (Resource.Id.editTextProfileMidname);
			var txtSnils = FindViewById<EditText> (Resource.Id.editTextProfileSnils);
			if (!forChild && User != null)
			{
				txtLastName.Text = User.ClientLastName;
				txtFirstName.Text = User.ClientFirstName;
				txtMiddleName.Text = User.ClientMiddleName;
				txtSnils.Text = User.Snils;
			}

			var btnSave = FindViewById<Button> (Resource.Id.buttonProfileSave);
			btnSave.Click += async (sender, e) =>
			{
				// Last and first names are always required; Snils is required only for a child.
				if (string.IsNullOrEmpty (txtLastName.Text) || string.IsNullOrEmpty (txtFirstName.Text) || (forChild && string.IsNullOrEmpty (txtSnils.Text)))
				{
					StaticData.ShowMessage (this, GetString (Resource.String.FillAllFields));
					return;
				}

				// The button stays disabled during the request, so a second tap cannot send it
				// again.
				btnSave.Enabled = false;
				var httpStatus = forChild
					? await FamilyManager.ChildAdd (txtFirstName.Text, txtLastName.Text, txtMiddleName.Text, txtSnils.Text)
					: await ManagerClient.EditClient (txtFirstName.Text, txtLastName.Text, txtMiddleName.Text, txtSnils.Text);
				btnSave.Enabled = true;

				if (httpStatus != HttpStatusCode.Accepted)
				{
					StaticData.ShowMessage (this, GetString (Resource.String.UnableToSaveProfile));
					return;
				}

				if (!forChild)
				{
					// Only an edit of the user's own data refreshes User; a new child appears when
					// ShowProfile reloads the family list.
					await ReloadUser ();
				}

				ShowProfile ();
			};
		}

		private void ShowChangePassword ()
		{
			SetLayout (Resource.Layout.ChangePassword, Resource.String.ChangePassword);

			var txtCurrent = FindViewById<EditText> (Resource.Id.editTextCurPassword);
			var txtNew = FindViewById<EditText> (Resource.Id.editTextNewPassword);
			var txtConfirm = FindViewById<EditText> (Resource.Id.editTextConfirmPassword);

			var btnChange = FindViewById<Button> (Resource.Id.buttonChangePassword);
			btnChange.Click += async (sender, e) =>
			{
				if (string.IsNullOrEmpty (txtCurrent.Text) || string.IsNullOrEmpty (txtNew.Text))
				{
					StaticData.ShowMessage (this, GetString (Resource.String.FillAllFields));
					return;
				}

				if (txtNew.Text != txtConfirm.Text)
				{
					StaticData.ShowMessage (this, GetString (Resource.String.PasswordsNotEqual));
					return;
				}

				btnChange.Enabled = false;
				// ShowMessageFail is passed in to report errors; on a non-Accepted status the form
				// stays open.
				var httpStatus = await ApiHelper.TalkerApi.ChangePassword (txtCurrent.Text, txtNew.Text, txtConfirm.Text, ShowMessageFail);
				btnChange.Enabled = true;

				if (httpStatus == HttpStatusCode.Accepted)
				{
					// The stored password is replaced with the new one only after success.
					SettingsDataContext.SetString ("Password", txtNew.Text);
					StaticData.ShowMessage (this, GetString (Resource.String.PasswordChangedSuccess));
					ShowProfile ();
				}
			};
		}

		private void SetLayout (int layout, int titleRes)
		{
			_layout = layout;
			this.SetContentView (layout);
			// The title is set only when a support action bar exists.
			if (SupportActionBar != null)
			{
				SupportActionBar.Title = this.GetString (titleRes);
			}

			// Makes OnCreateOptionsMenu run again, so the menu matches the new layout.
			InvalidateOptionsMenu ();
		}

		private async Task ReloadUser ()
		{
			var managerClient = new ManagerClient ();
			// User is replaced only when the load is accepted and returns a client; otherwise the
			// old value stays.
			if (await managerClient.LoadData () == HttpStatusCode.Accepted && managerClient.Client != null)
			{
				User = managerClient.Client;
			}
		}

		/// <summary>
		/// Выход: забыть токен и клиента.
		/// </summary>
		private void SignOut ()
		{
			ApiHelper.Token = null;
			// Clears the stored token as well as the one in memory.
			SettingsDataContext.SetString ("Token", null);
			User = null;
			TabActivityBase.IsAutorized = false;
			Finish ();
		}
	}
}
