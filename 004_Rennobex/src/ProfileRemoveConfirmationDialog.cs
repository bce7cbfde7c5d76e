/*
 * Asks for a confirmation code to remove either the user's own profile (when no family member is
 * given) or a family member's profile. The buttons are built with null handlers and rewired in
 * OnStart to the view's own click handlers, so a tap no longer closes the dialog by itself.
 * Because of that, the dialog stays open on an empty code or a rejected request. Only an Accepted
 * response runs the completion action, dismisses the dialog and raises OnUserProfileRemoved, in
 * that order.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Droid.Core;
using System;
using Android.Views;

namespace Rennobex.Droid
{
    public class ProfileRemoveConfirmationDialog : DialogFragment
    {
        Activity _context;

        /// <summary>
        /// Null selects removal of the signed-in user's own profile instead of a family member's.
        /// </summary>
        FamilyItem _familyMember;

        Action _completeAction;

        EditText _confirmationCodeText;

        AlertDialog _dialog;

        public ProfileRemoveConfirmationDialog(Activity activity, FamilyItem familyMember, Action completeAction)
        {
            _context = activity;
            _familyMember = familyMember;

            _completeAction = completeAction;
        }

        public event EventHandler OnUserProfileRemoved;

        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this.Activity);

            View v = this.Activity.LayoutInflater.Inflate(Resource.Layout.ProfileRemoveConfirmation, null);

            _confirmationCodeText = v.FindViewById<EditText>(Resource.Id.RegistrationEditTextConfirmCode);

            // AlertDialog buttons set through the builder dismiss the dialog after any click; the
            // real handlers are attached in OnStart instead.
            builder.SetView(v)
				.SetNegativeButton(this.GetString(Core.LocalizationConst.Resource.ButtonCancel), (EventHandler<DialogClickEventArgs>)null)
				.SetPositiveButton(this.GetString(Core.LocalizationConst.Resource.ButtonYes), (EventHandler<DialogClickEventArgs>)null);

            _dialog = builder.Create();

            return _dialog;
        }

        /// <summary>
        /// base.OnStart shows the dialog, so the buttons exist here. OnStart can run more than
        /// once, and removing each handler before adding it keeps exactly one subscription per
        /// button.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            _dialog.GetButton((int)DialogButtonType.Negative).Click -= DoCancel;
            _dialog.GetButton((int)DialogButtonType.Positive).Click -= DoOk;
            _dialog.GetButton((int)DialogButtonType.Negative).Click += DoCancel;
            _dialog.GetButton((int)DialogButtonType.Positive).Click += DoOk;
        }

        /// <summary>
        /// Because the button's click handler was replaced, closing has to be done here explicitly.
        /// </summary>
        public void DoCancel(object sender, EventArgs e)
        {
            _dialog.Dismiss();
        }

        /// <summary>
        /// An empty code shows a localized error and keeps the dialog open. Otherwise the confirm
        /// call depends on whether a family member was given, and any status other than Accepted
        /// shows the manager's exception message.
        /// </summary>
        public async void DoOk(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_confirmationCodeText.Text))
            {
                var httpCode = _familyMember == null
                    ? await FamilyManager.RemoveUserProfileConfirm(_confirmationCodeText.Text)
                    : await FamilyManager.RemoveFamilyMemberConfirm(_familyMember, _confirmationCodeText.Text);
                if (httpCode == System.Net.HttpStatusCode.Accepted)
                {
                    if (_completeAction != null)
                    {
                        _completeAction();
                    }

                    // The completion action runs before the dialog closes, and the event is raised
                    // after it.
                    _dialog.Dismiss();

                    if (OnUserProfileRemoved != null)
                    {
                        OnUserProfileRemoved(this, new EventArgs());
                    }
                }
                else
                {
                    StaticData.ShowMessage(_context, FamilyManager.MessageException.Message, false);
                }
            }
            else
            {
                StaticData.ShowMessage(_context, this.GetString(Core.LocalizationConst.Resource.ProfileRemoveConfirmationError), true);
            }
        }
    }
}
