namespace Rennobex.Droid
{
    /// <summary>
    /// Экран, который показывает результат поиска SearchDialog.
    /// </summary>
    public interface ISearchResultPresenter
    {
        void PresentSearchResult();

        /// <summary>
        /// Implementations may leave this empty, as the phone map does.
        /// </summary>
        void SearchFinished();

        void NetworkUnavailable();
    }
}
