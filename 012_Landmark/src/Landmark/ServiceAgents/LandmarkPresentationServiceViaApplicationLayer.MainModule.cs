/*
 * Forwards each presentation-layer call to an application service taken from the IoC container, so
 * callers reach alpha-index, search and order work through one object. Every method follows the
 * same three steps: resolve the service interface by the current connection's ConnectionKey, hand
 * that service the same _connection through InitConnection, then pass the arguments on unchanged
 * and return the result as is. The _connection field is the only shared state and must be set
 * before any method runs, because its key picks the container registration. No service reference
 * is kept between calls. A small extension helper wraps a List<T> in a BindingList<T>.
 */
using System.Collections.Generic;
using System.ComponentModel;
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

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaApplicationLayer : ILandmarkPresentationServices, IMainApplicationService,
        IBookTypeManagementService, IInitLandmarkConnection, IDocumentTypeManagementService, IAbbreviationApplicationService,
        IQueryManagementservice, IFeeManagementService, IRoleManagementService, ISearchService, IOrderService, IRightsManagementService,
        IExportService, IGlobalService, IWorkerService, IAuditApplicationService, IBelmeTroService, IRedactionService, IDocumentInfoService,
        IAlphaIndexService, IBackPostManagementService, IAssessorService, ISchedulerService
    {
        #region AlphaSearch

        /// <summary>
        /// Passes the AlphaPage through unchanged and returns whatever byte array the alpha-index
        /// service produces, with no conversion or checks here.
        /// </summary>
        public byte[] GetImageAsPDF(AlphaPage alphaPage)
        {
            // The lookup is keyed by ConnectionKey, so two connections with different keys can be
            // served by different IAlphaIndexService registrations; a null _connection would fail
            // here before any service is reached.
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            // InitConnection runs before the forwarded call in every method of this class, so the
            // service always works against the same connection object this wrapper holds.
            service.InitConnection(_connection);
            return service.GetImageAsPDF(alphaPage);
        }

        /// <summary>
        /// The three strings go to the service exactly as given; any trimming, empty-string
        /// handling or matching is left to the service.
        /// </summary>
        public List<AlphaPage> GetAlphaPageAdditions(string searchType, string indexType, string additions)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetAlphaPageAdditions(searchType, indexType, additions);
        }

        /// <summary>
        /// Section, town and range are forwarded in this order, which has to match the service
        /// signature because all five parameters are strings and a swap would still compile.
        /// </summary>
        public List<AlphaPage> GetAlphaPageLands(string searchType, string indexType, string section, string town, string range)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetAlphaPageLands(searchType, indexType, section, town, range);
        }
        
        /// <summary>
        /// Uses the same five string arguments as GetAlphaPageLands but calls a different service
        /// method, which returns AlphaPageDirectory items instead of AlphaPage.
        /// </summary>
        public List<AlphaPageDirectory> GetAlphaPageLandsFromAlphaPageDirectory(string searchType, string indexType, string section, string town, string range)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetAlphaPageLandsFromAlphaPageDirectory(searchType, indexType, section, town, range);
        }

        /// <summary>
        /// Forwards the book value unchanged, along with the search and index types.
        /// </summary>
        public List<AlphaPage> GetAlphaIndexByBook(string searchType, string indexType, string book)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetAlphaIndexByBook(searchType, indexType, book);
        }

        /// <summary>
        /// Returns plain strings rather than page objects; the list is the one produced by the
        /// service.
        /// </summary>
        public List<string> GetAlphaIndexAdditionNames(string searchType, string indexType, string additionName)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetAlphaIndexAdditionNames(searchType, indexType, additionName);
        }

        /// <summary>
        /// Directory-based counterpart of GetAlphaIndexAdditionNames, taking the same three
        /// arguments.
        /// </summary>
        public List<string> GetAlphaIndexAdditionNamesFromAlphaPageDirectory(string searchType, string indexType, string additionName)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetAlphaIndexAdditionNamesFromAlphaPageDirectory(searchType, indexType, additionName);
        }
        
        /// <summary>
        /// Directory-based counterpart of GetAlphaPageAdditions, returning AlphaPageDirectory
        /// items.
        /// </summary>
        public List<AlphaPageDirectory> GetAlphaPageAdditionsFromAlphaPageDirectory(string searchType, string indexType, string additions)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetAlphaPageAdditionsFromAlphaPageDirectory(searchType, indexType, additions);
        }

        /// <summary>
        /// The sql text goes to the service exactly as received; nothing here inspects or changes
        /// it.
        /// </summary>
        public List<AlphaPage> GetViaFreeFormSqlStatment(string sql)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);

            return service.GetViaFreeFormSqlStatment(sql);
        }
        
        /// <summary>
        /// Takes a whole AlphaSearchFilter instead of separate strings and forwards it as is.
        /// </summary>
        public List<AlphaPageDirectory> GetAlphaPageDirectories(AlphaSearchFilter filter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);

            return service.GetAlphaPageDirectories(filter);
        }

        /// <summary>
        /// Same filter type as GetAlphaPageDirectories, but the result is a list of AlphaPage.
        /// </summary>
        public List<AlphaPage> GetAlphaPages(AlphaSearchFilter filter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAlphaIndexService>(_connection.ConnectionKey);
            service.InitConnection(_connection);

            return service.GetAlphaPages(filter);
        }

        #endregion

        #region SearchManagementService

        /// <summary>
        /// The search methods below resolve ISearchService by the same connection key and follow
        /// the same init-then-forward order as the alpha-index methods.
        /// </summary>
        public List<SearchResult> GetSearchResults(SearchFilter searchFilter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetSearchResults(searchFilter);
        }

        /// <summary>
        /// Takes the same SearchFilter type as GetSearchResults and returns SearchResult items, but
        /// through a separate service method.
        /// </summary>
        public List<SearchResult> GetMatchingNames(SearchFilter filter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetMatchingNames(filter);
        }

        /// <summary>
        /// Loads one Document for a single SearchResult; the result object is returned directly.
        /// </summary>
        public Document LoadDocumentDetail(SearchResult sr)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.LoadDocumentDetail(sr);
        }
        
        /// <summary>
        /// Returns the long id chosen by the service for the parcel id string.
        /// </summary>
        public long GetDocumentIdFromParcelId(string parcelId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetDocumentIdFromParcelId(parcelId);
        }
        
        /// <summary>
        /// Parameter name starts with a capital letter but is forwarded the same way as any other
        /// argument.
        /// </summary>
        public long GetDocumentIdFromClerkFileNumber(string ClerkFileNumber)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetDocumentIdFromClerkFileNumber(ClerkFileNumber);
        }

        /// <summary>
        /// Returns a BindingList straight from the service, so no ToBindingList conversion is
        /// needed here.
        /// </summary>
        public BindingList<IndexDocLinkField> LoadDocLinks(SearchResult sr)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.LoadDocLinks(sr);
        }

        /// <summary>
        /// Returns only document ids for the filter, not full SearchResult objects.
        /// </summary>
        public List<long> GetDocumentIDs(SearchFilter searchFilter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetDocumentIDs(searchFilter);
        }

        /// <summary>
        /// Takes no arguments; only the connection decides what the service returns.
        /// </summary>
        public List<TaxDistrict> GetAllTaxDistricts()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetAllTaxDistricts();
        }

        /// <summary>
        /// Forwards the street text unchanged to the service lookup.
        /// </summary>
        public List<Street> LookupStreets(string street)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.LookupStreets(street);
        }

        /// <summary>
        /// Order-history variant of LoadDocumentDetail, taking the same SearchResult argument.
        /// </summary>
        public Document LoadDocumentDetailForOrderHistory(SearchResult sr)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.LoadDocumentDetailForOrderHistory(sr);
        }

        /// <summary>
        /// The whole id list is forwarded in one call.
        /// </summary>
        public List<Document> GetSearchDocumentsForOrderHistory(List<long> ids)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetSearchDocumentsForOrderHistory(ids);
        }

        /// <summary>
        /// Returns the SearchFilter the service hands back; whether that is the same object that
        /// was passed in depends on the service.
        /// </summary>
        public SearchFilter SetExcludedDocTypesOnFilter(SearchFilter searchFilter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.SetExcludedDocTypesOnFilter(searchFilter);
        }

        /// <summary>
        /// Returns an int count for the filter rather than the matching rows.
        /// </summary>
        public int GetCountForSearch(SearchFilter filter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetCountForSearch(filter);
        }

        /// <summary>
        /// Uses its own TorrenSearchFilter and result types rather than SearchFilter and
        /// SearchResult.
        /// </summary>
        public List<TorrenSearchResult> GetTorrenResults(TorrenSearchFilter filter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetTorrenResults(filter);
        }

        /// <summary>
        /// Void call; the service is resolved and initialized like the others even though nothing
        /// is returned.
        /// </summary>
        public void ClearSearchCache()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISearchService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.ClearSearchCache();
        }

        #endregion

        #region Dorvovel

        /// <summary>
        /// Resolves IBelmeTroService for this order id.
        /// </summary>
        public void ProcessDorvovelMergeDocs(long orderId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.ProcessDorvovelMergeDocs(orderId);
        }
  
        /// <summary>
        /// Despite sitting beside the IBelmeTroService call, this one resolves IOrderService and
        /// clears the hold through it.
        /// </summary>
        public void ClearBelmeTroQueueHold(long orderId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.ClearBelmeTroQueueHold(orderId);
        }
        #endregion

    }

    /// <summary>
    /// Static extension holder; its method can be called on any List&lt;T&gt; in scope of this
    /// namespace.
    /// </summary>
    public static class LandmarkPresentationServicesViaDistributedLayerHelper
    {
        /// <summary>
        /// Extension syntax lets callers write list.ToBindingList() to feed controls that bind to
        /// BindingList&lt;T&gt;.
        /// </summary>
        public static BindingList<T> ToBindingList<T>(this List<T> list)
        {
            // The BindingList(IList<T>) constructor wraps the given list instead of copying it, so
            // adds and removes through the binding list change the original List<T>.
            return new BindingList<T>(list);
        }
    }

    
}
