namespace Rennobex.Droid
{
    using Android.Views;

    /// <summary>
    /// Меню вкладки, которое показывает TabActivityBase.
    /// </summary>
    public interface IOptionsMenuPreparation
    {
        void CreateOptionsMenu(IMenu menu);

        void PrepareOptionsMenu(IMenu menu);

        /// <summary>
        /// Returns true when the item was handled.
        /// </summary>
        bool OptionsItemSelected(IMenuItem item);
    }
}
