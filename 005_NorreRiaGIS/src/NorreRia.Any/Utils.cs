/*
 * Compares doubles approximately: Eq holds when they differ by less than 1e-9, so 0.1 + 0.2 equals
 * 0.3.
 */
using System;

namespace NorreRia.Any
{
    public static class Utils
    {
        public const double Epsilon = 1e-9;

        /// <summary>
        /// Приближенное равенство
        /// </summary>
        public static bool Eq(double a, double b)
        {
            return Math.Abs(a - b) < Epsilon;
        }
    }
}
