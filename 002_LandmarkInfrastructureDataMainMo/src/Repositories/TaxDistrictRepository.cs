/*
 * Reads TaxDistrict rows through the unit of work, cast to IMainModuleUnitOfWork, and brings each
 * district's TaxDistrictMillages in the same query through Include. Unlike a single-level read,
 * StartTracking is called on every returned district and also on each of its millages, so the
 * parent and its children are handled together. ByIdWithNoLock runs ById under a read-uncommitted
 * transaction. Each read throws InvalidOperationException when the unit of work has the wrong
 * type.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Linq;
using System.Transactions;
using FENRIZA.Domain.Core;

namespace Landmark.Infrastructure.Data.MainModule.Repositories {
	public class TaxDistrictRepository : Repository<TaxDistrict>, ITaxDistrictRepository {
		public TaxDistrictRepository( IMainModuleUnitOfWork unitOfWork
					 , ITraceManager	     traceManager )
			: base( unitOfWork
					  , traceManager ) {
		}

		/// <summary>
		/// For a district with three millages this makes four StartTracking calls, one for the
		/// district and one per child. A missing id returns null and makes no calls.
		/// </summary>
		public TaxDistrict ById( int id ) {

			var context = UnitOfWork as IMainModuleUnitOfWork;
			if( context != null ) {
				var entity = context.TaxDistricts.Include( x => x.TaxDistrictMillages ).SingleOrDefault( x => x.Id == id );
				if( entity != null ) {
					entity.StartTracking();
					foreach( var xDetail in entity.TaxDistrictMillages )
					{ xDetail.StartTracking(); }
				}
				return entity;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}

		/// <summary>
		/// If ById succeeds, the finally block commits. If ById throws, the transaction is rolled
		/// back once, the commit is skipped, and the exception propagates.
		/// </summary>
		public TaxDistrict ByIdWithNoLock( int id ) {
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
		/// Two districts with two and five millages lead to nine StartTracking calls in total. The
		/// child loop runs inside the parent loop, so each district is handled before the next one.
		/// </summary>
		public override IEnumerable<TaxDistrict> GetAll() {
			var context = UnitOfWork as IMainModuleUnitOfWork;
			if( context != null ) {
				var entities = context.TaxDistricts.Include( x => x.TaxDistrictMillages ).ToList();
				if( entities != null ) {
					foreach( var entity in entities ) {
						entity.StartTracking();
						foreach( var xDetail in entity.TaxDistrictMillages )
						{ xDetail.StartTracking(); }
					}
				}

				// The instances tracked above are returned.
				return entities;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}

		/// <summary>
		/// A null filter throws ArgumentNullException. The filter applies to districts only. Each
		/// matching district comes back with all of its included millages, and each of those
		/// millages is tracked.
		/// </summary>
		public override IEnumerable<TaxDistrict> ByFilter( System.Linq.Expressions.Expression<Func<TaxDistrict, bool>> filter ) {
			if( filter == null )
				throw new ArgumentNullException( "filter", Resources.exception_FilterCannotBeNull );

			var context = UnitOfWork as IMainModuleUnitOfWork;
			var wrapper = new List<TaxDistrict>();
			if( context != null ) {
				var entities = context.TaxDistricts.Include( x => x.TaxDistrictMillages );
				if( entities != null ) {
					wrapper = entities.Where( filter ).ToList();
					foreach( var entity in wrapper ) {
						entity.StartTracking();
						foreach( var xDetail in entity.TaxDistrictMillages ) 
						{ xDetail.StartTracking(); }
					}
				}

				return wrapper;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}
	}
}
