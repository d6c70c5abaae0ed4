/*
 * Serves JurisdictionRate entities from the JurisdictionRates set of the main-module unit of work.
 * Every path that returns entities first calls StartTracking on each of them. Every path checks
 * that the base UnitOfWork is an IMainModuleUnitOfWork and throws InvalidOperationException
 * otherwise. ByIdWithNoLock requests a ReadUncommitted transaction and delegates to ById. It then
 * commits, or on an exception rolls back and rethrows.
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
    public class JurisdictionRateRepository : Repository<JurisdictionRate>, IJurisdictionRateRepository
    {
        public JurisdictionRateRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }
public JurisdictionRate ById(int id)
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                // Matches on Id with SingleOrDefault. No match returns null with no tracking call,
                // while duplicate Ids make SingleOrDefault throw.
                var data = uow.JurisdictionRates.SingleOrDefault(x => x.Id == id);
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

        public JurisdictionRate ByIdWithNoLock(int id)
        {
            // ReadUncommitted is the isolation level at which data from transactions not yet
            // committed can be read.
            var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // Recorded before the rollback call so the finally block, which runs after this
                // catch, skips the commit.
                rolledBack = true;
                this.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                // On the success path this commit runs after ById has returned its entity but
                // before the caller receives it.
                if (!rolledBack) this.CommitTransaction(scope);
            }
        }

                public override IEnumerable<JurisdictionRate> GetAll()
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                // Materializes the whole set; with 0 rows the loop does nothing and an empty list
                // comes back.
                var data = uow.JurisdictionRates.ToList();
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

        public override IEnumerable<JurisdictionRate> ByFilter(System.Linq.Expressions.Expression<Func<JurisdictionRate, bool>> filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var uow = this.UnitOfWork as IMainModuleUnitOfWork;
            // Default result when the JurisdictionRates property is null: an empty list, not null.
            var returnData = new List<JurisdictionRate>();
            if (uow != null)
            {
                var data = uow.JurisdictionRates;
                if (data != null)
                {
                    // Passing the expression tree lets the set's query provider apply the filter;
                    // ToList executes it once, then each match is tracked.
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
