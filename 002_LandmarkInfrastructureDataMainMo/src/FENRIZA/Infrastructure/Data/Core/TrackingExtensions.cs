using FENRIZA.Domain.Core.Entities;

namespace FENRIZA.Infrastructure.Data.Core
{
    /// <summary>
    /// Tracking calls the repositories make on what they read, for files that import only this namespace.
    /// </summary>
    public static class TrackingExtensions
    {
        public static void StartTracking<T>(this T item) where T : IObjectWithChangeTracker
        {
            ObjectWithChangeTrackerExtensions.StartTracking(item);
        }
    }
}
