/*
 * Loads User entities from the main-module unit of work, including the deeper user-to-right graph
 * that describes a user's permissions. ById, GetAll and ByFilter eager-load each user's UserRoles
 * and UserPreferences and call StartTracking on the user and on every loaded role link and
 * preference. GetAllUserRightsRole instead follows UserRoles through Role and RoleRights down to
 * Right and calls StartTracking at each level. ByIdWithNoLock runs ById inside a ReadUncommitted
 * transaction, rolling back on an exception and committing otherwise. Every query throws
 * InvalidOperationException when UnitOfWork is not an IMainModuleUnitOfWork.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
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
#endregion

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class UserRepository : Repository<User>, IUserRepository
    {

        /// <summary>
        /// Walks the full user, role and right graph, calling StartTracking on each user, UserRole,
        /// Role, RoleRight and Right it reaches.
        /// </summary>
        public IEnumerable<User> GetAllUserRightsRole()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // The cast to DbQuery<User> gives access to the string-path Include, and the
                // dotted path loads UserRoles, each Role, its RoleRights and each Right in one
                // query. If Users is not a DbQuery<User>, the cast throws InvalidCastException.
                var users = ((DbQuery<User>) context.Users).Include("UserRoles.Role.RoleRights.Right");
                if (users != null)
                {
                    // ToList runs the query, and the nested ForEach calls descend level by level.
                    // Example: a user with 2 roles, each holding 3 rights, gets StartTracking on
                    // the user, 2 UserRoles, 2 Roles, 6 RoleRights and 6 Right references.
                    users.ToList().ForEach(y =>
                                           {
                                               y.StartTracking();
                                               y.UserRoles.ToList().ForEach(z =>
                                                                            {
                                                                                z.StartTracking();
                                                                                z.Role.StartTracking();
                                                                                z.Role.RoleRights.ToList().ForEach(q =>
                                                                                                                   {
                                                                                                                       q.StartTracking();
                                                                                                                       q.Right.StartTracking();
                                                                                                                   });
                                                                            });

                                           });
                }
                return users;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        public UserRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Returns null for an unknown id, and SingleOrDefault throws InvalidOperationException if
        /// two users share the id. Only the UserRole links are loaded here, not the Role entities
        /// behind them.
        /// </summary>
        public User ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                var user = context.Users.Include(x => x.UserRoles)
                    .Include(x => x.UserPreferences)
                    .SingleOrDefault(x => x.Id == id);
                if (user != null)
                {
                    user.StartTracking();
                    foreach (var userRole in user.UserRoles)
                    {
                        userRole.StartTracking();
                    }
                    foreach (var userPreference in user.UserPreferences)
                    {
                        userPreference.StartTracking();
                    }
                }
                return user;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public User ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets the read go ahead without waiting on other transactions' locks,
            // at the cost of possibly seeing uncommitted rows.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Setting the flag first keeps the finally block from committing a transaction
                // that was just rolled back.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // Commits on success only, after the value from ById is returned.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }


        public override IEnumerable<User> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // ToList reads every user with roles and preferences in one pass before tracking
                // starts on each of them.
                var users = context.Users.Include(x => x.UserRoles)
                    .Include(x => x.UserPreferences).ToList();
                if (users != null)
                {
                    foreach (var user in users)
                    {
                        user.StartTracking();
                        foreach (var userRole in user.UserRoles)
                        {
                            userRole.StartTracking();
                        }
                        foreach (var userPreference in user.UserPreferences)
                        {
                            userPreference.StartTracking();
                        }
                    }
                }
                return users;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public override IEnumerable<User> ByFilter(Expression<Func<User, bool>> filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }
            var context = UnitOfWork as IMainModuleUnitOfWork;
            // Starts as an empty list, so an empty list is returned when no user matches.
            var result = new List<User>();
            if (context != null)
            {
                var users = context.Users.Include(y => y.UserRoles)
                    .Include(y => y.UserPreferences);
                if (users != null)
                {
                    // The filter is composed into the query before ToList, so the data source
                    // evaluates it; for example x => x.Id == 3 loads at most that one user with
                    // its UserRoles and UserPreferences.
                    result = users.Where(filter).ToList();
                    foreach (var user in result)
                    {
                        user.StartTracking();
                        foreach (var userRole in user.UserRoles)
                        {
                            userRole.StartTracking();
                        }
                        foreach (var userPreference in user.UserPreferences)
                        {
                            userPreference.StartTracking();
                        }
                    }
                }
                return result;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
