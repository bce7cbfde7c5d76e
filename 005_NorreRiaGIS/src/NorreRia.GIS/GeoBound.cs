/*
 * Axis-aligned longitude/latitude rectangle stored as two mutable GeoPoint corners, with edge
 * properties that read and write those corners directly. Emptiness drives the tests: a bound whose
 * right edge is not east of its left, or whose top is not north of its bottom, is empty. Every
 * overlap and containment test then answers false. The default constructor and a disjoint
 * Intersect both produce such an inverted bound. Edge setters clamp through GeoPoint's setters,
 * while the constructors store coordinates as given.
 */
using System;
using System.Linq;

namespace NorreRia.GIS
{
    /// <summary>
    /// Область (Bound)
    /// </summary>
    public class GeoBound
    {
        #region [Константы]

        /// <summary>
        /// These limits match GeoPoint's clamping limits.
        /// </summary>
        private const float maxLat = 89.999f;
        private const float maxLon = 180f;

        #endregion

        #region [Члены класса]

        /// <summary>
        /// The edge properties write into these objects, so anyone holding a corner from LeftBottom
        /// or RightTop sees the change.
        /// </summary>
        private GeoPoint _leftBottom;
        private GeoPoint _rightTop;

        #endregion

        #region [Конструкторы]

        /// <summary>
        /// Создает пустой Bound
        /// </summary>
        public GeoBound()
        {
            // Left at +180 with right at −180, and bottom above top, makes IsEmpty true. Taking
            // minima and maxima of points against these edges then grows a real bound.
            _leftBottom = new GeoPoint(maxLon, maxLat);
            _rightTop = new GeoPoint(-180f, -maxLat);
        }

        /// <summary>
        /// Создает Bound из заданных координат
        /// </summary>
        public GeoBound(float leftLongitude, float bottomLatitude, float rightLongitude, float topLatitude)
        {
            // No ordering or range check is made. Swapped edges give an empty bound, and values
            // are not clamped.
            _leftBottom = new GeoPoint(leftLongitude, bottomLatitude);
            _rightTop = new GeoPoint(rightLongitude, topLatitude);
        }

        #endregion

        #region [Свойства]

        /// <summary>
        /// Координаты левого нижнего угла.
        /// </summary>
        public GeoPoint LeftBottom
        {
            get 
            {
                // Returns the stored corner itself, so changing its coordinates changes this
                // bound.
                return _leftBottom;
            }
            set 
            {
                _leftBottom = value;
            }
        }

        /// <summary>
        /// Координаты правого верхнего угла.
        /// </summary>
        public GeoPoint RightTop
        {
            get 
            {
                return _rightTop;
            }
            set 
            {
                _rightTop = value;
            }
        }

        /// <summary>
        /// Координаты левой линии.
        /// </summary>
        public float LeftLongitude
        {
            get
            {
                return _leftBottom.Longitude;
            }
            set 
            {
                // Goes through GeoPoint.Longitude, so values beyond ±180 are clamped. The latitude
                // setters likewise clamp to ±89.999.
                _leftBottom.Longitude = value;
            }
        }

        /// <summary>
        /// Координаты нижней линии.
        /// </summary>
        public float BottomLatitude
        {
            get 
            {
                return _leftBottom.Latitude;
            }
            set 
            {
                _leftBottom.Latitude = value;
            }
        }

        /// <summary>
        /// Координаты правой линии.
        /// </summary>
        public float RightLongitude
        {
            get 
            {
                return _rightTop.Longitude;
            }
            set 
            {
                _rightTop.Longitude = value;
            }
        }

        /// <summary>
        /// Координаты верхней линии.
        /// </summary>
        public float TopLatitude
        {
            get 
            {
                return _rightTop.Latitude;
            }
            set 
            {
                _rightTop.Latitude = value;
            }
        }

        #endregion

        #region [События]

        /// <summary>
        /// Событие после изменения точно привязки
        /// </summary>
        public event EventHandler BoundChanged;

