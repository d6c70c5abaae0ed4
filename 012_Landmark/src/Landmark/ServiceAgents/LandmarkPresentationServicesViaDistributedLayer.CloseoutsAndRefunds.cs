/*
 * Forwards closeout, refund, payment-token, order, document-image and lookup requests from the
 * presentation side to the main module service. Every method has the same shape: it asks
 * GetMainModuleService for a client built from the shared _connection, calls the remote operation
 * of the same name (ImageExist1 for the image overload), appends the connection's SecurityToken
 * and UserName to the caller's arguments, and returns the result unchanged. A failed call is
 * retried straight away, with no wait, for up to four attempts in all. A message starting with the
 * invalid-login prefix is rethrown on the first failure. Any rethrow is a plain Exception that
 * keeps the original message and holds the caught exception as InnerException.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.FeeManagementService;
using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Application.MainModule.WorkerService.Scheduler;
using System.Linq;

#endregion

namespace Landmark.ServiceAgents
{
    /// <summary>
    ///     This is the class that will serve as a hub to access all Landmark presentation services
    /// </summary>
    public partial class LandmarkPresentationServicesViaDistributedLayer : ILandmarkPresentationServices, IMainApplicationService,
        IBookTypeManagementService, IInitLandmarkConnection, IDocumentTypeManagementService, IAbbreviationApplicationService,
        IQueryManagementservice, IFeeManagementService, IRoleManagementService, ISearchService, IOrderService,
        IRightsManagementService, IExportService, IGlobalService, IWorkerService, IAuditApplicationService, IBelmeTroService,
        IRedactionService, IDocumentInfoService, IAlphaIndexService, IBackPostManagementService, IAssessorService, ISchedulerService
    {
        #region MainModule Service

        /// <summary>
        /// Asks the service whether the configured payment vendor works with tokens and returns the
        /// remote bool directly. After four failed attempts it throws rather than returning false,
        /// so a caller can tell "not supported" apart from "could not find out".
        /// </summary>
        public bool VendorSupportsTokensForPayments()
        {
            // Counts failed attempts only. A success leaves the method through return, so the
            // counter never has to be reset, and each call to the method starts again at zero.
            var retryCount = 0;
            // The loop has no exit condition of its own. It ends only when the try block returns
            // or the catch block throws, and every method below depends on the same rule.
            while (true)
                try
                {
                    // The client is requested again on every attempt and is built from _connection
                    // as it stands at that moment, so a retry reads the connection afresh instead
                    // of keeping anything from the failed try.
                    var serviceClient = GetMainModuleService(_connection);
                    // The token and user name are read from _connection on each attempt as well,
                    // so the retry sends whatever credentials the connection holds at that point.
                    return serviceClient.VendorSupportsTokensForPayments(_connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    // Worked trace: the first three failures raise the count to 1, 2 and 3, and
                    // none of these is above 3, so the loop goes on. The fourth failure raises it
                    // to 4, which is above 3, so the exception is thrown. That makes four remote
                    // calls at most, made back to back.
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    // Restarts the loop at once with no pause, so all four attempts can finish
                    // within a short outage.
                    continue;
                }
        }
        /// <summary>
        /// Asks the service to void a receipt payment with the vendor and returns the service's
        /// string as it arrives. A null reply stays null.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    // The same payment object is sent on every attempt. A retry repeats the whole
                    // void request with the same arguments.
                    var result = serviceClient.VoidPaymentWithVendor(payment, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    // The rethrown exception is always of type Exception. A caller that needs to
                    // tell a timeout from a service fault, for example, has to inspect
                    // InnerException, because a catch clause for the specific type will not match.
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }

        /// <summary>
        /// Asks the service to obtain a payment token for the given payment, receipt and order.
        /// There is no return value, so the caller learns of failure only through the exception
        /// thrown after the attempts run out.
        /// </summary>
        public void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    serviceClient.GetTokenFromProvider(payment, receipt, order, _connection.SecurityToken, _connection.UserName);
                    // Needed because the method returns void. Without this return, the while
                    // (true) loop would go round and call the service again after a success.
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }

        /// <summary>
        /// Asks the service to charge the provider with the token for the payment, receipt and
        /// order. On each exception the whole call is made again with the same three objects, up to
        /// four PayProviderWithToken calls in all.
        /// </summary>
        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    serviceClient.PayProviderWithToken(payment, receipt, order, _connection.SecurityToken, _connection.UserName);
                    // Leaves the loop after the first call that completes without an exception.
                    // Later attempts happen only when an exception is caught.
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }

        /// <summary>
        /// Fetches column descriptions for the tables named in tableList. The string is passed
        /// through without parsing, so its format is whatever the service expects.
        /// </summary>
        public List<ColumnInfo> GetColumnInfo(string tableList)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetColumnInfo(tableList, _connection.SecurityToken, _connection.UserName);
                    // The list is returned as the service sent it. A null reply reaches the caller
                    // as null, not as an empty list.
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Looks up zip code records that match the given value. The wrapper does no checking, so
        /// null or empty input goes straight to the service.
        /// </summary>
        public List<ZipCode> GetZipCodes(string zipcode)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetZipCodes(zipcode, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Looks up a DocumentGA by the gaDocumentId key. GetDocumentGAById below takes an Id key
        /// instead, and each calls its own remote operation.
        /// </summary>
        public DocumentGA GetDocumentByGADocumentId(long gaDocumentId)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetDocumentByGADocumentId(gaDocumentId, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Looks up a DocumentGA by its Id. It follows the same retry and null-passing rules as the
        /// gaDocumentId lookup above.
        /// </summary>
        public DocumentGA GetDocumentGAById(long Id)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetDocumentGAById(Id, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Fetches an order for web images by id. Each of the order-by-id variants here maps to a
        /// separate remote operation, and the wrapper never picks between them, so the caller
        /// chooses the variant.
        /// </summary>
        public Order GetOrderForWebImagesById(long id)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetOrderForWebImagesById(id, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Fetches a web user's order by id, with a null reply passed through unchanged.
        /// </summary>
        public Order GetWebUserOrderById(long id)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetWebUserOrderById(id, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Fetches an order by id through the remote GetOrderById_ReceiptIndex operation. The
        /// suffix only selects the remote operation, since the wrapper does the same work for every
        /// variant.
        /// </summary>
        public Order GetOrderById_ReceiptIndex(long id)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetOrderById_ReceiptIndex(id, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Fetches an order by id through the remote GetOrderById_OneTimeDownload operation, with
        /// the same retry and null rules.
        /// </summary>
        public Order GetOrderById_OneTimeDownload(long id)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetOrderById_OneTimeDownload(id, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Fetches an order by id through the remote GetOrderById_EscrowEmailUSPS operation, with
        /// the same retry and null rules.
        /// </summary>
        public Order GetOrderById_EscrowEmailUSPS(long id)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetOrderById_EscrowEmailUSPS(id, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Sends the kiosk order filter to the service and returns the matching results. The filter
        /// object is passed through unchanged, including when it is null.
        /// </summary>
        public List<KioskOrderResult> GetKioskOrders(KioskOrderFilter filter)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetKioskOrders(filter, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Returns the sum the service works out for the closeout filter. The decimal is a value
        /// type, so there is no null to pass on, and a failure surfaces only as the rethrown
        /// exception.
        /// </summary>
        public decimal GetCloseoutSum(CloseoutFilter filter)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    // Returned straight away, with no null-coalescing step, unlike the
                    // reference-typed results in the other methods.
                    return serviceClient.GetCloseoutSum(filter, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Takes no user argument. The "current user" is whichever UserName _connection holds when
        /// each attempt is made.
        /// </summary>
        public List<long> GetRecentSuspendedOrderIdsForCurrentUser()
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetRecentSuspendedOrderIdsForCurrentUser(_connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Fetches a full closeout by id. A null reply is returned as null, so the caller must
        /// check it before using the result.
        /// </summary>
        public Closeout GetFullCloseout(long id)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetFullCloseout(id, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Saves a full closeout and returns the Closeout the service sends back, not the item
        /// argument. A caller that keeps using item will not see anything the reply carries.
        /// </summary>
        public Closeout SaveFullCloseout(Closeout item)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.SaveFullCloseout(item, _connection.SecurityToken, _connection.UserName);
                    // Passes the service's reply on, and a null reply stays null.
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Returns the long that the service gives for the closeout filter. Like GetCloseoutSum it
        /// is a value type and is returned with no null handling.
        /// </summary>
        public long GetCloseIdForSum(CloseoutFilter filter)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    return serviceClient.GetCloseIdForSum(filter, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Fetches a full Torren by id. A null reply is returned as null.
        /// </summary>
        public Torren GetFullTorren(long id)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetFullTorren(id, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Saves a Torren and returns the service's reply, following the same rules as
        /// SaveFullCloseout.
        /// </summary>
        public Torren SaveFullTorren(Torren torren)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.SaveFullTorren(torren, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Asks the service to sync the replicated images of the given document. It returns
        /// nothing, and a failed attempt repeats the whole sync call.
        /// </summary>
        public void SyncReplicatedDocumentImages(Document doc)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    serviceClient.SyncReplicatedDocumentImages(doc, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Returns the parcel jurisdictions that match the filter, with the list passed through as
        /// received.
        /// </summary>
        public List<ParcelJurisdiction> GetParcelJurisdictions(ParcelJurisdictionFilter filter)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetParcelJurisdictions(filter, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Returns the refunds the service reports as pending export. Nothing is sent apart from
        /// the connection credentials.
        /// </summary>
        public List<Refund> GetRefundsPendingExport()
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetRefundsPendingExport(_connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Returns the refunds the service reports as still waiting for a check number, with a null
        /// reply passed through.
        /// </summary>
        public List<Refund> GetRefundsPendingCheckNumber()
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetRefundsPendingCheckNumber(_connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Runs a refund search with the caller's filter and returns the list as received.
        /// </summary>
        public List<Refund> GetCustomSearchRefunds(RefundSearchFilter searchFilter)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetCustomSearchRefunds(searchFilter, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Returns the refund approval levels the service defines. The list is fetched again on
        /// every call, because the wrapper keeps no cache.
        /// </summary>
        public List<RefundApprovalLevel> GetRefundApprovalLevels()
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetRefundApprovalLevels(_connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Returns the service's bool for whether any legals are tied to the legal lookup id. As
        /// with the other bool methods, a failure throws and does not yield false.
        /// </summary>
        public bool DoesLegalLookupIdHaveLegalsAssociated(long documentLegalLookupId)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    return serviceClient.DoesLegalLookupIdHaveLegalsAssociated(documentLegalLookupId, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Returns the legal lookups that match the search filter, with the list passed through
        /// unchanged.
        /// </summary>
        public List<DocumentLegalLookup> GetLegalLookups(DocumentLegalSearchFilter filter)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetLegalLookups(filter, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Asks the service to send the belmeTro emails for the order. The whole call is repeated
        /// on each exception, so up to four send requests are made for one call to this method.
        /// </summary>
        public void SendbelmeTroEmails(Order order)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    serviceClient.SendbelmeTroEmails(order, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Forwards the save properties, the image and the skipDBSave flag to the service. The
        /// wrapper itself commits nothing and does not act on skipDBSave.
        /// </summary>
        public void SaveImageToFileOrBlobWithoutCommitting(DocumentImageSaveProps props, DocumentImage docImage, bool skipDBSave)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    // The argument list is split over two lines. The credentials still come last,
                    // as in every other remote call.
                    serviceClient.SaveImageToFileOrBlobWithoutCommitting(props, docImage, skipDBSave, 
                        _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Asks whether an image exists for the document id and returns the remote bool.
        /// </summary>
        public bool ImageExist(long documentId)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    return serviceClient.ImageExist(documentId, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// The overload that takes a DocumentImage. The service client names this operation
        /// ImageExist1, so the wrapper maps the call back onto the ImageExist overload for callers.
        /// </summary>
        public bool ImageExist(DocumentImage docImage)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    return serviceClient.ImageExist1(docImage, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Sends split-or-join parameters and returns the parameters object the service sends back,
        /// which may be null.
        /// </summary>
        public SplitJoinDocParams SplitorJoinDoc(SplitJoinDocParams parms)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.SplitorJoinDoc(parms, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Adds an export payment order for the agent and returns the long the service gives back.
        /// </summary>
        public long AddExportPaymentOrder(List<ExportContent> exportContent, long agentId)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    // ToList runs inside the try, so it builds a fresh list on every attempt. If
                    // exportContent is null, the resulting ArgumentNullException is caught like a
                    // remote failure, tried four times, and then rethrown wrapped in Exception.
                    var result = serviceClient.AddExportPaymentOrder(exportContent.ToList(), agentId, _connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Saves a redaction request for the document, with the requester's name, email, notes and
        /// the files. The strings are forwarded without any checking.
        /// </summary>
        public void SaveRedactionRequest(Document doc, string name, string email, string notes, List<RedactionRequestDocumentItem> files)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    // files.ToList() runs on each attempt. A null files list is retried four times
                    // and then rethrown wrapped, just like a null list in AddExportPaymentOrder.
                    serviceClient.SaveRedactionRequest(doc, name, email, notes, files.ToList(), _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Fetches the orders for the given ids. A copy of ids is made with ToList on every
        /// attempt, and the service result is returned as the IEnumerable the caller receives.
        /// </summary>
        public IEnumerable<Order> GetOrders(List<long> ids)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetOrders(ids.ToList(), _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        /// <summary>
        /// Returns the deferred orders the service treats as overdue for the given agent, with a
        /// null reply passed through unchanged.
        /// </summary>
        public IEnumerable<Order> GetOverDueDeferredOrdersForAgent(long agentId)
        {
            var retryCount = 0;
            while (true)
                try
                {
                    var serviceClient = GetMainModuleService(_connection);
                    var result = serviceClient.GetOverDueDeferredOrdersForAgent(agentId, _connection.SecurityToken, _connection.UserName);
                    return result ?? null;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    // catch invalid login exceptions and error out immediately
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                    continue;
                }
        }
        #endregion
    }
}
