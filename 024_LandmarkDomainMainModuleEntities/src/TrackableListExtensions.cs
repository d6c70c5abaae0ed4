/*
 * Sorts a TrackableCollection in place by wrapping the delegate in this namespace's Comparer,
 * ordering a snapshot with the stable OrderBy, then clearing and refilling the collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRIZA.Domain.Core.Entities;


namespace Landmark.Domain.MainModule.Entities
{
    public static class TrackableListExtensions
    {
        public static void Sort<T>(this TrackableCollection<T> collection, Func<T, T, int> comparison)
        {
            var comparer = Comparer<T>.Create((x, y) => comparison(x, y));
            var sortedList = collection.OrderBy(x => x, comparer).ToList();

            // ToList has already materialized the sorted snapshot, so clearing here cannot empty
            // the sequence OrderBy reads from.
            collection.Clear();
            for (int i = 0; i < sortedList.Count(); i++)
            {
                collection.Add(sortedList[i]);
            }
        }
    }
}
