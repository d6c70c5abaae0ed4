/*
 * Reads DocumentFeeDisbursement entities from the main-module unit of work in three ways: by id,
 * all at once, or through a caller-supplied expression filter. StartTracking is called on each
 * entity it returns. Every read first casts the inherited UnitOfWork to IMainModuleUnitOfWork and
 * throws InvalidOperationException when that cast fails. ByIdWithNoLock wraps ById in a
 * transaction opened with ReadUncommitted isolation through the base class helpers, committing
 * after a successful read and rolling back when the read throws.
 */
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System.Linq;
using FENRIZA.Domain.Core.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Transactions;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule;
using Landmark.Infrastructure.Data.MainModule.Properties;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// DocumentFeeDisbursement Repository Class
    /// </summary>
    public class DocumentFeeDisbursementRepository
        : Repository<DocumentFeeDisbursement>, IDocumentFeeDisbursementRepository
    {
        /// <summary>
        /// Initializes a new instance of the DocumentFeeDisbursementRepository class
        /// </summary>
        /// <param name="unitOfWork">Unit Of Work Instance</param>
        /// <param name="traceManager">Tracer Manager Instance</param>
        public DocumentFeeDisbursementRepository(IMainModuleUnitOfWork unitOfWork,
            ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Get a DocumentFeeDisbursement by Id
        /// </summary>
        /// <param name="id">The member id</param>
        /// <returns>The DocumentFeeDisbursement entity</returns>
        public DocumentFeeDisbursement ById(Int32 id)
        {
            // The cast yields null when the inherited UnitOfWork is not an IMainModuleUnitOfWork;
            // that case skips the query and reaches the exception below.
            var nextiGenContext = UnitOfWork as IMainModuleUnitOfWork;
            if (nextiGenContext != null)
            {
                // SingleOrDefault gives null when no row has this id and throws if more than one
                // does, so an unknown id returns null rather than failing.
                var result = nextiGenContext.DocumentFeeDisbursements.SingleOrDefault(x => x.Id == id);
                if (result != null)
                {
                    // Only a found entity has StartTracking called; a null result is returned as
                    // is.
                    result.StartTracking();
                }

                return result;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Get a DocumentFeeDisbursement by Id using TransactionScopeOption.RequiresNew and IsolationLevel.ReadUncommitted
        /// </summary>
        /// <param name="id">The DocumentFeeDisbursement Id</param>
        /// <returns>The DocumentFeeDisbursement entity</returns>
        public DocumentFeeDisbursement ByIdWithNoLock(Int32 id)
        {
            // ReadUncommitted lets this read see rows written by other uncommitted transactions
            // instead of waiting on their locks.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            // The flag tells the finally block whether the catch already rolled back, so one scope
            // is never both rolled back and committed.
            var rolledBack = false;
            try
            {
                // The finally block runs after ById returns its value, so the commit happens once
                // the entity has been read.
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(scope);
                // Rethrowing with a bare throw keeps the original exception and its stack trace
                // for the caller.
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }
        
        /// <summary>
        /// Gets All DocumentFeeDisbursements
        /// </summary>
        /// <returns>A list of DocumentFeeDisbursements</returns>
        public override IEnumerable<DocumentFeeDisbursement> GetAll()
        {
            var ctx = UnitOfWork as IMainModuleUnitOfWork;
            if (ctx != null)
            {
                // ToList runs the query at once, so all rows are loaded before tracking starts and
                // the returned list does not query again when enumerated.
                var resultQuery = ctx.DocumentFeeDisbursements.ToList();
                if (resultQuery != null)
                {
                    foreach (var result in resultQuery)
                    {
                        result.StartTracking();
                    }
                }

                // The caller receives the materialized list.
                return resultQuery;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Retrieves a filtered list of DocumentFeeDisbursements.
        /// </summary>
        /// <param name="filter">The filter specification</param>
        /// <returns>A list of DocumentFeeDisbursements</returns>
        public override IEnumerable<DocumentFeeDisbursement> ByFilter(System.Linq.Expressions.Expression<Func<DocumentFeeDisbursement, bool>> filter)
        {
            // A null filter is rejected before the context is touched.
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var ctx = UnitOfWork as IMainModuleUnitOfWork;
            // Starting from an empty list means a null entity set yields an empty result rather
            // than null.
            List<DocumentFeeDisbursement> results = new List<DocumentFeeDisbursement>();
            if (ctx != null)
            {
                var resultsQuery = ctx.DocumentFeeDisbursements;
                if (resultsQuery != null)
                {
                    // The filter stays an expression tree, so Where hands it to the query provider
                    // and ToList materializes only the matching rows.
                    results = resultsQuery.Where(filter).ToList();
                    foreach (var resultsItem in results)
                    {
                        resultsItem.StartTracking();
                    }
                }

                return results;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
