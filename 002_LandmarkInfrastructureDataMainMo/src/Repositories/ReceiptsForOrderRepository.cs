/*
 * Reads receipt, payment, closeout, deferred-order, document and accounting-link data through the
 * unit of work given to the constructor. Most methods build SQL text from their arguments, run it
 * with ExecuteQuery and copy the rows into a list, while the receipt-payment, closeout-day and
 * receipt lookups query the unit of work's entity sets with LINQ and eager loading. Some methods
 * call StartTracking on what they return so that later edits to those entities can be recorded.
 */
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class ReceiptsForOrderRepository : IReceiptsForOrderRepository
    {

        LandmarkConnection _connection;
        /// <summary>
        /// Set only in the constructor, which throws on null, so every query method uses it without
        /// a null check.
        /// </summary>
        private readonly IMainModuleUnitOfWork _CurrentUoW = null;

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        private readonly FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager _TraceManager = null;
        /// <summary>
        /// Both dependencies are required; a null argument throws ArgumentNullException before any
        /// field is assigned.
        /// </summary>
        public ReceiptsForOrderRepository(IMainModuleUnitOfWork unitOfWork, FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager traceManager)
        {
            if (unitOfWork == null)
                throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null)
                throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;
            _TraceManager.TraceInfo("Construct RecentOrderRepository");
        }

        /// <summary>
        /// Returns one ReceiptForOrder per ReceiptOrder row linking a receipt to the order, so an
        /// order paid over several receipts yields several items and an order with none yields an
        /// empty list.
        /// </summary>
        public System.Collections.Generic.List<ReceiptForOrder> GetReceiptsForOrder(long Id)
        {
            List<ReceiptForOrder> result = new List<ReceiptForOrder>();
            string query = @"
                            select  ro.ReceiptId as ReceiptId 
                            from [ReceiptOrder] ro with(nolock)
                            where ro.OrderId = " + Id.ToString() + @"
                         ";

            var data = _CurrentUoW.ExecuteQuery<ReceiptForOrder>(query);
            return data.ToList();
        }

        public System.Collections.Generic.List<CloseOutItem> GetCloseOutId(long cashierId, DateTime date, string location)
        {
            // The bounds cover the whole calendar day of date, from midnight to 23:59:59, so its
            // time of day is ignored. The literals use month/day/year order, and "/" in a .NET
            // custom format becomes the current culture's date separator.
            var query =
                     @"
                            SELECT Id, CashierUserId,  CloseOutDate, CloseoutSequence, CashierReconciled, SupervisorReconciled
                            FROM   CloseOut  with(nolock)
                            WHERE  CashierUserId = " + cashierId.ToString() + @"    AND ( CloseOutDate>='" + date.ToString("MM/dd/yyyy 00:00:00") + @"' AND CloseOutDate<='" + date.ToString("MM/dd/yyyy 23:59:59") +  @"' )
                         ";

            // The location filter is added only when IsEmpty returns false. Doubling single quotes
            // keeps a value such as O'Neil inside the SQL literal.
            if (!location.IsEmpty())
            {
                query += " AND Location='" + location.Replace("'", "''") + "'";
            }

            IEnumerable<CloseOutItem> data = _CurrentUoW.ExecuteQuery<CloseOutItem>(query);
            return data.ToList();
        }

        /// <summary>
        /// closeoutIDs.Any becomes a set-membership test in the database. The projection carries
        /// each payment's receipt and the OrderId of the receipt's first ReceiptOrder. After
        /// AsEnumerable these are copied onto the payment in memory. A receipt with no ReceiptOrder
        /// gives a null OrderId, which GetValueOrDefault turns into 0.
        /// </summary>
        public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseoutIDs(IEnumerable<long> closeoutIDs)
        {
            return _CurrentUoW.ReceiptPayments.Include("Receipt")
                .Include("Receipt.ReceiptOrders").Where(x => closeoutIDs.Any(y => y == x.CloseOutId))
                .Select(x => new { item = x, receipt = x.Receipt, OrderId = x.Receipt.ReceiptOrders.FirstOrDefault().OrderId })
                .AsEnumerable()
                .Select(x => { x.item.Receipt = x.receipt; x.item.OrderId = x.OrderId.GetValueOrDefault(); return x.item; }).ToList();
        }

        /// <summary>
        /// Same loading and copying as GetReceiptPaymentsByCloseoutIDs, filtered to a single
        /// closeout id.
        /// </summary>
        public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseoutID(long closeoutID)
        {
            return _CurrentUoW.ReceiptPayments.Include("Receipt")
                .Include("Receipt.ReceiptOrders").Where(x =>x.CloseOutId == closeoutID)
                .Select(x => new { item = x, Receipt = x.Receipt, OrderId = x.Receipt.ReceiptOrders.FirstOrDefault().OrderId })
                .AsEnumerable()
                .Select(x => { x.item.OrderId = x.OrderId.GetValueOrDefault(); x.item.Receipt = x.Receipt; return x.item; }).ToList();
        }

        public decimal GetCloseoutSum(CloseoutFilter filter)
        {
            //scenario is this :  we have candy bought for order/invoice and that order/invoice was later paid with multiple payments over time
            // assume we have a closeout with 10.00 cash, 10.00 check and then a day later we have, 5.00 cash, 5.00 credit card, 5.00 cash
            // each time we pay we need to get the latest closeout summary and add to that number the payment amount over the course of the day

            var query = $@"

                            declare @orderid bigint = {filter.OrderID.ToString()}
                            declare @receiptid bigint
                            declare @closeoutid bigint

                            set @receiptid = (select max(receiptid) from ReceiptOrder with(nolock) where OrderId=@orderid)

                            set @closeoutid =( select id from Closeout with(nolock) where CashierUserId={filter.CashierID.ToString()} AND id = ( select max (CloseOutId) from ReceiptPayment with(nolock) where ReceiptId = @receiptid) )

                            select (isnull(sum(rp.paymentamount),0)  ) as totalcash

                            from         ReceiptPayment rp   with(nolock)
                              inner join PaymentType    pt  with(nolock) on pt.Id = rp.PaymentTypeId and pt.ProgramControl='cash'
                              inner join Closeout        c  with(nolock) on  c.Id = rp.CloseOutId


                            where rp.CloseOutId=@closeoutid

                          ";
            // Only payments whose PaymentType.ProgramControl is 'cash' count, so check and card
            // amounts in the same closeout are excluded.
            var querySum = _CurrentUoW.ExecuteQuery<decimal>(query).FirstOrDefault();

            query = $@"

                            declare @orderid bigint = { filter.OrderID.ToString()}
                            declare @receiptid bigint
                            declare @closeoutid bigint

                            set @receiptid = (select max(receiptid) from ReceiptOrder with(nolock) where OrderId=@orderid)

                            set @closeoutid =( select id from Closeout with(nolock) where CashierUserId={filter.CashierID.ToString()} AND id = ( select max (CloseOutId) from ReceiptPayment with(nolock) where ReceiptId = @receiptid) )

                             select (isnull(sum(cd.totalcash),0)) as cashdrops

                            from
                              Closeout        c     with(nolock)
							  left outer join CashDrop  cd  with(nolock) on cd.closeoutid = c.Id

                            where c.Id=@closeoutid

                          ";
            // The left join keeps the closeout row when it has no drops, and isnull turns the
            // empty sum into 0.
            var queryCashDropSum = _CurrentUoW.ExecuteQuery<decimal>(query).FirstOrDefault();

            // Can be negative when drops exceed the cash taken in that closeout.
            return querySum - queryCashDropSum;
        }

        /// <summary>
        /// Resolves the same closeout as GetCloseoutSum, but returns its id only if it has at least
        /// one cash payment, because of the inner join to the cash PaymentType. Otherwise there are
        /// no rows and FirstOrDefault gives 0. The joins repeat the id once per payment and cash
        /// drop; only the first is read.
        /// </summary>
        public long GetCloseIdForSum(CloseoutFilter filter)
        {
            //scenario is this :  we have candy bought for order/invoice and that order/invoice was later paid with multiple payments over time
            // assume we have a closeout with 10.00 cash, 10.00 check and then a day later we have, 5.00 cash, 5.00 credit card, 5.00 cash
            // each time we pay we need to get the latest closeout summary and add to that number the payment amount over the course of the day

            var query = $@"

                            declare @orderid bigint = { filter.OrderID.ToString()}
                            declare @receiptid bigint
                            declare @closeoutid bigint

                            set @receiptid = (select max(receiptid) from ReceiptOrder with(nolock) where OrderId=@orderid)

                            set @closeoutid =( select id from Closeout with(nolock) where CashierUserId={filter.CashierID.ToString()} AND id = ( select max (CloseOutId) from ReceiptPayment with(nolock) where ReceiptId = @receiptid) )

                            select isnull(c.id,0) as id

                            from         ReceiptPayment rp  with(nolock)
                              inner join PaymentType    pt  with(nolock) on pt.Id = rp.PaymentTypeId and pt.ProgramControl='cash'
                              inner join Closeout        c  with(nolock) on  c.Id = rp.CloseOutId
                              left outer join CashDrop  cd  with(nolock) on cd.closeoutid = c.Id

                            where rp.CloseOutId=@closeoutid

                          ";

            return _CurrentUoW.ExecuteQuery<long>(query).FirstOrDefault();
        }

        public IEnumerable<Closeout> GetCloseoutsForDay(DateTime date)
        {
            // TruncateTime drops the time of CloseoutDate in the database, so the comparison
            // matches only when date itself has no time part.
            var closeouts = _CurrentUoW.Closeouts.Where(x => System.Data.Entity.DbFunctions.TruncateTime(x.CloseoutDate) == date).ToList();
            // ToList makes a second list over the same entities, so tracking started here applies
            // to the returned objects.
            closeouts.ToList().ForEach(x => x.StartTracking());

            return closeouts;
        }

        /// <summary>
        /// Distinct order ids for the agent that have a DEFERRED-type payment on a POSTED receipt
        /// whose InvoiceOrderId is null or 0.
        /// </summary>
        public List<long> GetDeferredOrders(long agentID)
        {
            var query = @"

				SELECT DISTINCT OrderId
				  FROM [ReceiptPayment] with(nolock)
				  INNER JOIN [PaymentType] with(nolock) on ReceiptPayment.PaymentTypeId = PaymentType.Id
				  INNER JOIN [ReceiptOrder] with(nolock) on ReceiptPayment.ReceiptId = ReceiptOrder.ReceiptId
				  INNER JOIN [Order]  with(nolock)on ReceiptOrder.OrderId = [Order].Id
                  INNER JOIN [Receipt]  with(nolock)on ReceiptOrder.ReceiptId = [Receipt].Id
				  where PaymentType.ProgramControl = 'DEFERRED'  AND [Receipt].Status='POSTED' AND isnull([ReceiptPayment].InvoiceOrderId,0)=0 and [Order].AgentId = " + agentID.ToString();

            var result = _CurrentUoW.ExecuteQuery<long>(query);

            return result.ToList();
        }


        /// <summary>
        /// This overload keeps deferred payments whose InvoiceOrderId equals orderID. Unlike the
        /// single-argument version, it does not check receipt status.
        /// </summary>
        public List<long> GetDeferredOrders(long agentID, long orderID)
        {
            var query = @"

				SELECT DISTINCT OrderId
				  FROM [ReceiptPayment] with(nolock)
				  INNER JOIN [PaymentType] with(nolock) on ReceiptPayment.PaymentTypeId = PaymentType.Id
				  INNER JOIN [ReceiptOrder] with(nolock) on ReceiptPayment.ReceiptId = ReceiptOrder.ReceiptId
				  INNER JOIN [Order] with(nolock) on ReceiptOrder.OrderId = [Order].Id
				  where PaymentType.ProgramControl = 'DEFERRED' AND [ReceiptPayment].InvoiceOrderId = " + orderID.ToString() + " and AgentId = " + agentID.ToString();

            var result = _CurrentUoW.ExecuteQuery<long>(query);

            return result.ToList();
        }

        /// <summary>
        /// A missing document returns false. The check reads only ClerkFileNumber and PageNumber,
        /// so a row with just a book number returns false.
        /// </summary>
        public bool DocHasCFNOrBookPage(long Id)
        {
            string q = "SELECT clerkfilenumber, BookNumber, PageNumber from document with(nolock) where Id = " + Id.ToString();
            var results = _CurrentUoW.ExecuteQuery<CFNPageCheck>(q).ToList();
            if (results != null && results.Count == 1)
            {
                var item = results[0];
                if (!item.ClerkFileNumber.IsEmpty() || !item.PageNumber.IsEmpty())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Matches when a posted order of this web user contains a document whose SearchDocumentId
        /// is documentId. With top 1, the count is 0 or 1.
        /// </summary>
        public bool WebUserPurchasedDocument(long webuserId, long documentId)
        {
            string q = String.Format("select top 1 id from [order] where id in (select orderid from document where SearchDocumentId={0}) and status='posted' and WebUserId={1}", documentId, webuserId);
            var results = _CurrentUoW.ExecuteQuery<long>(q).ToList();
            if (results != null && results.Count == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// IsTransaction is switched on only while the receipt loads. The reset follows the load
        /// without a finally block, so it runs only when the query succeeds.
        /// </summary>
        public Receipt ByIdWithTransaction(long Id)
        {
            _CurrentUoW.IsTransaction = true;
            // Payments, GL lines and order links load in the same query, so the loops below need
            // no further database calls. Returns null when no receipt has this Id.
            var receipt = _CurrentUoW.Receipts.Include(x => x.ReceiptPayments).Include(x => x.ReceiptGLs).Include(x => x.ReceiptOrders).FirstOrDefault(x => x.Id == Id);
            if (receipt != null)
            {
                receipt.StartTracking();
                // Tracking starts on every child as well as the receipt, so edits to payments, GL
                // lines or order links are also recorded.
                foreach (var pmt in receipt.ReceiptPayments)
                    pmt.StartTracking();
                foreach (var rgl in receipt.ReceiptGLs)
                    rgl.StartTracking();
                foreach (var ord in receipt.ReceiptOrders)
                    ord.StartTracking();
            }
            _CurrentUoW.IsTransaction = false;
            return receipt;
        }

        public List<AccountingLink> GetUnProcessedAccountingLinks()
        {
            // A link is unprocessed when both Processed and ProcessError are null or 0, so links
            // that already failed are excluded from later runs.
            string q = "select * from accountinglink (nolock) where isnull(Processed,0)=0 and isnull(ProcessError,0)=0";
            var results = _CurrentUoW.ExecuteQuery<AccountingLink>(q).ToList();
            if (results != null)
            {
                // These links are tracked so that marking them processed or failed afterwards can
                // be recorded.
                results.ForEach(t => t.StartTracking());
            }

            return results;
        }

        public ObservableCollection<AccountingLink> GetCheckRequestAccountingLinks(long checkRequestId)
        {
            // Collects the links of every refund that belongs to the check request. Unlike
            // GetUnProcessedAccountingLinks, the results are not tracked.
            string q = String.Format("select * from accountinglink (nolock) where checkId in (select id from refund (nolock) where checkrequestid= {0})", checkRequestId);
            var results = _CurrentUoW.ExecuteQuery<AccountingLink>(q).ToList();
            if (results == null) return new ObservableCollection<AccountingLink>();

            return new ObservableCollection<AccountingLink>(results);
        }

        public ObservableCollection<AccountingLink> GetRefundAccountingLinks(long Id)
        {
            // Id is matched against accountinglink.checkId, the same column that
            // GetCheckRequestAccountingLinks matches against refund ids.
            string q = String.Format("select * from accountinglink (nolock) where checkId = {0}", Id);
            var results = _CurrentUoW.ExecuteQuery<AccountingLink>(q).ToList();
            if (results == null) return new ObservableCollection<AccountingLink>();

            return new ObservableCollection<AccountingLink>(results);
        }
    }

}
