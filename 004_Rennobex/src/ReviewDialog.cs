/*
 * Review dialog whose OK action sends the rating bar's progress value and the entered text to the
 * review manager; an Accepted status runs the reload action supplied by the caller, and any other
 * status shows a localized technical error. Layout, fields and button handling come from
 * ReviewMessageDialogAbstract.
 */
using System;
using System.Text;
using Android.App;
using Rennobex.Core.BusinessLayer.Managers;

namespace Rennobex.Droid
{
    public class ReviewDialog : ReviewMessageDialogAbstract
    {
        ManagerReview _manager;

        public ReviewDialog(Activity context, ManagerReview manager, Android.Widget.Button buttonToDisable, Action reload) : base(context, buttonToDisable, reload)
        {
            _manager = manager;
        }

        protected async override void OkAction()
        {
            // Progress is the bar's raw progress value rather than its Rating property.
            var httpCode = await _manager.AddReview(_ratingBar.Progress, _editText.Text);
            if (httpCode == System.Net.HttpStatusCode.Accepted)
            {
                if (_reloadAction != null)
                {
                    _reloadAction();
                }
            }
            else
            {
                StaticData.ShowMessage(_context, this.GetString(Core.LocalizationConst.Resource.MessageAddReviewTechError), false);
            }
        }
    }
}
