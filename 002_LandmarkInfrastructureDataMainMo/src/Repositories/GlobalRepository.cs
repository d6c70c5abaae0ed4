/*
 * Generic repository over the base Repository<TEntity> that adds main-module read paths. It reads
 * a table's single row, reads one row by Id in the unit of work's transaction mode, and loads
 * whole sets with optional eager includes. Each method first checks that the base UnitOfWork is an
 * IMainModuleUnitOfWork and otherwise throws InvalidOperationException. Every entity returned has
 * StartTracking called, so later edits are recorded by its change tracker. SequenceNumber reads go
 * through a separate path that updates the row before reading it.
 */
#region Using Directives

using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Data.Entity;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using LandmarkBL = Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule;

#endregion Using Directives

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Plain pair of optional start and end dates.
    /// </summary>
    public class MinMaxDates
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }

    public class GlobalRepository<TEntity> : Repository<TEntity>, IGlobalRepository<TEntity>
        where TEntity : class, IObjectWithChangeTracker, IPublisher
    {
        public GlobalRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        public TEntity ById(int id, params Expression<Func<TEntity, object>>[] includeProperties)
        {
            // Only -1 is accepted: ById(5) throws, while ById(-1, x => x.Child) returns the
            // table's first row with Child loaded, or null when the table is empty.
            if (id != -1) throw new Exception("Invalid Call, ID must be passed -1");

            if (UnitOfWork is IMainModuleUnitOfWork CurrentUoW)
            {
                IDbSet<TEntity> context = CurrentUoW.CreateSet<TEntity>();
                // Folds each include expression onto the set in turn; with no includes the query
                // is the bare set.
                IQueryable<TEntity> query = includeProperties.Aggregate((IQueryable<TEntity>)context, (q, x) => q.Include(x));

                var entity = query.FirstOrDefault();

                if (entity != null)
                    entity.StartTracking();

                return entity;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "Invalid Store Context", GetType().Name));
        }



        public TEntity ByIdWithTransactionSequence(long id)
        {
            if (UnitOfWork is IMainModuleUnitOfWork CurrentUoW)
            {
                // IsTransaction is raised only around the update and read, then lowered before
                // tracking starts.
                CurrentUoW.IsTransaction = true;

                // Sets modifydate on the row before reading it; id is a long, so the interpolated
                // SQL holds only digits.
                CurrentUoW.ExecuteCommand($"update SequenceNumber set modifydate = getdate() where id = {id}");
                var item = CurrentUoW.SequenceNumbers.FirstOrDefault(x => x.Id == id);
                CurrentUoW.IsTransaction = false;

                if (item == null)
                {
                    return null;
                }

                item.StartTracking();
                // Returns the row only when TEntity is SequenceNumber, the case
                // ByIdWithTransaction routes here; for any other TEntity the as-cast yields null.
                return item as TEntity;
            }
            else
            {
                throw new InvalidOperationException("Invalid Store Context");
            }
        }

        public TEntity ByIdWithTransaction(long id)
        {
            // SequenceNumber rows are diverted to the path that updates the row before reading it.
            if (typeof(TEntity) == typeof(SequenceNumber)) return ByIdWithTransactionSequence(id); // This is the only one that needs special treatment

            if (UnitOfWork is IMainModuleUnitOfWork CurrentUoW)
            {
                CurrentUoW.IsTransaction = true;

                IDbSet<TEntity> query = CurrentUoW.CreateSet<TEntity>();
                // SingleOrDefault returns null when no row has the id and throws when more than
                // one does.
                var item = query.SingleOrDefault(x => x.Id == id);
                CurrentUoW.IsTransaction = false;

                IObjectWithChangeTracker trackedItem = item;
                if (trackedItem != null)
                {
                    trackedItem.StartTracking();
                }

                return item;
            }
            else
            {
                throw new InvalidOperationException("Invalid Store Context");
            }
        }

        private long GetValue<TModel>(TModel item, string propertyName) where TModel : class
        {
            PropertyInfo prop = typeof(TModel).GetProperty(propertyName);

            return (long)prop.GetValue(item, null);
        }

        #region IRepository<TEntity> Members

        /// <summary>
        /// Includes are applied as in ById, so related entities come back loaded alongside each
        /// row.
        /// </summary>
        public IEnumerable<TEntity> GetAll(params Expression<Func<TEntity, object>>[] includeProperties)
        {
            if (UnitOfWork is IMainModuleUnitOfWork CurrentUoW)
            {
                IDbSet<TEntity> items = CurrentUoW.CreateSet<TEntity>();
                IQueryable<TEntity> query = includeProperties.Aggregate((IQueryable<TEntity>)items, (q, x) => q.Include(x));

                // Materialising the query starts tracking on every row, and those tracked rows are
                // returned.
                List<TEntity> list = query.ToList();
                list.ForEach(x => x.StartTracking());

                return list;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// Overrides the base GetAll to load the whole set without includes, still starting
        /// tracking on every row before returning it.
        /// </summary>
        public override IEnumerable<TEntity> GetAll()
        {
            if (UnitOfWork is IMainModuleUnitOfWork CurrentUoW)
            {
                IDbSet<TEntity> items = CurrentUoW.CreateSet<TEntity>();

                List<TEntity> list = items.ToList();
                list.ForEach(x => x.StartTracking());

                return list;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Invalid Store Context", GetType().Name));
            }
        }

        #endregion IRepository<TEntity> Members
    }
}
