namespace Rennobex.Droid
{
    /// <summary>
    /// Вкладки поиска на карте: когда экран показан, карта один раз приближается к текущему городу (ApiHelper.Latitude/Longitude).
    /// </summary>
    public class LocationTabActivity : TabActivityBase
    {
        protected override void OnPostResume()
        {
            base.OnPostResume();
            // The callback is taken and cleared before it runs, so it runs at most once. A
            // callback set while it runs is kept for the next resume.
            var firstZoom = RennobexApplication.FirstZoom;
            RennobexApplication.FirstZoom = null;
            if (firstZoom != null)
            {
                firstZoom();
            }
        }
    }
}
