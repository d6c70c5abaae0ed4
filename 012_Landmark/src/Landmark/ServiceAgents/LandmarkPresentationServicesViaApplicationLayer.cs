/*
 * Exposes application-layer operations for queries, reports, abbreviations, roles, orders, queues,
 * metrics and payments through one object that implements many service interfaces. Every
 * forwarding method follows the same path. It resolves the matching service interface from the IoC
 * container under the current connection's key, passes that service the stored connection through
 * InitConnection, and then passes its arguments through and returns the service's result
 * unchanged. The only shared state is the connection, which the constructor sets and
 * InitConnection can replace, so it must be non-null before any forwarding method runs. Apart from
 * GetVersion, every result, side effect and exception comes from the resolved services.
 */
using System.Collections.Generic;
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.FeeManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Application.MainModule.WorkerService.Scheduler;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.IoC;
using System.Security.Cryptography;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaApplicationLayer : ILandmarkPresentationServices,
        IMainApplicationService,
        IBookTypeManagementService,
        IInitLandmarkConnection,
        IDocumentTypeManagementService,
        IAbbreviationApplicationService,
        IQueryManagementservice,
        IFeeManagementService,
        IRoleManagementService,
        ISearchService,
        IOrderService,
        IRightsManagementService,
        IExportService,
        IGlobalService,
        IWorkerService,
        IAuditApplicationService,
        IBelmeTroService,
        IRedactionService,
        IDocumentInfoService,
        IAlphaIndexService,
        IBackPostManagementService,
        IAssessorService,
        ISchedulerService
    {
        /// <summary>
        /// The connection shared by every method. Its ConnectionKey selects which container
        /// registration is resolved, and the whole object is handed to each resolved service. If it
        /// is null, reading ConnectionKey throws a NullReferenceException before any service is
        /// reached.
        /// </summary>
        LandmarkConnection _connection = null;

        /// <summary>
        /// Stores the connection that later calls use to resolve services and initialise them.
        /// Nothing is resolved here, so a bad key only shows up when the first forwarding method
        /// runs.
        /// </summary>
        public LandmarkPresentationServicesViaApplicationLayer(LandmarkConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Replaces the stored connection for all later calls. Resolved services are kept only in
        /// locals and never in fields, so nothing earlier needs updating. The next call resolves
        /// under the new key and initialises the service with the new connection.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns an empty string without resolving any service, so callers get "" rather than
        /// null or a value from the application layer.
        /// </summary>
        public string GetVersion()
        {
            return "";
        }

        /// <summary>
        /// Returns the report as a DataTable, unlike the GetReportDataTable overloads, which return
        /// byte arrays.
        /// </summary>
        public System.Data.DataTable GetReportDataTableAsDT(Query entity, Order order)
        {
            // The key picks the named registration. Two connections with different ConnectionKey
            // values can therefore reach different implementations of the same interface.
            var queryService = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            // The service is given this gateway's connection before the forwarded call. This order
            // is repeated in every method below, so the call always runs with the connection
            // stored here.
            queryService.InitConnection(_connection);

            // The DataTable variant is reached through the concrete QueryManagementservice type,
            // so the registration under this key must resolve to that class. Otherwise "as" yields
            // null and the call throws a NullReferenceException.
            return (queryService as QueryManagementservice).GetReportDataTableAsDT(entity, order);
        }

        /// <summary>
        /// Reads the abbreviation list through a freshly resolved abbreviation service. The list is
        /// whatever that service returns, with no copying or filtering here.
        /// </summary>
        public List<Abbreviation> GetAllAbreviations()
        {
            IAbbreviationApplicationService client = IoCFactory.Instance.CurrentContainer.Resolve<IAbbreviationApplicationService>(_connection.ConnectionKey);
            client.InitConnection(_connection);

            return client.GetAllAbreviations();
        }

        /// <summary>
        /// Passes the abbreviation to the service's change operation. Nothing is returned, so any
        /// failure reaches the caller only as an exception.
        /// </summary>
        public void ChangeAbbreviation(Abbreviation abbreviation)
        {
            IAbbreviationApplicationService client = IoCFactory.Instance.CurrentContainer.Resolve<IAbbreviationApplicationService>(_connection.ConnectionKey);
            client.InitConnection(_connection);

            client.ChangeAbbreviation(abbreviation);
        }

        /// <summary>
        /// The role methods from here to DeleteRole each resolve and initialise their own role
        /// service. Consecutive calls therefore share only the connection, not a service object
        /// held by this gateway.
        /// </summary>
        public List<Role> GetAllRoles()
        {
            IRoleManagementService client = IoCFactory.Instance.CurrentContainer.Resolve<IRoleManagementService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetAllRoles();
        }

        public void ChangeRole(Role entity)
        {
            IRoleManagementService client = IoCFactory.Instance.CurrentContainer.Resolve<IRoleManagementService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.ChangeRole(entity);
        }

        public void AddRole(Role entity)
        {
            IRoleManagementService client = IoCFactory.Instance.CurrentContainer.Resolve<IRoleManagementService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.AddRole(entity);
        }

        public void DeleteRole(Role entity)
        {
            IRoleManagementService client = IoCFactory.Instance.CurrentContainer.Resolve<IRoleManagementService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.DeleteRole(entity);
        }

        /// <summary>
        /// The query methods below resolve the query service per call in the same way, and pass
        /// entities through untouched.
        /// </summary>
        public List<Query> GetAllQueries()
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetAllQueries();
        }

        public void ChangeQuery(Query entity)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.ChangeQuery(entity);
        }

        public void AddQuery(Query entity)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.AddQuery(entity);
        }

        public void DeleteQuery(Query entity)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.DeleteQuery(entity);
        }

        /// <summary>
        /// Returns report data as bytes for a query entity, narrowed by an order. The overload
        /// without an order forwards to the service's one-argument version instead.
        /// </summary>
        public byte[] GetReportDataTable(Query entity, Order order)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetReportDataTable(entity, order);
        }

        /// <summary>
        /// Same as the entity-based overload, except the report is identified by a string key. The
        /// key is forwarded exactly as given, so empty or unknown keys are handled by the query
        /// service.
        /// </summary>
        public byte[] GetReportDataTableByKey(string key, Order order)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetReportDataTableByKey(key, order);
        }

        /// <summary>
        /// Overload without an order. It calls the service's one-argument GetReportDataTable rather
        /// than passing a null order.
        /// </summary>
        public byte[] GetReportDataTable(Query entity)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetReportDataTable(entity);
        }

        public byte[] GetReportDataTableByKey(string key)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetReportDataTableByKey(key);
        }

        /// <summary>
        /// Returns the report file bytes for the query entity, as produced by the query service.
        /// </summary>
        public byte[] GetReportFile(Query entity)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetReportFile(entity);
        }

        /// <summary>
        /// Hands a report DTO to the query service for import. No value comes back to the caller.
        /// </summary>
        public void ImportReport(ReportDTO dto)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.ImportReport(dto);
        }
        /// <summary>
        /// Forwards the query string unchanged to the query service and returns its combo items.
        /// </summary>
        public List<LookupListComboItem> GetComboListItems(string query)
        {
            IQueryManagementservice client = IoCFactory.Instance.CurrentContainer.Resolve<IQueryManagementservice>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetComboListItems(query);
        }
        /// <summary>
        /// Order-service methods from here to the end resolve IOrderService per call. The web user
        /// id and document id are passed through in the same order they are received.
        /// </summary>
        public bool HasWebUserPurchasedDocument(long webUserIdOfAnyMemberInTheAccount, long documentId)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.HasWebUserPurchasedDocument(webUserIdOfAnyMemberInTheAccount, documentId);
        }
        /// <summary>
        /// Argument order is kept as document id, user id, then web user id. Swapping the two user
        /// ids here would pass them to the wrong parameters without any compile error, because both
        /// are long.
        /// </summary>
        public bool ShouldShowWatermarkOnImage(long docId, long userId,long webuserId)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.ShouldShowWatermarkOnImage(docId, userId, webuserId);
        }
        public Book GetBookForDocumentID(long id)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetBookForDocumentID(id);
        }
        public IEnumerable<Queue> GetAllQueueItems(QueueItemType type)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetAllQueueItems(type);
        }
        public IEnumerable<PaperQueue> GetPaperQueueItems(PaperQueueType type)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetPaperQueueItems(type);
        }
        /// <summary>
        /// Returns the Queue object the service returns, which may differ from the item passed in,
        /// together with the id of the logged-in user.
        /// </summary>
        public Queue ChangeQueueItemHold(Queue item, long loggedInUser)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.ChangeQueueItemHold(item, loggedInUser);
        }

        /// <summary>
        /// Returns the orders found in bins for the given paper queue type, as a list built by the
        /// order service.
        /// </summary>
        public List<BinItem> GetOrdersInBins(PaperQueueType queue)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetOrdersInBins(queue);
        }
        /// <summary>
        /// Each metrics method passes its filter object through and returns the service's result,
        /// so filter checks happen in the order service.
        /// </summary>
        public Metrics GetMetrics(FilterMetrics filter)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetMetrics(filter);
        }
        public List<UserMetric> GetUserMetrics(UserMetricFilter filter) 
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetUserMetrics(filter);
        }
        public List<BinMetric> GetBinMetrics(BinFilter filter)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetBinMetrics(filter);
        }
        /// <summary>
        /// The queue is passed as a named argument and may be null, since it is a nullable
        /// ProcessQueue. The save flag is forwarded unchanged.
        /// </summary>
        public void SetOrderDurationLocation(Order order, string location, bool save, ProcessQueue? queue)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.SetOrderDurationLocation(order, location,save,queue: queue);
        }
        /// <summary>
        /// Returns a QueueItemType for the order id rather than a bool. The meaning of that value
        /// is decided by the order service.
        /// </summary>
        public QueueItemType IsQueueOpen(long orderId)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.IsQueueOpen(orderId);
        }
        /// <summary>
        /// Three purge entry points take a list of ids, a single id or an order object, and each
        /// calls the matching order-service method. None of them combines or checks its input here.
        /// </summary>
        public void PerformPurgeForOrdersById(List<long> ids)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
             client.PerformPurgeForOrdersById(ids);
        }
        public void PerformPurgeForOrderById(long id)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.PerformPurgeForOrderById(id);
        }
        public void PerformPurgeForOrder(Order o)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.PerformPurgeForOrder(o);
        }
        /// <summary>
        /// Returns the document the service gives back after restamping, which callers should use
        /// instead of the one they passed in.
        /// </summary>
        public Document RestampDocument(Document doc)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.RestampDocument(doc);
        }
        
        public List<Override> GetOverridesForOrderId(long orderId)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetOverridesForOrderId(orderId);
        }
        /// <summary>
        /// Checks whether an order is pending completion for a queue item type. PutOrderInQIfNeeded
        /// below takes the same pair of arguments and performs the queueing step.
        /// </summary>
        public bool IsOrderPendingCompletion(Order order, QueueItemType type)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
             return client.IsOrderPendingCompletion(order, type);
        }
        public void PutOrderInQIfNeeded(Order order, QueueItemType type)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            client.PutOrderInQIfNeeded(order,type);
        }
        /// <summary>
        /// Passes the card number and amount straight to the order service and returns its fee. No
        /// validation or rounding is applied in this gateway.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetCreditCardFeeFromVendorAPI(creditCardNumber, amount);
        }
        /// <summary>
        /// Reports whether the payment vendor supports tokens, as answered by the order service.
        /// Callers can use it to choose between the token methods below.
        /// </summary>
        public bool VendorSupportsTokensForPayments()
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.VendorSupportsTokensForPayments();
        }
        /// <summary>
        /// Returns the string the order service produces when voiding the payment with the vendor.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.VoidPaymentWithVendor(payment);
        }
        /// <summary>
        /// The two token methods return nothing. Any token or payment result comes back only
        /// through the payment, receipt and order objects the service may change, or as an
        /// exception.
        /// </summary>
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
             client.GetTokenFromProvider(payment, receipt, order);
        }
        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
             client.PayProviderWithToken(payment, receipt, order);
        }
        /// <summary>
        /// Forwards the table list string unchanged. How several tables are written inside that one
        /// string is up to the order service.
        /// </summary>
        public List<ColumnInfo> GetColumnInfo(string tableList)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetColumnInfo(tableList);
        }
        /// <summary>
        /// Returns the zip code list matching the given string, as found by the order service.
        /// </summary>
        public List<ZipCode> GetZipCodes(string zipcode)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetZipCodes(zipcode);
        }
        /// <summary>
        /// Looks up a DocumentGA by its GA document id. GetDocumentGAById below looks it up by the
        /// record's own id instead, so the two ids must not be mixed up.
        /// </summary>
        public DocumentGA GetDocumentByGADocumentId(long gaDocumentId) {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetDocumentByGADocumentId(gaDocumentId);
        }
        public DocumentGA GetDocumentGAById(long Id)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetDocumentGAById(Id);
        }
        /// <summary>
        /// The order loaders from here on each call a separate service method for a particular use,
        /// such as web images, web users, receipt index, one-time download or escrow email. Use the
        /// one that matches the caller's need.
        /// </summary>
        public Order GetOrderForWebImagesById(long id)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetOrderForWebImagesById(id);
        }
        public Order GetWebUserOrderById(long id)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetWebUserOrderById(id);
        }
         public Order GetOrderById_ReceiptIndex(long id)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetOrderById_ReceiptIndex(id);
        }
        public  Order GetOrderById_OneTimeDownload(long id)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetOrderById_OneTimeDownload(id);
        }
        public  Order GetOrderById_EscrowEmailUSPS(long id)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetOrderById_EscrowEmailUSPS(id);
        }
        /// <summary>
        /// Returns kiosk orders matching the filter, as a list built by the order service.
        /// </summary>
        public List<KioskOrderResult> GetKioskOrders(KioskOrderFilter filter)
        {
            IOrderService client = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            client.InitConnection(_connection);
            return client.GetKioskOrders(filter);
        }
    }
}
