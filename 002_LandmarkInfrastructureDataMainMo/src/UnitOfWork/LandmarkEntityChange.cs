/*
 * Pairs an Entity Framework object state entry with a change-tracked entity in one plain holder
 * with no logic.
 */
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using FENRIZA.Domain.Core.Entities;
namespace Landmark.Infrastructure.Data.MainModule.UnitOfWork
{
    public class LandmarkEntityChange
    {
        public ObjectStateEntry Entry { get; set; }
        /// <summary>
        /// Set separately from Entry, and nothing here checks that the two refer to the same
        /// object.
        /// </summary>
        public IObjectWithChangeTracker Entity { get; set; }
    }
}
