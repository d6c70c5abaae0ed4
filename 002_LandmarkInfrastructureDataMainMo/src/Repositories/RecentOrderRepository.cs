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

        public Metrics GetMetrics(FilterMetrics filter)
        {
            throw new NotSupportedException("Dashboard metrics: the queries behind them are not part of this source.");
        }

        public List<UserMetric> GetUserMetrics(UserMetricFilter filter)
        {
            throw new NotSupportedException("User metrics: the queries behind them are not part of this source.");
        }

        public IEnumerable<PaperQueue> GetPaperQueueItems(PaperQueueType type)
        {
            throw new NotSupportedException("Paper queues: the queries behind them are not part of this source.");
        }

        public List<BinMetric> GetBinMetrics(BinFilter filter)
        {
            throw new NotSupportedException("Bin metrics: the queries behind them are not part of this source.");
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
