using System;
using System.Collections.Generic;
using System.Linq;

using NorreRia.Any;

namespace NorreRia.GIS
{
    /// <summary>
    /// Общие методы, которые могут быть применимы для списка как GeoPoint так и Point
    /// </summary>
    public class Conversion
    {
        #region [Обобщение]

        /// <summary>
        /// Функция обобщения точек. На основе заданного угла.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="poligon"></param>
        /// <param name="ignoreAngle"></param>
        /// <returns></returns>
        public static List<T> Generalization<T>(List<T> poligon, float ignoreAngle)
        {
            // With fewer than three points there is nothing to simplify, and the same list
            // instance is returned, not a copy.
            if (poligon.Count < 3)
                return poligon;
            
            List<T> ng = new List<T>();
            double sumangle = 0;

            ng.Add(poligon[0]);
            for (int i = 1; i < poligon.Count-1; i++)
            {
                T p1 = poligon[i - 1];
                T p2 = poligon[i];
                T p3 = poligon[i + 1];

                float d1 = ProjectionEngine.CalcDistance(p1 as GeoPoint, p2 as GeoPoint);
                // A vertex with a zero-length neighbour edge is dropped without adding to the sum.
                if (d1 == 0) continue;
                float d2 = ProjectionEngine.CalcDistance(p2 as GeoPoint, p3 as GeoPoint);
                if (d2 == 0) continue;
                
                double angle = ProjectionEngine.Angle(p1 as GeoPoint, p2 as GeoPoint, p3 as GeoPoint);
                if (double.IsNaN(angle)) continue;
                // The angle at p2 is 180 for a straight run, so this is the turning angle. Turns
                // accumulate across dropped vertices: with ignoreAngle 10, bends of 4°, 4°, 4° sum
                // to 4, 8, 12. Only the third vertex is kept, and then the sum restarts.
                angle = Math.Abs(180 - angle); // side angle
                sumangle += angle;
                if (sumangle >= ignoreAngle)
                {
                    ng.Add(p2);
                    sumangle = 0;
                }
            }
            // The first and last points are always kept.
            ng.Add(poligon[poligon.Count-1]);
            return ng;
        }

        #endregion
    }
}
