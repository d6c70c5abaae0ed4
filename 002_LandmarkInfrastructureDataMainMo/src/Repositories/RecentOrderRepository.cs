using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Recent orders, receipt/check request numbers and the closeout links of orders, read through
    /// the unit of work. An order's closeouts are those of its receipt GL rows.
    /// </summary>
    public class RecentOrderRepository : IRecentOrderRepository
    {
        private LandmarkConnection _connection;
        private readonly IMainModuleUnitOfWork _CurrentUoW;
        private readonly ITraceManager _TraceManager;

        public RecentOrderRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null) throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;
            _TraceManager.TraceInfo("Construct RecentOrderRepository");
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// caselist is the comma-separated order ids of the recent-cases preference; the orders come
        /// back in that order, ids that are not numbers or not found are skipped.
        /// </summary>
        public List<RecentOrder> GetRecentOrders(string caselist)
        {
            var ids = new List<long>();
            foreach (var part in (caselist ?? string.Empty).Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id) && !ids.Contains(id)) ids.Add(id);
            }
            var found = ToRecentOrders(_CurrentUoW.Orders.Where(o => ids.Contains(o.Id))).ToDictionary(r => r.OrderId);
            return ids.Where(found.ContainsKey).Select(id => found[id]).ToList();
        }

        /// <summary>
        /// Before the preference existed: the orders the current user last created, newest first.
        /// </summary>
        public List<RecentOrder> GetRecentOrdersOLD()
        {
            long userId = _connection?.UserID ?? 0;
            return ToRecentOrders(_CurrentUoW.Orders.Where(o => o.CreateByUserId == userId).OrderByDescending(o => o.Id).Take(20));
        }

        private List<RecentOrder> ToRecentOrders(IQueryable<Order> orders)
        {
            return (from o in orders
                    join a in _CurrentUoW.Agents on o.AgentId equals a.Id into ag
                    from a in ag.DefaultIfEmpty()
                    select new RecentOrder
                    {
                        OrderId = o.Id,
                        AgentId = o.AgentId,
                        AgentName = a.AgentName,
                        ContactName = o.ContactName,
                        Status = o.Status,
                        // a pending order whose receipt was posted reads as revised
                        OrderStatus = (from ro in _CurrentUoW.ReceiptOrders
                                       join r in _CurrentUoW.Receipts on ro.ReceiptId equals r.Id
                                       where ro.OrderId == o.Id
                                       orderby r.Id descending
                                       select r.Status).FirstOrDefault()
                    }).ToList();
        }

        // The queues the home dashboard counts, with their gauge labels and the conditions its starter
        // query (019 Main.ShowBaseDashboardQuery) adds: Index and Verify take recorded documents, Index
        // leaves out auto-indexed documents already indexed, Verify incomplete redactions when
        // SuppressIncompleteRedactionsFromVerifyQueue is set (@p1), belmeTro orders with an open suspense.
        private static readonly (QueueItemType Type, string Label, string Where)[] MetricQueues =
        {
            (QueueItemType.index, "Index", " and d.RecordDate is not null and not (isnull(dt.AutoIndex, 0) = 1 and isnull(d.IndexStatus, 0) = 1)"),
            (QueueItemType.verify, "Verify", " and d.RecordDate is not null and (@p1 = 0 or not (isnull(dt.Redaction, 0) = 1 and isnull(d.RedactStatus, 0) <> 2))"),
            (QueueItemType.backpostindex, "Back Post Index", ""), (QueueItemType.backpostverify, "Back Post Verify", ""),
            (QueueItemType.belmetro, "belmeTro", " and not exists (select s.Id from Suspense s with (nolock) where s.OrderId = q.OrderId and isnull(s.UnsuspendByUserId, 0) = 0)"),
            (QueueItemType.electronicRequest, "Electronic Request", ""), (QueueItemType.paperRequest, "Paper Request", ""),
        };

        // A queue's open items (@p0) as the home dashboard counts them: a document queue's row needs a
        // document not hidden by Security 5, an order queue's row an order; then the queue's conditions.
        private const string OpenQueueItems = "select count(q.Id) from [Queue] q with (nolock) left join Document d with (nolock) on d.Id = q.DocumentId " +
            "left join DocumentType dt with (nolock) on dt.Id = d.DocumentTypeId " +
            "where q.CompleteDate is null and q.QueueType = @p0 and (q.DocumentId > 0 and d.Security <> 5 or isnull(q.DocumentId, 0) = 0 and q.OrderId > 0)";

        /// <summary>
        /// The documents recorded per day over the last 30 days, and the last verified document, the
        /// last returned redaction and the last eRecorded order. List holds a gauge per queue with its
        /// open items, then the pickup (cashier) and return paper queues of the process hub's bin
        /// menus when the filter's rights grant them.
        /// </summary>
        public Metrics GetMetrics(FilterMetrics filter)
        {
            var metrics = new Metrics();
            metrics.Recordings = _CurrentUoW.ExecuteQuery<Recording>(
                "select cast(count(*) as float) as NumberofRecordings, convert(nvarchar(10), cast(RecordDate as date), 101) as RecordDate " +
                "from Document with (nolock) where RecordDate >= @p0 group by cast(RecordDate as date) order by cast(RecordDate as date)",
                DateTime.Today.AddDays(-30)).ToList();
            var verified = _CurrentUoW.ExecuteQuery<Metrics>(
                "select top 1 convert(nvarchar(30), VerifyDate, 120) as VerifiedDate, ClerkFileNumber as VerifiedCFN " +
                "from Document with (nolock) where VerifyDate is not null order by VerifyDate desc").FirstOrDefault();
            if (verified != null)
            {
                metrics.VerifiedDate = verified.VerifiedDate;
                metrics.VerifiedCFN = verified.VerifiedCFN;
            }
            metrics.RedactDate = _CurrentUoW.ExecuteQuery<string>("select convert(nvarchar(30), max(DateReturned), 120) from Redact with (nolock)").FirstOrDefault();
            metrics.BelmeTroDate = _CurrentUoW.ExecuteQuery<string>("select convert(nvarchar(30), max(CreateDate), 120) from [Order] with (nolock) where BelmeTroOrder = 1").FirstOrDefault();

            // No file names a per-queue alarm level: RedFactor "0" makes Metric.Red the chart top.
            Func<string, int, Metric> gauge = (label, items) => new Metric { Label = label, Queue = items, AvgRecordingsPerDay = metrics.AvgRecordingsPerDay, RedFactor = "0" };
            bool suppressIncompleteRedactions = _CurrentUoW.Setting.SuppressIncompleteRedactionsFromVerifyQueue;
            metrics.List = MetricQueues.Select(q => gauge(q.Label, _CurrentUoW.ExecuteQuery<int>(OpenQueueItems + q.Where, (int)q.Type, suppressIncompleteRedactions).FirstOrDefault())).ToList();
            Func<RightConstants, bool> granted = right => filter.Rights.TryGetValue(right, out var value) && value;
            if (granted(RightConstants.ApprovedPickup))
                metrics.List.Add(gauge("Pickup", GetPaperQueueItems(PaperQueueType.Cashier).Count()));
            if (granted(RightConstants.ApprovedReturn))
                metrics.List.Add(gauge("Return", GetPaperQueueItems(PaperQueueType.Return).Count()));
            return metrics;
        }

        // Process name, then the Document columns of its date, user, location and duration.
        private static readonly string[][] UserMetricProcesses =
        {
            new[] { "Scan", "ScanDate", "ScanByUserId", "ScanLocation", "ScanDuration" },
            new[] { "DocPrep", "PrepByDate", "PrepByUserId", "PrepLocation", "PrepDuration" },
            new[] { "ImageQC", "ImageQCDate", "ImageQCByUserId", "ImageQCLocation", "ImageQCDuration" },
            new[] { "Index", "IndexDate", "IndexByUserId", "IndexLocation", "IndexDuration" },
            new[] { "Indexing1", "Indexing1Date", "Indexing1ByUserId", "Indexing1Location", "Indexing1Duration" },
            new[] { "Indexing2", "Indexing2Date", "Indexing2ByUserId", "Indexing2Location", "Indexing2Duration" },
            new[] { "Indexing3", "Indexing3Date", "Indexing3ByUserId", "Indexing3Location", "Indexing3Duration" },
            new[] { "Verify", "VerifyDate", "VerifyByUserId", "VerifyLocation", "VerifyDuration" },
            new[] { "Cashier", "RecordDate", "RecordByUserId", "CashierLocation", "CashierDuration" },
            new[] { "Return", "ReturnDate", "ReturnByUserId", "ReturnLocation", "ReturnDuration" },
        };

        /// <summary>
        /// Per process, user and day (and location when asked) from StartDate up to EndDate: the
        /// documents the user did, their orders and the time spent. The log-on fields are left to the
        /// caller, which reads them from the work stations.
        /// </summary>
        public List<UserMetric> GetUserMetrics(UserMetricFilter filter)
        {
            var sql = string.Join(" union all ", UserMetricProcesses.Select(p =>
                string.Format("select N'{0}' as Process, u.UserName, cast(cast(d.{1} as date) as datetime) as [Date], {3} as Location, " +
                    "isnull(sum(d.{4}), 0) as Duration, count(*) as DocumentCount, count(distinct d.OrderId) as OrderCount " +
                    "from Document d with (nolock) join [User] u with (nolock) on u.Id = d.{2} " +
                    "where d.{1} >= @p0 and d.{1} < @p1 group by u.UserName, cast(d.{1} as date){5}",
                    p[0], p[1], p[2], filter.ShowLocation ? "d." + p[3] : "cast(null as nvarchar(max))", p[4], filter.ShowLocation ? ", d." + p[3] : "")));
            return _CurrentUoW.ExecuteQuery<UserMetric>(sql + " order by Process, UserName, [Date]", filter.StartDate, filter.EndDate).ToList();
        }

        /// <summary>
        /// The orders waiting at the cashier (every document prepped, and image QC'd unless QC comes
        /// after the cashier, and the order not posted) or for return (posted, every document QC'd
        /// when QC comes after the cashier, not every document returned), with each stage's latest
        /// date and the user who did it.
        /// </summary>
        public IEnumerable<PaperQueue> GetPaperQueueItems(PaperQueueType type)
        {
            bool qcAfterCashier = _CurrentUoW.Setting.QCPosition == QCProcessPositionType.AfterCashier;
            string having = type == PaperQueueType.Cashier
                ? "isnull(o.Status, '') <> @p0 and count(d.PrepByDate) = count(*)" + (qcAfterCashier ? "" : " and count(d.ImageQCDate) = count(*)")
                : "isnull(o.Status, '') = @p0 and count(d.ReturnDate) < count(*)" + (qcAfterCashier ? " and count(d.ImageQCDate) = count(*)" : "");
            var sql = "select o.Id as OrderId, o.Bin, " +
                "max(d.PrepByDate) as DocPrepDate, " + LastUser("PrepByUserId", "PrepByDate", "d2.OrderId = o.Id") + " as DocPrepByUserId, " +
                "max(d.ImageQCDate) as ImageQCDate, " + LastUser("ImageQCByUserId", "ImageQCDate", "d2.OrderId = o.Id") + " as ImageQCByUserId, " +
                "max(d.RecordDate) as RecordDate, " + LastUser("RecordByUserId", "RecordDate", "d2.OrderId = o.Id") + " as RecordByUserId " +
                "from [Order] o with (nolock) join Document d with (nolock) on d.OrderId = o.Id " +
                "group by o.Id, o.Bin, o.Status having " + having + " order by o.Id";
            return _CurrentUoW.ExecuteQuery<PaperQueueRow>(sql, "Posted").Select(r => new PaperQueue
            {
                OrderId = r.OrderId,
                Bin = r.Bin,
                DocPrepDate = r.DocPrepDate ?? DateTime.MinValue,
                DocPrepByUserId = r.DocPrepByUserId ?? 0,
                ImageQCDate = r.ImageQCDate ?? DateTime.MinValue,
                ImageQCByUserId = r.ImageQCByUserId ?? 0,
                RecordDate = r.RecordDate ?? DateTime.MinValue,
                RecordByUserId = r.RecordByUserId ?? 0
            }).ToList();
        }

        /// <summary>The paper queue columns as they come from SQL, a stage not done yet being null.</summary>
        private class PaperQueueRow
        {
            public long OrderId { get; set; }
            public string Bin { get; set; }
            public DateTime? DocPrepDate { get; set; }
            public long? DocPrepByUserId { get; set; }
            public DateTime? ImageQCDate { get; set; }
            public long? ImageQCByUserId { get; set; }
            public DateTime? RecordDate { get; set; }
            public long? RecordByUserId { get; set; }
        }

        /// <summary>
        /// SQL for the value of column on the document (d2, its order o2) with the latest dateColumn
        /// of those the where clause picks.
        /// </summary>
        private static string LastUser(string column, string dateColumn, string where)
        {
            return "(select top 1 d2." + column + " from Document d2 with (nolock) join [Order] o2 with (nolock) on o2.Id = d2.OrderId " +
                "where " + where + " and d2." + dateColumn + " is not null order by d2." + dateColumn + " desc)";
        }

        /// <summary>
        /// Per bin holding orders: its documents, how many passed each stage and the oldest date of
        /// each, the user who last did each stage, and the open suspensions of its orders.
        /// </summary>
        public List<BinMetric> GetBinMetrics(BinFilter filter)
        {
            Func<string, string> lastUserName = (stage) => "(select UserName from [User] with (nolock) where Id = " +
                LastUser(stage + "ByUserId", stage == "Prep" ? "PrepByDate" : stage + "Date", "o2.Bin = o.Bin") + ")";
            var sql = "select o.Bin, count(d.Id) as Total, count(d.Id) as Created, count(d.ScanDate) as Scanned, count(d.PrepByDate) as DocPreped, " +
                "count(d.ImageQCDate) as ImageQCed, count(d.RecordDate) as Recorded, count(d.ReturnDate) as Returned, " +
                "(select count(*) from Suspense s with (nolock) join [Order] o3 with (nolock) on o3.Id = s.OrderId where o3.Bin = o.Bin and s.UnsuspendDate is null) as HoldCount, " +
                "min(d.CreateDate) as OldestCreated, min(d.ScanDate) as OldestScanned, min(d.PrepByDate) as OldestDocPreped, " +
                "min(d.ImageQCDate) as OldestImageQCed, min(d.RecordDate) as OldestRecorded, min(d.ReturnDate) as OldestReturned, " +
                lastUserName("Scan") + " as LastScanned, " + lastUserName("Prep") + " as LastDocPreped, " + lastUserName("ImageQC") + " as LastImageQCed, " +
                lastUserName("Record") + " as LastRecorded, " + lastUserName("Return") + " as LastReturned " +
                "from [Order] o with (nolock) left join Document d with (nolock) on d.OrderId = o.Id " +
                "where o.Bin is not null group by o.Bin order by o.Bin";
            var bins = _CurrentUoW.ExecuteQuery<BinMetric>(sql).ToList();
            var position = _CurrentUoW.Setting.QCPosition;
            bins.ForEach(b => b.QCPosition = position);
            return bins;
        }

        /// <summary>
        /// The bin is cleared from every order holding it; true when some order held it.
        /// </summary>
        public bool ClearBin(string bin)
        {
            if (string.IsNullOrWhiteSpace(bin)) return false;
            return _CurrentUoW.ExecuteCommand("update [Order] set Bin = null where Bin = @p0", bin) > 0;
        }

        /// <summary>
        /// Orders created from the filter's date on, kiosk orders only when asked, posted and
        /// suspended orders only when asked; oldest first, numbered from 1.
        /// </summary>
        public List<KioskOrderResult> GetKioskOrders(KioskOrderFilter filter)
        {
            var orders = _CurrentUoW.Orders.AsQueryable();
            if (filter.FromCreateDate.HasValue) orders = orders.Where(o => o.CreateDate >= filter.FromCreateDate.Value);
            if (filter.ShowKioskOrdersOnly) orders = orders.Where(o => o.OrderSource == "Kiosk");
            if (!filter.ShowPostedOrders) orders = orders.Where(o => o.Status != "Posted");
            if (!filter.ShowSuspendedOrders) orders = orders.Where(o => o.Status != "Suspended");
            var rows = (from o in orders
                        join u in _CurrentUoW.Users on (long?)o.LockByUserId equals (long?)u.Id into us
                        from u in us.DefaultIfEmpty()
                        orderby o.CreateDate
                        select new KioskOrderResult
                        {
                            OrderId = o.Id,
                            TransactionName = o.OrderName,
                            TransactionPhone = o.PhoneNumber,
                            DocumentCount = o.Documents.Count(),
                            CreateDate = o.CreateDate,
                            OpenedByUser = u.UserName,
                            LockByUserId = (int)(o.LockByUserId ?? 0),
                            LockDate = o.LockDate,
                            LockWorkstation = o.LockWorkstation
                        }).ToList();
            for (int i = 0; i < rows.Count; i++) rows[i].Position = i + 1;
            return rows;
        }

        public long GetReceiptNumber(long receiptId)
        {
            return _CurrentUoW.Receipts.Where(r => r.Id == receiptId).Select(r => r.ReceiptNumber).FirstOrDefault() ?? 0;
        }

        public long GetCheckRequestNumber(long checkRequestID)
        {
            return _CurrentUoW.CheckRequests.Where(r => r.Id == checkRequestID).Select(r => r.CheckRequestNumber).FirstOrDefault() ?? 0;
        }

        public ObservableCollection<ReceiptGL> GetCheckRequestGLs(long checkRequestId)
        {
            var gls = _CurrentUoW.ReceiptGLs.Where(g => g.CheckRequestId == checkRequestId).ToList();
            gls.ForEach(g => g.StartTracking());
            return new ObservableCollection<ReceiptGL>(gls);
        }

        /// <summary>
        /// Moves the order and its receipt GL rows to location; a closeoutId of 0 leaves their
        /// closeout as it is.
        /// </summary>
        public void UpdateLocations(long orderId, string location, long CloseoutId)
        {
            _CurrentUoW.ExecuteCommand("update [Order] set Location = @p0 where Id = @p1", location, orderId);
            if (CloseoutId != 0)
                _CurrentUoW.ExecuteCommand("update ReceiptGL set Location = @p0, CloseOutId = @p1 where OrderId = @p2", location, CloseoutId, orderId);
            else
                _CurrentUoW.ExecuteCommand("update ReceiptGL set Location = @p0 where OrderId = @p1", location, orderId);
        }

        public int HowManyOrdersUseTheCloseOutforThisOrder(long orderId)
        {
            long closeoutId = GetCloseoutIdForThisOrder(orderId);
            return _CurrentUoW.ReceiptGLs.Where(g => g.CloseOutId == closeoutId && g.OrderId != null).Select(g => g.OrderId).Distinct().Count();
        }

        public int HowManyCloseoutsAreOnThisOrder(long orderId)
        {
            return _CurrentUoW.ReceiptGLs.Where(g => g.OrderId == orderId && g.CloseOutId != null).Select(g => g.CloseOutId).Distinct().Count();
        }

        public long GetCloseoutIdForThisOrder(long orderId)
        {
            return _CurrentUoW.ReceiptGLs.Where(g => g.OrderId == orderId && g.CloseOutId != null).Select(g => g.CloseOutId).FirstOrDefault() ?? 0;
        }
    }
}
