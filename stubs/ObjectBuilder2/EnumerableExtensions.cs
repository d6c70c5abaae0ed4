// Stand-in for the ForEach extension of Microsoft.Practices.ObjectBuilder2 (Unity 2/3), which
// Unity 5 no longer has: the desk client calls it on collections that are not List<T>.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (var item in sequence) action(item);
        }
    }
}
