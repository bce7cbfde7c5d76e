/*
 * Longitude/latitude pair in degrees, held as floats. Clamping to ±180 and ±89.999 happens only in
 * the property setters, never in the constructors, so IsEmpty serves as the check for unclamped,
 * NaN or infinite values that came in through a constructor.
 */
using System;
using System.Xml.Serialization;

namespace NorreRia.GIS
{
    /// <summary>
    /// Геодезический примитив
    /// </summary>
    public class GeoPoint : GeoEntity
    {
        #region Constants

        private const float MaxLat = 89.999f;
        private const float MaxLon = 180f;

        #endregion

        #region members

        private float _longitude;
        private float _latitude;

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public GeoPoint() : this(0f, 0f) { }

        /// <summary>
        /// Создает точку из координат
        /// </summary>
        public GeoPoint(float longitude, float latitude)
        {
            _longitude = longitude;
            _latitude = latitude;
        }
        /// <summary>
        /// Double and decimal inputs are narrowed to float, whose spacing near 100 degrees is about
        /// 8e-6.
        /// </summary>
        public GeoPoint(double longitude, double latitude)
        {
            _longitude = (float)longitude;
            _latitude = (float)latitude;
        }
        public GeoPoint(decimal longitude, decimal latitude)
        {
            _longitude = (float)longitude;
            _latitude = (float)latitude;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Пустая ли точка.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                // A default (0,0) point is not empty, while latitude ±90 is, since the limit is
                // 89.999.
                return float.IsNaN(_longitude) || float.IsNaN(_latitude) ||
                       float.IsInfinity(_longitude) || float.IsInfinity(_latitude) ||
                       _longitude < -MaxLon || _longitude > MaxLon ||
                       _latitude < -MaxLat || _latitude > MaxLat;
            }
        }

        /// <summary>
        /// Равны ли 2 точки.
        /// </summary>
        public bool Equals(GeoPoint p)
        {
            // The 1e-12 tolerance is below float spacing for almost any coordinate (about 3.8e-6
            // near 45 degrees), so this acts as exact equality. It overloads rather than overrides
            // object.Equals, so == and collection lookups still compare references.
            if (p != null)
                return (Math.Abs(p.Longitude - _longitude) < 0.000000000001f && Math.Abs(p.Latitude - _latitude) < 0.000000000001f);

            return false;
        }

        /// <summary>
        /// Долгота в градусах.
        /// </summary>
        public float Longitude
        {
            get
            {
                return _longitude;
            }

            set
            {
                // Out-of-range values are clamped, not rejected; assigning 200 stores 180.
                if (value < -MaxLon)
                    _longitude = -MaxLon;
                else
                    if (value > MaxLon)
                        _longitude = MaxLon;
                    else
                        _longitude = value;
            }
        }

        /// <summary>
        /// Широта в градусах.
        /// </summary>
        public float Latitude
        {
            get
            {
                return _latitude;
            }

            set
            {
                if (value < -MaxLat)
                    _latitude = -MaxLat;
                else
                    if (value > MaxLat)
                        _latitude = MaxLat;
                    else
                        _latitude = value;
            }
        }

        #endregion        

        #region Методы

        /// <summary>
        /// Copy this instance object
        /// </summary>
        public GeoPoint Clone()
        {
            // Copies the raw coordinates only, so Tag is not carried over.
            return new GeoPoint(_longitude, _latitude);
        }

        #endregion
    }
}
