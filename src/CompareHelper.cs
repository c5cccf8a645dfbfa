/*
 * Range checks and clamps built on IComparable and Nullable.Compare, plus a case-insensitive
 * substring test.
 */
using System;
using System.Linq;

namespace ClassHelper
{
    public static class CompareHelper
    {
        public static bool IsBetween<T>(this T value, T from, T to) where T : IComparable
        {
            // Both ends are inclusive, so 5.IsBetween(1, 5) is true.
            return from.CompareTo(value) <= 0 && value.CompareTo(to) <= 0;
        }

        public static bool IsBetween<T>(this T? value, T? from, T? to) where T : struct
        {
            // Nullable.Compare orders null before any value. A null from therefore means no lower
            // bound, while a null to makes every non-null value fail and lets only a null value
            // pass.
            return Nullable.Compare<T>(from, value) <= 0 && Nullable.Compare<T>(value, to) <= 0;
        }

        public static bool IsBetween<T>(this T value, T? from, T? to) where T : struct
        {
            return Nullable.Compare<T>(from, value) <= 0 && Nullable.Compare<T>(value, to) <= 0;
        }

        public static T NotGreaterThan<T>(this T value, T maxValue) where T : IComparable
        {
            // Clamps from above: 7.NotGreaterThan(5) gives 5, and 3.NotGreaterThan(5) gives 3.
            return value.CompareTo(maxValue) > 0 ? maxValue : value;
        }

        public static T NotLessThan<T>(this T value, T minValue) where T : IComparable
        {
            return value.CompareTo(minValue) < 0 ? minValue : value;
        }

        public static bool ContainIgnoreCase(this string source, string text)
        {
            return source.IndexOf(text, 0, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
