/*
 * Loads WorkStation entities through the main-module unit of work together with their
 * WorkStationPrinters collection. StartTracking is called on each workstation and on every printer
 * in its collection. ById, GetAll and ByFilter share this Include-and-track pattern.
 * ByIdWithNoLock runs ById inside a ReadUncommitted transaction scope from the base repository,
 * committing on return and rolling back on an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Domain.MainModule.Entities;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;

using System.Transactions;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using System.Data;
using System.Data.SqlClient;
using Landmark.Domain.MainModule;
using System.Globalization;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
	public class WorkStationRepository : Repository<WorkStation>, IWorkStationRepository
	{
		#region Constructors

		public WorkStationRepository(IMainModuleUnitOfWork unitOfWork, FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
			// do nothing
		}

		#endregion

		public WorkStation ById(int id)
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;

			if (store != null)
			{

				// Include loads the printers in the same query; SingleOrDefault gives null when no
				// id matches and throws if more than one does.
				WorkStation find = store.WorkStations.Include(x => x.WorkStationPrinters).SingleOrDefault(x => x.Id == id);
				
				if (find != null)
				{
					find.StartTracking();
					// Each printer in the included collection gets its own StartTracking call
					// alongside its workstation.
					foreach (var item in find.WorkStationPrinters)
						item.StartTracking();
				}

                

				return find;

			}
			else
			{

				// Reached when the unit of work does not implement IMainModuleUnitOfWork.
				throw new System.InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));

			}
		}

		public WorkStation ByIdWithNoLock(int id)
		{
			// ById runs inside this ReadUncommitted scope; the catch rolls back and sets
			// rolledBack, and the finally commits only when it was not set.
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

		#region Methods

		/// <summary>
		/// Gets all elements of this type.
		/// </summary>
		/// <returns>Return all elements</returns>
		public override IEnumerable<WorkStation> GetAll()
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				var find = store.WorkStations.Include(x => x.WorkStationPrinters).ToList();
				if (find != null)
				{
					// Starts tracking on the loaded workstations and printers, which are the ones
					// returned.
					foreach (var e in find)
					{
						e.StartTracking();
						foreach (var item in e.WorkStationPrinters)
							item.StartTracking();
					}
				}

				return find;
			}
			else
			{

				throw new System.InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));

			}
		}

		/// <summary>
		/// Finds elements of this type in the context by given filter.
		/// </summary>
		/// <param name="filter">Filter expression. Cannot be null.</param>
		/// <returns>Filtered elements</returns>
		public override IEnumerable<WorkStation> ByFilter(System.Linq.Expressions.Expression<Func<WorkStation, bool>> filter)
		{
			// A null filter is rejected before the store is touched.
			if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			var data = new List<WorkStation>();
			
			if (store != null)
			{
				var find = store.WorkStations.Include(x => x.WorkStationPrinters);
				if (find != null)
				{
					// The filter is applied after the Include, so only matching workstations and
					// their printers are loaded and tracked.
					data = find.Where(filter).ToList();
					foreach (var e in data)
					{
						e.StartTracking();
						foreach (var item in e.WorkStationPrinters)
							item.StartTracking();
					}
				}

				return data;
			}
			else
			{

				throw new System.InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));

			}
		}

		#endregion
	}
}
