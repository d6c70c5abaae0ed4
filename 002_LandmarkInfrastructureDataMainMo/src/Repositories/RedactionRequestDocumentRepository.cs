using System;
using System.Collections.Generic;
using System.Globalization;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System.Linq;
using FENRIZA.Infrastructure.Data.Core.Extensions;
namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    using System.Transactions;
    public class RedactionRequestDocumentRepository : Repository<RedactionRequestDocument>, IRedactionRequestDocumentRepository
    {
        public RedactionRequestDocumentRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Gets a redaction request document using the unique id
        /// </summary>
        /// <param name="id">The unique id of the redaction request document.</param>
        public RedactionRequestDocument ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // The Include calls load the attached document and its redaction request in the
                // same query. SingleOrDefault returns null when the id is absent and throws on
                // duplicates.
                var redactionrequestdocument = context.RedactionRequestDocuments.Include(x => x.Document)
                    .Include(x => x.RedactionRequest)
                    .SingleOrDefault(x => x.Id == id);
                if(redactionrequestdocument!=null)
                {
                    // Only the redaction request document itself is put into tracking. Changes to
                    // the included document or request are not recorded by this call.
                    redactionrequestdocument.StartTracking();
                }

                return redactionrequestdocument;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Gets a redaction request document using the unique id without taking locks
        /// </summary>
        /// <param name="id">The unique id of the redaction request document.</param>
        public RedactionRequestDocument ByIdWithNoLock(int id)
        {
            // Read-uncommitted avoids waiting on locks, but it can return a row that another
            // transaction is still changing.
            var tsc = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // After the rollback, the exception is rethrown with its stack intact.
                rolledBack = true;
                RollBackTransaction(tsc);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(tsc);
            }
        }

        /// <summary>
        /// Gets all of the items of the specified item type in the repository
        /// </summary>
        /// <returns>All Redaction Request Documents from the repository</returns>
        public override IEnumerable<RedactionRequestDocument> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // A list is returned, so the caller's enumeration does not query the database again.
                var redactions = context.RedactionRequestDocuments.Include(x => x.Document)
                    .Include(x => x.RedactionRequest).ToList();


                if (redactions != null)
                {
                    foreach (var item in redactions)
                    {
                        item.StartTracking();
                    }
                }

                return redactions;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Gets a list of entities using a filter to find them
        /// </summary>
        /// <param name="filter">The <see cref="System.Linq.Expressions.Expression"/> used to locate entities.</param>
        public override IEnumerable<RedactionRequestDocument> ByFilter(System.Linq.Expressions.Expression<System.Func<RedactionRequestDocument, bool>> filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var context = UnitOfWork as IMainModuleUnitOfWork;
            var redactions = new List<RedactionRequestDocument>();
            if (context != null)
            {
                var redaction = context.RedactionRequestDocuments.Include(x => x.Document)
                    .Include(x => x.RedactionRequest);
                if (redaction != null)
                {
                    // The filter must be translatable to SQL by Entity Framework. When there is no
                    // match, an empty list is returned.
                    redactions = redaction.Where(filter).ToList();
                    foreach (var item in redactions)
                    {
                        item.StartTracking();
                    }
                }
                return redactions;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

    }
}
