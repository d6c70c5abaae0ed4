/*
 * Reads Suspense rows through the unit of work, cast to IMainModuleUnitOfWork to reach its
 * Suspenses set, and calls StartTracking on every instance it hands back. ById fetches one row.
 * ByIdWithNoLock runs ById inside a read-uncommitted transaction. GetAll and ByFilter return
 * materialized lists. Every read method throws InvalidOperationException when the unit of work is
 * not an IMainModuleUnitOfWork.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Domain.Core.Entities;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Linq;
using System.Transactions;
using System.Data.Entity;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories {
	public class SuspenseRepository : Repository<Suspense>, ISuspenseRepository {
		public SuspenseRepository( IMainModuleUnitOfWork unitOfWork
					 , ITraceManager	     traceManager )
			: base( unitOfWork
					  , traceManager ) {
		}

		/// <summary>
		/// Returns null when no row has this id, and SingleOrDefault throws if more than one does.
		/// StartTracking is called only on a found entity.
		/// </summary>
		public Suspense ById( int id ) {

			var context = UnitOfWork as IMainModuleUnitOfWork;
			if( context != null ) {
				var entity = (from x in context.Suspenses where x.Id == id select x).SingleOrDefault();
				if( entity != null )
					entity.StartTracking();
				return entity;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}

		/// <summary>
		/// The ReadUncommitted isolation level lets this read see rows that other transactions have
		/// not committed yet. On success the finally block commits after ById returns. If ById
		/// throws, the transaction is rolled back, the flag stops the commit, and the exception is
		/// rethrown unchanged.
		/// </summary>
		public Suspense ByIdWithNoLock( int id ) {
			var transaction = BeginTransaction( IsolationLevel.ReadUncommitted );
			var rolledBack = false;
			try {
				return ById( id );
			} catch( Exception e ) {
				rolledBack = true;
				RollBackTransaction( transaction );
				throw;
			} finally {
				if( !rolledBack ) CommitTransaction( transaction );
			}
		}

		public override IEnumerable<Suspense> GetAll() {
			var context = UnitOfWork as IMainModuleUnitOfWork;
			if( context != null ) {
				var entities = context.Suspenses.ToList();
				if( entities != null ) {
					// The set is loaded once into a list; tracking is started on these instances,
					// which the caller gets back.
					foreach( var entity in entities ) {
						entity.StartTracking();
					}
				}

				return entities;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}

		/// <summary>
		/// Because the filter is an expression handed to Where on the set, it becomes part of the
		/// query instead of running over rows already in memory. A null set yields an empty list
		/// rather than an exception.
		/// </summary>
		public override IEnumerable<Suspense> ByFilter( System.Linq.Expressions.Expression<Func<Suspense, bool>> filter ) {
			if( filter == null )
				throw new ArgumentNullException( "filter", Resources.exception_FilterCannotBeNull );

			var context = UnitOfWork as IMainModuleUnitOfWork;
			var wrapper = new List<Suspense>();
			if( context != null ) {
				var entities = context.Suspenses;
				if( entities != null ) {
					wrapper = entities.Where( filter ).ToList();
					foreach( var entity in wrapper ) {
						entity.StartTracking();
					}
				}

				return wrapper;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}
	}
}
