using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Landmark.Infrastructure.CrossCutting.Utility.Performance
{
    /// <summary>
    /// Stores performance information in a static class.
    /// </summary>
    public static class QueryMemory
    {
        /// <summary>
        /// Internal idcounter to ensure unique values for items added to the dictionary
        /// </summary>
        public static volatile int IdCounter = int.MinValue;

        /// <summary>
        /// Queries stored in memory.
        /// </summary>
        public static ConcurrentDictionary<int, QueryEntry> Queries { get; set; } =
            new ConcurrentDictionary<int, QueryEntry>();

        /// <summary>
        /// Functions to execute when items are added
        /// </summary>
        public static List<Action<QueryEntry>> AddActions { get; set; } = new List<Action<QueryEntry>>();
       
        /// <summary>
        /// Functions to execute when items are updates
        /// </summary>
        public static List<Action<QueryEntry>> UpdateActions { get; set; } = new List<Action<QueryEntry>>();

        /// <summary>
        /// Stores queries in-memory
        /// </summary>
        public static bool LogQueries { get; set; }

        /// <summary>
        /// Adds the specified query to the <see cref="QueryMemory.Queries"/> and runs the <see cref="AddActions"/>.
        /// </summary>
        /// <param name="item">The query to add.</param>
        public static void Add(QueryEntry item)
        {
            // An Id that already exists is silently kept as it was, but the add actions still run
            // for the new item.
            Queries.TryAdd(item.Id, item);
            // Actions run in list order on the caller's thread. An exception thrown by one stops
            // the rest and reaches the caller. The list itself is not thread-safe.
            foreach (Action<QueryEntry> addAction in AddActions) addAction.Invoke(item);
        }

        /// <summary>
        /// Replaces the specified query and runs the <see cref="UpdateActions"/>.
        /// </summary>
        /// <param name="item">The query to replace.</param>
        public static void Update(QueryEntry item)
        {
            // An Id that is not present is not added here. The update actions run either way.
            QueryEntry existing;
            if (Queries.TryGetValue(item.Id, out existing)) Queries.TryUpdate(item.Id, item, existing);
            foreach (Action<QueryEntry> updateAction in UpdateActions) updateAction.Invoke(item);
        }
    }
}
