/*
 * Reads DocumentTypeFee rows through the main-module unit of work. ById, GetAll and ByFilter each
 * cast the base UnitOfWork to IMainModuleUnitOfWork, query its DocumentTypeFees set, and call
 * StartTracking on each loaded entity before returning it. If the cast fails, they throw
 * InvalidOperationException. ByIdWithNoLock reuses ById inside a read-uncommitted transaction
 * opened by the base repository.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories {
    public class DocumentTypeFeeRepository : Repository<DocumentTypeFee>, IDocumentTypeFeeRepository {
        public DocumentTypeFeeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Returns null when no row has the id, and only a found entity gets StartTracking.
        /// SingleOrDefault throws if two or more rows share the id.
        /// </summary>
        public DocumentTypeFee ById(int id) {
            // If the unit of work is not an IMainModuleUnitOfWork, the cast yields null and
            // control falls through to the throw at the end.
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null) {
                DocumentTypeFee entity = context.DocumentTypeFees.SingleOrDefault(x => x.Id == id);

                if (entity != null) {
                    entity.StartTracking();
                }

                return entity;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }              

		/// <summary>
		/// The read runs under ReadUncommitted, so it can return rows that other transactions have
		/// not committed yet. The flag is set before the rollback so the finally block does not
		/// also commit. On a normal return, including a null result, finally commits.
		/// </summary>
		public DocumentTypeFee ByIdWithNoLock(int id)
		{
			var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;

			try
			{
				return ById(id);
			}
			catch (Exception)
			{
				rolledBack = true;
				RollBackTransaction(transaction);

				throw;
			}
			finally
			{
				if (!rolledBack) CommitTransaction(transaction);
			}
		}              

        /// <summary>
        /// Returns the loaded list, so enumerating it does not run the query again.
        /// </summary>
        public override IEnumerable<DocumentTypeFee> GetAll() {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null) {
                List<DocumentTypeFee> entities = context.DocumentTypeFees.ToList();

                if (entities != null) {
                    foreach (DocumentTypeFee entity in entities) {                        
                        entity.StartTracking();
                    }
                }

                return entities;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public override IEnumerable<DocumentTypeFee> ByFilter(Expression<Func<DocumentTypeFee, bool>> filter) {
            // A null filter is rejected before the unit of work is touched.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;
            List<DocumentTypeFee> entities = new List<DocumentTypeFee>();

            if (context != null) {
                DbSet<DocumentTypeFee> objectSet = context.DocumentTypeFees;

                // If the set is null, the empty list created above is returned instead of
                // throwing.
                if (objectSet != null) {
                    // The filter is applied to the DbSet as an expression, so it becomes part of
                    // the database query. It can use only constructs the provider can translate.
                    entities = objectSet.Where(filter).ToList();

                    foreach (DocumentTypeFee entity in entities) {                                               
                        entity.StartTracking();
                    }
                }

                return entities;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        
    }
}
