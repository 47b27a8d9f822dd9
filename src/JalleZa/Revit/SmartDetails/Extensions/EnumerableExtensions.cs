/*
 * Provides a LINQ extension that returns the element whose selector key is largest.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace JalleZa.Revit.SmartDetails.Extensions
{
    public static class EnumerableExtensions
    {
        public static T GetMax<T, TCompare>(this IEnumerable<T> sequence, Func<T, TCompare> comparer)
                   where TCompare : IComparable<TCompare>
        {
            return sequence.Aggregate((i1, i2) =>
            {
                // On ties the earlier element is kept, so the first maximal element wins; an empty
                // sequence makes the unseeded Aggregate throw InvalidOperationException.
                if (comparer(i1).CompareTo(comparer(i2)) >= 0)
                    return i1;
                return i2;
            });
        }
    }
}
