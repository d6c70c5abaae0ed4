/*
 * Reads and removes FraudAlert entities through the main module unit of work, and matches stored
 * alerts against recorded documents modified within a date range. Single-entity and filter reads
 * cast the unit of work, query its FraudAlerts set and call StartTracking on each entity they
 * return; ByIdWithNoLock runs ById inside a read-uncommitted transaction. The date-range methods
 * join document names or document legals to alerts by name, address, parcel id or legal
 * description, project each pair into a FraudAlertEmailResult, and remove duplicates in memory
 * with FraudAlertEmailResultEqualityComparer. The typed and verified date-range methods set the
 * inherited AddOptionRecompile flag for their query and reset it to false in a finally block, so
 * it is cleared even when the query throws. Every date-range method returns an empty list when the
 * span's TimeSpan.Days value is zero.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.FraudAlert;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Transactions;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Provides services to manage the FraudAlert Entity in the system
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FraudAlertRepository : Repository<FraudAlert>, IFraudAlertRepository
    {
        /// <summary>
        /// Initializes a new instance of the FraudAlert Repository class
        /// </summary>
        /// <param name="unitOfWork">Reference to a main module unit of work instance</param>
        /// <param name="traceManager">Reference to a trace manager instance</param>
        public FraudAlertRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Gets a FraudAlert by Id
        /// </summary>
        /// <param name="id">The system id of the entity to retrieve</param>
        /// <returns>FraudAlert instance</returns>
        public FraudAlert ById(int id)
        {
            // The base class holds the unit of work as a general type, and only the main module
            // unit of work exposes the FraudAlerts set, so the cast decides which branch runs.
            IMainModuleUnitOfWork uow = this.UnitOfWork as IMainModuleUnitOfWork;

            if (uow != null)
            {
                // SingleOrDefault yields null when no row has this id and throws if more than one
                // row matches, so ids are expected to be unique.
                var data = uow.FraudAlerts.SingleOrDefault(x => x.Id == id) as FraudAlert;

                // StartTracking is called only on a found entity; a missing id returns null to the
                // caller without throwing.
                if (data != null)
                    data.StartTracking();

                return data;
            }
            else
            {
                // Any other unit of work type ends here with InvalidOperationException rather than
                // a null result, so a wrongly wired repository fails on its first read.
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        /// <summary>
        /// Reads a single alert by id under read-uncommitted isolation, so the read can see rows
        /// that other transactions have not yet committed.
        /// </summary>
        public FraudAlert ByIdWithNoLock(int id)
        {
            // The scope must be open before ById runs so that its query executes inside it with
            // the ReadUncommitted level.
            var transactionScope = this.BeginTransaction(IsolationLevel.ReadUncommitted);
            // Records whether the catch block already rolled back, so the finally block doesn't
            // commit a scope that has just been rolled back.
            var rolledBack = false;

            try
            {
                // The return value is computed before the finally block runs, so the commit
                // happens after the entity has been read but before the caller receives it.
                return ById(id);
            }
            catch (Exception)
            {
                // The flag is set before the rollback call, so even if the rollback itself throws,
                // the finally block won't try to commit.
                rolledBack = true;
                this.RollBackTransaction(transactionScope);
                // A bare throw keeps the original exception and its stack trace for the caller
                // after the rollback.
                throw;
            }
            finally
            {
                // Success path: with no exception raised, the scope is committed here, after ById
                // has returned its result.
                if (!rolledBack) this.CommitTransaction(transactionScope);
            }
        }

        /// <summary>
        /// Gets all FraudAlert instances
        /// </summary>
        /// <returns>collection of FraudAlert instances</returns>
        public override IEnumerable<FraudAlert> GetAll()
        {
            // Same cast and failure rule as ById: only the main module unit of work is accepted,
            // and any other type throws below.
            IMainModuleUnitOfWork uow = this.UnitOfWork as IMainModuleUnitOfWork;

            if (uow != null)
            {
                // A list is returned, so enumerating it again issues no new query.
                var data = uow.FraudAlerts.ToList();

                if (data != null)
                {
                    // Each materialized alert is passed to StartTracking one by one, so the cost
                    // grows with the size of the whole FraudAlerts set.
                    foreach (FraudAlert c in data)
                    {
                        c.StartTracking();
                    }
                }

                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        /// <summary>
        /// Gets a collection of FraudAlert matching a filter
        /// </summary>
        /// <param name="filter">filter</param>
        /// <returns>collection of FraudAlert instances</returns>
        public override IEnumerable<FraudAlert> ByFilter(
            System.Linq.Expressions.Expression<Func<FraudAlert, bool>> filter)
        {
            // The filter is checked first, so a null argument throws ArgumentNullException before
            // the unit of work is inspected at all.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            IMainModuleUnitOfWork uow = this.UnitOfWork as IMainModuleUnitOfWork;

            // Starts as an empty list so that a null FraudAlerts set yields an empty result rather
            // than null.
            List<FraudAlert> data = new List<FraudAlert>();

            if (uow != null)
            {
                var q = uow.FraudAlerts;

                // When the set is null, the loop is skipped and the empty list made above is
                // returned.
                if (q != null)
                {
                    // The filter is an expression, so Where applies it inside the store query;
                    // only matching rows are fetched, and ToList runs that query once.
                    data = q.Where(filter).ToList();
                    foreach (FraudAlert c in data)
                    {
                        c.StartTracking();
                    }
                }

                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        /// <summary>
        /// Performs the cast again on each access and yields null when the unit of work is of
        /// another type; the date-range and removal methods below go through it rather than running
        /// the checks that ById uses.
        /// </summary>
        private IMainModuleUnitOfWork activeContext => this.UnitOfWork as IMainModuleUnitOfWork;

        /// <summary>
        /// Gets a list of FraudAlertResult instances by a date range
        /// </summary>
        /// <param name="start">starting date for email type range</param>
        /// <param name="end">ending date for email type range</param>
        public List<FraudAlertEmailResult> GetFraudAlertEmailsForDateRange_NameOnly(DateTime start, DateTime end)
        {
            // TimeSpan.Days truncates toward zero, so any span shorter than 24 hours in either
            // direction returns empty; for example, start 08:00 and end 20:00 on the same day
            // gives 12 hours, Days 0, and an empty list.
            if (end.Subtract(start).Days == 0)
                return new List<FraudAlertEmailResult>();

            // Starts from document names and keeps a row only when its document has a record date
            // and a non-empty clerk file number and the name row's ModifyDate falls within start
            // to end inclusive.
            return activeContext.DocumentNames
                .Include(x => x.Document)
                .Include("Document.DocumentType")
                .Include("Document.DocumentType.DocumentTypeFields")
                .Include("Document.DocumentLegals")
                .Include("Document.DocumentNames")
                .Include("Document.DocumentReferences")
                .Where(x =>

                    x.Document.RecordDate.HasValue && 
                    x.ModifyDate.Value >= start && 
                    x.ModifyDate.Value <= end && 
                    x.Document.ClerkFileNumber != null && 
                    x.Document.ClerkFileNumber.Length > 0)

                .Join(activeContext.FraudAlerts,
                    x => x.FullName.Trim().ToLower(),
                    y => y.FullName.Trim().ToLower(),
                    (x, y) => new FraudAlertEmailResult
                    {
                        Document = x.Document,
                        FraudAlert = y,
                        DocumentType = x.Document.DocumentType,
                        DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                        DocumentLegals = x.Document.DocumentLegals,
                        DocumentReferences = x.Document.DocumentReferences,
                        DocumentNames = x.Document.DocumentNames
                    })
                .AsEnumerable()
                .Distinct(new FraudAlertEmailResultEqualityComparer())
                .ToList();
        }

        /// <summary>
        /// Chooses how alerts are matched to documents modified in the range: the verified variant
        /// when verifiedOnly is set, one typed match per known matchType, or, for any other
        /// matchType value, a combined match over all four kinds.
        /// </summary>
        public List<FraudAlertEmailResult> GetFraudAlertEmailsForDateRange(DateTime start, DateTime end, FraudAlertMatchType matchType, bool optionRecompile, bool verifiedOnly)        
        {
            // The verified path is checked before the span check here; that method performs its
            // own zero-day check.
            if (verifiedOnly)
                return GetFraudAlertEmailsForDateRangeVerified(start, end, matchType, optionRecompile);

            // The same whole-day rule as in the name-only method: a span whose Days value is zero
            // returns an empty list before any flag is set or any query is built.
            if (end.Subtract(start).Days == 0)
                return new List<FraudAlertEmailResult>();

            // Sets the inherited flag from the caller before any case builds its query; the
            // finally block below clears it again.
            AddOptionRecompile = optionRecompile;

            try
            {
                // Each named case returns from inside the try, so the finally block resets the
                // flag after that query has run; only the default case leaves the switch.
                switch (matchType)
                {
                    // Name match joins on FullName exactly as stored, with no trimming or
                    // lower-casing, unlike the name-only method; for example, 'Ann Lee' and 'ann
                    // lee ' do not match here.
                    case FraudAlertMatchType.Name:

                        // The filter requires a recorded document with a non-empty clerk file
                        // number, and a name row whose ModifyDate falls within start to end
                        // inclusive.
                        return activeContext.DocumentNames
                            .Include(x => x.Document)
                            .Include("Document.DocumentType")
                            .Include("Document.DocumentType.DocumentTypeFields")
                            .Include("Document.DocumentLegals")
                            .Include("Document.DocumentNames")
                            .Include("Document.DocumentReferences")
                            .Where(x =>

                                x.Document.RecordDate.HasValue && 
                                x.Document.ClerkFileNumber != null && 
                                x.Document.ClerkFileNumber.Length > 0 &&
                                x.ModifyDate.Value >= start && 
                                x.ModifyDate.Value <= end)

                            .Join(activeContext.FraudAlerts,
                                x => x.FullName,
                                y => y.FullName,
                                (x, y) => new FraudAlertEmailResult
                                {
                                    Document = x.Document,
                                    FraudAlert = y,
                                    DocumentType = x.Document.DocumentType,
                                    DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                                    DocumentLegals = x.Document.DocumentLegals,
                                    DocumentReferences = x.Document.DocumentReferences,
                                    DocumentNames = x.Document.DocumentNames,
                                    MatchType = FraudAlertMatchType.Name
                                })
                            .AsEnumerable()
                            .Distinct(new FraudAlertEmailResultEqualityComparer())
                            .ToList();
                    // Address match requires all three address parts on both sides; rows with any
                    // part null or empty are dropped before the join.
                    case FraudAlertMatchType.Address:

                        // Builds the document-side query with the same record, clerk number and
                        // date conditions, plus non-empty AddressLine1, City and Zip; it is not
                        // executed until the join below is materialized.
                        var legalData = activeContext.DocumentLegals
                            .Include(x => x.Document)
                            .Include("Document.DocumentType")
                            .Include("Document.DocumentType.DocumentTypeFields")
                            .Include("Document.DocumentNames")
                            .Include("Document.DocumentReferences")
                            .Where(x =>

                                x.Document.RecordDate.HasValue &&
                                x.Document.ClerkFileNumber != null &&
                                x.Document.ClerkFileNumber.Length > 0 &&
                                x.ModifyDate.Value >= start &&
                                x.ModifyDate.Value <= end &&
                                x.AddressLine1 != null && x.City != null && x.Zip != null &&
                                x.AddressLine1.Length > 0 && x.City.Length > 0 && x.Zip.Length > 0);


                        // Alerts without a full address are dropped here, so a partial alert
                        // address never matches.
                        var alertData = activeContext.FraudAlerts.Where(p =>
                            p.Address1 != null && p.Address1.Length > 0 &&
                            p.City != null && p.City.Length > 0 &&
                            p.Zip != null && p.Zip.Length > 0);

                        // The anonymous keys compare AddressLine1, City and Zip as stored, with no
                        // trimming; the alert's Address1 is renamed so the two key types have the
                        // same shape.
                        return legalData.Join(alertData,
                            x => new {x.AddressLine1, x.City, x.Zip},
                            y => new {AddressLine1 = y.Address1, y.City, y.Zip},
                            (x, y) => new FraudAlertEmailResult
                            {
                                Document = x.Document,
                                FraudAlert = y,
                                DocumentType = x.Document.DocumentType,
                                DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                                DocumentLegals = x.Document.DocumentLegals,
                                DocumentReferences = x.Document.DocumentReferences,
                                DocumentNames = x.Document.DocumentNames,
                                MatchType = FraudAlertMatchType.Address
                            })
                            .AsEnumerable()
                            .Distinct(new FraudAlertEmailResultEqualityComparer())
                            .ToList();

                    // Parcel id match joins the raw ParcelId values, so '12-34' and '1234' don't
                    // match here, unlike in the combined match further down.
                    case FraudAlertMatchType.ParcelID:

                        // Legal rows qualify when their document is recorded with a clerk file
                        // number, their ModifyDate is in range, and they carry a non-empty parcel
                        // id.
                        return activeContext.DocumentLegals
                            .Include(x => x.Document)
                            .Include("Document.DocumentType")
                            .Include("Document.DocumentType.DocumentTypeFields")
                            .Include("Document.DocumentNames")
                            .Include("Document.DocumentReferences")
                            .Where(x =>
                                x.Document.RecordDate.HasValue &&
                                x.Document.ClerkFileNumber != null && 
                                x.Document.ClerkFileNumber.Length > 0 &&
                                x.ModifyDate.Value >= start && 
                                x.ModifyDate.Value <= end && 
                                x.ParcelId != null && 
                                x.ParcelId.Length > 0)

                            .Join(activeContext.FraudAlerts.Where(p =>
                                p.ParcelId != null && p.ParcelId.Length > 0),
                                x => x.ParcelId,
                                y => y.ParcelId,
                                (x, y) => new FraudAlertEmailResult
                                {
                                    Document = x.Document,
                                    FraudAlert = y,
                                    DocumentType = x.Document.DocumentType,
                                    DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                                    DocumentLegals = x.Document.DocumentLegals,
                                    DocumentReferences = x.Document.DocumentReferences,
                                    DocumentNames = x.Document.DocumentNames,
                                    MatchType = FraudAlertMatchType.ParcelID
                                })
                            .AsEnumerable()
                            .Distinct(new FraudAlertEmailResultEqualityComparer())
                            .ToList();

                    // Legal description match compares DocLegal with the alert's LegalDescription
                    // as stored, so case, spacing and dashes must all agree exactly.
                    case FraudAlertMatchType.LegalDescription:

                        // Uses the same document and date conditions as the other legal-based
                        // cases, plus a non-empty DocLegal on the legal row.
                        return activeContext.DocumentLegals
                            .Include(x => x.Document)
                            .Include("Document.DocumentType")
                            .Include("Document.DocumentType.DocumentTypeFields")
                            .Include("Document.DocumentNames")
                            .Include("Document.DocumentReferences")
                            .Where(x =>
                                x.Document.RecordDate.HasValue && 
                                x.Document.ClerkFileNumber != null && 
                                x.Document.ClerkFileNumber.Length > 0 &&
                                x.ModifyDate.Value >= start && 
                                x.ModifyDate.Value <= end && 
                                x.DocLegal != null && 
                                x.DocLegal.Length > 0)

                            .Join(activeContext.FraudAlerts.Where(p =>
                                    p.LegalDescription != null && p.LegalDescription.Length > 0),
                                x => x.DocLegal,
                                y => y.LegalDescription,
                                (x, y) => new FraudAlertEmailResult
                                {
                                    Document = x.Document,
                                    FraudAlert = y,
                                    DocumentType = x.Document.DocumentType,
                                    DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                                    DocumentLegals = x.Document.DocumentLegals,
                                    DocumentReferences = x.Document.DocumentReferences,
                                    DocumentNames = x.Document.DocumentNames,
                                    MatchType = FraudAlertMatchType.LegalDescription
                                })
                            .AsEnumerable()
                            .Distinct(new FraudAlertEmailResultEqualityComparer())
                            .ToList();

                    // Any matchType value not named above leaves the switch without returning and
                    // falls through to the combined match after the finally block.
                    default:

                        break;

                }
            }
            finally
            {
                // Runs after every case, including a query that throws, so the flag set above
                // never stays on.
                AddOptionRecompile = false;
            }

            // Only the default path reaches this check, and the same check above has already
            // returned for zero-day spans.
            if (end.Subtract(start).Days == 0)
                return new List<FraudAlertEmailResult>();

            // Collects ids of recorded documents that have a non-empty clerk file number and a
            // ModifyDate in range, using the document's own ModifyDate rather than that of its
            // name or legal rows; ToList runs this query now, and its list then filters the four
            // match queries.
            var docIds =
                activeContext.Documents.Where(x =>

                        x.RecordDate.HasValue && x.ModifyDate.Value >= start && x.ModifyDate.Value <= end &&
                        x.ClerkFileNumber != null && x.ClerkFileNumber.Length > 0)

                    .Select(x => x.Id)
                    .ToList();

            // Name pairs match case-insensitively after trimming, so 'Ann Lee ' matches 'ann lee';
            // each pair holds only the document id and the alert id.
            var nameQuery = activeContext.DocumentNames
                .Where(x => docIds.Contains(x.DocumentId))
                .Join(activeContext.FraudAlerts,
                    x => x.FullName.Trim().ToLower(),
                    y => y.FullName.Trim().ToLower(),
                    (x, y) => new FraudAlertDocResult {DocumentId = x.DocumentId, FraudAlertId = y.Id})
                .Distinct();


            // Address pairs compare trimmed AddressLine1, City and Zip, with case kept; legal rows
            // must have all three parts non-empty.
            var addressQuery = activeContext.DocumentLegals
                .Where(x => docIds.Contains(x.DocumentId.Value) && x.AddressLine1.Length > 0 && x.City.Length > 0 && x.Zip.Length > 0)
                .Join(activeContext.FraudAlerts,
                    x => new {AddressLine1 = x.AddressLine1.Trim(), City = x.City.Trim(), Zip = x.Zip.Trim() },
                    y => new {AddressLine1 = y.Address1.Trim(), City = y.City.Trim(), Zip = y.Zip.Trim() },
                    (x,y) => new FraudAlertDocResult {DocumentId = x.DocumentId.Value, FraudAlertId = y.Id } )
                .Distinct();
                
            // Dashes and outer spaces are removed from both parcel ids before comparing, so '
            // 12-345-6' matches '123456'.
            var pidQuery =  activeContext.DocumentLegals
                .Where(x => docIds.Contains(x.DocumentId.Value) && x.ParcelId.Length > 0)
                .Join(activeContext.FraudAlerts,
                    x => x.ParcelId.Trim().Replace("-", string.Empty),
                    y => y.ParcelId.Trim().Replace("-", string.Empty),
                    (x,y) => new FraudAlertDocResult {DocumentId = x.DocumentId.Value, FraudAlertId = y.Id } )
                .Distinct();


            // Legal descriptions are trimmed, lower-cased and stripped of dashes on both sides
            // before comparing, so 'Lot 5-A' matches 'lot 5a'.
            var legalQuery = activeContext.DocumentLegals
                .Where(x => docIds.Contains(x.DocumentId.Value) && x.DocLegal.Length > 0)
                .Join(activeContext.FraudAlerts,
                    x => x.DocLegal.Trim().ToLower().Replace("-", string.Empty),
                    y => y.LegalDescription.Trim().ToLower().Replace("-", string.Empty),
                    (x,y) => new FraudAlertDocResult {DocumentId = x.DocumentId.Value, FraudAlertId = y.Id } )
                .Distinct();

            // Union joins the four pair sets into one query of document and alert id pairs;
            // nothing runs until the final ToList.
            var joinedData = nameQuery.Union(addressQuery).Union(pidQuery).Union(legalQuery);

            // Joins each pair back to its document and then to its alert to build the results.
            // These results leave MatchType unset, because the projection doesn't assign it.
            return activeContext.Documents.Include("Document.DocumentType")
                .Include("Document.DocumentType.DocumentTypeFields")
                .Include("Document.DocumentLegals")
                .Include("Document.DocumentNames")
                .Include("Document.DocumentReferences")
                .Join(joinedData,
                    x => x.Id,
                    y => y.DocumentId,
                    (x, y) => new {Document = x, FraudAlertDocResult = y})
                .Join(activeContext.FraudAlerts,
                    x => x.FraudAlertDocResult.FraudAlertId,
                    y => y.Id,
                    (x, y) => new FraudAlertEmailResult
                    {
                        Document = x.Document,
                        FraudAlert = y,
                        DocumentType = x.Document.DocumentType,
                        DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                        DocumentLegals = x.Document.DocumentLegals,
                        DocumentReferences = x.Document.DocumentReferences,
                        DocumentNames = x.Document.DocumentNames
                    }
                )
                .AsEnumerable()
                .Distinct(new FraudAlertEmailResultEqualityComparer())
                .ToList();
        }


        /// <summary>
        /// Same typed matches as the unverified method, except that each case also requires the
        /// document to have a VerifyDate, and an unknown match type returns null.
        /// </summary>
        public List<FraudAlertEmailResult> GetFraudAlertEmailsForDateRangeVerified(DateTime start, DateTime end, FraudAlertMatchType matchType, bool optionRecompile)
        {
            // Returns an empty list for a span whose Days value is zero, before the flag is
            // changed.
            if (end.Subtract(start).Days == 0)
                return new List<FraudAlertEmailResult>();

            // Set before the switch builds its query and cleared in the finally block whichever
            // case runs.
            AddOptionRecompile = optionRecompile;

            try
            {
                switch (matchType)
                {
                    // Exact FullName join, limited to documents that have both a record date and a
                    // verify date.
                    case FraudAlertMatchType.Name:

                        // Shares the name case's filters, plus VerifyDate.HasValue on the
                        // document.
                        return activeContext.DocumentNames
                            .Include(x => x.Document)
                            .Include("Document.DocumentType")
                            .Include("Document.DocumentType.DocumentTypeFields")
                            .Include("Document.DocumentLegals")
                            .Include("Document.DocumentNames")
                            .Include("Document.DocumentReferences")
                            .Where(x =>

                                x.Document.RecordDate.HasValue &&
                                x.Document.VerifyDate.HasValue &&
                                x.Document.ClerkFileNumber != null && 
                                x.Document.ClerkFileNumber.Length > 0 &&
                                x.ModifyDate.Value >= start && 
                                x.ModifyDate.Value <= end)

                            .Join(activeContext.FraudAlerts,
                                x => x.FullName,
                                y => y.FullName,
                                (x, y) => new FraudAlertEmailResult
                                {
                                    Document = x.Document,
                                    FraudAlert = y,
                                    DocumentType = x.Document.DocumentType,
                                    DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                                    DocumentLegals = x.Document.DocumentLegals,
                                    DocumentReferences = x.Document.DocumentReferences,
                                    DocumentNames = x.Document.DocumentNames,
                                    MatchType = FraudAlertMatchType.Name
                                })
                            .AsEnumerable()
                            .Distinct(new FraudAlertEmailResultEqualityComparer())
                            .ToList();
                    // Requires a full address on both sides, with exact matching of the three
                    // parts, and only verified documents.
                    case FraudAlertMatchType.Address:

                        var legalData = activeContext.DocumentLegals
                            .Include(x => x.Document)
                            .Include("Document.DocumentType")
                            .Include("Document.DocumentType.DocumentTypeFields")
                            .Include("Document.DocumentNames")
                            .Include("Document.DocumentReferences")
                            .Where(x =>

                                x.Document.RecordDate.HasValue &&
                                x.Document.VerifyDate.HasValue &&
                                x.Document.ClerkFileNumber != null && 
                                x.Document.ClerkFileNumber.Length > 0 &&
                                x.ModifyDate.Value >= start &&
                                x.ModifyDate.Value <= end &&
                                x.AddressLine1 != null && x.City != null && x.Zip != null &&
                                x.AddressLine1.Length > 0 && x.City.Length > 0 && x.Zip.Length > 0);


                        // Alerts with any address part null or empty never take part in the join.
                        var alertData = activeContext.FraudAlerts.Where(p =>
                            p.Address1 != null && p.Address1.Length > 0 &&
                            p.City != null && p.City.Length > 0 &&
                            p.Zip != null && p.Zip.Length > 0);

                        // Anonymous-type keys compare the three fields as stored; Address1 is
                        // renamed to AddressLine1 so the two keys share one type shape.
                        return legalData.Join(alertData,
                                x => new { x.AddressLine1, x.City, x.Zip },
                                y => new { AddressLine1 = y.Address1, y.City, y.Zip },
                                (x, y) => new FraudAlertEmailResult
                                {
                                    Document = x.Document,
                                    FraudAlert = y,
                                    DocumentType = x.Document.DocumentType,
                                    DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                                    DocumentLegals = x.Document.DocumentLegals,
                                    DocumentReferences = x.Document.DocumentReferences,
                                    DocumentNames = x.Document.DocumentNames,
                                    MatchType = FraudAlertMatchType.Address
                                })
                            .AsEnumerable()
                            .Distinct(new FraudAlertEmailResultEqualityComparer())
                            .ToList();

                    // Raw parcel ids are compared, limited to verified documents and to alerts
                    // whose parcel id is non-empty.
                    case FraudAlertMatchType.ParcelID:

                        return activeContext.DocumentLegals
                            .Include(x => x.Document)
                            .Include("Document.DocumentType")
                            .Include("Document.DocumentType.DocumentTypeFields")
                            .Include("Document.DocumentNames")
                            .Include("Document.DocumentReferences")
                            .Where(x =>
                                x.Document.RecordDate.HasValue &&
                                x.Document.VerifyDate.HasValue &&
                                x.Document.ClerkFileNumber != null &&
                                x.Document.ClerkFileNumber.Length > 0 &&
                                x.ModifyDate.Value >= start && 
                                x.ModifyDate.Value <= end &&
                                x.ParcelId != null && 
                                x.ParcelId.Length > 0)

                            .Join(activeContext.FraudAlerts.Where(p =>
                                    p.ParcelId != null && p.ParcelId.Length > 0),
                                x => x.ParcelId,
                                y => y.ParcelId,
                                (x, y) => new FraudAlertEmailResult
                                {
                                    Document = x.Document,
                                    FraudAlert = y,
                                    DocumentType = x.Document.DocumentType,
                                    DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                                    DocumentLegals = x.Document.DocumentLegals,
                                    DocumentReferences = x.Document.DocumentReferences,
                                    DocumentNames = x.Document.DocumentNames,
                                    MatchType = FraudAlertMatchType.ParcelID
                                })
                            .AsEnumerable()
                            .Distinct(new FraudAlertEmailResultEqualityComparer())
                            .ToList();

                    // Exact DocLegal to LegalDescription match over verified documents only.
                    case FraudAlertMatchType.LegalDescription:

                        return activeContext.DocumentLegals
                            .Include(x => x.Document)
                            .Include("Document.DocumentType")
                            .Include("Document.DocumentType.DocumentTypeFields")
                            .Include("Document.DocumentNames")
                            .Include("Document.DocumentReferences")
                            .Where(x =>
                                x.Document.RecordDate.HasValue &&
                                x.Document.VerifyDate.HasValue &&
                                x.Document.ClerkFileNumber != null && 
                                x.Document.ClerkFileNumber.Length > 0 &&
                                x.ModifyDate.Value >= start && 
                                x.ModifyDate.Value <= end && 
                                x.DocLegal != null && 
                                x.DocLegal.Length > 0)

                            .Join(activeContext.FraudAlerts.Where(p =>
                                    p.LegalDescription != null && p.LegalDescription.Length > 0),
                                x => x.DocLegal,
                                y => y.LegalDescription,
                                (x, y) => new FraudAlertEmailResult
                                {
                                    Document = x.Document,
                                    FraudAlert = y,
                                    DocumentType = x.Document.DocumentType,
                                    DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                                    DocumentLegals = x.Document.DocumentLegals,
                                    DocumentReferences = x.Document.DocumentReferences,
                                    DocumentNames = x.Document.DocumentNames,
                                    MatchType = FraudAlertMatchType.LegalDescription
                                })
                            .AsEnumerable()
                            .Distinct(new FraudAlertEmailResultEqualityComparer())
                            .ToList();

                    // This method has no combined fallback: an unknown match type ends here.
                    default:

                        // Callers that pass a match type outside the four named cases get null
                        // here, not an empty list, and must check for it.
                        return null;

                }
            }
            finally
            {
                // Runs after every case, including the null return, so the flag is always reset
                // once this method exits.
                AddOptionRecompile = false;
            }
        }

        /// <summary>
        /// Gets a list of FraudAlertResult instances by a date range
        /// </summary>
        /// <param name="start">starting date for email type range</param>
        /// <param name="end">ending date for email type range</param>
        /// <param name="webShowFraudAlertAddress">web config setting to show all matches</param>
        /// <returns>list of fraud alert result items</returns>
        public List<FraudAlertEmailResult> GetFraudAlertEmailsForDateRange_Original(DateTime start, DateTime end, bool webShowFraudAlertAddress)
        {
            // When the setting is off, only the name-only path runs; it trims and lower-cases
            // names and applies its own zero-day check.
            if (!webShowFraudAlertAddress)
                return GetFraudAlertEmailsForDateRange_NameOnly(start, end);

            // Returns an empty list for a span whose Days value is zero when the full match is
            // requested.
            if (end.Subtract(start).Days == 0)
                return new List<FraudAlertEmailResult>();
            // ToList runs this query now, fetching ids of recorded, clerk-numbered documents whose
            // own ModifyDate is in range; the four match queries below then filter by this list.
            var docIds = activeContext.Documents.Where(x => 

                    x.RecordDate.HasValue && x.ModifyDate.Value >= start && x.ModifyDate.Value <= end && x.ClerkFileNumber!= null && x.ClerkFileNumber.Length > 0)

                .Select(x => x.Id)
                .ToList();

                // Pairs each qualifying document name with alerts whose trimmed, lower-cased
                // FullName is equal.
                var nameQuery = activeContext.DocumentNames
                    .Where(x => docIds.Contains(x.DocumentId))
                    .Join(activeContext.FraudAlerts,
                        x => x.FullName.Trim().ToLower(),
                        y => y.FullName.Trim().ToLower(),
                        (x, y) => new FraudAlertDocResult { DocumentId = x.DocumentId, FraudAlertId = y.Id })
                    .Distinct();


                // Trimmed address triples are compared case-sensitively; legal rows need non-empty
                // AddressLine1, City and Zip.
                var addressQuery = activeContext.DocumentLegals
                    .Where(x => docIds.Contains(x.DocumentId.Value) && x.AddressLine1.Length > 0 && x.City.Length > 0 && x.Zip.Length > 0)
                    .Join(activeContext.FraudAlerts,
                        x => new { AddressLine1 = x.AddressLine1.Trim(), City = x.City.Trim(), Zip = x.Zip.Trim() },
                        y => new { AddressLine1 = y.Address1.Trim(), City = y.City.Trim(), Zip = y.Zip.Trim() },
                        (x,y) => new FraudAlertDocResult { DocumentId = x.DocumentId.Value, FraudAlertId = y.Id } )
                    .Distinct();

                // Parcel ids match after trimming and removing dashes on both sides.
                var pidQuery =  activeContext.DocumentLegals
                    .Where(x => docIds.Contains(x.DocumentId.Value) && x.ParcelId.Length > 0)
                    .Join(activeContext.FraudAlerts,
                        x => x.ParcelId.Trim().Replace("-", string.Empty),
                        y => y.ParcelId.Trim().Replace("-", string.Empty),
                        (x,y) => new FraudAlertDocResult { DocumentId = x.DocumentId.Value, FraudAlertId = y.Id } )
                    .Distinct();


                // Legal descriptions match after trimming, lower-casing and removing dashes on
                // both sides.
                var legalQuery = activeContext.DocumentLegals
                    .Where(x => docIds.Contains(x.DocumentId.Value) && x.DocLegal.Length > 0)
                    .Join(activeContext.FraudAlerts,
                        x => x.DocLegal.Trim().ToLower().Replace("-", string.Empty),
                        y => y.LegalDescription.Trim().ToLower().Replace("-", string.Empty),
                        (x,y) => new FraudAlertDocResult { DocumentId = x.DocumentId.Value, FraudAlertId = y.Id } )
                    .Distinct();
            
            // Combines the four pair sets into one query of document and alert id pairs.
            var joinedData = nameQuery.Union(addressQuery).Union(pidQuery).Union(legalQuery);
            
            // Resolves each pair to its document and alert and removes duplicates in memory;
            // MatchType is not assigned on these results.
            return activeContext.Documents.Include("Document.DocumentType")
                .Include("Document.DocumentType.DocumentTypeFields")
                .Include("Document.DocumentLegals")
                .Include("Document.DocumentNames")
                .Include("Document.DocumentReferences")
                .Join(joinedData,
                    x => x.Id,
                    y => y.DocumentId,
                    (x, y) => new { Document = x, FraudAlertDocResult = y })
                .Join(activeContext.FraudAlerts,
                    x => x.FraudAlertDocResult.FraudAlertId,
                    y => y.Id,
                    (x, y) => new FraudAlertEmailResult
                    {
                        Document = x.Document,
                        FraudAlert = y,
                        DocumentType = x.Document.DocumentType,
                        DocumentTypeFields = x.Document.DocumentType.DocumentTypeFields,
                        DocumentLegals = x.Document.DocumentLegals,
                        DocumentReferences = x.Document.DocumentReferences,
                        DocumentNames = x.Document.DocumentNames
                    }
                )
                .AsEnumerable()
                .Distinct(new FraudAlertEmailResultEqualityComparer())
                .ToList();
        }

        public void RemoveItemsFromEmail(string email)
        {
            // Each matching entity is passed to Remove on the same set that the query reads from.
            foreach (var fa in this.activeContext.FraudAlerts.Where(x => x.EMail.Trim().ToLower() == email.Trim().ToLower()))
                this.activeContext.FraudAlerts.Remove(fa);
        }

        /// <summary>
        /// Gets the stored fraud alert whose trimmed fields all equal those of the given one
        /// </summary>
        /// <param name="fa">fraud alert to compare with</param>
        /// <returns>matching fraud alert, or null</returns>
        public FraudAlert GetMatchingFraudAlert(FraudAlert fa)
        {
            // Stays null when fa is null, so a null argument returns null without a query.
            FraudAlert data = null;

            if (fa != null)
            {
                // All seven fields are trimmed on both sides and compared for equality, so a
                // difference in any one field, including case unless the store ignores it, gives
                // no match; FirstOrDefault returns the first hit when several rows match.
                data = activeContext.FraudAlerts.FirstOrDefault(x =>
                    x.FullName.Trim() == fa.FullName.Trim() &&
                    x.EMail.Trim() == fa.EMail.Trim() &&
                    x.City.Trim() == fa.City.Trim() &&
                    x.Zip.Trim() == fa.Zip.Trim() &&
                    x.Address1.Trim() == fa.Address1.Trim() &&
                    x.ParcelId.Trim() == fa.ParcelId.Trim() &&
                    x.LegalDescription.Trim() == fa.LegalDescription.Trim());
            }

            // Returns null either for a null argument or when no stored alert matches.
            return data;
        }
    }
}
