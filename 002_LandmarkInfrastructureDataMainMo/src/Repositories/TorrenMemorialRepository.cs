/*
 * Reads TorrenMemorial rows through the unit of work, cast to IMainModuleUnitOfWork, and requests
 * each row's Torren with Include. StartTracking is called on each returned memorial, but not on
 * its Torren. ById returns one row or null. ByIdWithNoLock wraps ById in a read-uncommitted
 * transaction. GetAll and ByFilter return lists. A unit of work of the wrong type makes every read
 * throw InvalidOperationException.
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
	public class TorrenMemorialRepository : Repository<TorrenMemorial>, ITorrenMemorialRepository {
		public TorrenMemorialRepository( IMainModuleUnitOfWork unitOfWork
					 , ITraceManager	     traceManager )
			: base( unitOfWork
					  , traceManager ) {
		}

		/// <summary>
		/// SingleOrDefault gives null when nothing matches and throws when the id matches more than
		/// one row. Tracking starts only when a memorial was found.
		/// </summary>
		public TorrenMemorial ById( int id ) {

			var context = UnitOfWork as IMainModuleUnitOfWork;
			if( context != null ) {
				var entity = context.TorrenMemorials.Include( x => x.Torren ).SingleOrDefault( x => x.Id == id );
				if( entity != null )
					entity.StartTracking();
				return entity;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}

		/// <summary>
		/// Dirty reads are possible under ReadUncommitted. A successful ById is followed by a
		/// commit in the finally block, while an exception rolls back and is rethrown without a
		/// commit.
		/// </summary>
		public TorrenMemorial ByIdWithNoLock( int id ) {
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

		public override IEnumerable<TorrenMemorial> GetAll() {
			var context = UnitOfWork as IMainModuleUnitOfWork;
			if( context != null ) {
				var entities = context.TorrenMemorials.Include( x => x.Torren ).ToList();
				if( entities != null ) {
					// The query runs once with Torren included. Tracking starts on these
					// instances, which the caller gets back.
					foreach( var entity in entities ) {
						entity.StartTracking();
					}
				}

				return entities;
			}

			throw new InvalidOperationException( string.Format( CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name ) );
		}

		/// <summary>
		/// The filter expression is added to the Include query, so only matching memorials are
		/// loaded. An empty match or a null set both give an empty list.
		/// </summary>
		public override IEnumerable<TorrenMemorial> ByFilter( System.Linq.Expressions.Expression<Func<TorrenMemorial, bool>> filter ) {
			if( filter == null )
				throw new ArgumentNullException( "filter", Resources.exception_FilterCannotBeNull );

			var context = UnitOfWork as IMainModuleUnitOfWork;
			var wrapper = new List<TorrenMemorial>();
			if( context != null ) {
				var entities = context.TorrenMemorials.Include( x => x.Torren );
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
