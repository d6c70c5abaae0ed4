/*
 * Claims the next queue item for a user by building one raw SQL UPDATE that picks the first
 * matching queue row, assigns its owner and outputs its id. It then reloads that row through the
 * unit of work's Queues set, with related entities, and puts them into change tracking.
 * GetNextQueueOrderForQueueType serves order-based queues. GetNextQueueDocument serves
 * document-based queues and hands the claimed id to GetDocumentByQueueId. Choosing and assigning
 * happen in the same statement, and READPAST makes the inner select skip rows that other sessions
 * hold locked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using System.Transactions;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Document_Related;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class QueueDocumentRepository : IQueueDocumentRepository
    {

		private LandmarkConnection _connection;
		public void InitConnection(Landmark.Domain.MainModule.Entities.Business.LandmarkConnection connection)
		{
			_connection = connection;
		}

		private readonly Landmark.Infrastructure.Data.MainModule.UnitOfWork.IMainModuleUnitOfWork _CurrentUoW;

		private readonly FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager _TraceManager = null;

		/// <summary>
		/// Both dependencies are required; a null for either throws ArgumentNullException before
		/// any field is assigned.
		/// </summary>
		public QueueDocumentRepository(Landmark.Infrastructure.Data.MainModule.UnitOfWork.IMainModuleUnitOfWork unitOfWork, FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager traceManager)
		{
			if (unitOfWork == null)
				throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
			if (traceManager == null)
				throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

			_CurrentUoW = unitOfWork;
			_TraceManager = traceManager;
			_TraceManager.TraceInfo("Construct RecentOrderRepository");
		}

		#region "Order Type"

		/// <summary>
		/// Selects the first matching row, ordered by queue id (after priority when enabled), sets
		/// its owner to userId and returns the reloaded row, or null when nothing matched. The
		/// priority, redaction, complexity, suspense and government-agent filters are added only
		/// when queueType is Record.
		/// </summary>
		public Landmark.Domain.MainModule.Entities.Queue GetNextQueueOrderForQueueType(Landmark.Domain.MainModule.Entities.QueueItemType queueType, long userId, long agentId, Landmark.Domain.MainModule.Entities.QueueAgentFilter agentFilter, bool redactBelmeTrosBeforbelmeTroing, bool useComplexity, bool usePriority)
		{
			// An agentId of zero or less adds no agent filter; for example, agentId 42 appends "
			// AND o.agentid = 42 ".
			var agentClause = agentId > 0 ?
				string.Format(" AND o.agentid = {0} ", agentId) : "";

			var command = string.Format(@"
SET TRANSACTION ISOLATION LEVEL READ COMMITTED

UPDATE q
SET q.ownerid = {0}
	,q.ownername = (
		SELECT username
		FROM [user] WITH (NOLOCK)
		WHERE id = {1}
		)
OUTPUT INSERTED.Id
FROM (
SELECT TOP 1 q.id, q.ownername, q.ownerid
FROM [queue] q WITH (READPAST)
JOIN [order] o  with (nolock) ON o.id = q.OrderId
left outer JOIN [agent] a with(nolock) on a.Id = o.AgentId
LEFT OUTER JOIN [user] u  with (nolock) ON u.Id = {2}", userId, userId, userId);

			// redaction check
			if (queueType == QueueItemType.Record)
			{
				// pr.priority is the highest belmetropriority among the order's documents, or 0
				// when it has none. ORDER BY uses it further down under the same usePriority and
				// Record condition, so both places must stay in step.
				if(usePriority)
					command += " outer apply (select isnull(max(belmetropriority), 0) priority from document dp with(nolock) join documenttype dtp with(nolock) on dtp.id = dp.documenttypeid where dp.orderid = o.id) pr ";

				// AllDocsRedacted is 1 only when the order has no document whose type needs
				// redaction and whose RedactStatus is not 2. An order with no such documents
				// counts as fully redacted.
				if (redactBelmeTrosBeforbelmeTroing)
					command += @"
outer apply (
    SELECT CASE
			WHEN NOT EXISTS (
					SELECT d.id
					FROM document d(NOLOCK)
					INNER JOIN documenttype dt(NOLOCK) ON d.DocumentTypeId = dt.Id
					WHERE d.OrderId = o.Id
						AND dt.Redaction = 1
						AND ISNULL(d.RedactStatus,0) <> 2
					)
				THEN 1
			ELSE 0
			END [AllDocsRedacted]
    ) redactCheck ";
			}

			// A row qualifies when it is unowned or already owned by this user, its order is
			// unlocked or locked by this user, and it is neither completed nor on hold. This WHERE
			// must come after every join and apply block appended above.
			command += string.Format(@"
WHERE q.QueueType = {0}
    {1}
    AND (
        isnull(q.OwnerId, 0) = 0
        OR q.OwnerId = {2}
        )
    AND (
        isnull(o.LockByUserId, 0) = 0
        OR o.LockByUserId = {3}
        )
    AND q.CompleteDate is null
    AND isnull(q.hold, 0) = 0 ", (int)queueType, agentClause, userId, userId);

			//COMPLEXITY
			if (queueType == QueueItemType.Record)
			{
				// The user's complexity level must be at least the highest document-type
				// complexity on the order; a null user level counts as 0.
				if (useComplexity)
					command += @" AND isnull(u.ComplexityLevel,0)>= (
                select max(isnull(dt2.ComplexityLevel,0)) from document d2 with (nolock) inner join DocumentType dt2 on dt2.id=d2.DocumentTypeId  where d2.orderid=o.id
                    ) ";

				// Orders with any suspense row that has no UnsuspendDate are excluded.
				command += " AND (not exists(select * from Suspense s with(nolock) where s.orderid = o.id and s.UnsuspendDate is null))";
				// Any other agentFilter value adds no government restriction.
				if (agentFilter == QueueAgentFilter.GovtOnly)
					command += " AND ISNULL(a.IsGovernment, 0) = 1";
				else if (agentFilter == QueueAgentFilter.NonGovtOnly)
					command += " AND ISNULL(a.IsGovernment, 0) = 0";

				// redactCheck exists in the SQL only when the outer apply above was appended, and
				// that happens under this same condition.
				if (redactBelmeTrosBeforbelmeTroing)
					command += " AND o.BelmeTroOrder = 1 AND redactCheck.AllDocsRedacted = 1 ";
			}

			command += " ORDER BY ";

			if(usePriority && queueType == QueueItemType.Record)
				command += " pr.priority desc, ";

			// Closes the ORDER BY and the derived table aliased q, which is the target of the
			// UPDATE.
			command += " q.Id) q";

			// A result of zero means no row was claimed.
			var queueId = _CurrentUoW.ExecuteQuery<long>(command).FirstOrDefault();

			if (queueId == 0)
				return null;

			// The claimed row is reloaded with its document and order, and each is put into
			// tracking so that later changes to them get saved.
			var queue = _CurrentUoW.Queues
						.Include(x => x.Document)
						.Include(x => x.Order)
						.FirstOrDefault(x => x.Id == queueId);

			if (queue != null)
				queue.StartTracking();

			if (queue?.Document != null)
				queue.Document.StartTracking();

			if (queue?.Order != null)
				queue.Order.StartTracking();

			return queue;
		}

		#endregion

		/// <summary>
		/// Uses the same claim pattern for document queues. Filters come from the request, and
		/// candidates are ordered by record date, then clerk file number. The claimed id goes to
		/// GetDocumentByQueueId, which returns null for 0.
		/// </summary>
		public Landmark.Domain.MainModule.Entities.Queue GetNextQueueDocument(QueueDocumentRequest request)
		{
			var command = new StringBuilder(string.Format(@"
SET TRANSACTION ISOLATION LEVEL READ COMMITTED

UPDATE q
SET q.ownerid = {0}
	,q.ownername = (
		SELECT username
		FROM [user] WITH (NOLOCK)
		WHERE id = {1}
		)
OUTPUT INSERTED.Id
FROM (
SELECT TOP 1 q.id, q.ownername, q.ownerid
FROM [queue] q WITH (READPAST)
JOIN Document d WITH(NOLOCK) ON q.DocumentId=d.Id
LEFT JOIN DocumentType dt WITH (NOLOCK) ON dt.id = d.DocumentTypeId
LEFT JOIN [user] u WITH (NOLOCK) ON u.Id = {2}
", request.UserID, request.UserID, request.UserID));

			// filter by book location
			if (!string.IsNullOrWhiteSpace(request.DocumentLocation) && !string.Equals(request.DocumentLocation, "ALL", StringComparison.CurrentCultureIgnoreCase) && !request.IsBackPost)
			{
				// Location is a prefix match, and single quotes are doubled before the value is
				// embedded. This join is skipped for back-post requests and for the value ALL in
				// any letter case.
				command.Append(" INNER JOIN[Order] WITH(NOLOCK) ON d.OrderId = [Order].Id AND[order].[Location] LIKE '" + request.DocumentLocation.Replace("'", "''") + "%' ");

				if (request.BelmeTroOnly)
					command.Append(" AND isnull([Order].BelmeTroOrder,0) = 1 ");
			}
			else if (request.BelmeTroOnly)
			{
				// Without a location filter, the Order join is still needed so results can be
				// limited to BelmeTro orders.
				command.Append(" INNER JOIN [Order] WITH(NOLOCK) ON d.OrderId = [Order].Id AND isnull([Order].BelmeTroOrder,0) = 1 ");
			}

			// begin where clause
			command.Append(String.Format(
				@"
WHERE q.QueueType = {0}
	AND (
		isnull(q.OwnerId, 0) = 0
		OR q.OwnerId = {1}
		)
     AND d.Security in ({2})
	AND (isnull(d.RecordDate, '1/1/1753 00:00:00') > '1/1/1753 00:00:00' ", request.QueueType, request.UserID, ToIdList(request.Security)));

			// The parenthesis opened in the record-date condition stays open until after this
			// optional OR. Back-post and Indexing123 requests therefore also accept documents with
			// no record date, provided they belong to a back-post batch.
			if (request.IsBackPost || request.IsIndexing123Request)
				command.Append(" OR isnull(d.BackPostBatchId, 0) > 0 ");

			command.Append(")");

			// A document with no type compares against 0, and a null user level also counts as 0.
			command.Append(@"
	AND isnull(q.hold, 0) = 0
	AND isnull(u.IndexingComplexityLevel, 0) >= isnull(dt.IndexingComplexityLevel, 0)
");

			// add ExcludedDocTypes if exist
			if (!(request.ExcludedDocTypes.IsEmpty()))
			{
				// ExcludedDocTypes goes through ToIdList, so only parsed numeric ids reach the
				// SQL.
				command.Append(" and dt.id not in (" + ToIdList(request.ExcludedDocTypes) + ")");
			}

			if (!string.IsNullOrWhiteSpace(request.BookNumber))
			{
				// A value starting with "booktype:" switches the filter to the booktype column;
				// the Replace removes the text "booktype: " including its trailing space.
				if (request?.BookNumber.StartsWith("booktype:") == true)
					command.Append(" AND d.booktype='" + request.BookNumber.Replace("booktype: ", "").Replace("'", "''") + "' ");
				else
					command.Append(" AND d.booknumber='" + request.BookNumber.Replace("'", "''") + "' ");
			}

			// Index, verify and redaction modes are mutually exclusive and are checked in that
			// order. Verify excludes documents that the same user indexed.
			if (request.IsIndex)
			{
				command.Append(@"
AND q.CompleteDate IS NULL
AND (
    coalesce(d.IndexStatus, 0) <> 1
    OR isnull(dt.autoindex, 0) = 0
)
");
			}
			else if (request.IsOldOrNewVerify)
			{
				// The exact text "AND isnull(d.IndexByUserId, 0) <> " plus UserID is removed later
				// for the own-work retry, so the two strings must match character for character.
				command.Append(" AND q.CompleteDate IS NULL AND isnull(d.IndexByUserId, 0) <> " + request.UserID + " ");

				if (request.SuppressIncompleteRedactFromVerify)
					command.Append(" AND (isnull(dt.Redaction, 0) = 0 OR isnull(d.RedactStatus, 0) = 2) ");
			}
			else if (request.IsRedactionRequest)
			{
				command.Append(" AND q.CompleteDate is null ");
			}

			// Each indexing pass excludes documents this user handled in another pass: pass 1
			// skips pass-2 work, pass 2 skips pass-1 work, and pass 3 skips both.
			if (request.IsIndexing1Request)
			{
				command.Append(" AND q.CompleteDate is null AND isnull(d.Indexing2ByUserId, 0) <> " + request.UserID + " ");
			}

			if (request.IsIndexing2Request)
			{
				command.Append(" AND q.CompleteDate is null AND isnull(d.Indexing1ByUserId, 0) <> " + request.UserID + " ");
			}

			if (request.IsIndexing3Request)
			{
				command.Append(" AND q.CompleteDate is null AND isnull(d.Indexing1ByUserId, 0) <> " + request.UserID +
					"  AND isnull(d.Indexing2ByUserId, 0) <> " + request.UserID + " ");
			}

			// Limits results to one indexer's documents: in verify mode by who indexed them,
			// otherwise by who recorded them.
			if (request.IndexerUserID > 0)
			{
				if (request.IsOldOrNewVerify)
					command.Append(" AND d.IndexByUserId = " + request.IndexerUserID + " ");
				else
					command.Append(" AND d.RecordByUserId = " + request.IndexerUserID + " ");
			}

			// The clerk file number must match exactly.
			if (!string.IsNullOrWhiteSpace(request.CFN))
				command.Append(" AND d.ClerkFileNumber = '" + request.CFN.Replace("'", "''") + "' ");

			command.Append(" ORDER BY d.RecordDate, d.ClerkFileNumber) q");

			var cmdstr = command.ToString();

			// For UserID 7, the retry cuts "AND isnull(d.IndexByUserId, 0) <> 7" from the
			// statement, so the user may claim documents they indexed themselves.
			var queueId = _CurrentUoW.ExecuteQuery<long>(cmdstr).FirstOrDefault();

			// as last redress for verify, see if user has any work for themsefl. 

			if (queueId == 0 && request.AllowProcessOwnWork)
				queueId = _CurrentUoW.ExecuteQuery<long>(cmdstr.Replace("AND isnull(d.IndexByUserId, 0) <> " + request.UserID, "")).FirstOrDefault();

			return GetDocumentByQueueId(queueId);

		}

		/// <summary>
		/// Turns the input's invariant string form into a normalized id list. Blank entries are
		/// dropped and each remaining part is parsed as a long, so "3, ,12" becomes "3,12", while a
		/// non-numeric part throws FormatException. A null or empty input gives an empty string.
		/// </summary>
		private static string ToIdList(object ids)
		{
			var parts = Convert.ToString(ids, CultureInfo.InvariantCulture)
				.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
				.Where(p => !string.IsNullOrWhiteSpace(p));
			return string.Join(",", parts.Select(p => long.Parse(p, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
		}

		/// <summary>
		/// Loads the queue row, its document graph and its redaction requests in one query, or
		/// returns null when Id is 0 or no row matches.
		/// </summary>
		public Queue GetDocumentByQueueId(long Id)
		{
			// The Queue is used to track the indexers progress.
			var queue = (Id == 0) ? null : _CurrentUoW.Queues
				.Include(x => x.Document)
				.Include("Document.DocumentImages")
				.Include("Document.DocumentType")
				.Include("Document.DocumentType.DocumentTypeFields")
				.Include("Document.DocumentNames")
				.Include("Document.DocumentReferences")
				.Include("Document.DocumentLegals")
				.Include("Document.DocumentFees")
				.Include("Document.DocumentFees.DocumentFeeDisbursements")
				.Include(x => x.RedactionRequests)
				.Include("RedactionRequests.RedactionRequestDocuments")
				.Include("RedactionRequests.RedactionRequestDocuments.Document")
				.Include("RedactionRequests.RedactionRequestDocuments.Document.DocumentImages")
				.FirstOrDefault(x => x.Id == Id);

			// DocType is set to point to the loaded DocumentType.
			if (queue?.Document != null)
				queue.Document.DocType = queue.Document.DocumentType;

			if (queue != null)
			{
				// Mark things as tracked. This is necessary so that the changes made to the document will be updated properly.
				queue.StartTracking();

				if (queue.Document != null)
				{
					queue.Document.StartTracking();

					if (queue.Document.DocumentType != null)
					{
						queue.Document.DocumentType.StartTracking();

						foreach (var f in queue.Document.DocumentType.DocumentTypeFields)
							f.StartTracking();
					}

					foreach (var image in queue.Document.DocumentImages)
						image.StartTracking();

					foreach (var dn in queue.Document.DocumentNames)
						dn.StartTracking();

					foreach (var r in queue.Document.DocumentReferences)
						r.StartTracking();

					foreach (var dl in queue.Document.DocumentLegals)
						dl.StartTracking();


					foreach (var fee in queue.Document.DocumentFees)
					{
						fee.StartTracking();

						foreach (var feeDis in fee.DocumentFeeDisbursements)
							feeDis.StartTracking();
					}


					// Redaction requests are tracked only when the queue has a document, because
					// this loop sits inside the Document null check.
					foreach (var r in queue.RedactionRequests)
					{
						r.StartTracking();

						foreach (var x in r.RedactionRequestDocuments)
						{
							x.StartTracking();
							// Each request document's own Document and its images are tracked as
							// well, since they were loaded by the includes above.
							x.Document.StartTracking();

							foreach (var img in x.Document.DocumentImages)
								img.StartTracking();
						}
					}


				}
			}


			return queue;
		}


		public IEnumerable<Queue> GetAllQueuesForUser(long userID)
		{
			// Returns a deferred query that runs when enumerated; rows returned here are not put
			// into tracking.
			return _CurrentUoW.Queues.Where(x => x.OwnerId == userID);
		}

		/// <summary>
		/// The isolation level defaults to Serializable. The returned scope is meant to be passed
		/// back to CommitTransaction or RollBackTransaction.
		/// </summary>
		public TransactionScope BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.Serializable)
		{
			return _CurrentUoW.BeginTransaction(isolationLevel);
		}

		public void CommitTransaction(TransactionScope trans)
		{
			_CurrentUoW.CommitTransaction(trans);
		}

		public void RollBackTransaction(TransactionScope trans)
		{
			_CurrentUoW.RollBackTransaction(trans);
		}
	}
}
