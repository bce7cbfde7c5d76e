/*
 * Signs the user in with a login and password, prefilled from stored settings and saved again
 * before each attempt. An accepted login stores the token, registers for push messages and leaves
 * the screen. Any other result asks whether a captcha is needed; if so, a dialog collects it and
 * reruns Login with the captcha id and text. The menu opens password recovery or registration.
 */
using System;
using System.Net;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using Gcm.Client;

using HockeyApp;

using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.DataAccessLayer;
using Android.Support.V7.App;

namespace Rennobex.Droid
{
	[Activity (Theme = "@style/ThemeWhiteSupportActionBar")]			
	public class SignInActivity : BaseSupportFragmentActivity
	{
		private EditText txtLogin;
		private EditText txtPassword;
		private Button btnSignin;

        protected override void OnCreate (Bundle bundle)
        {
		    base.OnCreate (bundle);

		    this.SetContentView(Resource.Layout.SigninCustom);

			// Keeps the keyboard hidden on start and resizes the layout when it appears.
			this.Window.SetSoftInputMode(SoftInput.StateHidden | SoftInput.AdjustResize);

			txtLogin = FindViewById<EditText>(Resource.Id.edtTxt_Login);
			txtPassword = FindViewById<EditText>(Resource.Id.edtTxt_Password);
			btnSignin = FindViewById<Button>(Resource.Id.btn_SignIn);

            // Stored values are used only when present, so on a first start both fields stay
            // empty.
            object tmpLogin = SettingsDataContext.Sdc ["Login"];
            if (tmpLogin != null) {
                txtLogin.Text = tmpLogin.ToString();
            }

            object tmpPassword = SettingsDataContext.Sdc ["Password"];
            if (tmpPassword != null) {
                txtPassword.Text = tmpPassword.ToString();
            }
					
            btnSignin.Click += btnSignin_Click;

			if (SupportActionBar != null)
			{
				SupportActionBar.Title = this.GetString (Resource.String.signin_header_text);
			}
        }

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			this.MenuInflater.Inflate (Resource.Menu.Actionbar, menu);
			return base.OnCreateOptionsMenu (menu);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Resource.Id.Recovery://Password recovery
					this.StartActivity (typeof(PasswordRecovery));
					return true;
				case Resource.Id.SignUp:
					this.StartActivity (typeof(RegistrationActivity));
					return true;
			}

			return base.OnOptionsItemSelected (item);
		}

        private void btnSignin_Click (object sender, EventArgs e)
		{			
			Login();
		}
						     
		private async void Login(string captchaId = "", string captchaText = "")
		{
			// Nothing happens unless both fields are non-empty, and no message is shown for a
			// missing one.
			if (!string.IsNullOrEmpty(txtLogin.Text) && !string.IsNullOrEmpty(txtPassword.Text))
			{
                SettingsDataContext.SetString("Login", txtLogin.Text);
                SettingsDataContext.SetString("Password", txtPassword.Text);
				
                // Disabled during the request so a second login cannot start while one is in
                // flight; re-enabled after either outcome.
                btnSignin.Enabled = false;

				var httpStatus = await ApiHelper.TalkerApi.Login (txtLogin.Text, txtPassword.Text,
					captchaId, captchaText, ShowMessageFail);

				// Only HTTP 202 Accepted counts as success.
				if (httpStatus == HttpStatusCode.Accepted)
				{
                    SettingsDataContext.SetString("Token", ApiHelper.Token);

					GcmService.Register(this);

					StaticData.ShowMessage(this, GetString(Resource.String.signin_success), true);

					OnBackPressed();
				}
				else
				{
					// A null or empty captcha answer shows no dialog, leaving the user to try
					// again.
					var captchaInfo = await new ManagerCaptcha().CaptchaNeed();
					if (!string.IsNullOrEmpty (captchaInfo))
					{
						var enterCaptchaDialog = new EnterCaptchaDialog (this, captchaInfo, CaptchaEnteredAction);
						enterCaptchaDialog.Show (FragmentManager, "dialog_enter_captcha");
					}
				}

				btnSignin.Enabled = true;
			}
		}

		private void CaptchaEnteredAction(string captchaId, string captchaText)
		{
			// Runs the whole login again with the entered captcha values, reading the text fields
			// as they are at that moment.
			Login(captchaId, captchaText);
		}
    }
}
