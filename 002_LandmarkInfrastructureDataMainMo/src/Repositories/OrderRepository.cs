/*
 * Loads orders and their related documents, fees, suspensions, queue items and other child
 * collections from the main module's unit of work. It also runs raw SQL for account purchase
 * checks, legal-description lookups, GL totals and page moves between documents. Many loaders pair
 * a set of Include paths with loops that call StartTracking on each entity those paths brought
 * back, so an Include added without a matching loop leaves that collection without StartTracking.
 * Raw SQL goes through the unit of work's ExecuteQuery and ExecuteCommand, with values formatted
 * into the text. Account-level methods first resolve a web user to the master account and all of
 * its members, then query orders for that whole id list.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Newtonsoft.Json;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Transactions;
using System.Web.Services;
using Intrinsics = System.Data.Entity.DbFunctions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Order repository on top of the generic Repository base. Nearly every method reaches the
    /// database through the inherited UnitOfWork property cast to IMainModuleUnitOfWork.
    /// </summary>
    public class OrderRepository : Repository<Order>, IOrderRepository
    {
        /// <summary>
        /// Hands the unit of work and trace manager to the base Repository. The methods below read
        /// the unit of work back through its UnitOfWork property.
        /// </summary>
        public OrderRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager) { }

        /// <summary>
        /// Loads one order with its full graph in a single query: eight direct collections plus the
        /// document-level images, names, legals, references, fees and fee disbursements.
        /// SingleOrDefault returns null when no order has the id, and then no tracking runs. It
        /// throws if the query yields more than one order. A unit of work of any other type raises
        /// InvalidOperationException before any query runs.
        /// </summary>
        public Order ById(Int32 id)
        {
            // The as-cast yields null for any unit of work that is not an IMainModuleUnitOfWork;
            // the else branch handles that case.
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            Order result;

            if (context != null)
            {
                result = context.Orders
                    .Include(x => x.Documents)
                        .Include(x => x.OrderMiscellaneous)
                        .Include(x => x.Suspenses)
                        .Include(x => x.BelmeTros)
                        .Include(x => x.Queues)
                        .Include(x => x.Refunds)
                        .Include(x => x.BelmeTroParticipants)
                        .Include(x => x.CheckRequests)
                        .Include("Documents.DocumentImages")
                        .Include("Documents.DocumentNames")
                        .Include("Documents.DocumentLegals")
                        .Include("Documents.DocumentReferences")
                        .Include("Documents.DocumentFees")
                        .Include("Documents.DocumentFees.DocumentFeeDisbursements")
                    .SingleOrDefault(x => x.Id == id);

                // Tracking runs only for a found order. The order is started first, then every
                // collection loaded by the Includes above, each in its own loop.
                if (result != null)
                {
                    result.StartTracking();
                    foreach (Document d in result.Documents)
                        d.StartTracking();
                    foreach (OrderMiscellaneou om in result.OrderMiscellaneous)
                        om.StartTracking();
                    foreach (Suspense susp in result.Suspenses)
                        susp.StartTracking();
                    foreach (BelmeTro er in result.BelmeTros)
                        er.StartTracking();
                    foreach (Queue q in result.Queues)
                        q.StartTracking();
                    foreach (Refund r in result.Refunds)
                        r.StartTracking();
                    foreach (BelmeTroParticipant erp in result.BelmeTroParticipants)
                        erp.StartTracking();
                    foreach (CheckRequest check in result.CheckRequests)
                        check.StartTracking();
                    // Each of these passes walks Documents again for one child collection, so
                    // every document-level Include path has its own pass.
                    foreach (Document doc in result.Documents)
                    {
                        foreach (DocumentImage img in doc.DocumentImages)
                        {
                            img.StartTracking();
                        }
                    }
                    foreach (Document doc in result.Documents)
                    {
                        foreach (DocumentName img in doc.DocumentNames)
                        {
                            img.StartTracking();
                        }
                    }
                    foreach (Document doc in result.Documents)
                    {
                        foreach (DocumentLegal img in doc.DocumentLegals)
                        {
                            img.StartTracking();
                        }
                    }
                    foreach (Document doc in result.Documents)
                    {
                        foreach (DocumentReference img in doc.DocumentReferences)
                        {
                            img.StartTracking();
                        }
                    }
                    foreach (Document doc in result.Documents)
                    {
                        foreach (DocumentFee img in doc.DocumentFees)
                        {
                            img.StartTracking();
                        }
                    }
                    // Disbursements hang off fees, so this pass goes three levels deep: document,
                    // then fee, then disbursement.
                    foreach (Document doc in result.Documents)
                    {
                        foreach (DocumentFee fee in doc.DocumentFees)
                        {
                            foreach (DocumentFeeDisbursement bursement in fee.DocumentFeeDisbursements)
                                bursement.StartTracking();
                        }
                    }

                }
            }
            else
            {
                // Reached only when the cast above failed, before any database access.
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
            return result;
        }

        /// <summary>
        /// This version uses "read uncommitted" for the minor few situations where it's reasonable to 
        /// do (because other things are write locking that row during concurrent requests).
        /// This level of isolation ensures we don't get shared locks) 
        /// Consider this a READ ONLY version.
        /// </summary>
        /// <param name="id">order id</param>
        public Order ByIdWithNoLock(Int32 id)
        {
            // Opens the scope before ById runs so the query inside ById executes under that
            // scope's isolation level.
            TransactionScope scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            // Records whether the catch already rolled back, so the finally block commits only on
            // the success path and never after a rollback.
            bool rolledBack = false;
            try
            {
                // The finally block still runs after this return value is computed and before it
                // reaches the caller, so the commit happens on the way out.
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(scope);
                // The original exception propagates unchanged after the rollback. The finally
                // block sees rolledBack true and skips the commit.
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }

        /// <summary>
        /// Starts tracking on each order of the loaded list, and then returns that list.
        /// </summary>
        public override IEnumerable<Order> GetAll()
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            List<Order> query;
            IEnumerable<Order> result;

            if (context != null)
            {
                // ToList runs the query at once, reading every order with all included collections
                // into memory in one call. An empty table gives an empty list.
                query = context.Orders
                    .Include(x => x.Documents)
                        .Include(x => x.OrderMiscellaneous)
                        .Include(x => x.Suspenses)
                        .Include(x => x.BelmeTros)
                        .Include(x => x.Queues)
                        .Include(x => x.Refunds)
                        .Include(x => x.BelmeTroParticipants)
                        .Include(x => x.CheckRequests)
                        .Include("Documents.DocumentImages")
                        .Include("Documents.DocumentNames")
                        .Include("Documents.DocumentLegals")
                        .Include("Documents.DocumentReferences")
                        .Include("Documents.DocumentFees")
                        .Include("Documents.DocumentFees.DocumentFeeDisbursements").ToList();

                if (query != null)
                {
                    // Same tracking sequence as ById, applied to each order in the list.
                    foreach (Order item in query)
                    {
                        item.StartTracking();
                        foreach (Document d in item.Documents)
                            d.StartTracking();
                        foreach (OrderMiscellaneou om in item.OrderMiscellaneous)
                            om.StartTracking();
                        foreach (Suspense susp in item.Suspenses)
                            susp.StartTracking();
                        foreach (BelmeTro er in item.BelmeTros)
                            er.StartTracking();
                        foreach (Queue q in item.Queues)
                            q.StartTracking();
                        foreach (Refund rf in item.Refunds)
                            rf.StartTracking();
                        foreach (BelmeTroParticipant erp in item.BelmeTroParticipants)
                            erp.StartTracking();
                        foreach (CheckRequest check in item.CheckRequests)
                            check.StartTracking();
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentImage img in doc.DocumentImages)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentName img in doc.DocumentNames)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentLegal img in doc.DocumentLegals)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentReference img in doc.DocumentReferences)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentFee img in doc.DocumentFees)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentFee fee in doc.DocumentFees)
                            {
                                foreach (DocumentFeeDisbursement bursement in fee.DocumentFeeDisbursements)
                                    bursement.StartTracking();
                            }
                        }

                    }
                }
                // The list is returned as IEnumerable, already materialized, so enumerating it
                // again does not query the database.
                result = query;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
            return result;
        }

        /// <summary>
        /// The filter is an expression, not a delegate, so Where composes it onto the Include query
        /// and EF translates it to SQL. A predicate EF cannot translate fails when ToList runs. A
        /// null filter throws ArgumentNullException before the unit of work is touched.
        /// </summary>
        public override IEnumerable<Order> ByFilter(System.Linq.Expressions.Expression<Func<Order, Boolean>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Properties.Resources.exception_FilterCannotBeNull);

            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            // Starts as an empty list, so a query with no matches returns an empty list rather
            // than null.
            List<Order> result = new List<Order>();

            if (context != null)
            {
                IQueryable<Order> query = context.Orders
                    .Include(x => x.Documents)
                        .Include(x => x.OrderMiscellaneous)
                        .Include(x => x.Suspenses)
                        .Include(x => x.BelmeTros)
                        .Include(x => x.Queues)
                        .Include(x => x.Refunds)
                        .Include(x => x.BelmeTroParticipants)
                        .Include(x => x.CheckRequests)
                        .Include("Documents.DocumentImages")
                        .Include("Documents.DocumentNames")
                        .Include("Documents.DocumentLegals")
                        .Include("Documents.DocumentReferences")
                        .Include("Documents.DocumentFees")
                        .Include("Documents.DocumentFees.DocumentFeeDisbursements");

                if (query != null)
                {
                    // Filtering is applied after the Includes, so only matching orders and their
                    // graphs are loaded. Each returned order is then tracked the same way as in
                    // ById.
                    result = query.Where(filter).ToList();
                    foreach (Order item in result)
                    {
                        item.StartTracking();
                        foreach (Document d in item.Documents)
                            d.StartTracking();
                        foreach (OrderMiscellaneou om in item.OrderMiscellaneous)
                            om.StartTracking();
                        foreach (Suspense susp in item.Suspenses)
                            susp.StartTracking();
                        foreach (BelmeTro er in item.BelmeTros)
                            er.StartTracking();
                        foreach (Queue q in item.Queues)
                            q.StartTracking();
                        foreach (Refund rf in item.Refunds)
                            rf.StartTracking();
                        foreach (BelmeTroParticipant erp in item.BelmeTroParticipants)
                            erp.StartTracking();
                        foreach (CheckRequest check in item.CheckRequests)
                            check.StartTracking();
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentImage img in doc.DocumentImages)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentName img in doc.DocumentNames)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentLegal img in doc.DocumentLegals)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentReference img in doc.DocumentReferences)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentFee img in doc.DocumentFees)
                            {
                                img.StartTracking();
                            }
                        }
                        foreach (Document doc in item.Documents)
                        {
                            foreach (DocumentFee fee in doc.DocumentFees)
                            {
                                foreach (DocumentFeeDisbursement bursement in fee.DocumentFeeDisbursements)
                                    bursement.StartTracking();
                            }
                        }
                    }
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
            return result;
        }

        /// <summary>
        /// Creates a provider by reflection. The type name is the CreditCard namespace, then
        /// provider, then the CreditCardProvider suffix; for provider "Foo" it is
        /// Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.FooCreditCardProvider.
        /// Any failure, such as a missing type, no parameterless constructor or a failed cast, ends
        /// in an UnknownCreditCardProvider carrying the error text instead of an exception.
        /// </summary>
        public ICreditCardProvider GetCreditCardProvider(string provider)
        {
            try
            {
                // Assembly.ToString gives the assembly's full display name, which CreateInstance
                // accepts as the assembly to search. Unwrap turns the returned ObjectHandle into
                // the object itself.
                String assemblyName = System.Reflection.Assembly.GetExecutingAssembly().ToString();
                Object instance = Activator.CreateInstance(assemblyName, "Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard." + provider + "CreditCardProvider").Unwrap();
                return (ICreditCardProvider)instance;
            }
            catch (Exception ex)
            {
                // The logging call has its own try, so a logging failure cannot stop the fallback
                // provider from being returned.
                try
                {
                    TraceLogging.LogInfo("%%%Failed To Create Credit Card Provider:" + provider + " - " + ex.ToString());
                }
                catch
                {
                }
                return new CreditCard.UnknownCreditCardProvider("Failed To Create Credit Card Provider:" + provider + " - " + ex.ToString());
            }
        }

        /// <summary>
        /// Checks whether any user in the same account as the given user has a POSTED order
        /// containing this search document. The account's ids are joined into the IN list; members
        /// 42 and 43 with master 7 give "42,43,7". FirstOrDefault returns 0 when no row matches,
        /// and that 0 is then compared with documentId.
        /// </summary>
        public Boolean HasWebUserPurchasedDocument(long webUserIdOfAnyMemberInTheAccount, long documentId)
        {
            List<long> allAccountIDs = GetWebAccountUsersIds(webUserIdOfAnyMemberInTheAccount);
            string webIds = string.Join<long>(",", allAccountIDs);
            string strSQL = "select d.SearchDocumentId from [order] o with(nolock) inner join document d with(nolock) on o.id=d.orderid where o.Status='POSTED' AND  o.WebUserId IN (" + webIds + ") and d.SearchDocumentId=" + documentId.ToString();

            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            long purchasedId = context.ExecuteQuery<long>(strSQL).FirstOrDefault();

            return purchasedId == documentId;
        }

        /// <summary>
        /// Collects CrossRefNum from every BelmeTro row of the order and joins them with a comma
        /// and a space, for example "A1, B2". No rows give an empty string, and a null CrossRefNum
        /// contributes an empty entry.
        /// </summary>
        public string GetBelmeTroCrossRefNumFromOrder(Int64 orderId)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var result =
            context.BelmeTros.Where(x => x.OrderId == orderId).Select(x => x.CrossRefNum).ToArray()
            ;

            return String.Join(", ", result);
        }

        /// <summary>
        /// Returns the SubmitDate of the first BelmeTro row the database returns for the order, or
        /// null when there is none. No ordering is applied, so with several rows the database
        /// decides which one comes back.
        /// </summary>
        public DateTime? GetBelmeTroSubmitDateOrder(Int64 orderId)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var result = context.BelmeTros.Where(x => x.OrderId == orderId).Select(x=>x.SubmitDate).FirstOrDefault();
            
            return result;


        }
        /// <summary>
        /// Considers only documents in the two BelmeTro-related categories; casting each enum to
        /// Int32 matches the integer Category column. Documents with a missing FilingDate or
        /// DateTime.MinValue are skipped. Returns the first qualifying date, or null when none
        /// qualifies.
        /// </summary>
        public DateTime? GetBelmeTroFilingDateOrder(Int64 orderId)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var result = context.Documents.Where(x => x.OrderId == orderId 
            && (x.Category==(Int32) DocumentCategory.BelmeTroing || x.Category == (Int32)DocumentCategory.RelatedBelmeTroDocument)
            && x.FilingDate.HasValue == true 
            && x.FilingDate!=DateTime.MinValue )
                .Select(x => x.FilingDate).FirstOrDefault();

            return result;


        }

        /// <summary>
        /// Only suspensions with a null UnsuspendDate count as open. Their Reason values are joined
        /// with a comma and a space, giving an empty string when the order has none open.
        /// </summary>
        public string GetSuspenseInfoForOrder(Int64 orderId)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var result =
            context.Suspenses.Where(x => x.OrderId == orderId 
            && x.UnsuspendDate == null).Select(x => x.Reason).ToArray()
            ;

            return String.Join(", ", result);
        }
        public Dictionary<Int64, string> GetBelmeTroCrossRefNumbersFromOrderList(List<Int64?> orderIds)
        {
            Dictionary<Int64, string> results = new Dictionary<Int64, string>();
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            return results;
        }

        /// <summary>
        /// Fetches the ImageBytes column for a single DocumentImage row, selected by the image's
        /// Id. If no row matches, ToList()[0] throws ArgumentOutOfRangeException.
        /// </summary>
        public byte[] GetImageBytes(DocumentImage docImg)
        {
            string strSQL = "select ImageBytes from documentimage with(nolock) where id=" + docImg.Id.ToString();
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var value =context.ExecuteQuery<byte[]>(strSQL) ;
            if (value == null) return null;

            return value.ToList()[0];
        }
        /// <summary>
        /// Returns the electronic-request and service-request queue items of one order, but only
        /// when that order belongs to the given agent; another agent's order yields an empty list.
        /// Each item carries its order, the order's documents and their document types.
        /// </summary>
        public List<Queue> GetServiceRequestByOrderId(Int64 agentId, Int64 orderId)
        {
            return ((IMainModuleUnitOfWork)UnitOfWork).Queues
                                .Include(x => x.Order)
                                .Include(x => x.Order.Documents)
                                .Include("Order.Documents.DocumentType")
                           .Where(x => x.OrderId == orderId
                            && x.Order.AgentId == agentId
                            && (x.QueueType == (int)Landmark.Domain.MainModule.Entities.QueueItemType.electronicRequest
                                        || x.QueueType == (int)Landmark.Domain.MainModule.Entities.QueueItemType.serviceRequest))
                .ToList()
                ;
        }
        /// <summary>
        /// Same queue types and includes as the method above, across all of the agent's orders
        /// created between from and to, with both ends inclusive. OrderId &gt; 0 leaves out queue
        /// items that are not tied to an order.
        /// </summary>
        public List<Queue> GetServiceRequests(Int64 agentId, DateTime from, DateTime to)
        {
            return ((IMainModuleUnitOfWork)UnitOfWork).Queues
                                .Include(x => x.Order)
                                .Include(x => x.Order.Documents)
                                .Include("Order.Documents.DocumentType")
                           .Where(x => x.OrderId > 0
                            && x.Order.AgentId == agentId
                            && (x.QueueType == (int)Landmark.Domain.MainModule.Entities.QueueItemType.electronicRequest
                                        || x.QueueType == (int)Landmark.Domain.MainModule.Entities.QueueItemType.serviceRequest)
                            && x.Order.CreateDate >= from && x.Order.CreateDate <= to

                             )
                .ToList()
                ;
        }
        /// <summary>
        /// Returns the FTP subscription queue item of the order when it belongs to this agent, or
        /// null. With more than one such item, the database decides which is first.
        /// </summary>
        public Queue GetFTPSubscriptionByOrderId(Int64 agentId, Int64 orderId)
        {
            return ((IMainModuleUnitOfWork)UnitOfWork).Queues
                                .Include(x => x.Order)
                                .Include(x => x.Order.Documents)
                                .Include("Order.Documents.DocumentType")
                           .Where(x => x.OrderId == orderId
                            && x.Order.AgentId == agentId
                            && x.QueueType == (int)Landmark.Domain.MainModule.Entities.QueueItemType.ftpSubscription
                            )
                .FirstOrDefault()
                ;
        }
        /// <summary>
        /// Lists the agent's FTP subscription queue items on orders created between from and to,
        /// both ends inclusive, each with its order, documents and document types.
        /// </summary>
        public List<Queue> GetFTPSubscriptions(Int64 agentId, DateTime from, DateTime to)
        {
            return ((IMainModuleUnitOfWork)UnitOfWork).Queues
                                .Include(x => x.Order)
                                .Include(x => x.Order.Documents)
                                .Include("Order.Documents.DocumentType")
                           .Where(x => x.OrderId > 0
                            && x.Order.AgentId == agentId
                            && x.QueueType == (int)Landmark.Domain.MainModule.Entities.QueueItemType.ftpSubscription
                             && x.Order.CreateDate >= from && x.Order.CreateDate <= to
                             )
                .ToList()
                ;
        }

        /// <summary>
        /// Dates go into the SQL text through DateTime.ToString in the invariant culture, so how
        /// they are read depends only on the server's date settings.
        /// </summary>
        List<Int64> GetAgentBelmetroOrderIds(Int64 agentId, DateTime startDate, DateTime endDate)
        {

            // Both date bounds are inclusive, and OrderSource must equal 'BelmeTroing'. agentId is
            // a long, so its text is digits only.
            string strSQL = "select id from [order] with(nolock) where agentId=" + agentId.ToString()
                                                                              + " and OrderSource='BelmeTroing' "
                                                                              + " and createdate>='" + startDate.ToString(CultureInfo.InvariantCulture) + "' and createdate<='" + endDate.ToString(CultureInfo.InvariantCulture) + "'";
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var value = context.ExecuteQuery<Int64>(strSQL);

            return value.ToList();

        }

        /// <summary>
        /// Fetches the matching ids first, then loads each order through ByIdWithNoLock. n ids
        /// therefore cost n further queries, each in its own scope. ById takes an Int32, hence the
        /// cast of each long id. An order removed between the two steps appears as null in the
        /// list.
        /// </summary>
        public List<Order> GetAgentBelmetroOrders(Int64 agentId, DateTime startDate, DateTime endDate)
        {
            var orderIds = GetAgentBelmetroOrderIds(agentId, startDate, endDate);

            if (orderIds == null) return null;

            List<Order> results = new List<Order>();

            foreach (var id in orderIds)
            {
                results.Add(ByIdWithNoLock((Int32)id));
            }

            return results;

        }
        /// <summary>
        /// Loads the same graph as ById without CheckRequests, plus each suspension's SuspenseCode,
        /// while the unit of work's IsTransaction flag is true. Tracking also covers the loaded
        /// suspense codes. SingleOrDefault returns null for an unknown id.
        /// </summary>
        public Order ByIdWithTransaction(Int64 id)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            // IsTransaction is set before the query and cleared after tracking, so the query and
            // all StartTracking calls happen while it is true.
            context.IsTransaction = true;

            Order result = context.Orders
                .Include(x => x.Documents)
                    .Include(x => x.OrderMiscellaneous)
                    .Include(x => x.Suspenses)
                    .Include(x => x.BelmeTros)
                    .Include(x => x.Queues)
                    .Include(x => x.Refunds)
                    .Include(x => x.BelmeTroParticipants)
                    .Include("Documents.DocumentImages")
                    .Include("Documents.DocumentNames")
                    .Include("Documents.DocumentLegals")
                    .Include("Documents.DocumentReferences")
                    .Include("Documents.DocumentFees")
                    .Include("Documents.DocumentFees.DocumentFeeDisbursements")
                    .Include("Suspenses.SuspenseCode")
                .SingleOrDefault(x => x.Id == id);

            if (result != null)
            {
                result.StartTracking();
                foreach (Document d in result.Documents)
                    d.StartTracking();
                foreach (OrderMiscellaneou om in result.OrderMiscellaneous)
                    om.StartTracking();
                foreach (Suspense susp in result.Suspenses)
                    susp.StartTracking();
                foreach (BelmeTro er in result.BelmeTros)
                    er.StartTracking();
                foreach (Queue q in result.Queues)
                    q.StartTracking();
                foreach (Refund r in result.Refunds)
                    r.StartTracking();
                foreach (BelmeTroParticipant erp in result.BelmeTroParticipants)
                    erp.StartTracking();
                foreach (Document doc in result.Documents)
                {
                    foreach (DocumentImage img in doc.DocumentImages)
                    {
                        img.StartTracking();
                    }
                }
                foreach (Document doc in result.Documents)
                {
                    foreach (DocumentName img in doc.DocumentNames)
                    {
                        img.StartTracking();
                    }
                }
                foreach (Document doc in result.Documents)
                {
                    foreach (DocumentLegal img in doc.DocumentLegals)
                    {
                        img.StartTracking();
                    }
                }
                foreach (Document doc in result.Documents)
                {
                    foreach (DocumentReference img in doc.DocumentReferences)
                    {
                        img.StartTracking();
                    }
                }
                foreach (Document doc in result.Documents)
                {
                    foreach (DocumentFee img in doc.DocumentFees)
                    {
                        img.StartTracking();
                    }
                }
                foreach (Document doc in result.Documents)
                {
                    foreach (DocumentFee fee in doc.DocumentFees)
                    {
                        foreach (DocumentFeeDisbursement bursement in fee.DocumentFeeDisbursements)
                            bursement.StartTracking();
                    }
                }
                // Each SuspenseCode comes from the Suspenses.SuspenseCode include, so it is
                // tracked along with its suspension.
                foreach (Suspense susp in result.Suspenses)
                {
                    susp.SuspenseCode.StartTracking();
                }

            }
            context.IsTransaction = false;
            return result;
        }


        /// <summary>
        /// Returns POSTED orders of the Search transaction type created within the inclusive date
        /// range by the given user or by any user of the same account. The result is an empty list
        /// when the unit of work is of another type.
        /// </summary>
        public List<Order> GetWebUserOrders(long webUserId, DateTime startDate, DateTime endDate)
        {
            List<Order> results = new List<Order>();

            try
            {
                IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
                if (context != null)
                {
                    var ids = GetWebAccountUsersIds(webUserId);

                    // The HasValue guard lets the ids list be compared with the nullable
                    // WebUserId, and EF turns ids.Contains into an IN list in SQL.
                    var q1 = context.Orders.Where(x => (x.WebUserId == webUserId || x.WebUserId.HasValue && ids.Contains(x.WebUserId.Value))
                                                    && x.CreateDate >= startDate
                                                    && x.CreateDate <= endDate
                                                    && x.Status == "POSTED"
                                                    && x.TransactionType == (int)OrderTransactionType.Search); //ignore quotes

                    // The projection loads, in the same query, each order's documents with a
                    // positive SearchDocumentId and every fee of all its documents. Once ToList
                    // materializes them in the tracking context, EF's relationship fix-up can
                    // attach them to the orders, and the second Select keeps only the orders.
                    results = q1
                                                .Select(Order => new
                                                {
                                                    Order,
                                                    Documents = Order.Documents.Where(x => x.SearchDocumentId != null
                                                                                         && ((long)x.SearchDocumentId) > 0),
                                                    DocumentFees = Order.Documents.SelectMany(x => x.DocumentFees)
                                                })
                                                .ToList() // materialize the sequence
                                                .Select(z => z.Order) // continue your query

                        .ToList();

                }
            }
            catch
            {
                throw;
            }
            return results;
        }

        /// <summary>
        /// Get Order with its documents and document fees for the service end of the Web
        /// </summary>
        public Order WebUserOrderById(Int32 id, bool nolock = true)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            Order result = null;

            if (context != null)
            {
                // Only Documents and their fees are loaded and tracked here. SingleOrDefault
                // returns null for an unknown id and throws if more than one order matches.
                result = context.Orders.Where(x => x.Id == id)
                                            .Include(x => x.Documents)
                                            .Include("Documents.DocumentFees")
                                    .SingleOrDefault();

                if (result != null)
                {
                    result.StartTracking();
                    foreach (var doc in result.Documents)
                    {
                        doc.StartTracking();

                        foreach (var fee in doc.DocumentFees)
                            fee.StartTracking();

                    }

                }
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
            return result;

        }
        /// <summary>
        /// Returns the order with its Documents tracked, or null for an unknown id or an id of zero
        /// or less.
        /// </summary>
        public Order GetOrderWithDocumentsById(long id)
        {
            return GetOrderByIdWithSpecificIncludes(id, true, "Documents");
        }

        /// <summary>
        /// Same load as GetOrderWithDocumentsById: the order plus its Documents.
        /// </summary>
        public Order GetOrderForWebImagesById(long id)
        {
            return GetOrderByIdWithSpecificIncludes(id, true, "Documents");
        }

        /// <summary>
        /// Same load as GetOrderWithDocumentsById: the order plus its Documents.
        /// </summary>
        public Order GetOrderById_ReceiptIndex(long id)
        {
            return GetOrderByIdWithSpecificIncludes(id, true , "Documents");
        }
        /// <summary>
        /// Same load as GetOrderWithDocumentsById: the order plus its Documents.
        /// </summary>
        public Order GetOrderById_OneTimeDownload(long id)
        {
            return GetOrderByIdWithSpecificIncludes(id, true, "Documents");
        }
        /// <summary>
        /// Adds the fee path, so documents and their fees are loaded and tracked, but disbursements
        /// are not.
        /// </summary>
        public Order GetOrderById_EscrowEmailUSPS(long id)
        {
            return GetOrderByIdWithSpecificIncludes(id, true, "Documents", "Documents.DocumentFees");
        }

        /// <summary>
        /// Builds the query from the given Include paths, then tracks only collections whose exact
        /// path appears in includes. For ("Documents", "Documents.DocumentFees") it tracks the
        /// order, its documents and their fees. Document-level paths are checked only inside the
        /// Documents branch, so passing "Documents.DocumentFees" without "Documents" loads the fees
        /// but tracks only the order.
        /// </summary>
        private Order GetOrderByIdWithSpecificIncludes(long id, bool nolock, params string[] includes)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            Order result = null;

            if (context != null)
            {
                result = null;
                // Ids of zero or less skip the query entirely and leave result null.
                if (id > 0)
                {
                    IQueryable<Order> queryable = context.Orders;

                    foreach (string include in includes)
                    {
                        // Each string path is applied in turn. A path that names no navigation
                        // property makes EF throw when the query runs.
                        queryable = queryable.Include(include);
                    }

                    result = queryable.Where(x => x.Id == id)
                                    .SingleOrDefault();

                    if (result != null)
                    {
                        result.StartTracking();

                        // includes.Contains is LINQ's exact, case-sensitive string comparison
                        // against the paths passed in, so a tracking loop runs only for a path
                        // spelled exactly as checked here.
                        if (includes.Contains("Documents"))
                        {
                            foreach (var doc in result.Documents)
                            {
                                doc.StartTracking();

                                if (includes.Contains("Documents.DocumentImages"))
                                {
                                    foreach (var img in doc.DocumentImages)
                                        img.StartTracking();
                                }

                                if (includes.Contains("Documents.DocumentNames"))
                                {
                                    foreach (var name in doc.DocumentNames)
                                        name.StartTracking();
                                }

                                if (includes.Contains("Documents.DocumentLegals"))
                                {
                                    foreach (var legal in doc.DocumentLegals)
                                        legal.StartTracking();
                                }

                                if (includes.Contains("Documents.DocumentReferences"))
                                {
                                    foreach (var reference in doc.DocumentReferences)
                                        reference.StartTracking();
                                }

                                if (includes.Contains("Documents.DocumentFees"))
                                {
                                    foreach (var fee in doc.DocumentFees)
                                    {
                                        fee.StartTracking();

                                        if (includes.Contains("Documents.DocumentFees.DocumentFeeDisbursements"))
                                        {
                                            foreach (var disb in fee.DocumentFeeDisbursements)
                                                disb.StartTracking();
                                        }
                                    }
                                }

                            }
                        }
                        // These order-level collections are tracked only when their own path was
                        // passed. Refunds, BelmeTroParticipants and CheckRequests have no branch
                        // here.
                        if (includes.Contains("OrderMiscellaneous"))
                        {
                            foreach (var oms in result.OrderMiscellaneous)
                                oms.StartTracking();
                        }
                        if (includes.Contains("Suspenses"))
                        {
                            foreach (var oms in result.Suspenses)
                                oms.StartTracking();
                        }
                        if (includes.Contains("BelmeTros"))
                        {
                            foreach (var oms in result.BelmeTros)
                                oms.StartTracking();
                        }
                        if (includes.Contains("Queues"))
                        {
                            foreach (var oms in result.Queues)
                                oms.StartTracking();
                        }

                    }
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
            return result;

        }

        /// <summary>
        /// Resolves a web user to the account's master id. ISNULL turns a missing master into 0,
        /// and FirstOrDefault gives 0 when the user row does not exist; in both cases the user's
        /// own id is used. User 42 with master 7 gives 7, and user 7 with no master gives 7.
        /// </summary>
        private long GetMasterAccountId(long webUserIdOfAnyMemberInTheAccount)
        {

            string strSQL =
            string.Format("select  ISNULL(MasterAccountId, 0) from WebUser with(nolock) where [id] = {0}", webUserIdOfAnyMemberInTheAccount);


            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var result = context.ExecuteQuery<long>(strSQL).FirstOrDefault();


            if (result == 0)
            {
                result = webUserIdOfAnyMemberInTheAccount;
            }
            return result;
        }
        /// <summary>
        /// Lists every user whose MasterAccountId is the resolved master, then appends the master
        /// itself. For master 7 with members 42 and 43 the result is [42, 43, 7], and an account
        /// with no members gives [7]. The list always has at least one id, so the IN lists built
        /// from it are never empty.
        /// </summary>
        public List<long> GetWebAccountUsersIds(long webUserIdOfAnyMemberInTheAccount)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            long masterAccountId = GetMasterAccountId(webUserIdOfAnyMemberInTheAccount);

            var strSQL = string.Format("select  [Id] from WebUser with(nolock) where [MasterAccountId] = {0}", masterAccountId);

            var results = context.ExecuteQuery<long>(strSQL);
            List<long> allAccountIDs = results.ToList();

            allAccountIDs.Add(masterAccountId);
            return allAccountIDs;
        }



        /// <summary>
        /// With documentSearchId 0, returns the distinct positive search document ids bought by the
        /// account within the date range. Otherwise it returns that one id if the account ever
        /// bought it, regardless of date, or an empty list.
        /// </summary>
        public List<long> GetPurchasedDocumentSearchIdForAccount(long webUserIdOfAnyMemberInTheAccount, DateTime startDate, DateTime endDate, long documentSearchId)
        {
            List<long> allAccountIDs = GetWebAccountUsersIds(webUserIdOfAnyMemberInTheAccount);

            string webIds = string.Join<long>(",", allAccountIDs);

            string strSQL;

            //Search ALL purchased documents for this webuser id
            if (documentSearchId == 0)
            {
                // string.Format with the invariant culture writes each date as MM/dd/yyyy HH:mm:ss
                // inside the quotes, so the server must read that form. Both bounds are inclusive.
                strSQL = string.Format(CultureInfo.InvariantCulture, @"SELECT DISTINCT [Document].SearchDocumentId FROM [Order] with(nolock) INNER JOIN [Document] with(nolock) ON [Order].Id = [Document].OrderId WHERE ([Order].STATUS = 'POSTED') AND  ([Order].WebUserId IN ({0}))  AND ([Document].SearchDocumentId > 0) and [Order].createdate>='{1}' and [Order].createdate<='{2}'", webIds, startDate, endDate);
            }
            //check for a particular document
            else //targeting a specific one to see if they have bought it already: if so dont re-buy! just move on. Although debit/credit has been dealt with
            {
                // TOP(1) returns at most one row, so a non-empty result means some account member
                // already has a POSTED order with this document.
                strSQL = string.Format(@"SELECT TOP(1) [Document].SearchDocumentId FROM [Order] with(nolock) INNER JOIN [Document] with(nolock) ON [Order].Id = [Document].OrderId WHERE ([Order].STATUS = 'POSTED') AND  ([Order].WebUserId IN ({0}))  AND ([Document].SearchDocumentId = {1})", webIds, documentSearchId);
            }


            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            var results = context.ExecuteQuery<long>(strSQL);
            return results.ToList();

        }

        /// <summary>
        /// The cart is the user's Search order whose status is null or empty; ISNULL folds both
        /// cases into the empty string. FirstOrDefault gives 0 when there is none, and with several
        /// candidates the database decides which is first.
        /// </summary>
        private long GetWebUserCartOrderID(long webUserId)
        {
            string strSQL = "select id from [order] with(nolock) where webuserid=" + webUserId.ToString() + " and isnull(status,'')='' and TransactionType=" + ((int)OrderTransactionType.Search).ToString();
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            return context.ExecuteQuery<long>(strSQL).FirstOrDefault();
        }

        /// <summary>
        /// Totals receipt amounts for the disbursement's GL account over the check window, with the
        /// start inclusive and the end exclusive. COALESCE makes an empty window return 0 instead
        /// of NULL. A missing GLNumberId becomes 0 through GetValueOrDefault. Both dates are
        /// written in the invariant culture's MM/dd/yyyy HH:mm:ss form.
        /// </summary>
        public Decimal GetGLAmount(DocumentFeeDisbursement fd)
        {

            string strSQL = @"
                    select coalesce(sum(amount),0)
                    from receiptgl with(nolock)
                    where 
                          FeeGLId=" + fd.GLNumberId.GetValueOrDefault().ToString() + @"
                      and ReceiptDate>='" + fd.GlCheckStartDate.ToString(CultureInfo.InvariantCulture) + @"'
                      and ReceiptDate<'" + fd.GLCheckEndDate.ToString(CultureInfo.InvariantCulture) + @"'";

            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            return context.ExecuteQuery<decimal>(strSQL).FirstOrDefault();

        }


        /// <summary>
        /// Get the users shopping cart order 
        /// </summary>
        public Order GetWebUserCartOrder(long webUserId)
        {
            long orderId = GetWebUserCartOrderID(webUserId);
            // An id of 0 means no cart row matched, so null is returned without loading an order.
            if (orderId == 0) return null;

            return LoadOrderWithIncludes(orderId);

        }

        /// <summary>
        /// Loads the documents with all their children, plus the BelmeTros, OrderMiscellaneous and
        /// Suspenses collections, but not Queues, Refunds, BelmeTroParticipants or CheckRequests.
        /// Tracking walks each document's children in one pass per document. FirstOrDefault returns
        /// null for an unknown id.
        /// </summary>
        private Order LoadOrderWithIncludes(long orderId)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            Order result = null;
            if (context != null)
            {
                result = context.Orders
                                .Include(x => x.Documents)
                                .Include("Documents.DocumentImages")
                                .Include("Documents.DocumentNames")
                                .Include("Documents.DocumentLegals")
                                .Include("Documents.DocumentReferences")
                                .Include(x => x.BelmeTros)
                                .Include(x => x.OrderMiscellaneous)
                                .Include(x => x.Suspenses)
                               .Include("Documents.DocumentFees")
                                .Include("Documents.DocumentFees.DocumentFeeDisbursements")
                               .FirstOrDefault(t => t.Id == orderId);


                if (result != null)
                {
                    result.StartTracking();
                    foreach (Document d in result.Documents)
                    {
                        d.StartTracking();
                        foreach (DocumentImage img in d.DocumentImages)
                        {
                            img.StartTracking();
                        }

                        foreach (DocumentName name in d.DocumentNames)
                        {
                            name.StartTracking();
                        }
                        foreach (DocumentLegal legal in d.DocumentLegals)
                        {
                            legal.StartTracking();
                        }
                        foreach (DocumentReference reference in d.DocumentReferences)
                        {
                            reference.StartTracking();
                        }

                        foreach (DocumentFee fee in d.DocumentFees)
                        {
                            fee.StartTracking();
                            foreach (DocumentFeeDisbursement fd in fee.DocumentFeeDisbursements)
                                fd.StartTracking();
                        }

                    }



                    foreach (BelmeTro er in result.BelmeTros)
                        er.StartTracking();

                    foreach (OrderMiscellaneou om in result.OrderMiscellaneous)
                        om.StartTracking();
                    foreach (Suspense susp in result.Suspenses)
                        susp.StartTracking();

                }
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
            return result;
        }


        /// <summary>
        /// Get the next suspended order to process by the backround service.  
        /// Will return 0 of no order was found matching the criteria.
        /// </summary>
        /// <param name="dt">Latest create date of the orders to consider</param>
        /// <param name="id">Id of the last order processed, or 0 to start from the beginning</param>
        /// <returns>The ID of the order to process</returns>

        public long GetSuspendedOrderIdForPurge(DateTime dt, long id)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                DbSet<Order> objectSet = context.Orders;
                // Candidates have no status, were created on or before dt, and have at least one
                // suspension with UnsuspendByUserId 0. They are ordered by CreateDate, then Id.
                // The query stays an IQueryable, so only the FirstOrDefault below runs it,
                // returning a single id.
                IQueryable<long> ids = objectSet
                    .Where(x => x.CreateDate <= dt &&
                      (x.Status == null || x.Status == "") &&
                      x.Suspenses.Where(y => y.UnsuspendByUserId == 0).Any() == true)
                .OrderBy(x => x.CreateDate).ThenBy(x => x.Id)
                .Select(x => x.Id);
                long returnId = 0;
                // With id > 0, the result is the first candidate in that ordering whose Id is
                // greater than id, keeping the CreateDate-then-Id order.
                if (id > 0)
                {
                    returnId = ids.Where(x => x > id).FirstOrDefault();
                }
                else
                {
                    returnId = ids.FirstOrDefault();
                }

                return returnId;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                                                                  "Invalid Store Context",
                                                                  GetType().Name));
            }

        }

        /// <summary>
        /// Returns distinct order ids whose suspension by userId is still open and was created on
        /// or before compareDate's calendar day. TruncateTime runs in SQL and drops the time of
        /// day, so a suspension at any hour of that day qualifies. Suspensions without an OrderId
        /// are filtered out before Value is read.
        /// </summary>
        public List<long> GetOrderIdsSuspendedByUserForDateRange(long userId, DateTime compareDate)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                var objectSet = context.Suspenses;
                return objectSet.Where(y => y.CreateByUserId == userId && y.OrderId.HasValue && Intrinsics.TruncateTime(y.CreateDate) <= Intrinsics.TruncateTime(compareDate) && y.UnsuspendByUserId == 0)
                .Select(y => y.OrderId.Value).Distinct().ToList();
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                                                                  "Invalid Store Context",
                                                                  GetType().Name));
            }

        }






        /// <summary>
        /// Finds a torren whose FromCertificateNumber equals this torren's CurrentCertificateNumber
        /// and returns its id, or 0 when there is none.
        /// </summary>
        public long GetTransferredToTorren(Torren torren)
        {
            string strSQL = "select top 1 id from torren with(nolock) where FromCertificateNumber=" + torren.CurrentCertificateNumber.ToString();
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var value = context.ExecuteQuery<long>(strSQL);

            List<long> x = value.ToList();

            if (x != null && x.Count > 0) return x[0];

            return 0;
        }

        public List<ParcelJurisdiction> GetParcelJurisdictions(ParcelJurisdictionFilter filter)
        {
            // Doubling single quotes keeps a value such as O'1 inside the literal as O''1. A space
            // follows the value before the closing quote, and SQL Server's = comparison ignores
            // trailing spaces, so the match is still on the bare ParcelID.
            string strSQL = "select * from ParcelJurisdiction with(nolock) where ParcelID = '" + filter.ParcelID.Replace("'", "''") + " '";

            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var value = context.ExecuteQuery<ParcelJurisdiction>(strSQL);

            var x = value.ToList();

            return x;
        }

        /// <summary>
        /// Same lookup shape as GetParcelJurisdictions, against ParcelTaxDistrictLookup. A null
        /// parcelId throws NullReferenceException at Replace.
        /// </summary>
        public List<ParcelTaxDistrict> GetParcelTaxDistricts(string parcelId)
        {
            string strSQL = "select * from ParcelTaxDistrictLookup where ParcelID = '" + parcelId.Replace("'", "''") + " '";

            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var value = context.ExecuteQuery<ParcelTaxDistrict>(strSQL);

            var x = value.ToList();

            return x;
        }
        /// <summary>
        /// Builds a WHERE clause from the filter's SearchType, joining each non-empty field with
        /// AND, then optionally adds LotStatus='A'. For SubDivisionLotBlock with Subdivision "Oak"
        /// and Lot "5" and no like flags, the clause is Subdivision = 'Oak' AND Lot = '5 '. In
        /// AbstractMode each lookup also gets its details and notes from two more queries.
        /// </summary>
        public List<DocumentLegalLookup> GetLegalLookups(DocumentLegalSearchFilter filter)
        {
            string strSQL = "select * from DocumentLegalLookup with(nolock) Where ";

            string filterSql = "";

            switch (filter.SearchType)
            {
                case DocumentLegalSearchType.ParcelID:
                    // filterSql is empty on entry to every case, so the first clause added there
                    // never gets an AND prefix.
                    if (!filterSql.IsEmpty()) filterSql += " AND ";
                    filterSql += " ParcelID = '" + filter.ParcelID.Replace("'", "''") + "'";
                    break;
                case DocumentLegalSearchType.Address:
                    if (!filterSql.IsEmpty()) filterSql += " AND ";
                    // Address matches by prefix: a value V becomes AddressLine1 like 'V%'.
                    filterSql += " AddressLine1 like '" + filter.Address1.Replace("'", "''") + "%'";
                    break;
                case DocumentLegalSearchType.SectionTownshipRange:
                    // Section, Township and Range are each optional. Only the non-empty ones
                    // become clauses, joined by AND in that order.
                    if (!filter.Section.IsEmpty())
                    {
                        if (!filterSql.IsEmpty()) filterSql += " AND ";
                        filterSql += " Section = '" + filter.Section.Replace("'", "''") + " '";
                    }
                    if (!filter.Township.IsEmpty())
                    {
                        if (!filterSql.IsEmpty()) filterSql += " AND ";
                        filterSql += " Township = '" + filter.Township.Replace("'", "''") + " '";
                    }
                    if (!filter.Range.IsEmpty())
                    {
                        if (!filterSql.IsEmpty()) filterSql += " AND ";
                        filterSql += " Range = '" + filter.Range.Replace("'", "''") + " '";
                    }
                    break;
                case DocumentLegalSearchType.PlatBookPage:
                    if (!filter.PlatBook.IsEmpty())
                    {
                        if (!filterSql.IsEmpty()) filterSql += " AND ";
                        filterSql += " PlatBook = '" + filter.PlatBook.Replace("'", "''") + " '";
                    }
                    if (!filter.PlatPage.IsEmpty())
                    {
                        if (!filterSql.IsEmpty()) filterSql += " AND ";
                        filterSql += " PlatPage = '" + filter.PlatPage.Replace("'", "''") + " '";
                    }

                    break;
                case DocumentLegalSearchType.SubDivisionLotBlock:
                    if (!filter.Subdivision.IsEmpty())
                    {
                        if (!filterSql.IsEmpty()) filterSql += " AND ";
                        // SubdivisionLikeSearch wins when both flags are set and matches by
                        // prefix. SubdivisionContainsSearch matches anywhere in the name. With
                        // neither flag set, the match is exact.
                        if (filter.SubdivisionLikeSearch) filterSql += " Subdivision like '" + filter.Subdivision.Replace("'", "''") + "%'";
                        else if (filter.SubdivisionContainsSearch) filterSql += " Subdivision like '%" + filter.Subdivision.Replace("'", "''") + "%'";
                        else filterSql += " Subdivision = '" + filter.Subdivision.Replace("'", "''") + "'";
                    }

                    if (!filter.Lot.IsEmpty())
                    {
                        if (!filterSql.IsEmpty()) filterSql += " AND ";
                        filterSql += " Lot = '" + filter.Lot.Replace("'", "''") + " '";
                    }
                    if (!filter.Block.IsEmpty())
                    {
                        if (!filterSql.IsEmpty()) filterSql += " AND ";
                        filterSql += " Block = '" + filter.Block.Replace("'", "''") + " '";
                    }
                    break;

                default: break;
            }

            // ActiveOnly adds its clause after whatever the search type produced, with an AND only
            // if a clause is already present.
            if (filter.ActiveOnly)
            {
                if (!filterSql.IsEmpty()) filterSql += " AND ";
                filterSql += " LotStatus='A' ";
            }

            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            strSQL += filterSql;
            var value = context.ExecuteQuery<DocumentLegalLookup>(strSQL);

            //lamest hack ever!
            var x = value.ToList();
            // Every returned row has SUBID set to "1" before any further processing.
            x.ForEach(t => t.SUBID = "1");
            //end

            if (filter.AbstractMode)
            {
                // For n lookups this issues 2n extra queries. Each detail and note is added to its
                // lookup's collection and tracked as it is added.
                foreach (var lookup in x)
                {
                    foreach (var xx in context.ExecuteQuery<DocumentLegalLookupDetail>("select * from documentlegallookupdetail with(nolock) where documentlegallookupid=" + lookup.Id.ToString()).ToList())
                    {
                        lookup.DocumentLegalLookupDetails.Add(xx);
                        xx.StartTracking();
                    }
                    foreach (var xx in context.ExecuteQuery<DocumentLegalLookupNote>("select * from documentlegallookupnote with(nolock) where documentlegallookupid=" + lookup.Id.ToString()).ToList())
                    {
                        lookup.DocumentLegalLookupNotes.Add(xx);
                        xx.StartTracking();
                    }

                }
            }

            // The lookups themselves are tracked last, after their details and notes were
            // attached.
            x.ForEach(t => t.StartTracking());

            return x;

        }
        /// <summary>
        /// Moves the pages after PageToSplitOn from Doc1 to Doc2, renumbers them from 1, then
        /// recounts both documents. The order matters: the renumbering subtracts the highest
        /// sequence left on Doc1, so it must run after the move. With Doc1 on pages 1 to 10 and
        /// PageToSplitOn 4, Doc2 receives 5 to 10, and subtracting 4 makes them 1 to 6.
        /// </summary>
        public void SplitDoc(SplitJoinDocParams parms)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            string strSQL = string.Format(" update DocumentImage set DocumentId={0} where Documentid={1} and ImageSequence > {2} ", parms.Doc2.Id, parms.Doc1.Id, parms.PageToSplitOn);
            context.ExecuteCommand(strSQL);

            // ImageSequenceDisplay is shifted the same way, using the int cast of
            // dbo.fnGetIntFromAlphaNumeric on each display value and on Doc1's maximum.
            strSQL = string.Format(@" update DocumentImage set ImageSequence = ImageSequence - (select max(ImageSequence) from DocumentImage where DocumentId={0})
                                                      ,ImageSequenceDisplay = cast(dbo.fnGetIntFromAlphaNumeric(ImageSequenceDisplay)  as int) - (select max(cast(dbo.fnGetIntFromAlphaNumeric(ImageSequenceDisplay)  as int)) from DocumentImage where DocumentId={1})
                           where Documentid={2}", parms.Doc1.Id, parms.Doc1.Id, parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            // PageCount counts only images whose imagetype is 'normal', so images of other types
            // move with their document but are not counted.
            strSQL = string.Format("update document set pagecount=(select count(*) from documentimage where documentid={0} and imagetype='normal') where id = {1}", parms.Doc1.Id, parms.Doc1.Id);
            context.ExecuteCommand(strSQL);

            strSQL = string.Format("update document set pagecount=(select count(*) from documentimage where documentid={0} and imagetype='normal') where id = {1}", parms.Doc2.Id, parms.Doc2.Id);
            context.ExecuteCommand(strSQL);
        }

        /// <summary>
        /// Appends Doc2's pages after Doc1's and moves them to Doc1. It then deletes Doc2 with its
        /// names, legals, references, fees, fee disbursements and queue rows, and recounts Doc1.
        /// With Doc1 on pages 1 to 4 and Doc2 on 1 to 6, the shift adds 4, so Doc2's pages become 5
        /// to 10 before they move.
        /// </summary>
        public void JoinDoc(SplitJoinDocParams parms)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            // The shift must come before the move, because afterwards Doc1's maximum would already
            // include Doc2's pages. The display values of both documents are cast straight to int
            // here, so each must convert to int for the update to succeed.
            string strSQL = string.Format(@" update DocumentImage set ImageSequence = ImageSequence + (select max(ImageSequence) from DocumentImage where DocumentId={0})
                                                      ,ImageSequenceDisplay = cast(ImageSequenceDisplay as int) + (select max(cast(ImageSequenceDisplay as int)) from DocumentImage where DocumentId={1})
                           where Documentid={2}", parms.Doc1.Id, parms.Doc1.Id, parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            // Every image of Doc2 now belongs to Doc1, so the deletes below leave no images behind
            // on Doc2.
            strSQL = string.Format(" update DocumentImage set DocumentId={0} where Documentid={1} ", parms.Doc1.Id, parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            strSQL = string.Format(@"Delete DocumentName where Documentid={0} ", parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            strSQL = string.Format(@"Delete DocumentLegal where Documentid={0} ", parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            strSQL = string.Format(@"Delete DocumentReference where Documentid={0} ", parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            //first fee lines
            strSQL = string.Format(@"Delete DocumentFeeDisbursement where DocumentFeeId in(select id from documentfee where  Documentid={0} )", parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            // Fees are deleted after their disbursements, and the document row after every row
            // that refers to it, so child rows go before their parents.
            strSQL = string.Format(@"Delete DocumentFee where DocumentId in (select id from document where  id={0} )", parms.Doc2.Id);
            context.ExecuteCommand(strSQL);


            //then get rid of the document.
            strSQL = string.Format(@"Delete [queue] where DocumentId in (select id from document where  id={0} )", parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            // Doc2's clerkfilenumber is cleared and its notes set just before the row itself is
            // deleted.
            strSQL = string.Format(@"update Document set clerkfilenumber=null,notes='to be deleted' where  id={0} ", parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            strSQL = string.Format(@"Delete Document where  id={0} ", parms.Doc2.Id);
            context.ExecuteCommand(strSQL);

            // Doc1 is recounted last, once it holds all the moved normal images.
            strSQL = string.Format("update document set pagecount=(select count(*) from documentimage where documentid={0} and imagetype='normal') where id = {1}", parms.Doc1.Id, parms.Doc1.Id);
            context.ExecuteCommand(strSQL);

        }

        /// <summary>
        /// Returns the location column of the order. ToList()[0] throws ArgumentOutOfRangeException
        /// when no order has the id.
        /// </summary>
        public string GerOrderLocation(Int64 orderID)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            string strSQL = string.Format(" select location from [order] with(nolock) where id = {0}", orderID);

            return context.ExecuteQuery<string>(strSQL).ToList()[0];


        }
        /// <summary>
        /// Finds another document in the same book. When PageNumber holds only zeros or nothing, it
        /// looks for a different document with the same BookType and ClerkFileNumber. Otherwise it
        /// looks for the document on the page before, in the same BookType and BookNumber.
        /// PageNumber "120" searches page 119, and "000" takes the clerk-file branch.
        /// </summary>
        public Int64 GetPrevDocument(SplitJoinDocParams parms)
        {
            string strSQL = "";

            //IsEmpty("0") is true
            if (parms.Doc1.PageNumber.Replace("0", "").IsEmpty())
            {
                strSQL = string.Format(@"select documentid from DocumentImage with(nolock)
                           where  documentid in (select id from document with(nolock) where   BookType = '{0}' and ClerkFileNumber = '{1}') 
                              and BookType = '{2}' and ClerkFileNumber = '{3}' and documentid <> {4}",
                        EscapeSql(parms.Doc1.BookType), EscapeSql(parms.Doc1.ClerkFileNumber), EscapeSql(parms.Doc1.BookType), EscapeSql(parms.Doc1.ClerkFileNumber), parms.Doc1.Id);
            }
            else
            {
                int iPg = 0;
                // A PageNumber that does not parse leaves iPg at 0, so the query asks for page -1.
                int.TryParse(parms.Doc1.PageNumber, out iPg);
                iPg--;
                strSQL = string.Format(@"select documentid from DocumentImage with(nolock)
                           where  documentid in (select id from document with(nolock) where   BookType = '{0}' and BookNumber = '{1}') 
                              and BookType = '{2}' and BookNumber = '{3}' and PageNumber = '{4}'",
                                             EscapeSql(parms.Doc1.BookType), EscapeSql(parms.Doc1.BookNumber), EscapeSql(parms.Doc1.BookType), EscapeSql(parms.Doc1.BookNumber), iPg);
            }

            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            var value = context.ExecuteQuery<Int64>(strSQL);

            if (value == null) return 0;
            // The catch turns an empty result, where [0] throws, into 0; any other failure while
            // reading the results also becomes 0.
            try
            {
                return value.ToList()[0];
            }
            catch
            {
                return 0;
            }


        }

        /// <summary>
        /// Doubles single quotes in the value's text. A null value returns null, which
        /// string.Format writes as an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns the listed orders that are not yet posted, each with its documents, names and
        /// document types. AsEnumerable does not run the query; it runs when the caller enumerates,
        /// so the unit of work must still be open then. An empty ids list yields no orders.
        /// </summary>
        public IEnumerable<Order> GetOrders(List<Int64> ids)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            return context.Orders
                        .Include(x => x.Documents)
                        .Include("Documents.DocumentNames")
                        .Include("Documents.DocumentType")
                        .Where(x => ids.Contains(x.Id) && (x.Status != "posted" || x.Status == null)).AsEnumerable(); //potential order in process: need to wait and check this order until it gets posted..dont want to top more than once do we.
        }

        public IEnumerable<Order> GetOverDueDeferredOrdersForAgent(long agentId)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            // The cutoff is computed from local time before the query, so it reaches SQL as a
            // fixed value: orders created more than 30 days ago count as overdue.
            DateTime overdueCutoff = DateTime.Now.AddDays(-30);
            // Keeps unposted deferred-payment orders of this agent that have at least one document
            // with a positive Amount. The query runs only when the caller enumerates the result.
            var q2 = context.Orders
                                            .Include(x => x.Documents)
                                            .Include("Documents.DocumentNames")
                                            .Include("Documents.DocumentType")
                                            .Include("Documents.DocumentFees")
                                            .Where(x => (x.Status != "posted" || x.Status == null)
                                            && x.TransactionType == (int)OrderTransactionType.DeferredPayment
                                            && x.AgentId == agentId
                                            && x.Documents.Any(y => y.Amount > 0)
                                            && x.CreateDate < overdueCutoff)  //potential order in process;  dont make them wait over 30 days...just go away as shopping cart....no order generated
                                            ;


            return q2.AsEnumerable<Order>();
        }

        public IEnumerable<Order> GetSuspendedOrdersForAgent(long agentId)
        {

            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            // q1 narrows to the agent's unposted orders. q2 adds the includes and the
            // open-suspension test, and both stay IQueryable, so a single SQL query runs when the
            // result is enumerated.
            var q1 = context.Orders.Where(x => x.AgentId == agentId
                                                    && (x.Status != "posted" || x.Status == null)); //potential order in process: stay on the hold screen until it posts so user can see results after 2 seconds....

            var q2 = q1
                                        .Include(x => x.Documents)
                                        .Include("Documents.DocumentNames")
                                        .Include("Documents.DocumentType")
                                        .Where(x => x.Suspenses.Any(y => y.UnsuspendByUserId == 0)); //non zero means its unsuspended


            return q2.AsEnumerable<Order>();
        }


        /// <summary>
        /// This Version only gets an order with Documents And BelmeTroParticipants
        /// </summary>
        public Order ByIdWithDocsAndbelmeTroParticipants(Int64 id)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;

            // As in ByIdWithTransaction, IsTransaction is true only around the query. Unlike ById,
            // no StartTracking is called on the result or its children.
            context.IsTransaction = true;

            Order result = context.Orders.Include(x => x.Documents)
                .Include(x => x.BelmeTroParticipants)
                     .SingleOrDefault(x => x.Id == id);


            context.IsTransaction = false;

            return result;
        }

   

    }
}
