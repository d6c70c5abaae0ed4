using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Main module ProjectAccount repository. Used for CRUD operations
    /// </summary>
    public class ProjectAccountRepository : Repository<ProjectAccount>, IProjectAccountRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectAccountRepository" /> class.
        /// </summary>
        /// <param name="unitOfWork">
        /// The Unit of Work.
        /// </param>
        /// <param name="traceManager">
        /// The trace manager.
        /// </param>
        public ProjectAccountRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #region CRUD

        /// <summary>
        /// The by id.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// Account project
        ///         <see cref="ProjectAccount" />
        /// .
        /// </returns>
        public new ProjectAccount ById(int id)
        {
            // The constructor guarantees an IMainModuleUnitOfWork, so null means the base class
            // holds another type.
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // SingleOrDefault returns null when no account has this id and throws if more than
                // one does.
                var project = mainModuleCtx.ProjectAccounts.SingleOrDefault(x => x.Id == id);

                if (project != null)
                {
                    // Only a found account gets tracking turned on.
                    project.StartTracking();
                }

                return project;
            }

            // The format string has no placeholder, so the type name is not included.
            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The by id with no lock.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// Account project
        ///         <see cref="ProjectAccount" />
        /// .
        /// </returns>
        public ProjectAccount ByIdWithNoLock(int id)
        {
            // ReadUncommitted returns rows without waiting for locks, including uncommitted data.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                // The account is fetched before the finally block commits the scope.
                return ById(id);
            }
            catch (Exception)
            {
                // The finally block does not call CommitTransaction on this scope after the rollback.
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
        /// The get all.
        /// </summary>
        /// <returns>
        /// Account projects queryable
        ///         <see cref="ProjectAccount" />
        /// .
        /// </returns>
        public override IEnumerable<ProjectAccount> GetAll()
        {
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // Loaded once into a list that the loop and the caller share.
                IEnumerable<ProjectAccount> projects = mainModuleCtx.ProjectAccounts.ToList();

                if (projects != null)
                {
                    // Loads every project account to turn tracking on.
                    foreach (var project in projects)
                    {
                        project.StartTracking();
                    }
                }

                return projects;
            }

            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The by filter.
        /// </summary>
        /// <param name="filter">
        /// The filter.
        /// </param>
        /// <returns>
        /// Account projects queryable
        ///         <see cref="ProjectAccount" />
        /// .
        /// </returns>
        public override IEnumerable<ProjectAccount> ByFilter(System.Linq.Expressions.Expression<Func<ProjectAccount, bool>> filter)
        {
            if (filter == null)
            {
                // A null filter is rejected before any query runs.
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            // An empty list comes back if the set is null.
            var projects = new List<ProjectAccount>();

            if (mainModuleCtx != null)
            {
                var dbProjects = mainModuleCtx.ProjectAccounts;

                if (dbProjects != null)
                {
                    // ToList runs the filter once, so tracked and returned accounts are the same
                    // objects.
                    projects = dbProjects.Where(filter).ToList();

                    foreach (var project in projects)
                    {
                        project.StartTracking();
                    }
                }

                return projects;
            }

            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }

    #endregion
}
