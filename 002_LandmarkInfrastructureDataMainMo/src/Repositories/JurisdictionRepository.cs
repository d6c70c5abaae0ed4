/*
 * Fetches Jurisdiction entities from the main-module unit of work by id, in full, or by a filter
 * expression, and calls StartTracking on each entity before returning it. All three reads require
 * the base UnitOfWork to be an IMainModuleUnitOfWork and throw InvalidOperationException when it
 * is not. ByIdWithNoLock is ById run inside a base-class transaction requested at ReadUncommitted
 * isolation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;


namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class JurisdictionRepository : Repository<Jurisdiction>, IJurisdictionRepository
    {
        public JurisdictionRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }
/// <summary>
/// Gives null when no Jurisdiction has the id. If two rows did, SingleOrDefault would throw
/// InvalidOperationException.
/// </summary>
public Jurisdiction ById(int id)
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                var data = uow.Jurisdictions.SingleOrDefault(x => x.Id == id);
                if (data != null)
                {
                    data.StartTracking();
                }

                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// Begins a ReadUncommitted scope, calls ById, and commits on success; on failure it rolls
        /// back and rethrows instead.
        /// </summary>
        public Jurisdiction ByIdWithNoLock(int id)
        {
            var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            // The flag keeps the finally block from committing after the catch block has already
            // rolled back.
            var rolledBack = false;
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                this.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                if (!rolledBack) this.CommitTransaction(scope);
            }
        }

                public override IEnumerable<Jurisdiction> GetAll()
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                // ToList pulls every row into memory; an empty table returns an empty list.
                var data = uow.Jurisdictions.ToList();
                if (data != null)
                {
                    foreach (var item in data)
                    {
                        item.StartTracking();
                    }
                }

                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public override IEnumerable<Jurisdiction> ByFilter(System.Linq.Expressions.Expression<Func<Jurisdiction, bool>> filter)
        {
            if (filter == null)
            {
                // A null filter fails fast with the resource message before any query.
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var uow = this.UnitOfWork as IMainModuleUnitOfWork;
            // Returned as-is when the Jurisdictions property is null, so callers get an empty list
            // rather than null.
            var returnData = new List<Jurisdiction>();
            if (uow != null)
            {
                var data = uow.Jurisdictions;
                if (data != null)
                {
                    // The filter expression goes to the set's Where, letting the query provider
                    // evaluate it; only the rows it yields are tracked.
                    returnData = data.Where(filter).ToList();
                    foreach (var item in returnData)
                    {
                        item.StartTracking();
                    }
                }

                return returnData;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }
    }
}
