/*
 * Reads ExportFile rows through the main-module unit of work and returns them with StartTracking
 * already called on each one. ById fetches one row by key. ByIdWithNoLock runs that same lookup
 * inside a read-uncommitted transaction scope that the base Repository opens and closes. GetAll
 * loads the whole set, and ByFilter loads only the rows that match a caller's expression. Each
 * query method first requires the base UnitOfWork to be an IMainModuleUnitOfWork and throws
 * InvalidOperationException otherwise.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using System.Collections.Generic;
using System.Transactions;

using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using FENRIZA.Infrastructure.CrossCutting.Logging;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{

     // Repository to database access layer for ExportFile entity
     // This class performs tasks associated with retrieving/persisting/deleting data 
     // to/from a database using Entity Framework. 
    public class ExportFileRepository : Repository<ExportFile>, IExportFileRepository
    {
        #region Constructors

        public ExportFileRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region Query Methods

        /// <summary>
        /// Returns null when no row has this id; SingleOrDefault throws if more than one row
        /// matches, so the lookup relies on Id being unique.
        /// </summary>
        public ExportFile ById(Int32 id)
        {
            // Entity sets such as ExportFiles are reached only through the IMainModuleUnitOfWork
            // interface, not through the base UnitOfWork's own type.
            var _IMainModuleUnitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (_IMainModuleUnitOfWork == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            var ef_exportFile = _IMainModuleUnitOfWork.ExportFiles.SingleOrDefault(x => x.Id == id);

            if (ef_exportFile != null)
            {
                ef_exportFile.StartTracking();
            }

            return ef_exportFile;
        }

        /// <summary>
        /// Lets the read see rows that other transactions have not yet committed, instead of
        /// waiting on their locks; any exception from ById is rethrown unchanged after the
        /// rollback.
        /// </summary>
        public ExportFile ByIdWithNoLock(Int32 id)
        {
            TransactionScope todoTransaction = this.BeginTransaction(IsolationLevel.ReadUncommitted);
            // Set before RollBackTransaction runs, so even if the rollback itself throws, the
            // finally block still skips the commit.
            bool rolledBack = false;

            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // On failure the scope is rolled back here, and then the finally block does not
                // call CommitTransaction on it.
                rolledBack = true;
                this.RollBackTransaction(todoTransaction);
                throw;
            }
            finally
            {
                // Commits on the normal return only, after ById has already produced its
                // result.
                if (!rolledBack) this.CommitTransaction(todoTransaction);
            }
        }

        public override IEnumerable<ExportFile> GetAll()
        {
            var _IMainModuleUnitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (_IMainModuleUnitOfWork == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            // ToList runs the query at once and yields an empty list, not null, for an empty
            // table.
            var ef_exportFile = _IMainModuleUnitOfWork.ExportFiles.ToList();

            if (ef_exportFile != null)
            {
                foreach (var exportFile in ef_exportFile)
                {
                    exportFile.StartTracking();
                }
            }

            // A list is returned, so the caller's enumeration does not query the database again.
            return ef_exportFile;
        }

        public override IEnumerable<ExportFile> ByFilter(Expression<Func<ExportFile, bool>> filter)
        {
            // Checked before the unit of work, so a null filter gives ArgumentNullException even
            // when the store context is invalid.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var _IMainModuleUnitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            // Starts empty, so if ExportFiles is null the method returns an empty list rather than
            // null.
            var list = new List<ExportFile>();

            if (_IMainModuleUnitOfWork == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            var ef_exportFile = _IMainModuleUnitOfWork.ExportFiles;

            if (ef_exportFile != null)
            {
                // Because filter is an expression tree, Where builds it into the database query
                // that ToList runs; for example, x => x.Id > 10 over rows with Ids 5, 12 and 20
                // loads just 12 and 20, and both are then tracked.
                list = ef_exportFile.Where(filter).ToList();

                foreach (var exportFile in list)
                {
                    exportFile.StartTracking();
                }
            }

            return list;
        }
        #endregion
    }
}
