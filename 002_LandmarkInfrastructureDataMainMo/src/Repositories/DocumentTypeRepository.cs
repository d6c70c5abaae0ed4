/*
 * Reads DocumentType aggregates through the main-module unit of work. ById, GetAll and ByFilter
 * eager-load DocumentTypeFees, DocumentTypeFields, Endorsement and BelmeTroDocumentTypes with
 * Include. They then call StartTracking on each DocumentType and on each item of its three
 * collections; Endorsement is loaded but gets no such call. ByIdWithNoLock runs ById in a
 * read-uncommitted transaction. GetDocumentTypes loads a lighter shape with only fields and fees.
 * Each of these queries throws InvalidOperationException when UnitOfWork is not an
 * IMainModuleUnitOfWork.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories {
    public class DocumentTypeRepository : Repository<DocumentType>, IDocumentTypeRepository {
        public DocumentTypeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Returns null when no row matches, and throws from SingleOrDefault if more than one does.
        /// </summary>
        public DocumentType ById(int id) {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null) {
				// The Include chain loads all four navigations in the same query, so the
				// collection loops below walk data this query already fetched.
				DocumentType entity = context.DocumentTypes.Include(x => x.DocumentTypeFees)
															.Include(x => x.DocumentTypeFields)
															.Include(x => x.Endorsement)
															.Include(x => x.BelmeTroDocumentTypes)															
															.SingleOrDefault(x => x.Id == id);

                if (entity != null) {

                    entity.StartTracking();                    

					// Each child in the three collections gets its own StartTracking call after
					// the parent's. For example, a type with 2 fees, 3 fields and 1 link gives 7
					// calls in all.
					foreach (var item in entity.DocumentTypeFees)
					    item.StartTracking();

                    foreach (var item in entity.DocumentTypeFields)
					    item.StartTracking();
                    
					foreach (var item in entity.BelmeTroDocumentTypes)
					    item.StartTracking();
                }

                return entity;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }              

		/// <summary>
		/// ReadUncommitted allows the lookup to see rows that are not yet committed. An exception
		/// sets the flag, rolls back and rethrows, so finally commits only after a normal return.
		/// </summary>
		public DocumentType ByIdWithNoLock(int id)
		{
			var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;

			try
			{
				return ById(id);
			}
			catch (Exception)
			{
				rolledBack = true;
				RollBackTransaction(transaction);

				throw;
			}
			finally
			{
				if (!rolledBack) CommitTransaction(transaction);
			}
		}              

        /// <summary>
        /// Returns the list loaded with all four Includes, so enumerating it does not query the
        /// database again.
        /// </summary>
        public override IEnumerable<DocumentType> GetAll() {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            
            if (context != null) {

				// Uses the same four Includes as ById, so every DocumentType in the list has its
				// collections filled before the nested loops start tracking them.
				var entities = context.DocumentTypes.Include(x => x.DocumentTypeFees)
													.Include(x => x.DocumentTypeFields)
													.Include(x => x.Endorsement)
													.Include(x => x.BelmeTroDocumentTypes).ToList();

                if (entities != null) {
					foreach (var entity in entities)
					{
                        entity.StartTracking();

                        foreach (var item in entity.DocumentTypeFees)
                            item.StartTracking();

						foreach (var item in entity.DocumentTypeFields)
							item.StartTracking();

						foreach (var item in entity.BelmeTroDocumentTypes)
							item.StartTracking();
					}
                }

                return entities;
            }

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public override IEnumerable<DocumentType> ByFilter(Expression<Func<DocumentType, bool>> filter) {
            // A null filter is rejected before any query is built.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

			var context = UnitOfWork as IMainModuleUnitOfWork;
			List<DocumentType> entities = new List<DocumentType>();

			if (context != null)
			{

				// Where is applied on top of the Include chain, so the rows that pass the filter
				// still come back with all four navigations loaded.
				var entitiesSet = context.DocumentTypes.Include(x => x.DocumentTypeFees)
													.Include(x => x.DocumentTypeFields)
													.Include(x => x.Endorsement)
													.Include(x => x.BelmeTroDocumentTypes);

				// If the query is null, the empty list created above is returned.
				if (entitiesSet != null)
				{
					entities = entitiesSet.Where(filter).ToList();

					foreach (var entity in entities)
					{
						entity.StartTracking();

						foreach (var item in entity.DocumentTypeFees)
							item.StartTracking();

						foreach (var item in entity.DocumentTypeFields)
							item.StartTracking();

						foreach (var item in entity.BelmeTroDocumentTypes)
							item.StartTracking();
					}
				}

				return entities;
			}

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

		/// <summary>
		/// Loads only DocumentTypeFields and DocumentTypeFees, without Endorsement or
		/// BelmeTroDocumentTypes. StartTracking is called on the DocumentType parents only, not on
		/// their children.
		/// </summary>
		public List<DocumentType> GetDocumentTypes()
		{
			var context = UnitOfWork as IMainModuleUnitOfWork;

			if (context != null)
			{
				var entities = context.DocumentTypes.Include(x => x.DocumentTypeFields).Include(x => x.DocumentTypeFees);

				if (entities != null)
					entities.ToList().ForEach(x => x.StartTracking());

				return entities.ToList();
			}
			else
				throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
		}
    }
}
