/*
 * Runs the owning SearchDialog's search when the keyboard's Search action fires in the surname
 * field.
 */
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Rennobex.Droid
{
    /// <summary>
    /// Поиск по нажатию "Найти" на клавиатуре в поле фамилии врача.
    /// </summary>
    public class EditorSearchSurnameListener : Java.Lang.Object, TextView.IOnEditorActionListener
    {
        private readonly SearchDialog _owner;

        public EditorSearchSurnameListener(SearchDialog owner)
        {
            _owner = owner;
        }

        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            // Other actions return false so the text view handles them as usual; returning true
            // marks Search as consumed.
            if (actionId != ImeAction.Search)
            {
                return false;
            }

            // A keyboard action has no click event to pass on, so the event args are null.
            _owner.DoSearch(v, null);
            return true;
        }
    }
}
