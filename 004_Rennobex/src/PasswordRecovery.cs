/*
 * Recovers a password in two steps on one activity: a code is requested for the login, then the
 * layout is swapped for a form that sends the code with a new password. Only an Accepted status
 * moves on, and failures are reported through the ShowMessageFail callback passed to each API
 * call. On success the login and new password are stored in settings and the activity finishes.
 */
using System;
using System.Net;

using Android.App;
using Android.OS;
using Android.Widget;

using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
	/// <summary>
	/// Восстановление пароля: запрос кода по логину, затем код и новый пароль.
	/// </summary>
	[Activity (Theme = "@style/ThemeWhiteSupportActionBar")]
	public class PasswordRecovery : BaseSupportFragmentActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			this.SetContentView (Resource.Layout.PasswordRecovery);
			if (SupportActionBar != null)
			{
				SupportActionBar.Title = this.GetString (Resource.String.PasswordRecovery);
			}

			var txtLogin = FindViewById<EditText> (Resource.Id.editTextPhoneNumber);
			// Prefills the login saved in settings; the cast gives null when the setting is
			// missing or not a string.
			txtLogin.Text = SettingsDataContext.Sdc ["Login"] as string;

			var btnGetCode = FindViewById<Button> (Resource.Id.buttonForgotPassword);
			btnGetCode.Click += async (sender, e) =>
			{
				if (string.IsNullOrEmpty (txtLogin.Text))
				{
					StaticData.ShowMessage (this, GetString (Resource.String.FillAllFields));
					return;
				}

				// The button stays disabled for the length of the request, so repeated taps cannot
				// send several requests.
				btnGetCode.Enabled = false;
				var httpStatus = await ApiHelper.TalkerApi.ForgotPassword (txtLogin.Text, ShowMessageFail);
				btnGetCode.Enabled = true;

				if (httpStatus == HttpStatusCode.Accepted)
				{
					ShowConfirmation (txtLogin.Text);
				}
			};
		}

		/// <summary>
		/// Код подтверждения и новый пароль.
		/// </summary>
		private void ShowConfirmation (string login)
		{
			// Replaces the whole layout, so the views of the first step are gone; the login comes
			// in through the parameter.
			this.SetContentView (Resource.Layout.ForgotPassword);

			var txtCode = FindViewById<EditText> (Resource.Id.editTextConfirmCode);
			var txtNewPassword = FindViewById<EditText> (Resource.Id.editTextNewPassword);
			var txtConfirmPassword = FindViewById<EditText> (Resource.Id.editTextConfirmPassword);

			var btnChange = FindViewById<Button> (Resource.Id.buttonChangePassword);
			btnChange.Click += async (sender, e) =>
			{
				if (string.IsNullOrEmpty (txtCode.Text) || string.IsNullOrEmpty (txtNewPassword.Text))
				{
					StaticData.ShowMessage (this, GetString (Resource.String.FillAllFields));
					return;
				}

				// Reached only with a code and a new password; an empty confirmation also stops
				// here, since it differs from the non-empty new password.
				if (txtNewPassword.Text != txtConfirmPassword.Text)
				{
					StaticData.ShowMessage (this, GetString (Resource.String.PasswordsNotEqual));
					return;
				}

				btnChange.Enabled = false;
				var httpStatus = await ApiHelper.TalkerApi.ForgotPasswordConfirm (login, txtCode.Text, txtNewPassword.Text, ShowMessageFail);
				btnChange.Enabled = true;

				if (httpStatus == HttpStatusCode.Accepted)
				{
					SettingsDataContext.SetString ("Login", login);
					SettingsDataContext.SetString ("Password", txtNewPassword.Text);
					StaticData.ShowMessage (this, GetString (Resource.String.PasswordChangedSuccess), true);
					Finish ();
				}
			};
		}
	}
}
