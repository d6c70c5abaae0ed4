/*
 * Wraps a two-argument comparison delegate as an IComparer<T> so comparer-based APIs such as LINQ
 * OrderBy can use it; Compare just forwards both arguments to the stored delegate.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    internal class Comparer<T> : IComparer<T>
    {
        private Func<T, T, int> comparison;

        public Comparer(Func<T, T, int> comparison)
        {
            this.comparison = comparison;
        }

        public static IComparer<T> Create(Func<T, T, int> comparer)
        {
            return new Comparer<T>(comparer);
        }

        public int Compare(T x, T y)
        {
            return comparison(x, y);
        }
    }
}
