using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.CompilerServices;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;

namespace FENRIZA.Infrastructure.Data.Core
{
    /// <summary>
    /// Brings self-tracking entity graphs into an ObjectContext: each entity of the graph enters the
    /// context in the state its own tracker holds, stamped with the user who makes the change.
    /// </summary>
    public static class ObjectContextExtensions
    {
        public static void ApplyChanges<TEntity>(this ObjectSet<TEntity> objectSet, TEntity entity, long userID)
            where TEntity : class, IObjectWithChangeTracker
        {
            if (entity == null) throw new ArgumentNullException("entity");
            var context = objectSet.Context;
            var graph = new List<IObjectWithChangeTracker>();
            Collect(context, entity, graph, new HashSet<object>(ReferenceComparer.Instance));

            // AddObject brings the entity and every untracked entity it reaches in as Added; the
            // second pass moves each to the state its tracker holds.
            foreach (var item in graph)
            {
                ObjectStateEntry entry;
                if (context.ObjectStateManager.TryGetObjectStateEntry(item, out entry))
                    continue;
                var set = EntitySet(context, item.GetType());
                context.AddObject(set.EntityContainer.Name + "." + set.Name, item);
            }

            foreach (var item in graph)
            {
                var state = item.ChangeTracker.State;
                if ((state & ObjectState.Added) != 0)
                {
                    if (item.CreateByUserId == 0) item.CreateByUserId = userID;
                    context.ObjectStateManager.ChangeObjectState(item, EntityState.Added);
                    continue;
                }
                context.ObjectStateManager.ChangeObjectState(item, EntityState.Unchanged);
                if ((state & ObjectState.Deleted) != 0)
                {
                    (item as IPublisher)?.SetDeleteByUserId(userID);
                    context.DeleteObject(item);
                }
                else if ((state & ObjectState.Modified) != 0)
                {
                    item.ModifyByUserId = userID;
                    var entry = context.ObjectStateManager.GetObjectStateEntry(item);
                    var names = item.ChangeTracker.OriginalValues.Keys
                        .Where(n => IsScalar(entry, n) && !IsKey(entry, n)).ToList();
                    if (names.Count == 0)
                        context.ObjectStateManager.ChangeObjectState(item, EntityState.Modified);
                    else
                        foreach (var name in names.Concat(new[] { "ModifyByUserId" }).Distinct())
                            entry.SetModifiedProperty(name);
                }
            }
        }

        /// <summary>
        /// The trackers here keep each changed property's original value themselves as it changes,
        /// so a freshly read entity has nothing more to store: its tracker is only cleared of values
        /// recorded while EF filled it.
        /// </summary>
        public static void StoreReferenceKeyValues(this ObjectContext context, IObjectWithChangeTracker entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            entity.ChangeTracker.OriginalValues.Clear();
        }

        private static bool IsScalar(ObjectStateEntry entry, string name)
        {
            return entry.CurrentValues.DataRecordInfo.FieldMetadata.Any(f => f.FieldType.Name == name);
        }

        private static bool IsKey(ObjectStateEntry entry, string name)
        {
            return entry.EntitySet.ElementType.KeyMembers.Any(k => k.Name == name);
        }

        private static EntitySet EntitySet(ObjectContext context, Type type)
        {
            var container = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, DataSpace.CSpace);
            for (var t = type; t != null; t = t.BaseType)
            {
                var set = container.BaseEntitySets.OfType<EntitySet>().FirstOrDefault(s => s.ElementType.Name == t.Name);
                if (set != null)
                    return set;
            }
            return null;
        }

        /// <summary>
        /// The entity and what it reaches through the navigation properties of its model type (and
        /// the children taken out of its collections): entities the model holds no set for are not
        /// stored and are left out.
        /// </summary>
        private static void Collect(ObjectContext context, IObjectWithChangeTracker entity, List<IObjectWithChangeTracker> graph, HashSet<object> seen)
        {
            if (entity == null || !seen.Add(entity))
                return;
            // Unchanged | Deleted: a delete already saved, whose row is gone
            var set = EntitySet(context, entity.GetType());
            if (set == null || entity.ChangeTracker.State == (ObjectState.Unchanged | ObjectState.Deleted))
                return;
            graph.Add(entity);
            foreach (var navigation in set.ElementType.NavigationProperties)
            {
                var value = entity.GetType().GetProperty(navigation.Name).GetValue(entity);
                if (value is IObjectWithChangeTracker)
                    Collect(context, (IObjectWithChangeTracker)value, graph, seen);
                else if (value is IEnumerable)
                    foreach (var item in ((IEnumerable)value).Cast<object>().ToList())
                        Collect(context, item as IObjectWithChangeTracker, graph, seen);
            }
            // children taken out of a collection and marked deleted are no longer reachable from it
            foreach (var removed in entity.ChangeTracker.ObjectsRemovedFromCollectionProperties.Values.SelectMany(x => x))
                Collect(context, removed as IObjectWithChangeTracker, graph, seen);
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }
    }
}
