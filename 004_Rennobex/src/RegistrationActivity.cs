/*
 * Registers a new client, then switches the same activity to an activation form for the code sent
 * after registration. The activation form can also be opened from the action bar menu for an
 * earlier registration, prefilled with the saved login. After a successful activation the login,
 * and the password when known, are saved to settings and the activity finishes.
 */
using System;
using System.Net;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
	/// <summary>
	/// Регистрация нового клиента и активация учётной записи кодом.
	/// </summary>
	[Activity (Theme = "@style/ThemeWhiteSupportActionBar")]
	public class RegistrationActivity : BaseSupportFragmentActivity
	{
		/// <summary>
		/// The password typed at registration, kept until activation so it can be saved with the
		/// login; it is null when activation was opened from the menu without registering here.
		/// </summary>
		private string _password;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			this.SetContentView (Resource.Layout.Registation);
			SetHeader (Resource.String.Registration);

			var btnRegistrate = FindViewById<Button> (Resource.Id.buttonRegistrate);
			btnRegistrate.Click += async (sender, e) =>
			{
				var lastName = FindViewById<EditText> (Resource.Id.editTextRegSurname).Text;
				var firstName = FindViewById<EditText> (Resource.Id.editTextRegName).Text;
				var middleName = FindViewById<EditText> (Resource.Id.editTextRegMidname).Text;
				var phone = FindViewById<EditText> (Resource.Id.editTextRegPhone).Text;
				var email = FindViewById<EditText> (Resource.Id.editTextRegEmail).Text;
				var password = FindViewById<EditText> (Resource.Id.editTextRegPassword).Text;

				// The middle name is the only optional field; any other empty field stops the
				// request with one message.
				if (string.IsNullOrEmpty (lastName) || string.IsNullOrEmpty (firstName) || string.IsNullOrEmpty (phone)
					|| string.IsNullOrEmpty (email) || string.IsNullOrEmpty (password))
				{
					StaticData.ShowMessage (this, GetString (Resource.String.FillAllFields));
					return;
				}

				btnRegistrate.Enabled = false;
				var httpStatus = await ApiHelper.TalkerApi.Registrate (phone, email, password, lastName, firstName, middleName, ShowMessageFail);
				btnRegistrate.Enabled = true;

				if (httpStatus == HttpStatusCode.Accepted)
				{
					_password = password;
					// The phone number serves as the login on the activation form.
					ShowActivation (phone);
				}
			};
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			this.MenuInflater.Inflate (Resource.Menu.ActionBarRegister, menu);
			return base.OnCreateOptionsMenu (menu);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			if (item.ItemId == Resource.Id.menuItemAccountActivation)
			{
				ShowActivation (SettingsDataContext.Sdc ["Login"] as string);
				return true;
			}

			return base.OnOptionsItemSelected (item);
		}

		/// <summary>
		/// Ввод кода активации, пришедшего после регистрации.
		/// </summary>
		private void ShowActivation (string login)
		{
			// Replaces the registration layout, whose fields are then no longer reachable by
			// FindViewById.
			this.SetContentView (Resource.Layout.Activation);
			SetHeader (Resource.String.Activation);

			var txtLogin = FindViewById<EditText> (Resource.Id.editTextActPhone);
			var txtCode = FindViewById<EditText> (Resource.Id.editTextActCode);
			// The login field stays editable; activation sends whatever it holds, and that value
			// is the login saved on success.
			txtLogin.Text = login;

			var btnActivate = FindViewById<Button> (Resource.Id.buttonActivate);
			btnActivate.Click += async (sender, e) =>
			{
				if (string.IsNullOrEmpty (txtCode.Text))
				{
					StaticData.ShowMessage (this, GetString (Resource.String.CodeIsNotEntered));
					return;
				}

				btnActivate.Enabled = false;
				var httpStatus = await ApiHelper.TalkerApi.Activate (txtLogin.Text, txtCode.Text, ShowMessageFail);
				btnActivate.Enabled = true;

				if (httpStatus == HttpStatusCode.Accepted)
				{
					SettingsDataContext.SetString ("Login", txtLogin.Text);
					if (_password != null)
					{
						SettingsDataContext.SetString ("Password", _password);
					}

					StaticData.ShowMessage (this, GetString (Resource.String.RegistratedSuccess), true);
					Finish ();
				}
			};
		}

		private void SetHeader (int titleRes)
		{
			if (SupportActionBar != null)
			{
				SupportActionBar.Title = this.GetString (titleRes);
			}
		}
	}
}
