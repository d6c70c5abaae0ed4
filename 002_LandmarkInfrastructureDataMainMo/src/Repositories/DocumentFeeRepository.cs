/*
 * Reads DocumentFee entities from the main-module unit of work by id, all at once, or through a
 * caller-supplied expression filter. Each read uses Include to eager-load the fee's
 * DocumentFeeDisbursements in the same query. StartTracking is called on every returned fee and
 * then on each of its disbursements, so the whole loaded graph comes back with tracking started.
 * Reads throw InvalidOperationException when the inherited UnitOfWork is not an
 * IMainModuleUnitOfWork. ByIdWithNoLock runs ById inside a ReadUncommitted transaction from the
 * base class, committing after a successful read and rolling back when it throws.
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
    /// DocumentFee Repository Class
    /// </summary>
    public class DocumentFeeRepository
        : Repository<DocumentFee>, IDocumentFeeRepository
    {
        /// <summary>
        /// Initializes a new instance of the DocumentFeeRepository class
        /// </summary>
        /// <param name="unitOfWork">Unit Of Work Instance</param>
        /// <param name="traceManager">Tracer Manager Instance</param>
        public DocumentFeeRepository(IMainModuleUnitOfWork unitOfWork,
            ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Get a DocumentFee by Id
        /// </summary>
        /// <param name="id">The member id</param>
        /// <returns>The DocumentFee entity</returns>
        public DocumentFee ById(Int32 id)
        {
            // The cast yields null when the inherited UnitOfWork is not an IMainModuleUnitOfWork,
            // which sends control to the exception at the end of the method.
            var nextiGenContext = UnitOfWork as IMainModuleUnitOfWork;
            if (nextiGenContext != null)
            {
                // Include pulls in the fee's disbursements with it. SingleOrDefault returns null
                // for an unknown id and throws if the id matches more than one fee.
                var result = nextiGenContext.DocumentFees.Include(x => x.DocumentFeeDisbursements).SingleOrDefault(x => x.Id == id);
                if (result != null)
                {
                    result.StartTracking();
                    // The disbursements loaded by Include also get StartTracking, so the parent
                    // fee and its children come back with tracking started together.
                    foreach (var documentFeeDisbursement in result.DocumentFeeDisbursements)
                        documentFeeDisbursement.StartTracking();
                }
                
                return result;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Get a DocumentFee by Id using TransactionScopeOption.RequiresNew and IsolationLevel.ReadUncommitted
        /// </summary>
        /// <param name="id">The DocumentFee Id</param>
        /// <returns>The DocumentFee entity</returns>
        public DocumentFee ByIdWithNoLock(Int32 id)
        {
            // With ReadUncommitted isolation, the read does not wait on locks held by other open
            // transactions and may see their uncommitted data.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            // The flag stops the finally block from committing a scope that the catch block has
            // already rolled back.
            var rolledBack = false;
            try
            {
                // The finally block runs after ById returns, so the commit follows the completed
                // read, including its disbursements.
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(scope);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }
        
        /// <summary>
        /// Gets All DocumentFees
        /// </summary>
        /// <returns>A list of DocumentFees</returns>
        public override IEnumerable<DocumentFee> GetAll()
        {
            var ctx = UnitOfWork as IMainModuleUnitOfWork;
            if (ctx != null)
            {
                // Include plus ToList loads every fee together with its disbursements into one
                // materialized list before any tracking starts.
                var resultQuery = ctx.DocumentFees.Include(x => x.DocumentFeeDisbursements).ToList();
                if (resultQuery != null)
                {
                    foreach (var result in resultQuery)
                    {                        
                        result.StartTracking();
                        
                        // Each child gets StartTracking after its parent, the same as in ById, so
                        // every read method returns the graph in the same state.
                        foreach (var documentFeeDisbursement in result.DocumentFeeDisbursements)
                            documentFeeDisbursement.StartTracking();
                    }
                }

                // The caller receives the materialized list.
                return resultQuery;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Retrieves a filtered list of DocumentFees.
        /// </summary>
        /// <param name="filter">The filter specification</param>
        /// <returns>A list of DocumentFees</returns>
        public override IEnumerable<DocumentFee> ByFilter(System.Linq.Expressions.Expression<Func<DocumentFee, bool>> filter)
        {
            // A null filter is rejected before the context is touched.
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var ctx = UnitOfWork as IMainModuleUnitOfWork;
            // Starting from an empty list means a null entity set yields an empty result rather
            // than null.
            List<DocumentFee> results = new List<DocumentFee>();
            if (ctx != null)
            {
                // Include is applied before Where, so the filter narrows which fees are loaded
                // while each matching fee still brings its disbursements.
                var resultsQuery = ctx.DocumentFees.Include(x => x.DocumentFeeDisbursements);
                if (resultsQuery != null)
                {
                    // Where receives the expression tree, so the filter goes to the query provider
                    // and only matching fees are materialized.
                    results = resultsQuery.Where(filter).ToList();
                    foreach (var resultsItem in results)
                    {
                        resultsItem.StartTracking();
                        
                        foreach (var documentFeeDisbursement in resultsItem.DocumentFeeDisbursements)
                            documentFeeDisbursement.StartTracking();
                    }
                }

                return results;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
