/*
 * Loads WebUser entities through the main-module unit of work and calls StartTracking on each
 * loaded instance before returning it. Lookups by id, for all rows or by filter query the WebUsers
 * set directly. The email lookup first runs a raw SQL query for the id and then reuses ById.
 * Sub-account and text searches go through the base GetFilteredElements. ByIdWithNoLock wraps ById
 * in a ReadUncommitted transaction scope from the base repository, committing on success and
 * rolling back on any exception.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq.Expressions;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Domain.MainModule.Entities;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;
using FENRIZA.Infrastructure.Data.Core;

using System.Transactions;
using System.Globalization;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
	public class WebUserRepository : Repository<WebUser>, IWebUserRepository
	{

		public WebUserRepository(IMainModuleUnitOfWork unitOfWork, FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
			// do nothing
		}

		/// <summary>
		/// Returns null when no user has this id, and SingleOrDefault throws if more than one does;
		/// StartTracking runs only on a found entity.
		/// </summary>
		public WebUser ById(int id)
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				var find = store.WebUsers.SingleOrDefault(x => x.Id == id);
				if (find != null)
				{
					find.StartTracking();
				}

				return find;
			}
			else
			{
				// Reached when the unit of work does not implement IMainModuleUnitOfWork.
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
			}
		}

		/// <summary>
		/// ById's result is computed before the finally block commits; on an exception the catch
		/// rolls back and sets rolledBack, so the same scope is not also committed.
		/// </summary>
		public WebUser ByIdWithNoLock(int id)
		{
			TransactionScope transactionScope = base.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
			bool rolledBack = false;
			try
			{
				return ById(id);
			}
			catch (Exception)
			{
				rolledBack = true;
				base.RollBackTransaction(transactionScope);
				throw;
			}
			finally
			{
				if (!rolledBack) base.CommitTransaction(transactionScope);
			}
		}


		/// <summary>
		/// Gets all elements of this type.
		/// </summary>
		/// <returns>Return all elements</returns>
		public override IEnumerable<WebUser> GetAll()
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				var find = store.WebUsers.ToList();
				if (find != null)
				{
					// Tracking is started on entities from this enumeration, which the caller gets
					// back.
					foreach (var e in find)
					{
						e.StartTracking();
					}
				}
				
				return find;
			}
			else
			{
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
			}
		}

		/// <summary>
		/// Finds elements of this type in the context by given filter.
		/// </summary>
		/// <param name="filter">Filter expression. Cannot be null.</param>
		/// <returns>Filtered elements</returns>
		public override IEnumerable<WebUser> ByFilter(System.Linq.Expressions.Expression<Func<WebUser, bool>> filter)
		{
			// A null filter is rejected before the store is touched.
			if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			List<WebUser> data = new List<WebUser>();
			
			if (store != null)
			{
				var find = store.WebUsers;
				if (find != null)
				{
					// The filter is applied to the query itself, so ToList loads and tracks only
					// matching users.
					data = find.Where(filter).ToList();
					foreach (var e in data)
					{
						e.StartTracking();
					}
				}

				return data;
			}
			else
			{
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
			}
		}

		public WebUser GetByEMail(string email)
		{
			// When no row has this email, FirstOrDefault yields 0, so ById is asked for id 0; the
			// long id is cast to int to fit ById.
			return ById((int)GetWebUserIDByEmail(email));
		}

		private long GetWebUserIDByEmail(string email)
		{
			var sql = "select id from [webuser] with(nolock) where email=@email";
			// A null email is sent as DBNull.Value in the @email parameter.
			return ((ISQL)(UnitOfWork as IMainModuleUnitOfWork)).ExecuteQuery<long>(sql, new SqlParameter("@email", (object)email ?? DBNull.Value)).FirstOrDefault();
		}

		public List<WebUser> GetSubAccounts(long masterId)
		{
			// Users whose MasterAccountId is null never match.
			var subAccounts = GetFilteredElements(t => t.MasterAccountId.HasValue && t.MasterAccountId.Value == masterId).ToList();
			if (subAccounts != null)
			{
				subAccounts.ToList().ForEach(x => x.StartTracking());
			}
			return subAccounts;
		}

		public List<WebUser> GetBySearchText(string text)
		{
			// Matches the text as a substring of last name, first name or email, and keeps at most
			// 1000 of the matching users.
			var users = GetFilteredElements(t => t.LastName.Contains(text) || t.FirstName.Contains(text) || t.Email.Contains(text)).Take(1000).ToList();
			if (users != null)
			{
				users.ToList().ForEach(x => x.StartTracking());
			}
			return users;
		}
	}
}
