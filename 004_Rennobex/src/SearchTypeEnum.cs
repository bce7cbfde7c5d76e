namespace Rennobex.Droid
{
    /// <summary>
    /// Вид последнего поиска клиник (SearchDialog.SearchType).
    /// </summary>
    public enum SearchTypeEnum
    {
        /// <summary>
        /// Простой поиск по категории (специальность, клиника).
        /// </summary>
        Category,

        /// <summary>
        /// Поиск с параметрами из диалога поиска.
        /// </summary>
        WithParameters
    }
}
