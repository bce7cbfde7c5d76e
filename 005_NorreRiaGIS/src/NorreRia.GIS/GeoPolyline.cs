namespace NorreRia.GIS
{
    /// <summary>
    /// Описательный элемент.
    /// Список точек образующих ломанную линию.
    /// </summary>
    public class GeoPolyline : GeoPolygon
    {
        #region members

        private float _thickness;

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор
        /// </summary>
        public GeoPolyline(GeoPoint[] points, float thickness)
            : base(points)
        {
            // Thickness is fixed here, and the class adds no setter. Points are stored as in
            // GeoPolygon, whose Bound and Count apply unchanged.
            _thickness = thickness;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Толшина линии.
        /// </summary>
        public float Thickness
        {
            get
            {
                return _thickness;
            }
        }

        #endregion
    }
}
