/*
 * Declares the longitude and latitude limits for Mercator work in the partial ProjectionEngine
 * class, each minimum being the negated maximum.
 */
using NorreRia.Any;

namespace NorreRia.GIS
{
    /// <summary>
    /// Проектор.
    /// Вычисления расстояний, скоростей и углов.
    /// </summary>
    public partial class ProjectionEngine
    {
        #region Constants

        protected const double MaxMercatorLon = 180d;
        protected const double MinMercatorLon = -MaxMercatorLon;
        protected const double MaxMercatorLat = 85.0511287798064d;
        protected const double MinMercatorLat = -MaxMercatorLat;

        #endregion Constants
    }
}
