/*
 * Builds a multi-key comparer: each Asc or Desc call appends one key selector, and Compare tries
 * the keys in the order they were added, returning the first non-zero result. For example,
 * AddComparisonAsc(p => p.Last).AddComparisonDesc(p => p.Age) orders by Last, then puts the older
 * of two equal Last values first.
 */
using System;
using System.Collections.Generic;

namespace Talrenia.Common.Helpers
{
    public class ComparisonBuilder<T> : IComparer<T>
    {
        /// <summary>
        /// Key comparisons in call order; with none added, Compare reports every pair as equal.
        /// </summary>
        private readonly List<Func<T, T, int>> comparisons = new List<Func<T, T, int>>();

        private ComparisonBuilder<T> AddComparison(Func<T, IComparable> propertySelector, bool descending = false)
        {
            // Add the comparison logic to the list
            comparisons.Add((x, y) =>
            {
                var xValue = propertySelector(x);
                var yValue = propertySelector(y);

                // Nulls sort before values ascending and after them descending; two nulls tie, so
                // later keys decide.
                if (xValue == null && yValue == null) return 0;
                if (xValue == null) return descending ? 1 : -1;
                if (yValue == null) return descending ? -1 : 1;

                return descending ? -xValue.CompareTo(yValue) : xValue.CompareTo(yValue);
            });

            // Return the builder for chaining
            return this;
        }

        public ComparisonBuilder<T> AddComparisonAsc(Func<T, IComparable> propertySelector)
        {
            return AddComparison(propertySelector);
        }
        public ComparisonBuilder<T> AddComparisonDesc(Func<T, IComparable> propertySelector) 
        { 
            return AddComparison(propertySelector, true); 
        }

        public int Compare(T x, T y)
        {
            foreach (var comparison in comparisons)
            {
                var result = comparison(x, y);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }
    }
}