        /// <summary>
        /// Вызов события после при изменении точно привязки
        /// </summary>
        public void OnChangeBound()
        {
            // Only this method raises BoundChanged; the setters in this class do not, so code
            // changing the bound must call it. The event args are null.
            if (BoundChanged != null)
                BoundChanged(this, null);
        }

        #endregion

        #region [Вычисляемые свойства]

        /// <summary>
        /// Длина.
        /// </summary>
        public float Width
        {
            get 
            {
                // Math.Abs keeps Width and Height positive even for an inverted bound, so test
                // IsEmpty, not Width, for emptiness.
                return Math.Abs(RightLongitude - LeftLongitude);
            }
        }

        /// <summary>
        /// Высота.
        /// </summary>
        public float Height
        {
            get 
            {
                return Math.Abs(TopLatitude - BottomLatitude);
            }
        }

        /// <summary>
        /// Верхний левый угол.
        /// </summary>
        public GeoPoint TopLeft
        {
            get 
            {
                // Built fresh on each read, so changes to the returned point do not reach the
                // bound.
                return new GeoPoint(LeftLongitude, TopLatitude);
            }
        }
        
        /// <summary>
        /// Является ли область пустой
        /// </summary>
        public bool IsEmpty
        {
            get 
            {
                // Equal edges count as empty, so a single-point or zero-width bound is empty, and
                // InRect and IntersectsWith return false for it.
                return ((RightLongitude <= LeftLongitude) || (TopLatitude <= BottomLatitude));
            }
        }

        #endregion

        #region [Методы]

        #region [Инетрсекция областей]

        /// <summary>
        /// Пересекается ли данная область с другой
        /// </summary>
        public bool IntersectsWith(GeoBound bound)
        {
            if( IsEmpty || bound.IsEmpty )
            {
                return false;
            }

            // Edges are inclusive, so bounds that only touch intersect. Example: [0,1]×[0,1] and
            // [1,2]×[0,1] share longitude 1 and return true.
            return ((LeftLongitude <= bound.RightLongitude)
                    && (RightLongitude >= bound.LeftLongitude)
                    && (BottomLatitude <= bound.TopLatitude)
                    && (TopLatitude >= bound.BottomLatitude));
        }

        /// <summary>
        /// Пересекается ли данная область с другой
        /// </summary>
        /// <returns>Возвращает true, если прямоугольники пересекаются</returns>
        public bool IntersectsWith(float leftLongitude, float rightLongitude, float topLatitude, float bottomLatitude)
        {
            // Parameter order is left, right, top, bottom, unlike the constructor's left, bottom,
            // right, top. The passed rectangle gets the same emptiness test.
            if (IsEmpty || rightLongitude <= leftLongitude || topLatitude <= bottomLatitude)
            {
                return false;
            }

            return ((LeftLongitude <= rightLongitude)
                     && (RightLongitude >= leftLongitude)
                     && (BottomLatitude <= topLatitude)
                     && (TopLatitude >= bottomLatitude));
        }

        /// <summary>
        /// Принадлежит ли точка данной области
        /// </summary>
        public bool InRect(GeoPoint point)
        {
            if (IsEmpty)
                return false;

            // Points on the border count as inside.
            return (LeftLongitude <= point.Longitude)
                   && (RightLongitude >= point.Longitude)
                   && (BottomLatitude <= point.Latitude)
                   && (TopLatitude >= point.Latitude);
        }

        /// <summary>
        /// Возвращает область, полученную в результате накладывания указанных отраниченных
        /// прямоугольников
        /// </summary>
        public GeoBound Intersect(GeoBound bound)
        {
            if (IsEmpty || bound.IsEmpty)
            {
                return new GeoBound();
            }

            // Takes the larger left and bottom and the smaller right and top. Disjoint inputs give
            // an inverted, empty result; for example, longitudes [0,1] and [2,3] give left 2 and
            // right 1.
            return new GeoBound(Math.Max(bound.LeftLongitude, LeftLongitude),
                                Math.Max(bound.BottomLatitude, BottomLatitude),
                                Math.Min(bound.RightLongitude, RightLongitude),
                                Math.Min(bound.TopLatitude, TopLatitude));
        }

        #endregion
        
        #endregion

    }
}
