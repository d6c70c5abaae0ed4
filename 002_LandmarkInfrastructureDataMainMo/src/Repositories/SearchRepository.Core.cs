using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Landmark.Domain.MainModule.Entities;
using Newtonsoft.Json;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// The search core the other parts call: the first version's search SQL (built by the same fragments as
    /// the new one), previous/next navigation, the search history, and the clean-up of a filter before a search.
    /// </summary>
    public partial class SearchRepository
    {
        /// <summary>
        /// The first version's search: the documents' query of <see cref="GetSearchSQLNew"/>, with one row over
        /// MaxResults (the caller reads it as "more results exist" and drops it), and a count query over the same
        /// documents in the form GetSearchSQLCount wraps: a select whose first FROM starts the documents' rows,
        /// ending with ORDER BY. Name searches join the names, since that count is made per document and name.
        /// The filter is cleaned first, as the new search does, since the fragments compare with cleaned values.
        /// </summary>
        private void GetSearchSQL(SearchFilter searchFilter, out bool hideCount, out string nickname, out string countSQL, out string sql, out DateTime beginSearch)
        {
            hideCount = GetSetting<bool>("WebHideSearchCount");
            RemoveFilterLeadingZeros(searchFilter);
            RemoveFilterSpecialCharacters(searchFilter);
            var oneMore = searchFilter.FetchPage <= 0;
            if (oneMore)
                searchFilter.MaxResults++;
            try
            {
                GetSearchSQLNew(searchFilter, out nickname, out countSQL, out sql, out beginSearch);
            }
            finally
            {
                if (oneMore)
                    searchFilter.MaxResults--;
            }

            if (searchFilter.NameMatching)
                return;

            var from = countSQL.IndexOf("FROM", StringComparison.Ordinal);
            var documents = countSQL.Substring(from, countSQL.LastIndexOf(") INSERT INTO @DOCUMENT", StringComparison.Ordinal) - from);
            var names = searchFilter.SearchType == SearchTypeEnum.Name || searchFilter.SearchType == SearchTypeEnum.NameMatching
                ? " JOIN DocumentName thetable WITH (NOLOCK) ON thetable.DocumentId = d.Id " : " ";
            countSQL = "SELECT d.Id FROM Document d WITH (NOLOCK)" + names + "WHERE d.Id IN (SELECT d.Id " + documents + ") ORDER BY d.Id";
        }

        /// <summary>
        /// The document before or after the current one (ValueAt: the one at the current value), by clerk file
        /// number, by book within the book type, or by page within the current book. Moving by book lands on the
        /// book's first page (Floor) or last page (Ceiling).
        /// </summary>
        private List<SearchResult> PrevNextNavigation(SearchFilter searchFilter)
        {
            var direction = searchFilter.NavigationDirection;
            var compare = direction == NavigationDirectionEnum.ValueAt ? "=" : direction == NavigationDirectionEnum.Next ? ">" : "<";
            var order = direction == NavigationDirectionEnum.Previous ? " DESC" : " ASC";
            const string page = "CONVERT(int,dbo.fnGetIntFromAlphaNumeric(d.PageNumber))";
            const string book = "CONVERT(int,dbo.fnGetIntFromAlphaNumeric(d.BookNumber))";
            const string cfn = "RIGHT(REPLICATE('0', 20) + d.ClerkFileNumber, 20)";
            var parameters = new List<SqlParameter>();
            string where, orderBy;

            switch (searchFilter.NavigationItemType)
            {
                case NavigationItemTypeEnum.CFN:
                    where = cfn + " " + compare + " RIGHT(REPLICATE('0', 20) + @cfn, 20)";
                    orderBy = cfn + order;
                    parameters.Add(new SqlParameter("@cfn", searchFilter.InstrumentNumberCurrent.NullSafeTrim() ?? ""));
                    break;
                case NavigationItemTypeEnum.Book:
                    where = "b.Code = @bookType AND " + book + " " + compare + " CONVERT(int,dbo.fnGetIntFromAlphaNumeric(@book))";
                    orderBy = book + order + ", " + page + (searchFilter.NavigationLimit == NavigationLimitEnum.Ceiling ? " DESC" : " ASC");
                    break;
                default:
                    where = "b.Code = @bookType AND d.BookNumber = @book AND " + page + " " + compare + " CONVERT(int,dbo.fnGetIntFromAlphaNumeric(@page))";
                    orderBy = page + order + ", " + cfn + order;
                    parameters.Add(new SqlParameter("@page", searchFilter.PageCurrent.NullSafeTrim() ?? ""));
                    break;
            }
            if (searchFilter.NavigationItemType != NavigationItemTypeEnum.CFN)
            {
                parameters.Add(new SqlParameter("@bookType", (searchFilter.BookTypeCode.IsEmpty() ? searchFilter.BookTypeCodeCurrent : searchFilter.BookTypeCode).NullSafeTrim() ?? ""));
                parameters.Add(new SqlParameter("@book", searchFilter.BookCurrent.NullSafeTrim() ?? ""));
            }
            if (searchFilter.ShouldAddSecurity)
                where += " AND d.Security <= 1";
            if (!searchFilter.IncludeVoidedDocuments)
                where += " AND d.[Security] <> 5";
            if (!searchFilter.IncludePendingDocuments)
                where += " AND d.[Status] <> 'P'";

            var sql = "SELECT TOP 1 isnull(d.OrderId, 0) as OrderId, d.Id as DocumentId, d.BookNumber as Book, d.PageNumber as Page, d.ClerkFileNumber, d.RecordDate, d.Security" +
                      " FROM Document d WITH (NOLOCK) INNER JOIN DocumentType dt WITH (NOLOCK) ON dt.Id = d.DocumentTypeId LEFT JOIN Book b WITH (NOLOCK) ON b.Id = dt.BookId" +
                      " WHERE " + where + " ORDER BY " + orderBy;
            return _CurrentUoW.ExecuteQuery<SearchResult>(sql, parameters.ToArray()).ToList();
        }

        /// <summary>
        /// Keeps the search in the history of the user who ran it (the filter as JSON), unless the filter says not to.
        /// </summary>
        private void SaveSearch(SearchFilter searchFilter)
        {
            if (searchFilter.DoNotSaveSearch || searchFilter.UserIdRunningSearch <= 0)
                return;

            _searchHistoryRepository.Add(new SearchHistory
            {
                SearchType = searchFilter.SearchType.ToString(),
                UserId = searchFilter.UserIdRunningSearch,
                Parameters = JsonConvert.SerializeObject(searchFilter),
                CreateByUserId = searchFilter.UserIdRunningSearch,
                CreateDate = DateTime.Now
            });
            _searchHistoryRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Book and page numbers are matched without their leading zeros ("007" finds book 7).
        /// </summary>
        private static void RemoveFilterLeadingZeros(SearchFilter searchFilter)
        {
            if (searchFilter.SearchType != SearchTypeEnum.BookPage)
                return;
            searchFilter.Book = WithoutLeadingZeros(searchFilter.Book);
            searchFilter.Page = WithoutLeadingZeros(searchFilter.Page);
        }

        private static string WithoutLeadingZeros(string value)
        {
            var trimmed = value.NullSafeTrim();
            return string.IsNullOrEmpty(trimmed) ? value : trimmed.TrimStart('0').PadLeft(1, '0');
        }

        /// <summary>
        /// Where the settings compare parcel IDs or case numbers without dashes, the filter's value loses its dashes too.
        /// </summary>
        private void RemoveFilterSpecialCharacters(SearchFilter searchFilter)
        {
            if (searchFilter.ParcelID != null && GetSetting<bool>("ParcelSearchRemoveSpecialCharacters"))
                searchFilter.ParcelID = searchFilter.ParcelID.Replace("-", "");
            if (searchFilter.CaseNumber != null && GetSetting<bool>("CaseNumberSearchRemoveSpecialCharacters"))
                searchFilter.CaseNumber = searchFilter.CaseNumber.Replace("-", "");
        }

        /// <summary>
        /// The word AND (whole word, any case) as an ampersand, the form in which the callers then add the AND variant.
        /// </summary>
        private static string ReplaceAndWithAmpersand(string value)
        {
            return value == null ? null : Regex.Replace(value, @"\band\b", "&", RegexOptions.IgnoreCase);
        }
    }
}
