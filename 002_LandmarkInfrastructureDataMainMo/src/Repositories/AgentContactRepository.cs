using System;
using System.Collections.Generic;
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
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Repository to perform database operations for AgentContacts.
    /// </summary>
    public class AgentContactRepository : Repository<AgentContact>, IAgentContactRepository
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentContactRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work for the database context.</param>
        /// <param name="traceManager">The trace manager, for tracing.</param>
        public AgentContactRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }
   
        #endregion

        #region IMainModuleRepository Members

        /// <summary>
        /// Method for returning a single AgentContact by Id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public AgentContact ById(int id)
        {
            // ById only works when the unit of work is the main-module one; any other unit of work
            // falls through to the InvalidOperationException below.
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUoW != null)
            {
                // Include loads the owning Agent in the same query, so the returned contact has
                // Agent filled in; SingleOrDefault gives null when no row matches and throws when
                // more than one does.
                var agentContact = mainModuleUoW.AgentContacts.Include(x => x.Agent).SingleOrDefault(x => x.Id == id);
                // When nothing was found, null is returned and tracking is not started.
                if (agentContact != null)
                    agentContact.StartTracking();
                return agentContact;
            }
            throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The by id with no lock.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The AgentContact by given Id
        /// </returns>
        public AgentContact ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this read see uncommitted rows, so both the contact and its
            // included Agent can reflect changes that are later rolled back.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                // This delegates to ById, so the Agent include and the tracking are the same as
                // for a normal read.
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(scope);
                // The bare throw rethrows the original exception unchanged.
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }

        /// <summary>
        /// Method for returning all AgentContacts.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<AgentContact> GetAll()
        {
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUoW != null)
            {
                // The Agent include applies here too, so every contact returned by GetAll carries
                // its Agent.
                var agentContactList = mainModuleUoW.AgentContacts.Include(x => x.Agent).ToList();
                if (agentContactList != null)
                    foreach (var agentContact in agentContactList)
                        agentContact.StartTracking();
                return agentContactList;
            }
            throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Method for returning filtered data from the given filter condition.
        /// </summary>
        /// <param name="filter">Filter
        ///      Eg: a=>a.Execution != null
        /// </param>
        /// <returns></returns>
        public override IEnumerable<AgentContact> ByFilter(Expression<Func<AgentContact, bool>> filter)
        {
            // A null filter is rejected before any query is built, always with
            // ArgumentNullException.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            var agentContactList = new List<AgentContact>();
            if (mainModuleUoW != null)
            {
                // The Agent include is built before the filter, so the filter may refer to Agent
                // properties and the results have Agent loaded.
                var query = mainModuleUoW.AgentContacts.Include(x => x.Agent);
                if (query != null)
                {
                    // ToList runs the query once, so tracking is started on the same contacts that
                    // are returned; when nothing matches, the list is empty.
                    agentContactList = query.Where(filter).ToList();
                    foreach (var agentContact in agentContactList)
                        agentContact.StartTracking();
                }
                return agentContactList;
            }
            throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        #endregion
    }
}
