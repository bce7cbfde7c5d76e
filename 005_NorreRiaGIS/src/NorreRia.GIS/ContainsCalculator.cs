/*
 * Geometry tests that treat longitude and latitude as flat x and y axes in degrees. The class has
 * no state, and every member is static. SegmentIntersectPolygon runs SegmentIntersectSegment over
 * each edge of the closed ring. The ellipse tests first filter points with the bound's InRect. The
 * distance methods do their geometry in degrees and only at the end turn the result into meters.
 * They do this by laying the result off northward and measuring it with
 * ProjectionEngine.CalcDistance. SegmentIntersectCircle compares that meter value with the radius.
 */
using System;
using System.Linq;
using NorreRia.Any;

namespace NorreRia.GIS
{
    /// <summary>
    /// Общие методы для вычисления попадания элемента в указанный полигон
    /// </summary>
    public class ContainsCalculator
    {
        /// <summary>
        /// Точка внутри Полигона.
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool PointInPolygon(GeoPolygon polygon, GeoPoint p)
        {
            // The ray runs from p toward larger longitudes, and an odd count means inside. The
            // polygon needs at least one vertex, because polygon[0] below throws on an empty list.
            // Example: for the square (0,0),(2,0),(2,2),(0,2) and p (1,1), only the edge at
            // longitude 2 counts, because checklon = 2 and 1 <= 2. The edge at longitude 0 fails
            // the max-longitude test, and both horizontal edges are skipped, so one crossing gives
            // true.
            int countcross = 0;  // количество пересечений
            // The edge test uses > on the lower latitude and <= on the upper one, so a vertex
            // shared by two edges is counted once. Edges of equal latitude are skipped, which also
            // keeps this division from dividing by zero.
            float checklon = 0; // долгота
            GeoPoint p1 = new GeoPoint();
            GeoPoint p2 = new GeoPoint();

            // инициализация первой точки
            p1 = polygon[0];

            // просматриваем ребра полигона
            for (int i = 1; i <= polygon.Count; i++)
            {
                // следующая вершина полигона
                p2 = polygon[i % polygon.Count];

                /*
                 * Если широта точки лежит между широтами p1 и p2,
                 * а долгота не больше максимальной долготы ребра,
                 * то луч из точки может пересечь ребро
                 */
                if (p.Latitude > Math.Min(p1.Latitude, p2.Latitude) &&
                    p.Latitude <= Math.Max(p1.Latitude, p2.Latitude) &&
                    p.Longitude <= Math.Max(p1.Longitude, p2.Longitude) &&
                    p1.Latitude != p2.Latitude)
                {
                    // вычисление долготы
                    checklon = ((p.Latitude - p1.Latitude) *
                                 (p2.Longitude - p1.Longitude) / (p2.Latitude -
                                                                  p1.Latitude)) + p1.Longitude;

                    // если точка левее ребра
                    if (p1.Longitude == p2.Longitude || p.Longitude <= checklon)
                        countcross++;
                }
                // The end of the current edge becomes the start of the next. Because p2 is
                // polygon[i % Count] with i reaching Count, the last pass closes the ring back to
                // polygon[0].
                p1 = p2;
            }
            // при четном количестве пересечений точка вне полигона
            if (countcross % 2 == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Отрезок, пересекает Полигон.
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="pb1"></param>
        /// <param name="pb2"></param>
        /// <returns></returns>
        public static bool SegmentIntersectPolygon(GeoPolygon polygon, GeoPoint pb1, GeoPoint pb2)
        {

            // An empty polygon returns false without reading any vertex.
            if (polygon.Count > 0)
            {
                for (int j = 1; j <= polygon.Count; j++)
                {
                    GeoPoint pa1 = polygon[j - 1];
                    // j % Count wraps to 0 on the last pass, so the closing edge from the last
                    // vertex to the first is tested too.
                    GeoPoint pa2 = polygon[j % polygon.Count];

                    bool flag = SegmentIntersectSegment(pa1, pa2, pb1, pb2);

                    // Stops at the first crossing edge. Only edge crossings are tested, so a
                    // segment lying wholly inside the polygon gives false here; PointInPolygon
                    // tests containment.
                    if (flag == true)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Точка внутри круга.
        /// </summary>
        /// <param name="leftBottom"></param>
        /// <param name="rightTop"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool PointInCircle(GeoPoint leftBottom, GeoPoint rightTop, GeoPoint p)
        {
            // If the corners are given swapped, the rectangle is empty and InRect rejects every
            // point.
            GeoBound rect = new GeoBound(leftBottom.Longitude, leftBottom.Latitude, rightTop.Longitude, rightTop.Latitude);
            if (rect.InRect(p))
            {
                // (x0, y0) is the rectangle's middle. The test is the ellipse inscribed in the
                // rectangle, dx²/rx² + dy²/ry² <= 1, rearranged as dy² <= (H/W)²·(rx² − dx²). It
                // is a circle only when width equals height in degrees.
                double x0 = (leftBottom.Longitude + rightTop.Longitude) / 2f;
                double y0 = (leftBottom.Latitude + rightTop.Latitude) / 2f;
                double d = ProjectionEngine.Sqr(x0 - p.Longitude);
                double dy2 = ProjectionEngine.Sqr(y0 - p.Latitude);
                double rx2 = ProjectionEngine.Sqr(rect.Width) / 4;
                // Width is above zero here, since InRect returns false for any bound whose right
                // edge is not east of its left. Example: corners (0,0) and (4,2), p (3,1.5): dx² =
                // 1, rx2 = 4, dy2e = 0.25·3 = 0.75, dy2 = 0.25, so p is inside.
                double dy2e = ProjectionEngine.Sqr(rect.Height / rect.Width) * (rx2 - d);

                if (dy2 <= dy2e)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Точка внутри круга.
        /// </summary>
        /// <param name="bound"></param>
        /// <param name="center"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool PointInCircle(GeoBound bound, GeoPoint center, GeoPoint p)
        {
            // Same inscribed-ellipse test, but the center comes from the caller, while the radii
            // still come from the bound's width and height. A center off the bound's middle shifts
            // the ellipse without resizing it, and InRect cuts off any part outside the bound.
            if (bound.InRect(p))
            {
                double dx2 = ProjectionEngine.Sqr(center.Longitude - p.Longitude);
                double dy2 = ProjectionEngine.Sqr(center.Latitude - p.Latitude);
                double rx2 = ProjectionEngine.Sqr(bound.Width) / 4;
                double dy2e = ProjectionEngine.Sqr(bound.Height / bound.Width) * (rx2 - dx2);

                if (dy2 <= dy2e)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Отрезок, пересекает круг.
        /// </summary>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static bool SegmentIntersectCircle(GeoPoint center, float radius, GeoPoint p1, GeoPoint p2)
        {
            // PointToLineDistance returns meters after its final conversion, so radius is taken in
            // those meters. A distance equal to the radius counts as no intersection.
            float d = PointToLineDistance(p1, p2, center);
            return (d < radius);
        }

        /// <summary>
        /// Отрезок пересекает отрезок.
        /// </summary>
        /// <param name="pa1"></param>
        /// <param name="pa2"></param>
        /// <param name="pb1"></param>
        /// <param name="pb2"></param>
        /// <returns></returns>
        public static bool SegmentIntersectSegment(GeoPoint pa1, GeoPoint pa2, GeoPoint pb1, GeoPoint pb2)
        {
            // Segment A has direction (ax, bx) and segment B has (by, ay), both as (longitude,
            // latitude). v1 is their cross product, and zero means parallel or collinear, which
            // returns false even for collinear segments that overlap.
            float ax = pa2.Longitude - pa1.Longitude;
            float ay = pb2.Latitude - pb1.Latitude;
            float bx = pa2.Latitude - pa1.Latitude;
            float by = pb2.Longitude - pb1.Longitude;

            double v1 = (ax * ay) - (bx * by);

            if (Utils.Eq(v1, 0))
                return false;

            // (dy, dx) is pa1 minus pb1 in (longitude, latitude) order.
            float dx = pa1.Latitude - pb1.Latitude;
            float dy = pa1.Longitude - pb1.Longitude;

            double vb = (dx * by) - (dy * ay);
            double va = (dx * ax) - (dy * bx);

            // Solving pa1 + ua·A = pb1 + ub·B with cross products gives these parameters, and ends
            // are included. Example: A from (0,0) to (2,2) and B from (0,2) to (2,0) give v1 = −8,
            // vb = va = −4, so ua = ub = 0.5, the crossing at (1,1).
            double ua = vb / v1;
            double ub = va / v1;

            if (ua >= 0 && ua <= 1 && ub >= 0 && ub <= 1)
                return true;

            return false;

        }

        #region [Функции]

        /// <summary>
        /// Расстояние между точками.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static double PointToPointDistance(GeoPoint p1, GeoPoint p2)
        {
            // Result is in degrees, not meters, and weights a degree of longitude the same as a
            // degree of latitude at every latitude.
            double d = Math.Sqrt(ProjectionEngine.Sqr(p2.Longitude - p1.Longitude) + ProjectionEngine.Sqr(p2.Latitude - p1.Latitude));
            return d;
        }

        /// <summary>
        /// Расстояние между точкой и полилинией.
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static float PointToPolylineDistance(GeoPolygon polygon, GeoPoint point)
        {
            float Distance = float.MaxValue;//Получение максимального значения растояния
            for (int i = 1; i < polygon.Count; i++)
            {
                // Only consecutive points are joined, so no closing edge back to the first point
                // is measured. With fewer than two points the loop does not run and Distance stays
                // float.MaxValue into the conversion.
                GeoPoint p1 = polygon[i - 1];
                GeoPoint p2 = polygon[i];
                // Angle(point, p1, p2) is the angle at p1 between the directions to point and to
                // p2, and betta is the same angle at p2. Both at most 90 means the perpendicular
                // foot lies on the segment. If point equals an endpoint, the angle is NaN, both
                // comparisons fail, and the endpoint branch yields 0.
                double alfa = ProjectionEngine.Angle(point, p1, p2);
                double betta = ProjectionEngine.Angle(point, p2, p1);
                if (alfa <= 90 && betta <= 90)
                {
                    float A = p2.Longitude - p1.Longitude;
                    float B = p2.Latitude - p1.Latitude;
                    // s is the cross product of the segment direction with the vector from point
                    // to p1, so |s| divided by the segment length is the perpendicular distance.
                    double s = A * (p1.Latitude - point.Latitude) - (p1.Longitude - point.Longitude) * B;
                    double d = Math.Sqrt(ProjectionEngine.Sqr(A) + ProjectionEngine.Sqr(B));
                    float segmentDistance = (float)Math.Abs(s / d);
                    if (segmentDistance < Distance)
                        Distance = segmentDistance;
                }
                else
                {
                    // Outside the segment's span, the nearer endpoint is the nearest point.
                    double a = PointToPointDistance(p1, point);
                    double b = PointToPointDistance(p2, point);
                    float segmentDistance = (float)Math.Min(a, b);
                    if (segmentDistance < Distance)
                        Distance = segmentDistance;
                }
            }
            // The degree minimum becomes meters as a northward latitude offset measured by
            // CalcDistance. Example: 0.01 degree gives about 0.01·π/180·6378137 ≈ 1113 m.
            GeoPoint point2 = new GeoPoint(point.Longitude, point.Latitude + Distance);
            Distance = ProjectionEngine.CalcDistance(point, point2);
            return Distance;
        }

        /// <summary>
        /// Расстояние между точкой и линией.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static float PointToLineDistance(GeoPoint p1, GeoPoint p2, GeoPoint point)
        {
            float Distance = float.MaxValue;//Получение максимального значения растояния
            double alfa = ProjectionEngine.Angle(point, p1, p2);
            double betta = ProjectionEngine.Angle(point, p2, p1);
            if (alfa <= 90 && betta <= 90)
            {
                float A = p2.Longitude - p1.Longitude;
                float B = p2.Latitude - p1.Latitude;
                double s = A * (p1.Latitude - point.Latitude) - (p1.Longitude - point.Longitude) * B;
                double d = Math.Sqrt(ProjectionEngine.Sqr(A) + ProjectionEngine.Sqr(B));
                // Unlike the polyline method, s/d keeps its sign here, and it is negative when
                // point lies left of p1→p2. The offset below then points south, but CalcDistance
                // along a meridian returns the same nonnegative length, so the sign drops out.
                float segmentDistance = (float)(s / d);
                if (segmentDistance < Distance)
                    Distance = segmentDistance;
            }
            else
            {
                double a = PointToPointDistance(p1, point);
                double b = PointToPointDistance(p2, point);
                float segmentDistance = (float)Math.Min(a, b);
                if (segmentDistance < Distance)
                    Distance = segmentDistance;
            }
            GeoPoint point2 = new GeoPoint(point.Longitude, point.Latitude + Distance);
            Distance = ProjectionEngine.CalcDistance(point, point2);
            return Distance;
        }

        #endregion

    }
}
