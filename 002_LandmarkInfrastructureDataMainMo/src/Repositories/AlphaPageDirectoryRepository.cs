/*
 * Reads AlphaPageDirectory entities from the main-module unit of work and starts change tracking
 * on each entity it returns. Every read first casts the inherited UnitOfWork to
 * IMainModuleUnitOfWork and throws InvalidOperationException when that cast fails. ByIdWithNoLock
 * wraps ById in a read-uncommitted transaction taken from the base repository.
 */
using System;
using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System.Globalization;
using System.Collections.Generic;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
   public class AlphaPageDirectoryRepository : Repository<AlphaPageDirectory>, IAlphaPageDirectoryRepository
   {
      #region Constructors

      public AlphaPageDirectoryRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
      {
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// Returns the directory entry whose Id matches, or null when none does. SingleOrDefault
      /// throws if more than one row has that Id. Tracking starts only on an entity that was found.
      /// </summary>
      public AlphaPageDirectory ById(int id)
      {
         var uow = this.UnitOfWork as IMainModuleUnitOfWork;

         if (uow != null)
         {
            var result = uow.AlphaPageDirectories.SingleOrDefault(x => x.Id == id);
            if (result != null) result.StartTracking();

            return result;
         }
         throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
      }


      /// <summary>
      /// Opens a read-uncommitted transaction and then delegates to ById. If ById throws, the flag
      /// is set, the transaction is rolled back and the exception is rethrown. On success the
      /// finally block commits.
      /// </summary>
      public AlphaPageDirectory ByIdWithNoLock(int id)
      {
         var ts = BeginTransaction(IsolationLevel.ReadUncommitted);
         var rolledBack = false;
         try
         {
            return ById(id);
         }
         catch (Exception)
         {
            rolledBack = true;
            RollBackTransaction(ts);
            throw;
         }
         finally
         {
            // The finally block also runs after the catch; the commit is skipped once the
            // transaction has been rolled back.
            if (!rolledBack) CommitTransaction(ts);
         }
      }

      #endregion


      #region IAlphaPageDirectoryRepository Members

      public override IEnumerable<AlphaPageDirectory> GetAll()
      {
         var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          
         if (uow != null)
         {
            var result = uow.AlphaPageDirectories.ToList();
            // ToList runs the query once, so the caller gets the same instances that start
            // tracking here.
            if (result != null) foreach (var r in result) { r.StartTracking(); }

            return result;
         }
         throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
      }

      /// <summary>
      /// The filter is an expression, so the query provider translates it rather than running it in
      /// memory. A null filter fails before the unit of work is touched. If the
      /// AlphaPageDirectories set is null, the method returns an empty list.
      /// </summary>
      public override IEnumerable<AlphaPageDirectory> ByFilter(System.Linq.Expressions.Expression<Func<AlphaPageDirectory, bool>> filter)
      {
         if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

         var uow = this.UnitOfWork as IMainModuleUnitOfWork;
          List<AlphaPageDirectory> results = new List<AlphaPageDirectory>();
          
         if (uow != null)
         {
            var result = uow.AlphaPageDirectories;
            if (result != null) { results = result.Where(filter).ToList();
                foreach (var r in results) { r.StartTracking(); }
            }
            return results;
         }
         throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
      }

      #endregion
   }
}
