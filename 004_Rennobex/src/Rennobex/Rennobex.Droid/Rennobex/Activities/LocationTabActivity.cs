namespace Rennobex.Droid
{
    /// <summary>
    /// Вкладки поиска на карте: поиск ведется вокруг текущего города (ApiHelper.Latitude/Longitude).
    /// </summary>
    public class LocationTabActivity : TabActivityBase
    {
    }
}
