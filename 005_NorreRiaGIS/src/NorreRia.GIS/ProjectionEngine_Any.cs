using System;
using NorreRia.Any;

namespace NorreRia.GIS
{
    /// <summary>
    /// Проектор
    /// </summary>
    public partial class ProjectionEngine
    {
        /// <summary>
        /// Вычисляет растояние между двумя точками
        /// </summary>
        /// <param name="point1">первая точка</param>
        /// <param name="point2">вторая точка</param>
        /// <returns>растояние в метрах</returns>
        public static float CalcDistance(GeoPoint point1, GeoPoint point2)
        {
            // This overload takes latitude first, while GeoPoint is built longitude first.
            return CalcDistance( point1.Latitude, point1.Longitude, point2.Latitude, point2.Longitude);
        }

        /// <summary>
        /// Вычисляет растояние между двумя точками
        /// </summary>
        /// <param name="lat1">широта первой точки</param>
        /// <param name="lon1">долгота первой точки</param>
        /// <param name="lat2">широта второй точки</param>
        /// <param name="lon2">долгота второй точки</param>
        /// <returns>растояние в метрах</returns>
        public static float CalcDistance(double lat1, double lon1, double lat2, double lon2)
        {
            // если точки равны
            if (lat1 == lat2 && lon1 == lon2)
            {
                return 0; // возвращаем 0
            }
            
            // преводим градусы в радианы
            lat1 = ToRadian(lat1);
            lat2 = ToRadian(lat2);
            lon1 = ToRadian(lon1);
            lon2 = ToRadian(lon2);

            // Вычисления
            double sx = Math.Sin(lat1) * Math.Sin(lat2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Cos(lon1 - lon2);
            // Rounding can push sx slightly past ±1, where Acos would return NaN. The clamp keeps
            // nearly equal points at about 0.
            double v = Math.Acos(Math.Max(-1.0, Math.Min(1.0, sx)));

            // Spherical law of cosines on a sphere with the equatorial radius. Example: one degree
            // of longitude on the equator gives 6378137 · π/180 ≈ 111319.5 m.
            float cd = Convert.ToSingle(v * EllipsoidMajorAxis);
            return cd;
        }

        /// <summary>
        /// Рассчет расстояния
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public static float CalcDistanceExactly(GeoPoint point1, GeoPoint point2)
        {
            return CalcDistanceExactly(point1.Latitude, point1.Longitude, point2.Latitude, point2.Longitude);
        }

        /// <summary>
        /// Точный рассчет расстояния между двумя точками на эллипсоиде
        /// </summary>
        /// <param name="lat1"></param>
        /// <param name="lon1"></param>
        /// <param name="lat2"></param>
        /// <param name="lon2"></param>
        /// <returns></returns>
        public static float CalcDistanceExactly(double lat1, double lon1, double lat2, double lon2)
        {
            double l = ToRadian(lon2 - lon1);
            // Vincenty inverse method on WGS84. 0.9966471893352243 is 1 − Flattening, which turns
            // geodetic latitude into reduced latitude.
            double u1 = Math.Atan(0.9966471893352243 * Math.Tan(ToRadian(lat1)));
            double u2 = Math.Atan(0.9966471893352243 * Math.Tan(ToRadian(lat2)));

            double sinU1 = Math.Sin(u1);
            double cosU1 = Math.Cos(u1);
            double sinU2 = Math.Sin(u2);
            double cosU2 = Math.Cos(u2);
            double ll = l;
            // Iterates longitude on the auxiliary sphere until the change is at most 1e-12 rad,
            // for at most 100 rounds.
            int iterLimit = 100;
            double sinLambda, cosLambda, sinSigma, cosSigma, sigma;
            double sinAlpha;
            double cos2Alpha = 0;
            double cosSigma2m;
            do
            {
                sinLambda = Math.Sin(ll);
                cosLambda = Math.Cos(ll);
                sinSigma = Math.Sqrt(cosU2 * sinLambda * (cosU2 * sinLambda) + (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda));
                if (sinSigma == 0)
                {
                    return 0; // co-incident points
                }
                cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = Math.Atan2(sinSigma, cosSigma);
                sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                cos2Alpha = 1 - sinAlpha * sinAlpha;
                cosSigma2m = cosSigma - 2 * sinU1 * sinU2 / cos2Alpha;
                // cos2Alpha is 0 when both points lie on the equator, which makes the division
                // here 0/0.
                if (double.IsNaN(cosSigma2m))
                {
                    cosSigma2m = 0;  // equatorial line: cosSigma2m=0
                }
                // 0.00020955066654848088 is Flattening / 16.
                double c = 0.00020955066654848088 * cos2Alpha * (4.0 + Flattening * (4.0 - 3.0 * cos2Alpha));
                double lambdaP = ll;
                ll = l + (1.0 - c) * Flattening * sinAlpha * (sigma + c * sinSigma * (cosSigma2m + c * cosSigma * (-1.0 + 2.0 * cosSigma2m * cosSigma2m)));
                if (!(Math.Abs(ll - lambdaP) > 1.0E-012))
                    break;
                double tx = iterLimit - 1f;
                iterLimit = (int)tx;
            } while (iterLimit > 0);

            // Non-convergence, which can happen for nearly antipodal points, yields NaN, so
            // callers must check for it.
            if (iterLimit == 0)
            {
                return float.NaN;  // formula failed to converge
            }

            // aa and bb are the squared major and minor axes, so A is the u² term of the series.
            double aa = 40680631590769;
            double bb = 40408299984659.16;
            double cosSigma2mSq = cosSigma2m * cosSigma2m;
            double sinSigmaSq = sinSigma * sinSigma;
            double A = cos2Alpha * (aa - bb) / bb;
            double BB = 1 + A / 16384 * (4096 + A * (-768 + A * (320 - 175 * A)));
            double BC = A / 1024 * (256 + A * (-128 + A * (74 - 47 * A)));
            double DsigmaX = BC * sinSigma * (cosSigma2m + BC / 4 * (cosSigma * (-1 + 2 * cosSigma2mSq) - BC / 6 * cosSigma2m * (-3 + 4 * sinSigmaSq) * (-3 + 4 * cosSigma2mSq)));
            // Result in meters; coincident points return 0 from inside the loop.
            float d = Convert.ToSingle(EllipsoidMinorAxis * BB * (sigma - DsigmaX));
            return d;
        }

        /// <summary>
        /// Вычисляет точку, удаленную от исходной на заданное расстояние по заданному азимуту
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        /// <param name="azimuth"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public static GeoPoint GetGeoPointFromDistance(double lon, double lat, double azimuth, double distance)
        {
            // Takes longitude first, unlike CalcDistance. Flat approximation: meters per degree
            // are measured at the start point, then the offset is split by azimuth, 0 north and 90
            // east. Example: on the equator with azimuth 90 and distance 111319.5 m, dLon ≈ 1 and
            // dLat ≈ 0. It holds while distance is small against a degree.
            double degLong = CalcDistance(lat, lon, lat, lon + 1);
            double degLat = CalcDistance(lat, lon, lat + 1, lon);

            double dLon = (distance / degLong) * Math.Sin(ToRadian(azimuth));
            double dLat = (distance / degLat) * Math.Cos(ToRadian(azimuth));

            // The result is not clamped, so a large distance can leave the valid latitude range.
            GeoPoint point = new GeoPoint(Convert.ToSingle(lon + dLon), Convert.ToSingle(lat + dLat));
            return point;
        }

        /// <summary>
        /// Конвертирует в радианы
        /// </summary>
        /// <param name="degrees">значение в градусах</param>
        /// <returns>значение в радианах</returns>
        public static double ToRadian(double degrees)
        {
            return degrees * ConstPIdiv180;
        }

        /// <summary>
        /// Конвертирует в градусы
        /// </summary>
        /// <param name="radians">значение в радианах</param>
        /// <returns>значение в градусах</returns>
        public static double ToDegree(double radians)
        {
            return radians * Const180divPI;
        }

        public static double DiffRadian(double rad1, double rad2)
        {
            // Both arguments are converted from degrees, so the inputs are degrees and the
            // difference comes out in radians.
            return ToRadian(rad1) - ToRadian(rad2);
        }

        public static double Sqr(double value)
        {
            return value * value;
        }


        public static double OneDegreeX
        {
            get
            {
                // Meters in one degree of the equator on the major-axis sphere, ≈ 111319.49.
                return EllipsoidMajorAxis * ToRadian(1.0);
            }
        }

        public static double GetMetersPerUnit(GeoPoint point)
        {
            double lat = point.Latitude * ConstPIdiv180 + 0.000000157042545;
            return 1 / Math.Abs(point.Latitude - lat / ConstPIdiv180);
        }
        
        /// <summary>
        /// Вычисляет угол между вектором p1-p2 и p2-p3
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <returns></returns>
        public static double Angle(GeoPoint p1, GeoPoint p2, GeoPoint p3)
        {
            // Angle at p2 between p2→p1 and p2→p3, in degrees 0..180, computed in the plane of raw
            // degrees. Example: (0,0), (1,0), (2,0) gives 180, and (0,0), (1,0), (1,1) gives 90.
            // If p1 or p3 equals p2, the ratio is 0/0 and the result is NaN.
            float aa = p3.Longitude - p2.Longitude;
            float bb = p3.Latitude - p2.Latitude;

            double nab = ((p1.Longitude - p2.Longitude) * aa +
                          (p1.Latitude - p2.Latitude) * bb);
            double ab = (Math.Sqrt(ProjectionEngine.Sqr(p2.Longitude - p1.Longitude) +
                                   ProjectionEngine.Sqr(p2.Latitude - p1.Latitude)) *
                         Math.Sqrt(ProjectionEngine.Sqr(aa) + ProjectionEngine.Sqr(bb)));
            double v = Math.Acos(nab / ab);

            return v * 180d / Math.PI;
        }

        #region Постоянные ============================================

        // Large radius of ellipsoid.
        // General name : Large semi axis, equatorial radius
        /// <summary>
        /// Эллипсоид WGS84
        /// </summary>
        public const double EllipsoidMajorAxis = 6378137.0;

        // Small radius of ellipsoid.
        /// <summary>
        /// Эллипсоид WGS84
        /// </summary>
        public const double EllipsoidMinorAxis = 6356752.314245;

        /// <summary>
        /// Эллипсоид WGS84
        /// </summary>
        public const double Flattening = 0.003352810664775694;

        public const double Const180divPI = 180.0 / 3.1415926535897931;
        public const double ConstPIdiv180 = 3.1415926535897931 / 180.0;

        #endregion
    }
}
