/*
 * Loads Document entities from the main-module unit of work using Entity Framework eager loading.
 * Before returning them, it calls StartTracking on each document and on chosen related entities.
 * Most methods first cast the repository's UnitOfWork to IMainModuleUnitOfWork and throw
 * InvalidOperationException when that cast yields null, so every query needs the unit of work to
 * be of that type. The general reads (ById, GetAll, ByFilter) load a fixed set of eleven
 * navigation properties, while GetDocumentByIdWithSpecificIncludes takes include paths as strings
 * and is reused by several narrower lookups. The single-document purge and assessor lookups take
 * an Id cursor, so callers step through the results by passing back the last Id they got, and two
 * reads run inside a ReadUncommitted transaction opened, committed or rolled back through
 * base-class helpers.
 */
using System;
using System.Linq;
using System.Transactions;
using System.Data.Entity;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Infrastructure.Data.MainModule.Properties;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Repository for Document built on the generic Repository&lt;Document&gt;; it overrides GetAll
    /// and ByFilter so results carry the full include set and tracked children, and adds
    /// specialised lookups for order history, reminders, purging, assessor sending, replication and
    /// export.
    /// </summary>
    public class DocumentRepository : Repository<Document>, IDocumentRepository
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentRepository" /> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        public DocumentRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Loads one document by Id with all eleven navigation properties. SingleOrDefault returns
        /// null when no row matches and throws InvalidOperationException if more than one row does.
        /// </summary>
        public Document ById(int id)
        {
            // The cast yields null when the unit of work is some other type; that case goes to the
            // throw in the else branch instead of failing later with a NullReferenceException.
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // All eleven navigation properties are fetched by this one query, so the
                // collections iterated below are already populated when tracking starts.
                var document = context.Documents.Include(x => x.DocumentType)
                    .Include(x => x.Order)
                    .Include(x => x.DocumentFees)
                    .Include(x => x.DocumentLegals)
                    .Include(x => x.DocumentNames)
                    .Include(x => x.DocumentReferences)
                    .Include(x => x.DocumentImages)
                    .Include(x => x.Queues)
                    .Include(x => x.Redact)
                    .Include(x => x.BackPostBatch)
                    .Include(x => x.TransferFormRedact)
                    .SingleOrDefault(x => x.Id == id);

                if (document != null)
                {
                    // Only the document and its six collections get StartTracking; the
                    // single-valued references DocumentType, Order, Redact, BackPostBatch and
                    // TransferFormRedact are loaded but not tracked here.
                    document.StartTracking();
                    foreach (var item in document.DocumentFees)
                        item.StartTracking();
                    foreach (var item in document.DocumentLegals)
                        item.StartTracking();
                    foreach (var item in document.DocumentNames)
                        item.StartTracking();
                    foreach (var item in document.DocumentReferences)
                        item.StartTracking();
                    foreach (var item in document.DocumentImages)
                        item.StartTracking();
                    foreach (var item in document.Queues)
                        item.StartTracking();
                }
                    
                // Null when no document has this Id.
                return document;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// Gives the same result as ById, but the query runs inside a transaction opened at
        /// ReadUncommitted isolation, so rows written by other transactions that have not yet
        /// committed can be read.
        /// </summary>
        public Document ByIdWithNoLock(int id)
        {
            // The scope is created before the try so that both the catch and the finally blocks
            // can reach it.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);

            bool rollback = false;

            // Do Work
            try
            {
                // The return value is computed before the finally block runs, so the commit
                // happens after the document is loaded but before the caller receives it.
                return ById(id);
            }
            catch (Exception)
            {
                // The flag stops the finally block from committing a transaction that was just
                // rolled back; the bare throw then rethrows the original exception with its stack
                // trace intact.
                rollback = true;
                RollBackTransaction(scope);
                throw;
            }
            finally
            {
                if (!rollback)
                    CommitTransaction(scope);
            }
        }

        /// <summary>
        /// Returns the loaded documents with all includes, after starting tracking on every
        /// document and its children.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Document> GetAll()
        {
            // Same context check as ById; a unit of work of any other type leads to the
            // InvalidOperationException below.
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
               // Loads every document row, each with all eleven navigation properties, into memory
               // at once, since no filter is applied.
               var documents = context.Documents.Include(x => x.DocumentType)
                    .Include(x => x.Order)
                    .Include(x => x.DocumentFees)
                    .Include(x => x.DocumentLegals)
                    .Include(x => x.DocumentNames)
                    .Include(x => x.DocumentReferences)
                    .Include(x => x.DocumentImages)
                    .Include(x => x.Queues)
                    .Include(x => x.Redact)
                    .Include(x => x.BackPostBatch)
                    .Include(x => x.TransferFormRedact).ToList();

               if (documents != null)
               {
                   // Each document and each member of its six collections is tracked; the
                   // single-valued references are not, matching ById.
                   foreach (var item in documents)
                   {
                       item.StartTracking();
                       foreach (var itemFee in item.DocumentFees)
                           itemFee.StartTracking();
                       foreach (var itemLegal in item.DocumentLegals)
                           itemLegal.StartTracking();
                       foreach (var itemName in item.DocumentNames)
                           itemName.StartTracking();
                       foreach (var itemReference in item.DocumentReferences)
                           itemReference.StartTracking();
                       foreach (var itemImage in item.DocumentImages)
                           itemImage.StartTracking();
                       foreach (var itemQueue in item.Queues)
                           itemQueue.StartTracking();
                   }
               }
               
               return documents;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// Applies the caller's predicate after the includes, so Entity Framework translates the
        /// filter to SQL and the matched documents arrive with the same eleven navigation
        /// properties as ById.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Document> ByFilter(System.Linq.Expressions.Expression<Func<Document, bool>> filter)
        {
            // A null predicate is rejected with ArgumentNullException and a resource message
            // before the context is even checked.
            if (filter == null)
                throw new ArgumentNullException(nameof(filter), Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;

            // Starts as an empty list, so the method hands back an empty collection rather than
            // null when nothing matches.
            var data = new System.Collections.Generic.List<Document>();

            if (context != null)
            {
                var query = context.Documents.Include(x => x.DocumentType)
                    .Include(x => x.Order)
                    .Include(x => x.DocumentFees)
                    .Include(x => x.DocumentLegals)
                    .Include(x => x.DocumentNames)
                    .Include(x => x.DocumentReferences)
                    .Include(x => x.DocumentImages)
                    .Include(x => x.Queues)
                    .Include(x => x.Redact)
                    .Include(x => x.BackPostBatch)
                    .Include(x => x.TransferFormRedact);
                
                if (query != null)
                {
                    // ToList executes the query here; a predicate that Entity Framework cannot
                    // translate to SQL fails at this point rather than when ByFilter is called.
                    data = query.Where(filter).ToList();
                    foreach (var item in data)
                    {
                        item.StartTracking();
                        foreach (var itemFee in item.DocumentFees)
                            itemFee.StartTracking();
                        foreach (var itemLegal in item.DocumentLegals)
                            itemLegal.StartTracking();
                        foreach (var itemName in item.DocumentNames)
                            itemName.StartTracking();
                        foreach (var itemReference in item.DocumentReferences)
                            itemReference.StartTracking();
                        foreach (var itemImage in item.DocumentImages)
                            itemImage.StartTracking();
                        foreach (var itemQueue in item.Queues)
                            itemQueue.StartTracking();
                    }
                }
                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Gets the active context.
        /// </summary>
        /// <value>
        /// The active context.
        /// </value>
        private IMainModuleUnitOfWork ActiveContext
        {
            get
            {
                // Re-evaluates the cast on every access and yields null when the unit of work is
                // not an IMainModuleUnitOfWork; the email and replication queries test it before
                // use.
                return UnitOfWork as IMainModuleUnitOfWork;
            }
        }

        #endregion

        #region Get Document Queries

        /// <summary>
        /// Loads one document by Id with only the navigation paths named in includes, given as
        /// strings such as "DocumentImages" or as dotted paths like
        /// "DocumentFees.DocumentFeeDisbursements" for nested loads.
        /// </summary>
        public Document GetDocumentByIdWithSpecificIncludes(long id, bool nolock, params string[] includes)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                Document document = null;

                // An id of zero or less skips the query entirely and returns null.
                if (id > 0)
                {
                    IQueryable<Document> query = context.Documents;

                    // Each string goes through Entity Framework's string-based Include, and a name
                    // that is not a navigation path fails when the query executes. Calling with no
                    // includes, where params supplies an empty array, loads the bare document.
                    foreach (var include in includes)
                    {
                        query = query.Include(include);
                    }

                    document = query.SingleOrDefault(x => x.Id == id);

                    if (document != null)
                    {
                        // Tracking matches exact names only: an entity is tracked only when its
                        // exact property name is in includes. Nested entries such as
                        // "DocumentType.DocumentTypeFields" load data but leave those nested
                        // entities untracked. Single-valued references are null-checked,
                        // collections are copied to a list and each member tracked, and
                        // TransferFormRedact is never tracked by this method.
                        document.StartTracking();
                        // DocumentType
                        if (includes.Contains(nameof(Document.DocumentType)) && document.DocumentType != null)
                            document.DocumentType.StartTracking();
                        // Order
                        if (includes.Contains(nameof(Document.Order)) && document.Order != null)
                            document.Order.StartTracking();
                        // DocumentFees
                        if (includes.Contains(nameof(Document.DocumentFees)))
                            document.DocumentFees.ToList().ForEach(x => x.StartTracking());
                        // DocumentLegals
                        if (includes.Contains(nameof(Document.DocumentLegals)))
                            document.DocumentLegals.ToList().ForEach(x => x.StartTracking());
                        // DocumentNames
                        if (includes.Contains(nameof(Document.DocumentNames)))
                            document.DocumentNames.ToList().ForEach(x => x.StartTracking());
                        // DocumentReferences
                        if (includes.Contains(nameof(Document.DocumentReferences)))
                            document.DocumentReferences.ToList().ForEach(x => x.StartTracking());
                        // DocumentImages
                        if (includes.Contains(nameof(Document.DocumentImages)))
                            document.DocumentImages.ToList().ForEach(x => x.StartTracking());
                        // Queues
                        if (includes.Contains(nameof(Document.Queues)))
                            document.Queues.ToList().ForEach(x => x.StartTracking());
                        // Redact
                        if (includes.Contains(nameof(Document.Redact)) && document.Redact != null)
                            document.Redact.StartTracking();
                        // Backpost batch
                        if (includes.Contains(nameof(Document.BackPostBatch)) && document.BackPostBatch != null)
                            document.BackPostBatch.StartTracking();
                    }
                }
                // Null both for a non-positive id and for an Id with no row.
                return document;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

        }

        /// <summary>
        /// Delegates with every include except TransferFormRedact and adds
        /// DocumentType.DocumentTypeFields; under the helper's exact-name rule those fields are
        /// loaded but not tracked.
        /// </summary>
        public Document GetDocumentForAutoIndexingUpdate(long id)
        {
            return GetDocumentByIdWithSpecificIncludes(id, false,
                               new[]
                               {
                                nameof(Document.DocumentType),
                                nameof(Document.DocumentType) + "." + nameof(DocumentType.DocumentTypeFields),
                                nameof(Document.Order),
                                nameof(Document.DocumentFees),
                                nameof(Document.DocumentLegals),
                                nameof(Document.DocumentNames),
                                nameof(Document.DocumentReferences),
                                nameof(Document.DocumentImages),
                                nameof(Document.Queues),
                                nameof(Document.Redact),
                                nameof(Document.BackPostBatch)
                               });
        }

        /// <summary>
        /// Loads fees with their disbursements, plus legals. Traced through the helper: the
        /// document, its fees and its legals are tracked, while DocumentFeeDisbursements are loaded
        /// but left untracked because only the exact "DocumentFees" entry triggers tracking of
        /// fees.
        /// </summary>
        public Document GetDocumentForReet(long id)
        {
            return GetDocumentByIdWithSpecificIncludes(id, true,
                               new[]
                               {
                                nameof(Document.DocumentFees),
                                nameof(Document.DocumentFees) + "." + nameof(DocumentFee.DocumentFeeDisbursements),
                                nameof(Document.DocumentLegals)
                               });
        }

        /// <summary>
        /// Loads only DocumentImages; through the helper, the document and each image are tracked.
        /// </summary>
        public Document GetDocumentByIdWithImages(long id)
        {
            return GetDocumentByIdWithSpecificIncludes(id, false,
                               new[]
                               {
                                nameof(Document.DocumentImages),
                               });
        }


        /// <summary>
        /// Loads the document with its DocumentType; only the document itself is tracked, not the
        /// type. Unlike the helper, there is no id guard, so any value is queried.
        /// </summary>
        public Document GetDocumentForOrderHistory(long id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                var document = context.Documents.Include(x => x.DocumentType).SingleOrDefault(x => x.Id == id);

                if (document != null)
                {
                    document.StartTracking();
                }

                return document;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

        }

        /// <summary>
        /// Batch lookup whose Contains becomes an SQL IN over ids. Each matching document appears
        /// once even if its Id repeats in ids, Ids with no row are simply absent, no ordering is
        /// applied, and none of the returned documents are tracked.
        /// </summary>
        public System.Collections.Generic.List<Document> GetSearchDocumentsForOrderHistory(System.Collections.Generic.List<long> ids)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                var documents = context.Documents.Include(x => x.DocumentType).Where(x => ids.Contains(x.Id)).ToList();

                return documents;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

        }

        /// <summary>
        /// Collects distinct addresses from TextField47 and TextField48 of marriage applications
        /// that are unrecorded, have no clerk file number, and were created on the day found by
        /// stepping back dateIncrement units from compareDate.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> GetEmailsForPendingMarriageApplicationSubmittalReminder(string dateInterval, int dateIncrement, DateTime compareDate)
        {
            if (ActiveContext != null)
            {
                System.Collections.Generic.List<string> emails = null;

                // An interval matching none of the cases leaves compareDate untouched, time of day
                // included, so it can equal the truncated CreateDate only when it is already at
                // midnight.
                switch (dateInterval)
                {
                    case DateInterval.Day:
                        // Example: Day with 3 moves compareDate to midnight three days before its
                        // own date, whatever its original time of day.
                        compareDate = compareDate.Date.AddDays(-dateIncrement);
                        break;
                    case DateInterval.Month:
                        compareDate = compareDate.Date.AddMonths(-dateIncrement);
                        break;
                    case DateInterval.Year:
                        compareDate = compareDate.Date.AddYears(-dateIncrement);
                        break;
                }

                // Still an IQueryable; nothing runs until ToList below, where the whole chain
                // becomes a single SQL statement.
                var docData = ActiveContext.Documents.Where(x =>
                                                                x.Category == DocumentCategoryType.MarriageApplication
                                                                && x.RecordDate == null
                                                                && string.IsNullOrEmpty(x.ClerkFileNumber)
                                                                && DbFunctions.TruncateTime(x.CreateDate) == compareDate
                                                                && (!string.IsNullOrEmpty(x.TextField47) || !string.IsNullOrEmpty(x.TextField48)));


                var docEmails = docData.Select(x => new { x.TextField47, x.TextField48 });

                var grEmails = docEmails.Where(x => !string.IsNullOrEmpty(x.TextField47)).Select(x => x.TextField47);

                var bridEmails = docEmails.Where(x => !string.IsNullOrEmpty(x.TextField48)).Select(x => x.TextField48);
                 
                // Union removes duplicates, so an address found in both fields, or on several
                // documents, is returned once; empty values were already filtered out on each
                // side.
                emails = grEmails.Union(bridEmails).ToList();

                return emails;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Mirrors the submittal reminder but steps forward in time: it targets applications whose
        /// DateField7 falls on the day that lies dateIncrement units after compareDate.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> GetEmailsForPendingMarriageApplicationCeremonyDateReminder(string dateInterval, int dateIncrement, DateTime compareDate)
        {
            if (ActiveContext != null)
            {
                System.Collections.Generic.List<string> emails = null;

                switch (dateInterval)
                {
                    case DateInterval.Day:
                        // Example: Month with 1 gives midnight of the same day number one month
                        // later; AddMonths clamps to the month's last day when that day number
                        // does not exist.
                        compareDate = compareDate.Date.AddDays(dateIncrement);
                        break;
                    case DateInterval.Month:
                        compareDate = compareDate.Date.AddMonths(dateIncrement);
                        break;
                    case DateInterval.Year:
                        compareDate = compareDate.Date.AddYears(dateIncrement);
                        break;
                }

                // Same rules as the submittal query, except that the date test uses DateField7,
                // which must have a value, instead of CreateDate.
                var docData = ActiveContext.Documents.Where(x =>
                                        x.Category == DocumentCategoryType.MarriageApplication
                                        && x.RecordDate == null
                                        && string.IsNullOrEmpty(x.ClerkFileNumber)
                                        && x.DateField7.HasValue
                                        && DbFunctions.TruncateTime(x.DateField7) == compareDate
                                        && (!string.IsNullOrEmpty(x.TextField47) || !string.IsNullOrEmpty(x.TextField48)));

                var docEmails = docData.Select(x => new { x.TextField47, x.TextField48 });

                var grEmails = docEmails.Where(x => !string.IsNullOrEmpty(x.TextField47)).Select(x => x.TextField47);

                var bridEmails = docEmails.Where(x => !string.IsNullOrEmpty(x.TextField48)).Select(x => x.TextField48);

                // Same de-duplication as in the submittal reminder.
                emails = grEmails.Union(bridEmails).ToList();

                return emails;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Returns one miscellaneous document created on or before dt whose Order status is null or
        /// empty, ordered by CreateDate then Id. id acts as a cursor, so passing back the Id of the
        /// previous result steps to the next one.
        /// </summary>
        public Document GetMiscDocumentForPurge(DateTime dt, long id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                var docData = context.Documents.Include(x => x.DocumentImages)
                                               .Include(x => x.Order)
                                               .Include(x => x.Queues)
                                               .Where(x => x.Category == DocumentCategoryType.Misc && x.CreateDate <= dt && string.IsNullOrEmpty(x.Order.Status))
                                               .OrderBy(x => x.CreateDate).ThenBy(x => x.Id);

                Document document = null;

                // With id above zero, only documents with a larger Id are considered and the
                // earliest CreateDate among them wins; the cursor compares Id alone, not
                // CreateDate. With id of zero or less, the first row in that order is returned.
                if (id > 0)
                {
                    document = docData.Where(x => x.Id > id).FirstOrDefault();
                }
                else
                {
                    document = docData.FirstOrDefault();
                }

                if (document != null)
                {
                    document.StartTracking();
                    document.DocumentImages.ToList().ForEach(x => x.StartTracking());
                    // Order is tracked together with the document and its images; Queues are
                    // loaded by the Include but not tracked.
                    document.Order.StartTracking();
                }

                return document;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// Purge lookup for marriage applications that uses the same cursor and ordering as
        /// GetMiscDocumentForPurge, further restricted to unrecorded applications with no clerk
        /// file number.
        /// </summary>
        public Document GetMarriageApplicationForPurge(DateTime dt, long id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // The string path "Order.Queues" also loads the order's own queues alongside the
                // document's Queues; neither set is tracked below.
                var docData = context.Documents.Include(x => x.DocumentImages)
                                               .Include(x => x.DocumentNames)
                                               .Include(x => x.Order)
                                               .Include("Order.Queues")
                                               .Include(x => x.Queues)
                                               .Where(x =>
                                                          x.Category == DocumentCategoryType.MarriageApplication 
                                                          && x.CreateDate <= dt
                                                          && x.RecordDate == null
                                                          && string.IsNullOrEmpty(x.ClerkFileNumber)
                                                          && string.IsNullOrEmpty(x.Order.Status))
                                               .OrderBy(x => x.CreateDate).ThenBy(x => x.Id);

                Document document = null;

                if (id > 0)
                {
                    document = docData.Where(x => x.Id > id).FirstOrDefault();
                }
                else
                {
                    document = docData.FirstOrDefault();
                }

                if (document != null)
                {
                    document.StartTracking();
                    document.DocumentImages.ToList().ForEach(x => x.StartTracking());
                    document.DocumentNames.ToList().ForEach(x => x.StartTracking());
                    document.Order.StartTracking();
                }

                return document;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// Loads every miscellaneous document created on or before dt into one list with its
        /// images, tracking each document and image; unlike GetMiscDocumentForPurge, it applies no
        /// Order status filter and no cursor.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Document> GetMiscPurgeDocs(DateTime dt)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            var data = new System.Collections.Generic.List<Document>();

            if (context != null)
            {
                var docData = context.Documents.Include(x => x.DocumentImages)
                                               .Where(x => x.Category == DocumentCategoryType.Misc && x.CreateDate <= dt);

                if (docData != null)
                {
                    data = docData.ToList();
                    data.ForEach(x => x.StartTracking());
                    data.ForEach(x => x.DocumentImages.ToList().ForEach(y => y.StartTracking()));
                }

                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// Returns the next document whose DocumentType has SendToAssessor true and whose
        /// SentToAssessorDate is null or DateTime.MinValue, since GetValueOrDefault maps a missing
        /// date to MinValue. Results are ordered by Id, with id as an exclusive cursor.
        /// </summary>
        public Document GetDocumentToSendToAssessor(long id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                var docData = context.Documents.Include(x => x.DocumentType).Include(x => x.DocumentImages).Include(x => x.DocumentNames).Where(x => x.DocumentType.SendToAssessor.GetValueOrDefault() == true && x.SentToAssessorDate.GetValueOrDefault() == DateTime.MinValue).OrderBy(x => x.Id);

                Document document = null;

                if (id > 0)
                {
                    document = docData.Where(x => x.Id > id).FirstOrDefault();
                }
                else
                {
                    document = docData.FirstOrDefault();
                }

                if (document != null)
                {
                    document.StartTracking();
                    // Unlike the other purge lookups, DocumentType is tracked here too, along with
                    // images and names.
                    document.DocumentType.StartTracking();
                    document.DocumentImages.ToList().ForEach(x => x.StartTracking());
                    document.DocumentNames.ToList().ForEach(x => x.StartTracking());
                }

                return document;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// Finds documents whose TextField71 equals a caret followed by id; for example, id 42
        /// matches exactly "^42". The comparison is whole-string, so "^420" does not match. Each
        /// result and its images are tracked.
        /// </summary>
        public System.Collections.Generic.List<Document> GetReplicatedDocumentsForDocumentId(long id)
        {
            if (ActiveContext != null)
            {
                System.Collections.Generic.List<Document> data = null;

                var ids = "^" + id;

                // The comparison string is built in memory and sent to the query as a parameter.
                var docData = ActiveContext.Documents.Include(x => x.DocumentImages).Where(x => x.TextField71 == ids);

                if (docData != null)
                {
                    data = docData.ToList();
                    data.ForEach(x => x.StartTracking());
                    data.ForEach(x => x.DocumentImages.ToList().ForEach(y => y.StartTracking()));
                }

                // Empty list when nothing matches.
                return data;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Reads one document with its type, fees, legals and names under a ReadUncommitted
        /// transaction, using the same commit and rollback handling as ByIdWithNoLock; unlike the
        /// other single-document reads, nothing is tracked.
        /// </summary>
        public Document GetDocumentForMelvaLiaExport(long id)
        {
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);

            bool rollback = false;

            // Do Work
            try
            {
                var context = UnitOfWork as IMainModuleUnitOfWork;
                if (context != null)
                {
                    var docData = context.Documents.Include(x => x.DocumentType).Include(x => x.DocumentFees).Include(x => x.DocumentLegals).Include(x => x.DocumentNames).Where(x => x.Id == id);

                    Document document = docData.SingleOrDefault();

                    return document;
                }
                else
                {
                    // This throw happens inside the try, so the transaction is rolled back before
                    // the exception leaves the method.
                    throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
                }
            }
            catch (Exception)
            {
                rollback = true;
                RollBackTransaction(scope);
                throw;
            }
            finally
            {
                if (!rollback)
                    CommitTransaction(scope);
            }
        }

        #endregion
    }
}
