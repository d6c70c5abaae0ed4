/*
 * Sends document-tab and publish-order requests to a main module service, each with the stored
 * connection's security token and user name, and chooses which presentation-service implementation
 * to hand out. Every wrapper in the partial class runs the same loop: it gets the service for the
 * stored connection, makes one call and returns the result. If the call throws, the failure is
 * counted and the call is tried again, until a fourth failure or a login-failure message ends the
 * loop with a rethrow. ProxyLocator reads the business-layer setting from the global connection
 * singleton, or from a connection passed in, and builds a new distributed-layer or
 * application-layer object on each request. Its typed properties return that freshly built object
 * under a narrower interface.
 */
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.ExportManagementService;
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
using System.ComponentModel;
using System.Linq;

namespace Landmark.ServiceAgents
{
    /// <summary>
    /// As the front face for all LandMark Services
    /// this class actually calls the service and presents the data as bound data that can be consumed by the consumer
    /// </summary>
    public partial class LandmarkPresentationServicesViaDistributedLayer : ILandmarkPresentationServices,
        IMainApplicationService,
        IBookTypeManagementService,
        IInitLandmarkConnection,
        IDocumentTypeManagementService,
        IAbbreviationApplicationService,
        IQueryManagementservice,
        Landmark.Application.MainModule.FeeManagementService.IFeeManagementService,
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
        #region Document Tab

