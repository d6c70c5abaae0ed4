/*
 * Runs a document search described by a SearchFilter, times it, optionally counts all matches with
 * a rewritten copy of the search SQL, records the search and returns the rows, paged in memory
 * when asked. GetSearchResultsNew drives the flow: it normalizes the filter, gets the main and
 * count SQL from GetSearchSQLNew, runs the main query, then has GetSearchSQLCountNew wrap the
 * count SQL in a select count(*) subquery and store TotalCount on the filter. Settings come
 * through GetSetting, which loads a fixed list of keys once into _settingValues and serves later
 * calls from that cache. The static helpers append AND clauses to a StringBuilder from numbered
 * filter properties read through a FastMember ObjectAccessor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FastMember;
using System.Collections.Concurrent;
using Newtonsoft.Json;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public partial class SearchRepository : ISearchRepository
    {
        private LandmarkConnection _connection;

        private readonly IMainModuleUnitOfWork _CurrentUoW;
        private readonly ISettingRepository _settingRepository;
        private readonly IRoleRightRepository _roleRightRepository;
        private readonly ISearchHistoryRepository _searchHistoryRepository;

        /// <summary>
        /// Null until the first GetSetting call; after that it holds only the keys in GetSetting's
        /// list and is never reloaded.
        /// </summary>
        private Dictionary<string, string> _settingValues;


        /// <summary>
        /// MIOrder searches skip all of this and go to PrevNextNavigation; the count query runs
        /// after the main query, so TotalCount is set before ExistsMoreResults is computed.
        /// </summary>
        public List<SearchResult> GetSearchResultsNew(SearchFilter searchFilter)
        {
            if (searchFilter.SearchType == SearchTypeEnum.MIOrder)
                return PrevNextNavigation(searchFilter);

            RemoveFilterLeadingZeros(searchFilter);
            RemoveFilterSpecialCharacters(searchFilter);

            GetSearchSQLNew(searchFilter, out var nickname, out var countSQL, out var sql, out var searchSQLStartTime);

            var result = _CurrentUoW.ExecuteQuery<SearchResult>(sql);

            countSQL = GetSearchSQLCountNew(searchFilter, nickname, countSQL);

            // searchSQLStartTime comes from GetSearchSQLNew, so the elapsed time covers both the
            // main query and the count query.
            var totalSQLSearchTime = DateTime.Now.Subtract(searchSQLStartTime);
            Console.WriteLine(totalSQLSearchTime);
            searchFilter.TotalSQLSearchTimeMilliseconds = totalSQLSearchTime.TotalMilliseconds;
            searchFilter.TotalSQLSearchTimeSeconds = totalSQLSearchTime.TotalSeconds;
            var r = result.ToList();
            // For example, MaxResults 500 with 500 rows returned and TotalCount 1200 gives true;
            // if the count query was skipped, TotalCount keeps whatever value it already had.
            searchFilter.ExistsMoreResults = r.Count >= searchFilter.MaxResults && searchFilter.TotalCount > searchFilter.MaxResults;
            if (searchFilter.NameMatching) //Before Paging Count
            {
                //Count values from pipe string
                r.ForEach(x => x.Count = x.Ids?.Split(new[] { "|||" }, StringSplitOptions.RemoveEmptyEntries).Length ??
                                         0);
            }

            if (searchFilter.ShowSQL)
            {
                // The marker row with OrderId -2 carries the SQL and is added before paging, so it
                // counts toward the paged total and lands on the last page.
                var searchResult = new SearchResult { ReturnSQL = sql, OrderId = -2};
                r.Add(searchResult);
            }

            SaveSearch(searchFilter);

            // PageIndex is 1-based; with 45 rows, PageCount 20 and PageIndex 3, take is 20, to is
            // 40, 40+20 exceeds 45 so take becomes 5 and rows 40 to 44 are returned.
            if (searchFilter.PageResults)
            {
                if (r == null || r.Count == 0)
                    return r;
                var totalRecordsReturned = r.Count();
                searchFilter.TotalRecordsReturnedForPaging = totalRecordsReturned;
                var take = searchFilter.PageCount;
                if (take > totalRecordsReturned)
                    take = (int)totalRecordsReturned;
                var index = searchFilter.PageIndex;
                index--;
                var to = searchFilter.PageCount*index;
                // An index past the end returns null, while to equal to the row count gives an
                // empty range instead.
                if (to > totalRecordsReturned)
                    return null;
                if (to + take > totalRecordsReturned)
                    take = int.Parse((totalRecordsReturned - to).ToString());

                return r.GetRange(to, take);
            }

            return r;
        }
        
        /// <summary>
        /// For each non-blank TextField1 to TextField6 adds a NOT CONTAINS full-text condition on
        /// the same d column, wrapping the value in double quotes as a phrase and doubling single
        /// quotes for the SQL literal.
        /// </summary>
        private static void AddTextFields1To6(StringBuilder SQL, ObjectAccessor access)
        {
            foreach (var i in Enumerable.Range(1, 6))
            {
                var fieldName = "TextField" + i;
                var textForTextField = (string)access[fieldName];
                if (!String.IsNullOrWhiteSpace(textForTextField))
                    SQL.AppendLine(" AND not contains(d." +fieldName + ", '\"" + textForTextField.Replace("'", "''") +
                                   "\"')");
            }
        }

        /// <summary>
        /// For fieldname1 to fieldname plus range, adds a &gt;= bound from property fieldnameN and,
        /// unless dolessthan is false, a &lt;= bound from property fieldnameN plus "s"; for example
        /// fieldname "X" and range 2 reads X1, X1s, X2 and X2s, each formatted by format and
        /// quoted.
        /// </summary>
        private static void AddSearchFilterField<T>(StringBuilder SQL, ObjectAccessor access,
            int range, string fieldname, Func<T, string> format, bool dolessthan = true) where T : struct
        {
            foreach (var i in Enumerable.Range(1, range))
            {
                var fieldName = fieldname + i;
                var textForField = (T?)access[fieldName];
                if (textForField != null)
                    SQL.AppendLine(" AND d." + fieldName + " >= '" + format(textForField.Value) + "'");
                if (!dolessthan)
                    continue;
                var fieldNameTo = fieldname + i + "s";
                textForField = (T?)access[fieldNameTo];
                if (textForField != null)
                    SQL.AppendLine(" AND d." + fieldName + " <= '" + format(textForField.Value) + "'");
            }
        }

        /// <summary>
        /// Keys missing from the table return default(T), so a bool setting that is not stored
        /// reads as false; stored values are strings converted with Convert.ChangeType, so "True"
        /// becomes true.
        /// </summary>
        private T GetSetting<T>(string setting)
        {
            if (_settingValues != null)
                return _settingValues.ContainsKey(setting)
                    ? (T)Convert.ChangeType(_settingValues[setting], typeof(T))
                    : default(T);

            var settingNames = new List<string>
            {
                "SearchSubdivisionAsEquals",
                "ShowLocationInSearch",
                "WebHideSearchCount",
                "SearchByDocumentBookType",
                "WebNameSearchExcludeFirstLastName",
                "SearchDocumentNameFullText",
                "NameSearchWithOrWithoutComma",
                "WebSearchImageCountColumn",
                "SearchClerkFileNumberAlphaCharacters",
                "ShowIndexGrouping",
                "ParcelSearchRemoveSpecialCharacters",
                "CaseNumberSearchRemoveSpecialCharacters",
                "ClientShowSearchCount",
                "ShowDocLinksInSummaryViewLegalDescription",
                "ShowDocLinksInSearchSummary",
                "DocumentFieldConfidentialText"
            };
            // One query loads every listed key; a key not in this list is never loaded and always
            // returns default(T), and ToDictionary throws if a SettingKey appears twice.
            _settingValues = _settingRepository.GetFilteredElements(x => settingNames.Contains(x.SettingKey))
                .ToDictionary(x => x.SettingKey, x => x.SettingValue);
            return _settingValues.ContainsKey(setting)
                ? (T)Convert.ChangeType(_settingValues[setting], typeof(T))
                : default(T);
        }
        private string GetSearchSQLCountNew(SearchFilter searchFilter, string nickname, string countSQL, bool showCount = false)
        {
            #region Count

            var hideSearchCount = GetSetting<bool>("WebHideSearchCount");
            var showCountSetting = GetSetting<bool>("ClientShowSearchCount");
            var searchClerkFileIsAlpha = GetSetting<bool>("SearchClerkFileNumberAlphaCharacters");
            // Name matching returns null and leaves TotalCount untouched.
            if (searchFilter.NameMatching) //Hide count per requirements. ClearShowCount
                return null;
            // The count runs for web searches unless hidden by setting (showCount overrides the
            // hiding), or for other searches only when ClientShowSearchCount is set and TotalCount
            // is still 0.
            if ((searchFilter.WebPerformingSearch && (!hideSearchCount || showCount)) || (!searchFilter.WebPerformingSearch && showCountSetting && searchFilter.TotalCount == 0))
            {
                var clerk = " d.clerkfilenumbersort as clerk";
                if (searchClerkFileIsAlpha)
                {
                    // With alphanumeric clerk file numbers the clerk column becomes a row number
                    // ordered by the numeric then non-numeric sort columns.
                    clerk = "ROW_NUMBER() OVER (ORDER BY [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric]) as clerk";
                }

                // CTE form: strips the insert into the table variable, comments out the final
                // select from cte and drops everything before the first FROM, using the index
                // found in the unmodified countSQL.
                if (countSQL.NullSafeTrimToLower().Contains("with cte"))
                {
                    string distinct = SearchFilter.SearchTalnofenTables == true &&
                                      searchFilter.SearchType == SearchTypeEnum.Document
                        ? ""
                        : "distinct";
                    countSQL =
                        "select count(*) as Count from (select "+distinct+" d.id," + clerk +
                        ", security " +
                        countSQL.Replace(") INSERT INTO @DOCUMENT", "")
                            .Replace("SELECT * from cte where", "--SELECT * from cte where")
                            .Remove(0, countSQL.IndexOf("FROM")) + ") as a";
                }
                else
                {
                    // SQL Server rejects ORDER BY in a derived table without TOP, so the last
                    // ORDER BY and all after it are cut; appending one when absent lets the same
                    // cut work on every query.
                    if (!countSQL.Contains("ORDER BY"))
                        countSQL += " ORDER BY";
                    var index = countSQL.LastIndexOf("ORDER BY");
                    countSQL =
                        $"select count(*) as Count from (select distinct d.id,{clerk}, security " +
                        countSQL.Remove(index, countSQL.Length - index)
                            .Remove(0, countSQL.IndexOf("FROM")) + ") as a";
                }

                // SearchFilter.SearchTalnofenTables is static; table names are swapped for their
                // GA forms case-insensitively, and only where they appear between spaces or, for
                // DocumentReference, before a dot.
                if (SearchFilter.SearchTalnofenTables)
                    countSQL = countSQL.Replace(" Document ", " DocumentGA ", StringComparison.CurrentCultureIgnoreCase)
                        .Replace(" DocumentName ", " DocumentNameGA ", StringComparison.CurrentCultureIgnoreCase)
                        .Replace(" DocumentLegal ", " DocumentLegalGA ", StringComparison.CurrentCultureIgnoreCase)
                        .Replace(" DocumentReference ", " DocumentReferenceGA ", StringComparison.CurrentCultureIgnoreCase)
                        .Replace(" DocumentReference.", " DocumentReferenceGA.", StringComparison.CurrentCultureIgnoreCase);

                // The nickname prefix from GetSearchSQLNew is placed ahead of the count SQL in the
                // same batch.
                var r = _CurrentUoW.ExecuteQuery<SearchResultCount>(nickname + " " + countSQL).FirstOrDefault();

                searchFilter.TotalCount = r.Count;
            }

            // Returns the rewritten count SQL when a count ran, otherwise the countSQL passed in.
            return countSQL;

            #endregion
        }
    }
}
