using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Retriever = Landmark.Domain.MainModule.Entities.Setting.Retriever;

namespace Landmark.Application.MainModule.SearchManagementService
{
    /// <summary>
    /// Searches of recorded documents go to the search repository; document details, links,
    /// streets and tax districts are read from their repositories.
    /// </summary>
    public class SearchService : ISearchService
    {
        private LandmarkConnection _connection;
        private readonly ISearchRepository _searchRepository;
        private readonly ITorrenSearchRepository _torrenSearchRepository;
        private readonly IDocumentRepository _documentRepository;
        private readonly IDocumentLegalRepository _documentLegalRepository;
        private readonly IDocumentReferenceRepository _documentReferenceRepository;
        private readonly ITaxDistrictRepository _taxDistrictRepository;
        private readonly IStreetRepository _streetRepository;
        private readonly ISettingRepository _settingRepository;
        private Retriever _settings;
        private List<TaxDistrict> _taxDistricts;

        public SearchService(ISearchRepository searchRepository, ITorrenSearchRepository torrenSearchRepository, IDocumentRepository documentRepository,
            IDocumentLegalRepository documentLegalRepository, IDocumentReferenceRepository documentReferenceRepository,
            ITaxDistrictRepository taxDistrictRepository, IStreetRepository streetRepository, ISettingRepository settingRepository)
        {
            _searchRepository = searchRepository;
            _torrenSearchRepository = torrenSearchRepository;
            _documentRepository = documentRepository;
            _documentLegalRepository = documentLegalRepository;
            _documentReferenceRepository = documentReferenceRepository;
            _taxDistrictRepository = taxDistrictRepository;
            _streetRepository = streetRepository;
            _settingRepository = settingRepository;
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _searchRepository.InitConnection(connection);
            _torrenSearchRepository.InitConnection(connection);
            _documentRepository.InitConnection(connection);
            _documentLegalRepository.InitConnection(connection);
            _documentReferenceRepository.InitConnection(connection);
            _taxDistrictRepository.InitConnection(connection);
            _streetRepository.InitConnection(connection);
            _settingRepository.InitConnection(connection);
        }

        private Retriever Settings => _settings ?? (_settings = new Retriever(_settingRepository.GetAll().ToList()));

        public List<SearchResult> GetSearchResults(SearchFilter searchFilter)
        {
            return _searchRepository.GetSearchResults(SetExcludedDocTypesOnFilter(searchFilter));
        }

        public List<SearchResult> GetMatchingNames(SearchFilter filter)
        {
            return _searchRepository.GetMatchingNames(filter);
        }

        public int GetCountForSearch(SearchFilter filter)
        {
            return _searchRepository.GetCountForSearch(SetExcludedDocTypesOnFilter(filter));
        }

        public List<long> GetDocumentIDs(SearchFilter searchFilter)
        {
            return GetSearchResults(searchFilter).Select(x => x.DocumentId).Distinct().ToList();
        }

        /// <summary>
        /// Unless the filter asks for them, the document types the SearchExcludedDocTypeIDs setting
        /// names are left out of the search.
        /// </summary>
        public SearchFilter SetExcludedDocTypesOnFilter(SearchFilter searchFilter)
        {
            searchFilter.DocTypesToExclude = searchFilter.IncludeDefaultSearchExcludedDocTypes ? null : Settings.SearchExcludedDocTypeIDs;
            return searchFilter;
        }

        public Document LoadDocumentDetail(SearchResult sr)
        {
            return _documentRepository.GetDocumentByIdWithSpecificIncludes(sr.DocumentId, true,
                "DocumentType", "DocumentNames", "DocumentLegals", "DocumentReferences", "DocumentImages", "DocumentFees");
        }

        public Document LoadDocumentDetailForOrderHistory(SearchResult sr)
        {
            return _documentRepository.GetDocumentForOrderHistory(sr.DocumentId);
        }

        public List<Document> GetSearchDocumentsForOrderHistory(List<long> ids)
        {
            return _documentRepository.GetSearchDocumentsForOrderHistory(ids);
        }

        public long GetDocumentIdFromParcelId(string parcelId)
        {
            return _documentLegalRepository.GetFilteredElements(x => x.ParcelId == parcelId).Select(x => x.DocumentId).FirstOrDefault() ?? 0;
        }

        public long GetDocumentIdFromClerkFileNumber(string ClerkFileNumber)
        {
            return _documentRepository.GetFilteredElements(x => x.ClerkFileNumber == ClerkFileNumber).Select(x => x.Id).FirstOrDefault();
        }

        /// <summary>
        /// The document's references in their order, as the index screen keys them.
        /// </summary>
        public BindingList<IndexDocLinkField> LoadDocLinks(SearchResult sr)
        {
            return new BindingList<IndexDocLinkField>(_documentReferenceRepository.GetFilteredElements(x => x.DocumentId == sr.DocumentId)
                .OrderBy(x => x.ReferenceSequence).Select(x => x.GetParsedIndexDocLinkField()).ToList());
        }

        public List<TaxDistrict> GetAllTaxDistricts()
        {
            return _taxDistricts ?? (_taxDistricts = _taxDistrictRepository.GetAll().ToList());
        }

        public List<Street> LookupStreets(string street)
        {
            return _streetRepository.GetFilteredElements(x => x.Street1.StartsWith(street)).OrderBy(x => x.Street1).ToList();
        }

        public List<TorrenSearchResult> GetTorrenResults(TorrenSearchFilter filter)
        {
            return _torrenSearchRepository.GetTorrenResults(filter);
        }

        public void ClearSearchCache()
        {
            _settings = null;
            _taxDistricts = null;
        }
    }
}