        /// <summary>
        /// Loads a document's detail for a search result through the retry loop and returns the
        /// service's object as it is, with no conversion.
        /// </summary>
        public Document LoadDocumentDetail(SearchResult sr)
        {
            // Failure counter for this call only; it starts at zero on every call, so retries
            // never carry over from one call to the next.
            var count = 0;
            // The loop ends only by returning a result or by throwing, and it does not wait
            // between attempts.
            while (true)
            {
                try
                {
                    // The service is obtained again inside the try on every attempt, so a failure
                    // while obtaining it is retried just like a failure of the call itself.
                    var mainModuleService = GetMainModuleService(_connection);
                    var doc = mainModuleService.LoadDocumentDetail(sr, _connection.SecurityToken, _connection.UserName);
                    return doc;
                }
                catch (Exception ex)
                {
                    // The count goes up before the check. Failures one to three are swallowed and
                    // the loop runs again; the fourth failure makes count 4, which is greater than
                    // 3, so the call is made at most four times.
                    count++;
                    // A message that begins with the invalid-login text is rethrown on its first
                    // occurrence, whatever the count. The rethrow builds a plain Exception with
                    // the same message and the original as InnerException, so callers see type
                    // Exception and must read InnerException to get the service's own exception.
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        //this object is created for a bug fix bug partial tax will always show on the document tab
        public long GetDocumentIdFromParcelId(string parcelId)
        {
            // Uses the same four-attempt loop as LoadDocumentDetail; the long the service returns
            // is passed back unchecked.
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    var doc = mainModuleService.GetDocumentIdFromParcelId(parcelId, _connection.SecurityToken, _connection.UserName);
                    return doc;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// The clerk file number goes to the service unchanged, so any trimming or case handling is
        /// left to the service.
        /// </summary>
        public long GetDocumentIdFromClerkFileNumber(string ClerkFileNumber)
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    var doc = mainModuleService.GetDocumentIdFromClerkFileNumber(ClerkFileNumber, _connection.SecurityToken, _connection.UserName);
                    return doc;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        public BindingList<IndexDocLinkField> LoadDocLinks(SearchResult sr)
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    var docLinks = mainModuleService.LoadDocLinks(sr, _connection.SecurityToken, _connection.UserName);
                    // A null reply comes back as null, not as an empty list, so callers must check
                    // for null. Any other reply is turned into a BindingList that can be
                    // data-bound directly.
                    return docLinks == null ? null : docLinks.ToBindingList();
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Returns the ids that match the filter, exactly as the service returned them, null
        /// included.
        /// </summary>
        public List<long> GetDocumentIDs(SearchFilter searchFilter)
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    var documentList = mainModuleService.GetDocumentIDs(searchFilter, _connection.SecurityToken, _connection.UserName);
                    return documentList;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Takes no input apart from the connection's token and user name, and returns the
        /// service's list unchanged.
        /// </summary>
        public List<TaxDistrict> GetAllTaxDistricts()
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    var taxes = mainModuleService.GetAllTaxDistricts(_connection.SecurityToken, _connection.UserName);
                    return taxes;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// The street text goes to the lookup unchanged and the matches come back as given.
        /// </summary>
        public List<Street> LookupStreets(string street)
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    var streets = mainModuleService.LookupStreets(street, _connection.SecurityToken, _connection.UserName);
                    return streets;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Loads the information to display under the Basics tab
        /// </summary>
        /// <param name="sr">Search result</param>
        /// <returns>Document object ready for data binding</returns>
        public Document LoadDocumentDetailForOrderHistory(SearchResult sr)
        {
            // Uses the same retry loop but calls the order-history variant of the detail load
            // instead of LoadDocumentDetail.
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    var doc = mainModuleService.LoadDocumentDetailForOrderHistory(sr, _connection.SecurityToken, _connection.UserName);
                    // A null document from the service is returned as null.
                    return doc ?? null;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        public List<Document> GetSearchDocumentsForOrderHistory(List<long> ids)
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    // ids.ToList() builds a new list before sending, so the service never gets the
                    // caller's own list object. If ids is null, ToList throws
                    // ArgumentNullException inside the try; that counts like any other failure, so
                    // the call is tried four times and then rethrown wrapped.
                    var documentList = mainModuleService.GetSearchDocumentsForOrderHistory(ids.ToList(), _connection.SecurityToken, _connection.UserName);
                    return documentList;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        public SearchFilter SetExcludedDocTypesOnFilter(SearchFilter searchFilter)
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    // Returns the filter the service sends back, not the argument; whether it is
                    // the same instance depends on the service, so callers should use the returned
                    // value.
                    var result = mainModuleService.SetExcludedDocTypesOnFilter(searchFilter, _connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Only the number of matches for the filter comes back; no documents are loaded.
        /// </summary>
        public int GetCountForSearch(SearchFilter filter)
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    var result = mainModuleService.GetCountForSearch(filter, _connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion

        #region Publish Order

        /// <summary>
        /// Runs the Torren search through the same loop and returns the results as the service gave
        /// them.
        /// </summary>
        public List<TorrenSearchResult> GetTorrenResults(TorrenSearchFilter filter)
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    var results = mainModuleService.GetTorrenResults(filter, _connection.SecurityToken, _connection.UserName);
                    return results;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        public void ClearSearchCache()
        {
            var count = 0;
            while (true)
            {
                try
                {
                    var mainModuleService = GetMainModuleService(_connection);
                    mainModuleService.ClearSearchCache(_connection.SecurityToken, _connection.UserName);
                    // A void call has no value to return, so break leaves the loop after the first
                    // success; failures are handled the same way as in the other wrappers.
                    break;
                }
                catch (Exception ex)
                {
                    count++;
                    if (count > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Chooses the implementation from a connection's business-layer setting; neither method here
    /// keeps the object it creates.
    /// </summary>
    public class ProxyLocator
    {
        public static ILandmarkPresentationServices Service()
        {
            var connection = GlobalConnectionSingleton.GetInstance().ActiveConnection.BusinessLayerConnection;
            // The setting is trimmed and lowercased before the comparison, so "
            // DistributedServicesLayer " matches the first case. A null setting makes Trim throw
            // NullReferenceException.
            switch (connection.Trim().ToLower())
            {
                case "distributedserviceslayer":
                    // The singleton's active connection is read again and passed to the
                    // constructor, so each call to Service gives a new object.
                    return new LandmarkPresentationServicesViaDistributedLayer(GlobalConnectionSingleton.GetInstance().ActiveConnection);
                default:
                    // Any other value, including an empty string, leads to the application-layer
                    // implementation.
                    return new LandmarkPresentationServicesViaApplicationLayer(GlobalConnectionSingleton.GetInstance().ActiveConnection);
            }
        }

        /// <summary>
        /// Makes the same choice as Service, but uses the given connection, so the singleton is
        /// never read.
        /// </summary>
        public static ILandmarkPresentationServices LogIntoService(LandmarkConnection connection)
        {
            switch (connection.BusinessLayerConnection.Trim().ToLower())
            {
                case "distributedserviceslayer":
                    return new LandmarkPresentationServicesViaDistributedLayer(connection);
                default:
                    return new LandmarkPresentationServicesViaApplicationLayer(connection);
            }
        }

        /// <summary>
        /// Each property calls Service afresh, so each read builds a new object from whatever the
        /// active connection is at that moment. The implicit conversion to the narrower interface
        /// compiles because ILandmarkPresentationServices derives from each of these interfaces.
        /// </summary>
        public static IAbbreviationApplicationService AbbreviationService
        {
            get { return Service(); }
        }
        /// <summary>
        /// A caller that holds on to a returned object keeps the connection it was built with; only
        /// reading the property again picks up a changed active connection.
        /// </summary>
        public static IBookTypeManagementService BookTypeService
        {
            get { return Service(); }
        }
        public static IDocumentTypeManagementService DocTypeService
        {
            get { return Service(); }
        }
        /// <summary>
        /// The fee interface is written with its full namespace, as in the class's interface list.
        /// </summary>
        public static Landmark.Application.MainModule.FeeManagementService.IFeeManagementService FeeService
        {
            get { return Service(); }
        }
        public static IOrderService OrderService
        {
            get { return Service(); }
        }
        public static IQueryManagementservice QueryService
        {
            get { return Service(); }
        }
        public static IRoleManagementService RoleService
        {
            get { return Service(); }
        }
        /// <summary>
        /// Reading SearchService twice gives two separate objects, so nothing set on one is seen
        /// through the other.
        /// </summary>
        public static ISearchService SearchService
        {
            get { return Service(); }
        }
        public static IExportService ExportService
        {
            get { return Service(); }
        }
        public static IRightsManagementService RightService
        {
            get { return Service(); }
        }
        public static IBelmeTroService BelmeTroService
        {
            get { return Service(); }
        }
        public static IDocumentInfoService DocumentInfoService
        {
            get { return Service(); }
        }
        public static IAlphaIndexService AlphaIndexService
        {
            get { return Service(); }
        }
        /// <summary>
        /// Works like the other properties: a new object per read, chosen by the active
        /// connection's business-layer setting.
        /// </summary>
        public static IAssessorService AssessorService
        {
            get { return Service(); }
        }
    }
}
