/*
 * Implements the BelmeTro repository over the main-module unit of work, which must be an
 * IMainModuleUnitOfWork. It mixes LINQ queries on the BelmeTros set with hand-built SQL sent
 * through ExecuteQuery and ExecuteCommand. Entity reads call StartTracking on each returned
 * BelmeTro and on its loaded participants or order. A worker takes rows through
 * GetItemForBelmeTroing, which claims the next row for its host, then calls
 * UpdateBelmeTroAsProcessed. GetRecordingStatus combines the BelmeTro, order, suspense, document
 * and queue tables into a single status string. Provider repositories are created by reflection
 * from a provider name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroProvider;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Reflection;
using System.Configuration;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Defines the <see cref="BelmeTroRepository" />.
    /// </summary>
    public class BelmeTroRepository : Repository<BelmeTro>, IBelmeTroRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BelmeTroRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unitOfWork<see cref="IMainModuleUnitOfWork"/>.</param>
        /// <param name="traceManager">The traceManager<see cref="ITraceManager"/>.</param>
        public BelmeTroRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// The ById.
        /// </summary>
        /// <param name="id">The id<see cref="int"/>.</param>
        /// <returns>The <see cref="BelmeTro"/>.</returns>
        public BelmeTro ById(int id)
        {
            // The base UnitOfWork is cast here; any other unit-of-work type skips the query and
            // ends in the InvalidOperationException below.
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if(context != null)
            {
                // SingleOrDefault gives null when no row has this id, and throws if more than one
                // does. Include loads the participants in the same query, so the loop below can
                // reach them.
                var item = context.BelmeTros
                    .Include(x => x.BelmeTroParticipants)
                    .SingleOrDefault(x => x.Id == id);

                if (item != null)
                {
                    // Tracking starts on the root and on each loaded participant, so the whole
                    // graph is returned in the tracking state.
                    item.StartTracking();

                    foreach(var belmeTroParticipant in item.BelmeTroParticipants)
                    {
                        belmeTroParticipant.StartTracking();
                    }
                }

                return item;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The ByIdWithNoLock.
        /// </summary>
        /// <param name="id">The id<see cref="int"/>.</param>
        /// <returns>The <see cref="BelmeTro"/>.</returns>
        public BelmeTro ByIdWithNoLock(int id)
        {
            // Runs ById inside a read-uncommitted scope from the base class, so the read does not
            // wait on rows that other transactions have locked.
            TransactionScope transaction = BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch(Exception)
            {
                // The flag stops the finally block from committing a scope that was already rolled
                // back, and the original exception is rethrown.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // On success the finally block commits the scope after ById has produced its
                // return value.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        /// <summary>
        /// The GetAll.
        /// </summary>
        /// <returns>The <see cref="IEnumerable{BelmeTro}"/>.</returns>
        public override IEnumerable<BelmeTro> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // Loads every BelmeTro with its participants into memory in one query before
                // tracking starts.
                var items = context.BelmeTros
                    .Include(x => x.BelmeTroParticipants).ToList();

                if (items != null)
                {
                    foreach (var item in items)
                    {
                        item.StartTracking();

                        foreach (var belmeTroParticipant in item.BelmeTroParticipants)
                        {
                            belmeTroParticipant.StartTracking();
                        }
                    }
                }

                return items;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The ByFilter.
        /// </summary>
        /// <param name="filter">The filter<see cref="Expression{Func{BelmeTro, bool}}"/>.</param>
        /// <returns>The <see cref="IEnumerable{BelmeTro}"/>.</returns>
        public override IEnumerable<BelmeTro> ByFilter(Expression<Func<BelmeTro, bool>> filter)
        {
            // A null filter is rejected before any database work.
            if(filter == null)
            {
                throw new ArgumentNullException("filter", Properties.Resources.exception_FilterCannotBeNull);
            }

            var context = UnitOfWork as IMainModuleUnitOfWork;
            var items = new List<BelmeTro>();

            if (context != null)
            {
                var query = context.BelmeTros
                    .Include(x => x.BelmeTroParticipants);

                if (query != null)
                {
                    // The caller's predicate runs on the Include query, so each match arrives with
                    // its participants. With no matches the list stays empty.
                    items = query.Where(filter).ToList();

                    foreach (var item in items)
                    {
                        item.StartTracking();

                        foreach (var belmeTroParticipant in item.BelmeTroParticipants)
                        {
                            belmeTroParticipant.StartTracking();
                        }
                    }
                }

                return items;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public bool BelmeTroExistsForCrossRef(string crossRef)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            // Only the first matching Id is read. FirstOrDefault yields 0 when no row has this
            // CrossRefNum, so the comparison gives false.
            bool exists = (from x in context.BelmeTros
                           where x.CrossRefNum == crossRef
                           select x.Id).FirstOrDefault() > 0;
            return exists;
        }

        /// <summary>
        /// The GetRecordingStatus.
        /// </summary>
        /// <param name="crossRefNum">The crossRefNum<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string GetRecordingStatus(string crossRefNum, int stampDelay)
        {
            IMainModuleUnitOfWork unitOfWork = UnitOfWork as IMainModuleUnitOfWork;

            // The minutes are negated for DATEADD. For stampDelay 5 the SQL gets DATEADD(mi, -5,
            // @CurrentDate), so an image modified in the last five minutes blocks POSTED.
            int delay = stampDelay * -1;

            // The script starts from PENDING. With no row for the cross-reference it returns NOT
            // SUBMITTED. Stored errors win and give prefix + "ERROR: " + errors. Next come
            // suspense reasons, which give PENDING while an open type-7 queue row has an owner
            // above 0, and prefix + "SUSPENDED" + reasons otherwise. Otherwise it returns prefix +
            // PENDING or POSTED. POSTED needs a posted order, a RecordDate on every category-0
            // document, and every normal image endorsed and older than the delay.
            var cmd = String.Format(@"DECLARE @status VARCHAR(MAX)

            SET @status = 'PENDING'
            
            DECLARE @belmeTroId BIGINT
            
            SET @belmeTroId = 0
            
            DECLARE @orderId BIGINT
            
            SET @orderId = 0
            
            DECLARE @prefix VARCHAR(25)
            
            SET @prefix = ''
            
            DECLARE @CurrentDate DATETIME
            SET @CurrentDate = GETDATE()

            -- Initialize control variables.
            ------------------------------------
            DECLARE @taxDeedCrossRef BIT
            
            SET @taxDeedCrossRef = 0
            
            DECLARE @orderPosted BIT
            
            SET @orderPosted = 0
            
            DECLARE @suspenses VARCHAR(MAX)
            
            SET @suspenses = ''
            
            DECLARE @errors VARCHAR(MAX)
            
            SET @errors = ''
            
            ------------------------------------
            -- Check for a TaxDeed belmeTro CrossRefNum
            SELECT @taxDeedCrossRef = CASE 
            		WHEN @crossRefNum LIKE 'taxdeed%'
            			THEN 1
            		ELSE 0
            		END
            
            SELECT TOP 1 @orderPosted = CASE 
            		WHEN o.STATUS = 'posted'
            			THEN 1
            		ELSE 0
            		END
            	,@orderId = e.OrderId
            	,@errors = e.Errors
            	,@belmeTroId = e.Id
            FROM belmeTro e WITH (NOLOCK)
            LEFT OUTER JOIN [Order] o WITH (NOLOCK) ON e.OrderId = o.Id
            WHERE e.CrossRefNum = @CrossRefNum
            
            IF @belmeTroId > 0
            BEGIN
            	-- Check to set the prefix for a TaxDeed belmeTro.
            	IF @taxDeedCrossRef = 1
            		AND @orderId > 0
            	BEGIN
            		SET @prefix = CONVERT(VARCHAR, @orderId) + '|'
            	END
            
            	IF @orderId > 0
            	BEGIN
            		SELECT @suspenses = COALESCE(@suspenses + ' | ', '') + s.Reason
            		FROM Suspense s WITH (NOLOCK)
            		WHERE s.OrderId = @orderId
            	END
            
            	IF @orderPosted = 1
            		AND (
            			SELECT COUNT(1)
            			FROM Document d WITH (NOLOCK)
            			WHERE d.OrderId = @orderId
            				AND d.Category = 0 
                            AND d.RecordDate IS NOT NULL
            			) = (
            			SELECT COUNT(1)
            			FROM Document d WITH (NOLOCK)
            			WHERE d.OrderId = @orderId
                            AND d.Category = 0
            			)
            		AND NOT EXISTS (
            			SELECT di.Id
            			FROM DocumentImage di WITH (NOLOCK)
            			WHERE di.DocumentId IN (
            					SELECT Id
            					FROM Document d WITH (NOLOCK)
            					WHERE d.OrderID = @OrderId
            					)
            				AND di.ImageType = 'normal'
            				AND (di.Endorsed = 0
                            OR di.ModifyDate > DATEADD(mi, {0}, @CurrentDate))
            			)
            	BEGIN
            		SET @status = 'POSTED'
            	END
            
            	IF COALESCE(@errors, '') <> ''
            	BEGIN
            		SELECT @status = @prefix + 'ERROR: ' + @errors
            	END
            	ELSE IF COALESCE(@suspenses, '') <> ''
            	BEGIN
				    if (SELECT OwnerID FROM [QUEUE] (NOLOCK) WHERE QueueType=7 and completedate is null and OrderId = @orderId)>0
					  begin
					     SELECT @status = 'PENDING' 
					  end
                    else
					begin 
            		   SELECT @status = @prefix + 'SUSPENDED' + @suspenses
					end
            	END
            	ELSE
            	BEGIN
            		SELECT @status = @prefix + @status
            	END
            END
            ELSE
            BEGIN
            	SELECT @status = 'NOT SUBMITTED'
            END
            
            SELECT @status AS [Status]
            ", delay);

            // Each @crossRefNum placeholder, matched without regard to case so @CrossRefNum is
            // also replaced, becomes a quoted literal with single quotes doubled. A null value
            // becomes ''. Example: taxdeed9 with order 42 makes the prefix "42|". Suspense reasons
            // join as " | A | B" because @suspenses starts as an empty string, not NULL.
            cmd = cmd.Replace("@crossRefNum", "'" + (crossRefNum ?? string.Empty).Replace("'", "''") + "'", StringComparison.CurrentCultureIgnoreCase);
            // The script ends with one SELECT of @status, so the first string returned is the
            // status.
            return unitOfWork.ExecuteQuery<string>(cmd).FirstOrDefault();
        }

        public string GetBelmeTroCrossRefNumberForOrderId(long orderId)
        {
            // Returns the CrossRefNum of the first row for the order, or null when the order has
            // none.
            string crossRef = null;
            string commandText = "SELECT CrossRefNum FROM BELMETRO (NOLOCK) WHERE OrderId = {0}";

            IMainModuleUnitOfWork unitOfWork = UnitOfWork as IMainModuleUnitOfWork;

            crossRef = unitOfWork.ExecuteQuery<string>(commandText, orderId).FirstOrDefault();
            return crossRef;
        }

        public string GetGSCCCAFilingFromCrossRef(string crossref)
        {
            string filingId = null;
            // The cross-reference is matched against PackageGUID, with null treated as empty and
            // quotes doubled. Rows whose filingid is null or blank are excluded, so null means no
            // filing was recorded.
            string commandText = "select filingid from gscccalog with (nolock) where PackageGUID = '" + (crossref ?? string.Empty).Replace("'", "''") + "' and isnull(filingid,'')<>''";

            IMainModuleUnitOfWork unitOfWork = UnitOfWork as IMainModuleUnitOfWork;

            filingId = unitOfWork.ExecuteQuery<string>(commandText).FirstOrDefault();
            return filingId;
        }

        public long GetQueueOwnerID(long orderId)
        {
            // Yields 0 when the order has no open type-7 queue row. This is the same test
            // GetRecordingStatus uses to report PENDING instead of SUSPENDED.
            long id = 0;
            string commandText = "SELECT OwnerID FROM [QUEUE] (NOLOCK) WHERE QueueType=7 and completedate is null and OrderId = {0}";

            IMainModuleUnitOfWork unitOfWork = UnitOfWork as IMainModuleUnitOfWork;

            id = unitOfWork.ExecuteQuery<long>(commandText, orderId).FirstOrDefault();
            return id;
        }

        /// <summary>
        /// Takes the order's queue items off the "Waiting for Merge..." hold they were created with.
        /// </summary>
        public void ClearBelmeTroQueueHold(long orderId)
        {
            IMainModuleUnitOfWork unitOfWork = UnitOfWork as IMainModuleUnitOfWork;

            // Only rows still on hold with exactly this comment are released. Holds placed for any
            // other reason keep their values.
            unitOfWork.ExecuteCommand("UPDATE [QUEUE] SET Hold = 0, HoldDate = NULL, HoldId = NULL WHERE OrderId = {0} AND Hold = 1 AND Comment = {1}", orderId, "Waiting for Merge...");
        }

        public List<BelmeTro> GetForBelmeTroing()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            // Returns up to 10 rows whose Status is null or blank, in no specified order, each put
            // into the tracking state.
            var queryResult = context.BelmeTros
                .Where(x => x.Status == null || x.Status.Trim() == String.Empty)
                .Take(10)
                .ToList();
            queryResult.ForEach(x => x.StartTracking());

            return queryResult;
        }

        public BelmeTro GetItemForBelmeTroing_OLD(Int64 skipId)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            // Takes the lowest-Id unprocessed row above skipId without claiming it for a host.
            var BelmeTro = context.BelmeTros
                .Where(x => x.Id > skipId && (x.Status == null || x.Status.Trim() == String.Empty))
                .OrderBy(x => x.Id)
                .FirstOrDefault();
            if (BelmeTro != null)
            {
                BelmeTro.StartTracking();
            }

            return BelmeTro;
        }

        public BelmeTro GetItemForBelmeTroing(Int64 skipId)
        {
            // An id of 0 means no row could be claimed for this host, and the method returns null
            // without loading anything.
            Int64 id = GetNextBelmeTroIDToProcess(skipId);
            if(id == 0) return null;

            var context = UnitOfWork as IMainModuleUnitOfWork;
            var BelmeTro = context.BelmeTros
                .Where(x => x.Id == id)
                .FirstOrDefault();
            if (BelmeTro != null)
            {
                BelmeTro.StartTracking();
            }

            return BelmeTro;
        }

        private Int64 GetNextBelmeTroIDToProcess(Int64 skipId)
        {
            // The machine name identifies the claiming worker. A TestHost app setting overrides it
            // whenever IsEmpty reports it as non-empty. Quotes are doubled so the name fits inside
            // the SQL literals.
            string hostName = Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo.OSVersionInfo.ComputerName();
            string testHost = ConfigurationManager.AppSettings["TestHost"];
            if (!testHost.IsEmpty()) hostName = testHost;
            string safeHostName = (hostName ?? string.Empty).Replace("'", "''");

            // The UPDATE runs on a derived table holding the lowest-Id row above skipId that has a
            // blank status and is either unowned or already owned by this host. It writes this
            // host into ServiceHost and captures the updated Id through OUTPUT. Example: with
            // skipId 100, a blank row 101 owned by another host is skipped and the next qualifying
            // row is claimed.
            string strSql = string.Format(@"

                        declare @temp table(id bigint)

                        update e
                         set e.ServiceHost = '{0}'
                        OUTPUT INSERTED.Id into @temp
                        FROM (
                        select top 1 ID, servicehost

                        from belmeTro with (nolock) 

                        where id> {1} and 
                              isnull(status,'')='' and 
                              (isnull(servicehost,'')='' OR servicehost='{2}') 

                        order by id) e

                        select id from @temp

                    ", safeHostName, skipId, safeHostName);


            var context = UnitOfWork as IMainModuleUnitOfWork;
            // FirstOrDefault turns an empty @temp, where nothing qualified, into 0.
            return context.ExecuteQuery<Int64>(strSql).FirstOrDefault();
        }

        public void UpdateBelmeTroAsProcessed(long belmeTroId, long orderId, BelmeTro belmeTro)
        {
            // Marks the row Processed and links it to the order. Once Status is no longer blank,
            // the claim query above stops selecting it.
            string strSql = string.Format(@"UPDATE BelmeTro SET Status = 'Processed', OrderId = {0} WHERE Id = {1}", orderId, belmeTroId);
            var context = UnitOfWork as IMainModuleUnitOfWork;
            context.ExecuteCommand(strSql);

            // The GSCCCALog link runs only when an entity is passed and orderId is positive. It
            // fills OrderId only on that BelmeTro's log rows whose OrderId is still null or 0, so
            // rows already linked keep their value.
            if (belmeTro != null && orderId > 0)
            {
                strSql = string.Format(@"UPDATE GSCCCALog set OrderId = {0} where belmetroid = {1} AND isnull(OrderId,0)=0", orderId, belmeTro.Id);
                context.ExecuteCommand(strSql);
            }
        }

        public BelmeTro GetBelmeTroForReturn(long crossRefId)
        {
            BelmeTro belmeTro = null;
            IMainModuleUnitOfWork unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            // Only Processed rows match. SingleOrDefault throws if more than one Processed row
            // shares the CrossRefID. Include loads the order, which also has tracking started when
            // present.
            belmeTro = unitOfWork.BelmeTros
                .Include(x => x.Order)
                .Where(x => x.CrossRefID == crossRefId && x.Status == "Processed")
                .SingleOrDefault();

            if (belmeTro != null)
            {
                belmeTro.StartTracking();
                if (belmeTro.Order != null)
                {
                    belmeTro.Order.StartTracking();
                }
            }
            return belmeTro;
        }

        public BelmeTro GetBelmeTroFromCrossRefNumber(string crossRef)
        {
            IMainModuleUnitOfWork unitOfWork = UnitOfWork as IMainModuleUnitOfWork;

            // Takes the highest Id for the cross-reference, or 0 through isnull when none exists.
            // That makes the method return null. crossRef must not be null, since Replace is
            // called on it directly.
            long id = unitOfWork.ExecuteQuery<long>("select isnull(max(id),0) from belmetro with (nolock) where CrossRefNum='" + crossRef.Replace("'", "''") + "'").FirstOrDefault();
            if (id <= 0) return null;

            BelmeTro belmeTro = null;
            // The entity is then loaded by that Id, so duplicates of the cross-reference resolve
            // to the newest row.
            belmeTro = unitOfWork.BelmeTros.Where(x => x.Id == id).SingleOrDefault();
            if (belmeTro != null)
            {
                belmeTro.StartTracking();
            }

            return belmeTro;
        }

        public IBelmeTroProviderRepository GetBelmeTroProvider(string provider)
        {
            try
            {
                // The type name is built from the provider name. For example, "X" becomes
                // Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroProvider.XBelmeTroProviderRepository.
                // Activator loads it from this assembly by display name and returns a handle that
                // Unwrap opens.
                string fileLoc = Assembly.GetExecutingAssembly().ToString();

                object obj = Activator.CreateInstance(fileLoc, "Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroProvider." + provider + "BelmeTroProviderRepository").Unwrap();
                return (IBelmeTroProviderRepository)obj;
            }
            catch(Exception ex)
            {
                // Any failure to load, construct or cast is logged. An error thrown by the logging
                // itself is swallowed, so the fallback below is still returned.
                try
                {
                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("%%%Failed To Create belmeTro Provider:" + provider + " - " + ex.ToString());
                }
                catch { };
                // Callers receive an UnknownBelmeTroProviderRepository carrying the failure text
                // instead of an exception.
                return new UnknownBelmeTroProviderRepository("Failed to create belmeTro provider: " + provider + " - " + ex.ToString());
            }
        }

        public List<GSCCCALog> GetGSCCCALogs(GSCCCASearchFilter filter)
        {
            // WHERE 1=1 lets every optional filter below be appended uniformly as an AND clause.
            // filter itself must not be null.
            string cmdString = "select * from GSCCCALog with(nolock) WHERE 1=1 ";

            if (filter.StartDate.GetValueOrDefault() > DateTime.MinValue)
            {
                // Dates are written as MM/dd/yyyy with 00:00:00:000 for the start and 23:59:59:999
                // for the end, so both boundary days are included in full. An unset date or
                // DateTime.MinValue adds no clause.
                cmdString += " AND APICallDate >='" + filter.StartDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " 00:00:00:000'";
            }

            if (filter.EndDate.GetValueOrDefault() > DateTime.MinValue)
            {
                cmdString += " AND APICallDate <='" + filter.EndDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " 23:59:59:999'";
            }

            if (!filter.FilingID.IsEmpty())
            {
                cmdString += " AND FilingID = '" + filter.FilingID.Replace("'", "''") + "'";
            }

            if (!filter.PackageGUID.IsEmpty())
            {
                cmdString += " AND PackageGUID = '" + filter.PackageGUID.Replace("'", "''") + "'";
            }

            if (!filter.EndPoint.IsEmpty())
            {
                cmdString += " AND EndPoint = '" + filter.EndPoint.Replace("'", "''") + "'";
            }

            // Numeric filters apply only when positive, so 0 means no restriction.
            if (filter.BelmeTroID > 0)
            {
                cmdString += " AND BelmeTroId = " + filter.BelmeTroID.ToString();
            }

            if (filter.OrderId > 0)
            {
                cmdString += " AND OrderId = " + filter.OrderId.ToString();
            }

            if (filter.GetFailedPackageCalls)
            {
                // Failed-package mode keeps only the two pending-package endpoints whose response
                // was not RECEIVED.
                cmdString += @" AND EndPoint in ('REService.asmx.GetPendingPackages','REService.asmx.GetPendingPackage')
                        AND isnull(ResponseStatus,'') <> 'RECEIVED' ";

                if (filter.Id > 0)
                {
                    // In this mode the query orders by Id, and a positive filter.Id returns only
                    // rows after it, so callers can page forward from the last Id they handled.
                    cmdString += " AND Id > " + filter.Id.ToString() + " ";
                }

                cmdString += " Order By Id";
            }
            else
            {
                cmdString += " Order By APICallDate";
            }

            if(filter.GetMinDate)
            {
                // GetMinDate replaces the whole query, discarding every other filter, and returns
                // one row carrying the earliest APICallDate.
                cmdString = @"select top 1 * from GSCCCALog with(nolock)
                        where APICallDate = (select min(apicalldate) from GSCCCALog with(nolock))";
            }

            IMainModuleUnitOfWork unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            // The text is sent as a raw query, and its rows are mapped to GSCCCALog and
            // materialized into a list.
            IEnumerable<GSCCCALog> queryResult = unitOfWork.ExecuteQuery<GSCCCALog>(cmdString);
            return queryResult.ToList();
        }

    }
}
