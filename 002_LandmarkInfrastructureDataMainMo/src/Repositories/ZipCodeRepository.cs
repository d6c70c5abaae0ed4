/*
 * Reads zip codes through the main-module unit of work's ZipCodes set and calls StartTracking on
 * every entity it returns. ById, GetAll and ByFilter each cast UnitOfWork to IMainModuleUnitOfWork
 * and throw InvalidOperationException when that cast fails. ByIdWithNoLock runs ById inside a
 * read-uncommitted transaction opened through the base class, commits it on success, and rolls it
 * back and rethrows on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class ZipCodeRepository : Repository<ZipCode>, IZipCodeRepository
    {
        public ZipCodeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {

        }

        /// <summary>
        /// SingleOrDefault returns null when no row has this id, and then StartTracking is skipped.
        /// It throws if more than one row matches.
        /// </summary>
        public ZipCode ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                var data = context.ZipCodes.SingleOrDefault(x => x.Id == id);

                if (data != null)
                {
                    data.StartTracking();
                }

                return data;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context",
                GetType().Name));
        }

        public ZipCode ByIdWithNoLock(int id)
        {
            // At ReadUncommitted the lookup can see rows that other transactions have not yet
            // committed.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);

            try
            {
                var result = ById(id);

                CommitTransaction(transaction);

                return result;
            }
            catch (Exception)
            {
                // The transaction is rolled back before the bare throw, which rethrows the
                // original exception with its stack trace intact.
                RollBackTransaction(transaction);

                throw;
            }
        }
        public override IEnumerable<ZipCode> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // ToList runs the query right away, so tracking is started on loaded objects. An
                // empty table gives an empty list.
                var data = context.ZipCodes.ToList();

                if (data != null)
                {
                    foreach (var item in data)
                    {
                        item.StartTracking();
                    }
                }

                return data;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context",
                GetType().Name));
        }

        public override IEnumerable<ZipCode> ByFilter(Expression<Func<ZipCode, bool>> filter)
        {
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;

            // Because items starts as an empty list, a null ZipCodes set returns an empty result
            // instead of null.
            var items = new List<ZipCode>();

            if (context != null)
            {
                var data = context.ZipCodes;

                if (data != null)
                {
                    // Since filter is an expression tree, the query provider can apply it inside
                    // the query before ToList loads the results.
                    items = data.Where(filter).ToList();

                    foreach (var item in items)
                    {
                        item.StartTracking();
                    }
                }

                return items;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context",
                GetType().Name));
        }
    }
}
