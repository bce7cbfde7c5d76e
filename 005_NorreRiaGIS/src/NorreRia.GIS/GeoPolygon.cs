/*
 * Ordered, growable list of GeoPoint vertices with a lazily computed bounding rectangle. Bound is
 * built on its first read and kept until Add clears it. The list itself is exposed through Points
 * and the indexer without copying.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorreRia.GIS
{
    /// <summary>
    /// Описательный элемент.
    /// Список точек образующих плоскую фигуру.
    /// </summary>
    public class GeoPolygon : GeoEntity
    {
        #region members
        
        private GeoBound _bound;
        private List<GeoPoint> _points;

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор по умолнанию
        /// </summary>
        public GeoPolygon()
        {
            _points = new List<GeoPoint>();
            _bound = null;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public GeoPolygon(GeoPoint[] points)
        {
            // ToList copies the array, so later edits to the array do not reach the polygon,
            // though the GeoPoint objects are shared.
            _points = points.ToList();
            _bound = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Пустая ли фигура.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return _points.Count == 0;
            }
        }

        /// <summary>
        /// Обрасть фигуры.
        /// </summary>
        public GeoBound Bound
        {
            get
            {
                if (_bound == null)
                {
                    // Starts inverted and widens with each point. Example: (10,20) and (30,5) give
                    // left 10, bottom 5, right 30, top 20. No points or a single point leaves it
                    // IsEmpty. The ±90 start values are stored unclamped, while the assignments
                    // below clamp to ±89.999.
                    _bound = new GeoBound(180f, 90f, -180f, -90f);
                    for (int a = 0; a < _points.Count; a++)
                    {
                        var p = _points[a];
                        if (p.Longitude < _bound.LeftLongitude) _bound.LeftLongitude = p.Longitude;
                        if (p.Latitude < _bound.BottomLatitude) _bound.BottomLatitude = p.Latitude;
                        if (p.Longitude > _bound.RightLongitude) _bound.RightLongitude = p.Longitude;
                        if (p.Latitude > _bound.TopLatitude) _bound.TopLatitude = p.Latitude;
                    }
                }

                // Only Add clears the cache; edits through Points or to the points themselves
                // leave the old bound in place.
                return _bound;
            }
        }

        /// <summary>
        /// Список точек.
        /// </summary>
        public List<GeoPoint> Points
        {
            get { return _points; }
        }

        /// <summary>
        /// Количество точек.
        /// </summary>
        public int Count
        {
            get { return _points.Count; }
        }

        /// <summary>
        /// Точка по индексу.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public GeoPoint this[int index]
        {
            get
            {
                // Throws ArgumentOutOfRangeException outside 0..Count−1, as the list indexer does.
                return _points[index];
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Добавить точку в список.
        /// </summary>
        /// <param name="point"></param>
        public void Add(GeoPoint point)
        {
            _points.Add(point);
            _bound = null;
        }

        #endregion        
    }
}
