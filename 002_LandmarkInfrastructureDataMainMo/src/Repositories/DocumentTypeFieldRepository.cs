/*
 * Reads DocumentTypeField rows through the main-module unit of work. ById, GetAll and ByFilter
 * cast the base UnitOfWork to IMainModuleUnitOfWork, query DocumentTypeFields, and start tracking
 * on each entity they load. When the cast gives null, they throw InvalidOperationException.
 * ByIdWithNoLock wraps ById in a read-uncommitted transaction from the base class: it commits when
 * ById returns and rolls back when ById throws.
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
    public class DocumentTypeFieldRepository : Repository<DocumentTypeField>, IDocumentTypeFieldRepository {
        public DocumentTypeFieldRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// A missing id gives null, with no tracking started. A duplicate id makes SingleOrDefault
        /// throw.
        /// </summary>
        public DocumentTypeField ById(int id) {
            // A unit of work of any other type casts to null, which leads to the
            // InvalidOperationException below instead of a query.
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null) {
                DocumentTypeField entity = context.DocumentTypeFields.SingleOrDefault(x => x.Id == id);

                if (entity != null) {
                    entity.StartTracking();
                }

                return entity;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }              

		/// <summary>
		/// Reading uncommitted data lets the lookup see rows other transactions are still writing.
		/// If ById throws, the flag is set before the rollback so the finally block skips the
		/// commit, and the original exception is rethrown.
		/// </summary>
		public DocumentTypeField ByIdWithNoLock(int id)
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
        public override IEnumerable<DocumentTypeField> GetAll() {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null) {
                // ToList runs the query once, so the returned list holds the entities whose
                // tracking was started below.
                List<DocumentTypeField> entities = context.DocumentTypeFields.ToList();

                if (entities != null) {
                    foreach (DocumentTypeField entity in entities) {                        
                        entity.StartTracking();
                    }
                }

                return entities;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public override IEnumerable<DocumentTypeField> ByFilter(Expression<Func<DocumentTypeField, bool>> filter) {
            // The argument check comes first, so a null filter never reaches the context.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;
            List<DocumentTypeField> entities = new List<DocumentTypeField>();

            if (context != null) {
                DbSet<DocumentTypeField> objectSet = context.DocumentTypeFields;

                // A null set leaves the preset empty list, so callers get no rows rather than an
                // exception.
                if (objectSet != null) {
                    // Because the expression goes to the IQueryable Where, the database does the
                    // filtering rather than memory.
                    entities = objectSet.Where(filter).ToList();

                    foreach (DocumentTypeField entity in entities) {                                               
                        entity.StartTracking();
                    }
                }

                return entities;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        
    }
}
