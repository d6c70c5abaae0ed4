/*
 * Reads TaxDistrictMillage rows through the unit of work, cast to IMainModuleUnitOfWork, and
 * requests each row's TaxDistrict with Include in the same query. StartTracking is called on every
 * millage returned, but not on its included district. ByIdWithNoLock wraps ById in a
 * read-uncommitted transaction that commits on success and rolls back on failure. Any read throws
 * InvalidOperationException when the unit of work has the wrong type.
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
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories {
	public class TaxDistrictMillageRepository : Repository<TaxDistrictMillage>, ITaxDistrictMillageRepository {
		public TaxDistrictMillageRepository( IMainModuleUnitOfWork unitOfWork
					 , ITraceManager	     traceManager )
			: base( unitOfWork
					  , traceManager ) {
		}

		/// <summary>
		/// Returns null if the id matches no row, and throws if it matches several. The TaxDistrict
		/// that comes with the result has no StartTracking call of its own here.
		/// </summary>
		public TaxDistrictMillage ById( int id ) {

			var context = UnitOfWork as IMainModuleUnitOfWork;
			if( context != null ) {
				var entity = context.TaxDistrictMillages.Include( x => x.TaxDistrict ).SingleOrDefault( x => x.Id == id );
				if( entity != null )
					entity.StartTracking();
				return entity;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}

		/// <summary>
		/// Commits after a normal return from ById. On an exception it rolls back, sets the flag so
		/// the finally block skips the commit, and rethrows.
		/// </summary>
		public TaxDistrictMillage ByIdWithNoLock( int id ) {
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

		/// <summary>
		/// Loads the whole table with districts attached. For example, 50 millage rows give 50
		/// StartTracking calls and none on the districts.
		/// </summary>
		public override IEnumerable<TaxDistrictMillage> GetAll() {
			var context = UnitOfWork as IMainModuleUnitOfWork;
			if( context != null ) {
				var entities = context.TaxDistrictMillages.Include( x => x.TaxDistrict ).ToList();
				if( entities != null ) {
					// Tracking is started on the loaded instances, which are the ones returned.
					foreach( var entity in entities ) {
						entity.StartTracking();
					}
				}

				return entities;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}

		/// <summary>
		/// A null filter is rejected before the context is checked. The expression is composed onto
		/// the Include query, so filtering happens in that query. If the set is null, an empty list
		/// comes back.
		/// </summary>
		public override IEnumerable<TaxDistrictMillage> ByFilter( System.Linq.Expressions.Expression<Func<TaxDistrictMillage, bool>> filter ) {
			if( filter == null )
				throw new ArgumentNullException( "filter", Resources.exception_FilterCannotBeNull );

			var context = UnitOfWork as IMainModuleUnitOfWork;
			var wrapper = new List<TaxDistrictMillage>();
			if( context != null ) {
				var entities = context.TaxDistrictMillages.Include( x => x.TaxDistrict );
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
