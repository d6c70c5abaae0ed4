/*
 * Reads Agent entities through the main-module unit of work, either by id, as a full list, or by a
 * caller's filter, and asks each query to include the agent's BelmeTroDocumentTypes, Schedules and
 * AgentContacts collections. Before any agent leaves the repository, StartTracking is called on it
 * and on each item in those three collections. ByIdWithNoLock wraps ById in a base-class
 * transaction begun at ReadUncommitted isolation, then commits it or rolls it back. Each read
 * throws InvalidOperationException when the base-class UnitOfWork is not an IMainModuleUnitOfWork.
 */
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
    /// Repository to perform database operations for Agents.
    /// </summary>
    public class AgentRepository : Repository<Agent>, IAgentRepository
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work for the database context.</param>
        /// <param name="traceManager">The trace manager, for tracing.</param>
        public AgentRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region IMainModuleRepository Members

        /// <summary>
        /// Method for returning a single Agent by Id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Agent ById(int id)
        {
            // The constructor takes an IMainModuleUnitOfWork, but UnitOfWork is read back from the
            // base class, so the cast is checked; a null result from the cast leads to the
            // exception at the end rather than a null reference.
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUoW != null)
            {
                // SingleOrDefault returns null when no agent has this id and throws if more than
                // one row matches; the three Include calls name the child collections wanted with
                // the agent.
                var agent = mainModuleUoW.Agents
                    .Include(x => x.BelmeTroDocumentTypes)
                    .Include(x => x.Schedules)
                    .Include(x => x.AgentContacts)
                    .SingleOrDefault(x => x.Id == id);
                // A null result skips tracking and is returned as is, so callers must check for
                // null.
                if (agent != null)
                {
                    // Tracking starts on the agent and then on each child; a foreach over a null
                    // collection would throw, so the three collections must be non-null after the
                    // query.
                    agent.StartTracking();
                    foreach (var belmeTroDocumentType in agent.BelmeTroDocumentTypes)
                        belmeTroDocumentType.StartTracking();
                    foreach (var schedule in agent.Schedules)
                        schedule.StartTracking();
                    foreach (var agentContact in agent.AgentContacts)
                        agentContact.StartTracking();
                }
                return agent;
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
        /// The Agent by given Id
        /// </returns>
        public Agent ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this read see rows other transactions have changed but not yet
            // committed.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            // The flag keeps the finally block from committing a scope the catch block has already
            // rolled back.
            var rolledBack = false;
            try
            {
                // The agent is computed before finally runs, so the commit happens after ById
                // finishes but before the caller gets the result.
                return ById(id);
            }
            catch (Exception)
            {
                // Set before the rollback call, so a rollback that itself throws still leaves the
                // commit skipped.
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
        /// Method for returning all Agents.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Agent> GetAll()
        {
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUoW != null)
            {
                // Uses the same includes as ById, so every listed agent carries its document
                // types, schedules and contacts; an empty table gives an empty list.
                var agentList = mainModuleUoW.Agents
                    .Include(x => x.BelmeTroDocumentTypes)
                    .Include(x => x.Schedules)
                    .Include(x => x.AgentContacts).ToList();
                if (agentList != null)
                    foreach (var agent in agentList)
                    {
                        // Each agent and all its children are tracked, matching what ById does for
                        // a single agent.
                        agent.StartTracking();
                        foreach (var belmeTroDocumentType in agent.BelmeTroDocumentTypes)
                            belmeTroDocumentType.StartTracking();
                        foreach (var schedule in agent.Schedules)
                            schedule.StartTracking();
                        foreach (var agentContact in agent.AgentContacts)
                            agentContact.StartTracking();
                    }
                return agentList;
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
        public override IEnumerable<Agent> ByFilter(Expression<Func<Agent, bool>> filter)
        {
            // A null filter is rejected before the unit of work is checked, so it raises
            // ArgumentNullException even when the context is wrong.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            // Starts as an empty list, so a valid context never yields a null result.
            var agentList = new List<Agent>();
            if (mainModuleUoW != null)
            {
                var query = mainModuleUoW.Agents
                    .Include(x => x.BelmeTroDocumentTypes)
                    .Include(x => x.Schedules)
                    .Include(x => x.AgentContacts);
                if (query != null)
                {
                    // The filter runs on the included query and ToList executes it; for example, a
                    // => a.Id > 10 returns only agents with ids above 10, each with its children
                    // loaded for tracking.
                    agentList = query.Where(filter).ToList();
                    foreach (var agent in agentList)
                    {
                        agent.StartTracking();
                        foreach (var belmeTroDocumentType in agent.BelmeTroDocumentTypes)
                            belmeTroDocumentType.StartTracking();
                        foreach (var schedule in agent.Schedules)
                            schedule.StartTracking();
                        foreach (var agentContact in agent.AgentContacts)
                            agentContact.StartTracking();
                    }
                }
                return agentList;
            }
            throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        #endregion
    }
}
