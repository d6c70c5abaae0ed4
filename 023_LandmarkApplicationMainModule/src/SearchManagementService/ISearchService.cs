/*
 * Declares searching over recorded documents: result lists and counts from a SearchFilter, loading
 * document detail and doc links for a SearchResult, and mapping parcel ids or clerk file numbers
 * to a long document id. It also covers street and tax district lookups, order-history loading and
 * clearing a search cache.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using System.Collections.Generic;
using System.ComponentModel;

namespace Landmark.Application.MainModule.SearchManagementService
{
    public interface ISearchService : IInitLandmarkConnection
    {
        List<SearchResult> GetSearchResults(SearchFilter searchFilter);
        List<SearchResult> GetMatchingNames(SearchFilter filter);
        Document LoadDocumentDetail(SearchResult sr);
        long GetDocumentIdFromParcelId(string parcelId);
        long GetDocumentIdFromClerkFileNumber(string ClerkFileNumber);
        /// <summary>
        /// BindingList comes from System.ComponentModel and raises ListChanged when items are added
        /// or removed, so data-bound views see edits to the returned links.
        /// </summary>
        BindingList<IndexDocLinkField> LoadDocLinks(SearchResult sr);

        List<long> GetDocumentIDs(SearchFilter searchFilter );
        List<TaxDistrict> GetAllTaxDistricts();
        List<Street> LookupStreets(string street);
        Document LoadDocumentDetailForOrderHistory(SearchResult sr);
        List<Document> GetSearchDocumentsForOrderHistory(List<long> ids);
        /// <summary>
        /// Callers should use the returned SearchFilter, since the signature allows either the
        /// modified input or a new instance.
        /// </summary>
        SearchFilter SetExcludedDocTypesOnFilter(SearchFilter searchFilter);
        int GetCountForSearch(SearchFilter filter);
        List<TorrenSearchResult> GetTorrenResults(TorrenSearchFilter filter);
        void ClearSearchCache();
    }
}
