namespace FENRIZA.Domain.Core.Entities
{
    using System;

    /// <summary>
    /// State changes applied to any self-tracking entity.
    /// </summary>
    public static class ObjectWithChangeTrackerExtensions
    {
        public static T MarkAsDeleted<T>(this T trackingItem) where T : IObjectWithChangeTracker
        {
            if (trackingItem == null)
                throw new ArgumentNullException("trackingItem");
            trackingItem.ChangeTracker.ChangeTrackingEnabled = true;
            trackingItem.ChangeTracker.State = ObjectState.Deleted;
            return trackingItem;
        }

        public static T MarkAsUnchanged<T>(this T trackingItem) where T : IObjectWithChangeTracker
        {
            if (trackingItem == null)
                throw new ArgumentNullException("trackingItem");
            trackingItem.ChangeTracker.ChangeTrackingEnabled = true;
            trackingItem.ChangeTracker.State = ObjectState.Unchanged;
            return trackingItem;
        }

        public static void StartTracking(this IObjectWithChangeTracker trackingItem)
        {
            if (trackingItem == null)
                throw new ArgumentNullException("trackingItem");
            trackingItem.ChangeTracker.ChangeTrackingEnabled = true;
        }

        public static void AcceptChanges(this IObjectWithChangeTracker trackingItem)
        {
            if (trackingItem == null)
                throw new ArgumentNullException("trackingItem");
            trackingItem.ChangeTracker.AcceptChanges();
        }
    }
}
