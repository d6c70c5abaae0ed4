/*
 * Forwards each call of the presentation-service interfaces implemented in this part of the class
 * to a WCF MainModuleServiceClient, adding the security token and user name held in the shared
 * LandmarkConnection. GetMainModuleService builds a fresh client for every attempt, over a
 * BasicHttpBinding or the connection's endpoint configuration, and calls InitConnection on it
 * before any operation runs. Each public method wraps its single remote call in a loop. The loop
 * gives up after the fourth failure, or at once when the message reports an invalid login, and
 * rethrows a new Exception with the same message and the failure as inner exception. The
 * constructor or InitConnection must supply the connection first, because every attempt reads
 * _connection afresh.
 */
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
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Linq;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaDistributedLayer : 
        ILandmarkPresentationServices,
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
        /// Shared by every remote call below: it supplies the endpoint address, the optional
        /// endpoint configuration, the security token and the user name. It is read again on each
        /// attempt, so replacing it redirects later calls without rebuilding anything.
        /// </summary>
        LandmarkConnection _connection = null;

        /// <summary>
        /// The connection is stored as given and a null value is not rejected here. The first
        /// remote call then fails while reading endpoint_address; the calling method's loop catches
        /// that, tries three more times and rethrows it wrapped.
        /// </summary>
        public LandmarkPresentationServicesViaDistributedLayer(LandmarkConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Replaces the connection for all later calls. GetMainModuleService and each operation
        /// read the field on every attempt, so the next attempt already uses the new endpoint,
        /// token and user name.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Builds a proxy from the _connection field and opens its session by passing that
        /// connection to the service's InitConnection. Each caller uses the returned client for one
        /// operation and calls this again on its next attempt.
        /// </summary>
        private IMainModuleService GetMainModuleService( LandmarkConnection connection)
        {
            // Declared as Binding for the four timeouts, then cast back to BasicHttpBinding for
            // the message size and reader quotas. All of these are raised to 100000000 instead of
            // the small defaults, so large replies such as the report byte arrays below are
            // accepted.
            Binding binding = new BasicHttpBinding();
            // Built outside the retry loop, so a null connection or an endpoint_address that does
            // not parse as a URI throws straight to the caller's loop instead of being counted
            // here.
            var endpointAddress = new EndpointAddress(_connection.endpoint_address);
            // Five minutes for each of open, close, send and receive, so one stalled attempt can
            // block for minutes before either retry loop sees a failure.
            binding.CloseTimeout = new TimeSpan(0, 5, 0);
            binding.OpenTimeout = new TimeSpan(0, 5, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 5, 0);
            binding.SendTimeout = new TimeSpan(0, 5, 0);
            ((BasicHttpBinding)binding).MaxBufferPoolSize = 100000000;
            ((BasicHttpBinding)binding).MaxBufferSize = 100000000;
            ((BasicHttpBinding)binding).MaxReceivedMessageSize = 100000000;
            ((BasicHttpBinding)binding).ReaderQuotas.MaxArrayLength = 100000000;
            ((BasicHttpBinding)binding).ReaderQuotas.MaxBytesPerRead = 100000000;
            ((BasicHttpBinding)binding).ReaderQuotas.MaxDepth = 100000000;
            ((BasicHttpBinding)binding).ReaderQuotas.MaxNameTableCharCount = 100000000;
            ((BasicHttpBinding)binding).ReaderQuotas.MaxStringContentLength = 100000000;
            // Only an https address switches the binding to transport security; any other scheme
            // keeps the default None mode. This choice has no effect when an endpoint
            // configuration is used.
            if (endpointAddress.Uri.Scheme == Uri.UriSchemeHttps)
                ((BasicHttpBinding)binding).Security.Mode = BasicHttpSecurityMode.Transport;

            // Counts failures of client creation and of InitConnection. The fourth failure makes
            // failAttempts 4, which is greater than 3 and ends the loop, so at most four attempts
            // are made.
            var failAttempts = 0;
            IMainModuleService _service;
            while (true)
            {
                try
                {
                    // A non-null endpointConfiguration takes precedence and is passed to the
                    // client together with the address, leaving the binding built above unused for
                    // this attempt.
                    _service = _connection.endpointConfiguration != null ? new MainModuleServiceClient(this._connection.endpointConfiguration, endpointAddress) : new MainModuleServiceClient(binding, endpointAddress);
                    // The session is initialised before the client is handed out, so every
                    // operation in this class runs on a client whose InitConnection did not throw.
                    // This loop has no invalid-login test, so a rejected login is tried four times
                    // here before the caller sees it.
                    _service.InitConnection(_connection);
                    break;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    // The wrapper keeps ex.Message unchanged, so the callers' StartsWith login
                    // test still matches after this rethrow. Together with the callers' own four
                    // attempts, a connection that keeps failing for another reason causes up to
                    // sixteen client constructions before an exception leaves the public method.
                    if (failAttempts > 3)
                        throw new Exception(ex.Message, ex);
                }
            }
            // Reached only through the break, so _service is always the client on which
            // InitConnection succeeded.
            return _service;
        }

        /// <summary>
        /// Returns the site version string from the service. Its loop has no invalid-login test, so
        /// any failure, including a rejected login from InitConnection, is tried again until the
        /// fourth.
        /// </summary>
        public string GetVersion()
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    // GetWCFSiteVersion takes no token arguments, so on this path only
                    // InitConnection sees the connection's credentials.
                    var service = GetMainModuleService(_connection);
                    var obj = service.GetWCFSiteVersion();
                    return obj;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3)
                        throw new Exception(ex.Message, ex);
                }  
            }

        }
        // Abbreviation
        public List<Abbreviation> GetAllAbreviations()
        {
            // This pattern is shared by every operation below. failAttempts counts failed attempts
            // of both the client build and the call, and each attempt builds a new client through
            // GetMainModuleService.
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    // The token and user name go with each request, and the proxy's list is handed
                    // back unchanged, null included.
                    var list = service.GetAllAbreviations(_connection.SecurityToken, _connection.UserName);
                    if (list == null)
                        return null;
                    return list;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    // Trace: three transport failures leave failAttempts at 3 and the loop tries
                    // again; a fourth makes it 4 and the exception is rethrown. A message starting
                    // with the invalid-login text is rethrown on the first failure, with no
                    // further attempts.
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Retries also follow a failure of the ChangeAbbreviation request itself, so the request
        /// can be sent up to four times.
        /// </summary>
        public void ChangeAbbreviation(Abbreviation abbreviation)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.ChangeAbbreviation(abbreviation, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
      
        // Roles
        public List<Role> GetAllRoles()
        {
            // Same retry and login rules as GetAllAbreviations; the role list comes back exactly
            // as the proxy returns it.
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var list = service.GetAllRoles(_connection.SecurityToken, _connection.UserName);
                    if (list == null)
                        return null;
                    return list;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// As with ChangeAbbreviation, a failed ChangeRole request is retried, so it can be sent up
        /// to four times.
        /// </summary>
        public void ChangeRole(Role entity)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.ChangeRole(entity, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Only a failure before the add is sent is retried; once it has been sent, a failure is
        /// thrown, so the service never receives the same add twice.
        /// </summary>
        public void AddRole(Role entity)
        {
            var failAttempts = 0;
            bool sent = false;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    // Set before the request, not after it, so any exception raised by the AddRole
                    // call counts as sent, even one that stopped it before it left the client.
                    // Only a failure inside GetMainModuleService leaves it false.
                    sent = true;
                    service.AddRole(entity, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    // Trace: GetMainModuleService fails, so sent stays false, failAttempts becomes
                    // 1 and the loop runs again. It then succeeds and AddRole throws, so sent is
                    // true and the exception is rethrown at once.
                    if (sent || failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// There is no sent flag here, unlike AddRole, so a failed delete request is repeated on
        /// the next attempt, up to four sends in all.
        /// </summary>
        public void DeleteRole(Role entity)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.DeleteRole(entity, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Queries
        public List<Query> GetAllQueries()
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    // The query list is returned as received, with the same four-attempt limit and
                    // immediate rethrow on an invalid login.
                    var list = service.GetAllQueries(_connection.SecurityToken, _connection.UserName);
                    if (list == null)
                        return null;
                    return list;
                }
                catch(Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// A failed ChangeQuery request is retried like any other failure, so it may be sent more
        /// than once.
        /// </summary>
        public void ChangeQuery(Query entity)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.ChangeQuery(entity, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        public void AddQuery(Query entity)
        {
            var failAttempts = 0;
            // Same guard as AddRole: it is set just before the AddQuery request, so only a failure
            // to build the client is retried and this loop never sends the add a second time.
            bool sent = false;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    sent = true;
                    service.AddQuery(entity, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (sent || failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        public void DeleteQuery(Query entity)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    // Each retry repeats the delete request with the same entity, up to four sends
                    // in all.
                    service.DeleteQuery(entity, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Returns the report data as a byte array produced by the service, with the order passed
        /// along with the query. The overloads without an order call separately named proxy
        /// operations.
        /// </summary>
        public byte[] GetReportDataTable(Query entity, Order order)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var b = service.GetReportDataTable(entity, order, _connection.SecurityToken, _connection.UserName);
                    if (b == null)
                        return null;
                    return b;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Same as the overload above, but the report is named by key instead of by a Query entity.
        /// </summary>
        public byte[] GetReportDataTableByKey(string key, Order order)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var b = service.GetReportDataTableByKey(key, order, _connection.SecurityToken, _connection.UserName);
                    if (b == null)
                        return null;
                    return b;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        public byte[] GetReportDataTable(Query entity)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    // The overload without an order maps to the proxy operation
                    // GetReportDataTable1.
                    var b = service.GetReportDataTable1(entity, _connection.SecurityToken, _connection.UserName);
                    if (b == null)
                        return null;
                    return b;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        public byte[] GetReportDataTableByKey(string key)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    // Likewise, GetReportDataTableByKey1 serves the key overload when no order is
                    // given.
                    var b = service.GetReportDataTableByKey1(key, _connection.SecurityToken, _connection.UserName);
                    if (b == null)
                        return null;
                    return b;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Returns the proxy's byte array for the query's report file, with null passed through to
        /// the caller.
        /// </summary>
        public byte[] GetReportFile(Query entity)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var b = service.GetReportFile(entity, _connection.SecurityToken, _connection.UserName);
                    if (b == null)
                        return null;
                    return b;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// The whole ReportDTO goes in one request, so the 100000000-byte message limit set in
        /// GetMainModuleService bounds its size unless an endpoint configuration sets other limits.
        /// A failed import is retried up to four times.
        /// </summary>
        public void ImportReport(ReportDTO dto)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.ImportReport(dto, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// The query text is passed to the service unchanged, and the combo items it returns come
        /// back as received.
        /// </summary>
        public List<LookupListComboItem> GetComboListItems(string query)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var list = service.GetComboListItems(query, _connection.SecurityToken, _connection.UserName);
                    if (list == null)
                        return null;
                    return list;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Returns the service's yes or no answer. A bool cannot be null, so there is no null
        /// pass-through, and after four failures the caller gets an exception rather than false.
        /// </summary>
        public bool HasWebUserPurchasedDocument(long webUserIdOfAnyMemberInTheAccount, long documentId)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    bool flag = service.HasWebUserPurchasedDocument(webUserIdOfAnyMemberInTheAccount, documentId, _connection.SecurityToken, _connection.UserName);
                    return flag;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Passes all three ids unchanged and leaves the decision to the service. Failures surface
        /// as exceptions, not as a default value.
        /// </summary>
        public bool ShouldShowWatermarkOnImage(long docId, long userId, long webuserId)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    bool flag = service.ShouldShowWatermarkOnImage(docId, userId, webuserId, _connection.SecurityToken, _connection.UserName);
                    return flag;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// A null book from the service is returned as null rather than turned into an exception.
        /// </summary>
        public Book GetBookForDocumentID(long id)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var book = service.GetBookForDocumentID(id, _connection.SecurityToken, _connection.UserName);
                    if (book == null)
                        return null;
                    return book;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// The reply has been received in full before this returns, so enumerating the result makes
        /// no further remote calls.
        /// </summary>
        public IEnumerable<Queue> GetAllQueueItems(QueueItemType type)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var l = service.GetAllQueueItems(type, _connection.SecurityToken, _connection.UserName);
                    if (l == null)
                        return null;
                    return l;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Same pattern as GetAllQueueItems, keyed by PaperQueueType instead of QueueItemType.
        /// </summary>
        public IEnumerable<PaperQueue> GetPaperQueueItems(PaperQueueType type)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var l = service.GetPaperQueueItems(type, _connection.SecurityToken, _connection.UserName);
                    if (l == null)
                        return null;
                    return l;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Returns the Queue object the service sends back, with loggedInUser passed as given. A
        /// failed request is retried, so the hold change can be sent up to four times.
        /// </summary>
        public Queue ChangeQueueItemHold(Queue item, long loggedInUser)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var l = service.ChangeQueueItemHold(item, loggedInUser, _connection.SecurityToken, _connection.UserName);
                    if (l == null)
                        return null;
                    return l;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// The bins list for the given paper queue is returned as received, null included.
        /// </summary>
        public List<BinItem> GetOrdersInBins(PaperQueueType queue)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var l = service.GetOrdersInBins(queue, _connection.SecurityToken, _connection.UserName);
                    if (l == null)
                        return null;
                    return l;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// The filter is sent as is, and the Metrics object from the service comes back unchanged.
        /// </summary>
        public Metrics GetMetrics(FilterMetrics filter)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var l = service.GetMetrics(filter, _connection.SecurityToken, _connection.UserName);
                    if (l == null)
                        return null;
                    return l;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Same pattern as GetMetrics, returning per-user entries for the given filter.
        /// </summary>
        public List<UserMetric> GetUserMetrics(UserMetricFilter filter)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var l = service.GetUserMetrics(filter, _connection.SecurityToken, _connection.UserName);
                    if (l == null)
                        return null;
                    return l;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Same pattern as GetMetrics, returning per-bin entries for the given filter.
        /// </summary>
        public List<BinMetric> GetBinMetrics(BinFilter filter)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var l = service.GetBinMetrics(filter, _connection.SecurityToken, _connection.UserName);
                    if (l == null)
                        return null;
                    return l;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// The nullable queue is forwarded as is, null included. The break leaves the loop with the
        /// same effect as the return used in the other void methods.
        /// </summary>
        public void SetOrderDurationLocation(Order order, string location, bool save, ProcessQueue? queue)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.SetOrderDurationLocation(order, location, save, queue, _connection.SecurityToken, _connection.UserName);
                    break;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Returns the QueueItemType value the service reports for the order id. Being a value
        /// type, it has no null case to pass through.
        /// </summary>
        public QueueItemType IsQueueOpen(long orderId)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var l = service.IsQueueOpen(orderId, _connection.SecurityToken, _connection.UserName);
                    return l;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// ids.ToList() sends a new list holding the same ids. A null ids throws
        /// ArgumentNullException after the client was built, and that is retried like a network
        /// failure until the fourth attempt.
        /// </summary>
        public void PerformPurgeForOrdersById(List<long> ids)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.PerformPurgeForOrdersById(ids.ToList(), _connection.SecurityToken, _connection.UserName);
                    break;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// A failed purge request for the single id is repeated, up to four sends in all.
        /// </summary>
        public void PerformPurgeForOrderById(long id)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.PerformPurgeForOrderById(id, _connection.SecurityToken, _connection.UserName);
                    break;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same as the id-based purge, but the whole Order entity is sent to the service.
        /// </summary>
        public void PerformPurgeForOrder(Order o)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.PerformPurgeForOrder(o, _connection.SecurityToken, _connection.UserName);
                    break;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Returns the Document the service sends back, which is a separately deserialized object
        /// and not the doc passed in.
        /// </summary>
        public Document RestampDocument(Document doc)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var doc2 = service.RestampDocument(doc, _connection.SecurityToken, _connection.UserName);
                    if (doc2 == null)
                        return null;
                    return doc2;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Returns the overrides list for the order id as the service sends it, null included.
        /// </summary>
        public List<Override> GetOverridesForOrderId(long orderId)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var b = service.GetOverridesForOrderId(orderId, _connection.SecurityToken, _connection.UserName);
                    if (b == null)
                        return null;
                    return b;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Returns the service's answer for the order and queue type. After four failures the
        /// caller gets an exception, not false.
        /// </summary>
        public bool IsOrderPendingCompletion(Order order, QueueItemType type)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    var b = service.IsOrderPendingCompletion(order, type, _connection.SecurityToken, _connection.UserName);
                    return b;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// The service decides whether the order is queued. This method returns nothing, so the
        /// caller learns only of failures.
        /// </summary>
        public void PutOrderInQIfNeeded(Order order, QueueItemType type)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                    var service = GetMainModuleService(_connection);
                    service.PutOrderInQIfNeeded(order, type, _connection.SecurityToken, _connection.UserName);
                    break;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// The card number and amount are forwarded as given, and the proxy's result is cast to
        /// decimal before it is returned. After four failures the caller gets an exception, not a
        /// zero fee.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            var failAttempts = 0;
            while (true)
            {
                try
                {
                 var service = this.GetMainModuleService(this._connection);
                 var fromVendorApi = service.GetCreditCardFeeFromVendorAPI(creditCardNumber, amount, this._connection.SecurityToken, this._connection.UserName);
                 var num = (decimal) fromVendorApi;
                 return num;
                }
                catch (Exception ex)
                {
                    failAttempts++;
                    if (failAttempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
    }
}
