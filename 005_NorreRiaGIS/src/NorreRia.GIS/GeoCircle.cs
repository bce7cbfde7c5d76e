/*
 * Approximates a circle around a center by the points due north, east, south and west at the given
 * distance, and the rectangle through them. The distance is in the meters that
 * ProjectionEngine.CalcDistance returns. Everything is computed once in the constructor and
 * exposed read-only.
 */
namespace NorreRia.GIS
{
    /// <summary>
    /// Примитив - круг
    /// </summary>
    public class GeoCircle : GeoEntity
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="center">Центр круга</param>
        /// <param name="distance">Радиус круга</param>
        public GeoCircle(GeoPoint center, float distance)
        {
            _center = center;
            _top = ProjectionEngine.GetGeoPointFromDistance(center.Longitude, center.Latitude, 0, distance);
            _right = ProjectionEngine.GetGeoPointFromDistance(center.Longitude, center.Latitude, 90, distance);
            _bottom = ProjectionEngine.GetGeoPointFromDistance(center.Longitude, center.Latitude, 180, distance);
            _left = ProjectionEngine.GetGeoPointFromDistance(center.Longitude, center.Latitude, 270, distance);
            _bound = new GeoBound(_left.Longitude, _bottom.Latitude, _right.Longitude, _top.Latitude);

            GeoPoint a = new GeoPoint(_center.Longitude, _bound.LeftBottom.Latitude);
            GeoPoint b = new GeoPoint(_center.Longitude, _bound.RightTop.Latitude);

            // _alfa is half the meridian distance across the bound. Top and bottom each lie
            // distance/degLat degrees from the center, so _alfa comes back near the given
            // distance. For example, 1000 m gives about ±0.00898 degree of latitude and _alfa ≈
            // 1000.
            this._alfa = ProjectionEngine.CalcDistance(a, b) / 2;
        }

        /// <summary>
        /// Центральная точка круга
        /// </summary>
        public GeoPoint Center { get { return _center; } }

        /// <summary>
        /// Минимальный и максимальный углы прямоугольника, который описывает круг
        /// </summary>
        public GeoBound Bound { get { return _bound; } }

        public GeoPoint Top { get { return _top; } }

        public GeoPoint Right { get { return _right; } }

        public GeoPoint Bottom { get { return _bottom; } }

        public GeoPoint Left { get { return _left; } }

        public float Alfa { get { return _alfa; } }

        #region Поля
        private GeoPoint _center;
        private GeoBound _bound;
        private GeoPoint _top;
        private GeoPoint _right;
        private GeoPoint _bottom;
        private GeoPoint _left;
        private float _alfa;

        #endregion
    }
}
