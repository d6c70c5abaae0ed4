/*
 * Builds pieces of a raw T-SQL search query in StringBuilders and runs a few lookups for the
 * search repository. The instrument and book/page builders append WHERE conditions to the caller's
 * SQL and fill the placeholder tokens BOOKNULL, PAGENULL and ***ORDERBY*** already in it. They
 * also add an ORDER BY to a separate main-order builder. The SearchResultWrap methods add
 * select-list columns that join a document's names, legals or references into one string.
 * GetMatchingNames finds document names by compressed name, prefix, soundex and nickname through
 * the unit of work, and GetCountForSearch picks the old or new SQL builder from a stored setting.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public partial class SearchRepository : ISearchRepository
    {

        /// <summary>
        /// Adds the instrument-number condition chosen by SearchLikeType, an optional book-type
        /// condition, and fills both placeholder tokens. The SQL passed in must still hold BOOKNULL
        /// and ***ORDERBY***, because they are replaced here. If SearchLikeType matches none of the
        /// four handled values, no instrument condition is added.
        /// </summary>
        private void InstrumentSearch(SearchFilter searchFilter, StringBuilder SQL, StringBuilder OrderByMain, bool searchByDocumentBookType, bool searchClerkFileNumberAlpha)
        {
            // With onlyOrder false and onlyNonOrder true, this first call replaces only BOOKNULL.
            // ***ORDERBY*** is filled by the second call at the end.
            AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, false, true);
            // In list mode BuildCFNSQL receives the column prefix and the text that wraps each
            // value. For example, Equal wraps a value as ' value ', and Contains wraps it as
            // '%value%' for LIKE.
            if (searchFilter.UseInstrumentNumberList)
            {
                // GreaterThan compares left-padded sort columns so that text ordering matches
                // numeric ordering. RIGHT(REPLICATE('0', 20) + 'x', 20) pads x with zeros to 20
                // characters.
                if (searchFilter.SearchLikeType == SearchLikeTypeEnum.GreaterThan)
                {
                    if (searchClerkFileNumberAlpha)
                        BuildCFNSQL(searchFilter, SQL.Append(" AND "), " d.clerkfilenumbersortnumeric >= ", " RIGHT(REPLICATE('0', 20) + '", "', 20)");
                    else
                        BuildCFNSQL(searchFilter, SQL.Append(" AND "), " d.clerkfilenumbersort >= ", " RIGHT(REPLICATE('0', 20) + '", "', 20)");
                }
                else if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Equal)
                    BuildCFNSQL(searchFilter, SQL.Append(" AND "), " d.ClerkFileNumber = ", " '", "' ");
                else if (searchFilter.SearchLikeType == SearchLikeTypeEnum.StartsWith)
                    BuildCFNSQL(searchFilter, SQL.Append(" AND "), " d.ClerkFileNumber like ", " '", "%' ");
                else if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Contains)
                    BuildCFNSQL(searchFilter, SQL.Append(" AND "), " d.ClerkFileNumber like ", " '%", "%' ");
            }
            else
            {
                // Single-value mode writes the trimmed InstrumentNumber straight into the SQL,
                // with each single quote doubled.
                if (searchFilter.SearchLikeType == SearchLikeTypeEnum.GreaterThan)
                {
                    // In alpha mode only the digit characters of the input are kept before
                    // padding. For example, "2019-000123" becomes 2019000123, which pads to
                    // 00000000002019000123 and is compared against clerkfilenumbersortnumeric.
                    if (searchClerkFileNumberAlpha)
                        SQL.AppendLine(" AND d.clerkfilenumbersortnumeric >= RIGHT(REPLICATE('0', 20) + '" + string.Join("", searchFilter.InstrumentNumber.NullSafeTrim().Where(char.IsNumber)) + "', 20) ");
                    else
                        SQL.AppendLine(" AND d.clerkfilenumbersort >= RIGHT(REPLICATE('0', 20) + '" + searchFilter.InstrumentNumber.NullSafeTrim().Replace("'", "''") + "', 20) ");
                }
                else if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Equal)
                    SQL.AppendLine(" AND d.ClerkFileNumber = '" + searchFilter.InstrumentNumber.NullSafeTrim().Replace("'", "''") + "' ");
                else if (searchFilter.SearchLikeType == SearchLikeTypeEnum.StartsWith)
                    SQL.AppendLine(" AND d.ClerkFileNumber like '" + searchFilter.InstrumentNumber.NullSafeTrim().Replace("'", "''") + "%'");
                else if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Contains)
                    SQL.AppendLine(" AND d.ClerkFileNumber like '%" + searchFilter.InstrumentNumber.NullSafeTrim().Replace("'", "''") + "%'");
            }

            // The book-type condition is added only when the filter asks for it, BookType is
            // positive, and the description is not "All Books". The description is lowered and its
            // spaces removed first, so "All Books" and "ALLBOOKS" both skip the condition.
            if (searchFilter.IncludeBookTypeWithInstrumentSearch && searchFilter.BookType > 0 && searchFilter.BookTypeDesc.NullSafeTrimToLower().Replace(" ", string.Empty) != "allbooks")
            {
                // Matching by the document's BookType text needs a non-blank description.
                // Otherwise the numeric BookType is compared with the document type's BookId.
                if (searchByDocumentBookType && !string.IsNullOrWhiteSpace(searchFilter.BookTypeDesc))
                    SQL.AppendLine(" AND d.BookType = '" + searchFilter.BookTypeDesc.Replace("'", "''") + "'");
                else
                    SQL.AppendLine(" AND dt.BookId = " + searchFilter.BookType);
            }

            // This second call replaces only ***ORDERBY***, using the same alpha or non-alpha
            // choice as the first call.
            AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, true, false);
            OrderByMain.AppendLine("ORDER BY dd.book");
        }
        /// <summary>
        /// Adds an exact ClerkFileNumber condition, as an IN list or a single equality, plus the
        /// same optional book-type condition used by InstrumentSearch. It touches no placeholder
        /// tokens and adds no ORDER BY.
        /// </summary>
        private static void InstrumentExactSearch(SearchFilter searchFilter, StringBuilder SQL, bool searchByDocumentBookType)
        {
            // The comma-separated list is normalised by QuoteInstrumentNumberList, so entries may
            // arrive bare or already quoted.
            if (searchFilter.UseInstrumentNumberList)
                SQL.AppendLine(" AND d.ClerkFileNumber In(" + QuoteInstrumentNumberList(searchFilter.InstrumentNumberList) + ") ");
            else
                SQL.AppendLine(" AND d.ClerkFileNumber = '" + searchFilter.InstrumentNumber.NullSafeTrim().Replace("'", "''") + "' ");

            // Same rule as InstrumentSearch: no book-type condition when it is not requested, when
            // BookType is not positive, or when the description reads "allbooks" after lowering
            // and removing spaces.
            if (searchFilter.IncludeBookTypeWithInstrumentSearch && searchFilter.BookType > 0 && searchFilter.BookTypeDesc.NullSafeTrimToLower().Replace(" ", string.Empty) != "allbooks")
            {
                if (searchByDocumentBookType && !string.IsNullOrWhiteSpace(searchFilter.BookTypeDesc))
                    SQL.AppendLine(" AND d.BookType = '" + searchFilter.BookTypeDesc.Replace("'", "''") + "'");
                else
                    SQL.AppendLine(" AND dt.BookId = " + searchFilter.BookType);
            }
        }

        /// <summary>
        /// Turns a comma list into SQL string literals. Each entry is trimmed, one surrounding pair
        /// of quotes is removed and its doubled quotes are undone, then it is quoted again with its
        /// quotes doubled. For example, 12, 'A''B' ,C becomes '12','A''B','C'. A null or empty list
        /// yields a single empty literal ''.
        /// </summary>
        private static string QuoteInstrumentNumberList(string list)
        {
            return string.Join(",", (list ?? string.Empty).Split(',')
                .Select(x => x.Trim())
                .Select(x => x.Length >= 2 && x.StartsWith("'") && x.EndsWith("'") ? x.Substring(1, x.Length - 2).Replace("''", "'") : x)
                .Select(x => "'" + x.Replace("'", "''") + "'"));
        }

        /// <summary>
        /// Fills the book and page tokens, adds book, page and book-type conditions, and sets both
        /// sort orders for a book/page search.
        /// </summary>
        private void BookPageSearch(SearchFilter searchFilter, StringBuilder SQL, StringBuilder OrderByMain, bool searchByDocumentBookType, bool searchClerkFileNumberAlpha)
        {

            // BOOKNULL and PAGENULL in the caller's SQL become the book column and the page
            // converted through dbo.fnGetIntFromAlphaNumeric. These are the same expressions the
            // page filter and sort below use.
            SQL.Replace("BOOKNULL", "d.BookNumber");
            SQL.Replace("PAGENULL", "CONVERT(int,dbo.fnGetIntFromAlphaNumeric(d.PageNumber))");

            // The book number is matched as exact text after trimming, with quotes doubled.
            if (!string.IsNullOrWhiteSpace(searchFilter.Book))
                SQL.AppendLine(" AND d.BookNumber = '" + searchFilter.Book.NullSafeTrim().Replace("'", "''") + "'");

            // The page filter starts at the value GetStartingPageNumber returns, not at the typed
            // page. That value is the highest existing page at or below the request. For example,
            // with pages 10 and 20 in the book, a request for 15 filters on pages >= 10. The
            // lookup drops the BookId restriction when the description is "ALLBOOKS".
            if (!string.IsNullOrWhiteSpace(searchFilter.Page))
                SQL.AppendLine(" AND CONVERT(int,dbo.fnGetIntFromAlphaNumeric(d.PageNumber)) >= CONVERT(int,dbo.fnGetIntFromAlphaNumeric('" + GetStartingPageNumber(searchFilter.BookType, searchFilter.Book.NullSafeTrim(), searchFilter.Page.NullSafeTrim(), searchFilter.BookTypeDesc.Replace(" ", string.Empty).NullSafeTrimToUpper() == "ALLBOOKS").Replace("'", "''") + "'))");

            // Unlike the instrument searches, the book-type condition here is required unless the
            // description is "All Books", in any case or spacing. BookType is not checked for
            // being positive.
            if (!string.Equals(searchFilter.BookTypeDesc.Replace(" ", string.Empty), "ALLBOOKS", StringComparison.CurrentCultureIgnoreCase))
            {
                SQL.AppendLine(" AND");
                if (searchByDocumentBookType && !string.IsNullOrWhiteSpace(searchFilter.BookTypeDesc))
                    SQL.AppendLine(" d.BookType = '" + searchFilter.BookTypeDesc.Replace("'", "''") + "'");
                else
                    SQL.AppendLine(" dt.BookId = " + searchFilter.BookType);
            }

            // In alpha mode the token becomes a ROW_NUMBER() expression over book and numeric
            // page. Otherwise it becomes a plain list of those two expressions.
            if (searchClerkFileNumberAlpha)
                SQL.Replace("***ORDERBY***", "ROW_NUMBER() OVER ( ORDER BY d.BookNumber,CONVERT(int,dbo.fnGetIntFromAlphaNumeric(d.PageNumber))) ");
            else
                SQL.Replace("***ORDERBY***", "d.BookNumber,CONVERT(int,dbo.fnGetIntFromAlphaNumeric(d.PageNumber))");

            // Final rows are sorted by book, then page, then clerk file number.
            OrderByMain.AppendLine(" ORDER BY dd.Book,dd.Page, d.ClerkFileNumber ");
        }

        /// <summary>
        /// Appends one select-list column, named by name, that joins every DocumentName of type
        /// type for the outer document d into a single string. FOR XML PATH('') does the joining,
        /// STUFF deletes the first character, and REPLACE turns the XML-escaped &amp;amp; back into
        /// &amp;. Only names with NameSequence null or at most 21 are included.
        /// </summary>
        private void SearchResultWrapName(StringBuilder SQL, string name, int type, bool groupSearch, bool groupSearchGrouping, string groupfilter, bool includeDeletedNames, bool nameMatching,
            string confidential, bool addComma = true)
        {
            // Placeholder {1} takes the confidential text, which must be complete WHEN clauses.
            // Because it comes first in the CASE, it overrides the later cases. Sequence 21 shows
            // as '...more names', and security 3 or 4 shows SEALED, 2 EXPUNGED and 5 VOID. With
            // groupSearchGrouping each name gets a 'G<group>--' prefix, and groupfilter is
            // appended after isnull(dn.groupnumber, 1), so it must be a comparison fragment. The
            // ORDER BY is left out when nameMatching is true.
            SQL.AppendLine((addComma ? "," : "") 
                + "REPLACE(STUFF((SELECT '~~' + " + string.Format(@"{0} [FullName] AS [text()] FROM (
                    SELECT DISTINCT (case {1} when namesequence = 21 then '...more names' when d.security in (3,4) then 'SEALED' when d.security = 2 then 'EXPUNGED' when d.security = 5 then 'VOID' else FullName end) as FullName,NameSequence,GroupNumber
					FROM DocumentName dn WHERE d.id = dn.DocumentId AND (dn.NameSequence IS NULL OR dn.NameSequence <= 21) and NameType = {2} {3}
                    {4}) x {5} FOR XML PATH('') ), 1, 1, ''), '&amp;', '&') AS [{6}]",groupSearchGrouping ? "'G' + cast(GroupNumber as varchar(20)) + '--' +" : "", confidential, type,
                        !includeDeletedNames ? " AND DeletedAfterVerify = 0 " : "",
                        groupSearch ? " AND isnull(dn.groupnumber, 1) " + groupfilter : "", !nameMatching ? " ORDER BY " + (groupSearchGrouping ? " groupnumber," : "") + " NameSequence " : " ", name));
        }

        /// <summary>
        /// Appends a column that joins the distinct legal-description values of document d,
        /// separated by '~~', the same way SearchResultWrapName does. search is the SQL expression
        /// for each value, and where is appended directly after dl1.DocumentId = d.id, so it needs
        /// its own leading AND.
        /// </summary>
        private void SearchResultWrapLegal(StringBuilder SQL, SearchFilter searchFilter, string name, bool groupSearch, bool groupSearchGrouping, string groupfilter, string confidentialText, string search = null, bool addComma = true, 
            string where = null)
        {
            // With no expression given, the column of the same name is read with nulls turned into
            // empty text.
            if (string.IsNullOrWhiteSpace(search))
                search = "ISNULL([" + name + "], '')";

            // For web searches with confidential text, rows flagged Confidential = 1 show that
            // text in place of the value.
            if (searchFilter.WebPerformingSearch && !string.IsNullOrWhiteSpace(confidentialText))
                search = "case when dl1.Confidential = 1 then '" + confidentialText.Replace("'", "''") + "' else " + search + " end ";
            
            SQL.AppendLine((addComma ? "," : "") + "REPLACE(STUFF((SELECT '~~' + " + (groupSearchGrouping ? "'G' + cast(GroupNumber as varchar(20)) + '--' +" : "") +
                " [" + name + "] AS [text()] FROM (SELECT DISTINCT " + search + " as [" + name + "] " + (groupSearchGrouping ? ",GroupNumber" : "") + 
                " FROM DocumentLegal dl1 WITH (NOLOCK) WHERE ");

            SQL.AppendLine(" dl1.DocumentId = d.id " + where + " " + (groupSearch ? " AND isnull(dl1.groupnumber, 1) " + groupfilter : "") + ") x " + (groupSearchGrouping ? " ORDER BY GroupNumber " : "") + 
                " FOR XML PATH('') ), 1, 1, ''), '&amp;', '&') AS [" + name + "]");
        }

        /// <summary>
        /// Appends a column joining a document's references. Rows with DeletedAfterVerify = 1 are
        /// excluded in both forms. The grouped form follows the legal pattern with '~~' separators
        /// and the dl1 alias.
        /// </summary>
        private void SearchResultWrapReference(StringBuilder SQL, SearchFilter searchFilter, string name, bool groupSearch, bool groupSearchGrouping, string groupfilter, string confidentialText, string search,
            bool addComma = true, string where = null)
        {
            // Only the grouped form supplies a default expression when search is blank. The other
            // form needs the caller to pass one.
            if (groupSearchGrouping)
            {
                if (string.IsNullOrWhiteSpace(search))
                    search = "ISNULL([" + name + "], '')";

                if (searchFilter.WebPerformingSearch && !string.IsNullOrWhiteSpace(confidentialText))
                    search = "case when dl1.Confidential = 1 then '" + confidentialText.Replace("'", "''") + "' else " + search + " end ";

                    SQL.AppendLine((addComma ? "," : "") + "REPLACE(STUFF((SELECT '~~' + " + (groupSearchGrouping ? "'G' + cast(GroupNumber as varchar(20)) + '--' +" : "") +
                        " [" + name + "] AS [text()] FROM (SELECT DISTINCT " + search + " as [" + name + "] " + (groupSearchGrouping ? ",GroupNumber" : "") + 
                        " FROM documentreference dl1 WITH (NOLOCK) WHERE ");
                    SQL.AppendLine(" dl1.DocumentId = d.id and isnull(DeletedAfterVerify, 0) <> 1 " + where + " " + (groupSearch ? " AND isnull(dl1.groupnumber, 1) " + groupfilter : "") + ") x "
                        + (groupSearchGrouping ? " ORDER BY GroupNumber " : "") + " FOR XML PATH('') ), 1, 1, ''), '&amp;', '&') AS [" + name + "]");
            }
            else
            {
                // The ungrouped form refers to the table by its full name, so the confidential
                // CASE does the same.
                if (searchFilter.WebPerformingSearch && !string.IsNullOrWhiteSpace(confidentialText))
                    search = "case when documentreference.Confidential = 1 then '" + confidentialText.Replace("'", "''") + "' else " + search + " end ";

                // Values are separated by '|||', and STUFF removes the first three characters,
                // which is one whole separator. TYPE with .value('.', 'nvarchar(max)') returns the
                // joined text without XML escaping, so no &amp; replacement is needed. References
                // with blank displaytext are skipped.
                SQL.AppendLine(",(STUFF((SELECT '|||' + " + (groupSearchGrouping ? "'G' + cast(GroupNumber as varchar(20)) + '--' +" : "") +
                    " " + search + " FROM DocumentReference WITH (NOLOCK) WHERE ");
                SQL.AppendLine(" documentreference.DocumentId = d.id and isnull(DeletedAfterVerify, 0) <> 1 and ltrim(rtrim(isnull(displaytext, ''))) <> '' " + (groupSearch ? " AND isnull(documentreference.groupnumber, 1) " + groupfilter : "") + " " + (groupSearchGrouping ? " ORDER BY GroupNumber " : "") + " for xml path(''), type).value('.', 'nvarchar(max)'), 1, 3, '')) AS [" + name + "]");
            }
        }

        /// <summary>
        /// Limits name rows by party unless EitherParty is chosen: Grantee maps to NameType 0 and
        /// every other party to 1. The SQL must already have a source aliased thetable.
        /// </summary>
        private static void AddNameSearch(SearchFilter searchFilter, StringBuilder SQL)
        {
            if (searchFilter.SearchPartyType != SearchPartyTypeEnum.EitherParty)
                SQL.AppendLine($" AND thetable.NameType = {(searchFilter.SearchPartyType == SearchPartyTypeEnum.Grantee ? 0 : 1)} ");
        }

        /// <summary>
        /// Fills the sort tokens for clerk-file-number searches. onlyNonOrder controls BOOKNULL and
        /// onlyOrder controls ***ORDERBY***, and leaving both at their default of true fills both
        /// tokens. Alpha mode numbers rows by the numeric sort part, then the non-numeric part.
        /// Other searches use d.clerkfilenumbersort directly.
        /// </summary>
        private static void AddFileNumberAlpha(StringBuilder SQL, bool searchClerkFileNumberAlpha, bool onlyOrder = true, bool onlyNonOrder = true)
        {
            if (searchClerkFileNumberAlpha)
            {
                if (onlyNonOrder)
                    SQL.Replace("BOOKNULL", "ROW_NUMBER() OVER (ORDER BY [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric])");
                if (onlyOrder)
                    SQL.Replace("***ORDERBY***", "ROW_NUMBER() OVER (ORDER BY [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric])");
            }
            else
            {
                if (onlyNonOrder)
                    SQL.Replace("BOOKNULL", "d.clerkfilenumbersort");
                if (onlyOrder)
                    SQL.Replace("***ORDERBY***", "d.clerkfilenumbersort ");
            }
        }



        /// <summary>
        /// Initiates the connection.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public void InitConnection(Landmark.Domain.MainModule.Entities.Business.LandmarkConnection connection)
        {
            // The connection is kept in a shared field for the repository's later calls. Nothing
            // here checks it for null.
            _connection = connection;
        }

        /// <summary>
        /// Set once by the constructor and used for trace output.
        /// </summary>
        private readonly ITraceManager _TraceManager = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchRepository" /> class.
        /// </summary>
        /// <param name="settingRepository">The setting repository.</param>
        /// <param name="roleRightRepository">The role right repository.</param>
        /// <param name="unitOfWork">The current unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        /// <exception cref="System.ArgumentNullException">unitOfWork
        /// or
        /// traceManager</exception>
        public SearchRepository(ISettingRepository settingRepository, IRoleRightRepository roleRightRepository, IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager, ISearchHistoryRepository searchHistoryRepository)
        {
            // Only the unit of work and the trace manager are required. The setting, role-right
            // and search-history repositories are stored as given, even when null.
            if (unitOfWork == null)
                throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");

            if (traceManager == null)
                throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;
            _settingRepository = settingRepository;
            _roleRightRepository = roleRightRepository;
            _searchHistoryRepository = searchHistoryRepository;

            _TraceManager.TraceInfo("Construct RecentOrderRepository");
        }

        /// <summary>
        /// Finds the highest whole-number PageNumber in the book that is at or below the requested
        /// page, so a page search starts on an existing page. The BookId restriction applies only
        /// when allBooks is false.
        /// </summary>
        private string GetStartingPageNumber(long bookType, string BookNumber, string PageNumber, bool allBooks)
        {
            try
            {
                var sql = "";
                if (allBooks)
                {
                    sql = @"SELECT max(convert(int,PageNumber)) FROM Document d WITH (NOLOCK)	 INNER JOIN DocumentType  dt WITH (NOLOCK)	
                          ON dt.Id = d.DocumentTypeID	 WHERE  BookNumber='" + BookNumber.Replace("'", "''") + "' AND PageNumber <= CONVERT(int,dbo.fnGetIntFromAlphaNumeric('" + PageNumber.Replace("'", "''") + "'))";
                }
                else
                {
                    sql = @"SELECT max(convert(int,PageNumber)) FROM Document d WITH (NOLOCK)	 INNER JOIN DocumentType  dt WITH (NOLOCK)	
                          ON dt.Id = d.DocumentTypeID	 WHERE dt.BookId=" + bookType.ToString() + @" AND BookNumber='" + BookNumber.Replace("'", "''") + "' AND PageNumber <= CONVERT(int,dbo.fnGetIntFromAlphaNumeric('" + PageNumber.Replace("'", "''") + "'))";
                }
                // The query returns a single nullable maximum. It is null when no page qualifies,
                // and in that case the requested page text is returned unchanged.
                int? maxPage = _CurrentUoW.ExecuteQuery<int?>(sql).FirstOrDefault();

                string maxPageNumber = "";
                if (maxPage.HasValue)
                    maxPageNumber = maxPage.ToString();

                if (maxPageNumber.IsEmpty())
                    return PageNumber;

                return maxPageNumber;
            }
            catch
            {
                // Any failure, such as a PageNumber that cannot convert to int, falls back to the
                // requested page, so the search still runs with the typed value.
                return PageNumber;
            }
        }

        /// <summary>
        /// Returns one SearchResult per matching DocumentName, ordered by FullName, so a document
        /// can appear more than once. A name matches if it fits any one of these tests: its
        /// compressed name starts with the compressed FullName; its first or last name starts with
        /// LastName; its last-name soundex equals LastName's; or its first name is a nickname of
        /// LastName. The document must also be in category null, 0 or 4, have Security at most 1,
        /// and fall within StartDate to EndDate.
        /// </summary>
        public List<SearchResult> GetMatchingNames(SearchFilter searchFilter)
        {
            var compressedName = DocumentName.CompressName(searchFilter.FullName);
            var firstname = default(string);
            var lastName = default(string);

            firstname = searchFilter.FirstName;
            lastName = searchFilter.LastName;

            string firstNameLastName = !string.IsNullOrWhiteSpace(firstname) ? firstname : lastName;
            string soundex = DocumentName.SoundEx(lastName);

            // Nicknames are collected in both directions, plus LastName itself. The result stays a
            // query, so it becomes part of the database query below and is not loaded first.
            var nicks = _CurrentUoW.Nicknames
                .Where(x => x.Name == lastName)
                .Select(x => x.Nickname1)
                .Union(_CurrentUoW.Nicknames
                .Where(x => x.Nickname1 == lastName)
                .Select(x => x.Name))
                .Union(new List<string>() { lastName });

            // When UseSearchWithAndOrAmpersand accepts the filter's FullName, the variant that
            // also tries "&" as "AND" handles the whole search.
            if (UseSearchWithAndOrAmpersand(searchFilter, x => x.FullName))
            {
                return GetMatchingNamesWithAndReplaces(searchFilter, lastName, compressedName, soundex, nicks);
            }

            // Filing-date mode filters on FilingDate. It also needs a RecordDate that is present
            // and later than 1753-01-01.
            if (searchFilter.UseFilingDateForSearch)
            {
                return _CurrentUoW.DocumentNames
                .Include(x => x.Document)
                .Include(x => x.Document.DocumentType)
                .Where(x => (!x.Document.DocumentType.Category.HasValue || x.Document.DocumentType.Category.Value == 0 || x.Document.DocumentType.Category == 4)
                            && (x.CompressedName.StartsWith(compressedName) || (x.FirstName.StartsWith(lastName) || x.LastName.StartsWith(lastName))
                            || x.LastNameSoundex == soundex || nicks.Contains(x.FirstName))
                            && x.Document.Security <= 1 && x.Document.RecordDate != null && x.Document.RecordDate.Value > new DateTime(1753, 1, 1)
                            && x.Document.FilingDate.Value >= searchFilter.StartDate && x.Document.FilingDate.Value <= searchFilter.EndDate)
                .Select(x => new SearchResult()
                {
                    FullName = x.FullName,
                    DocumentId = x.DocumentId,
                })
                .OrderBy(x => x.FullName)
                .ToList();
            }

            // By default the date range is checked against RecordDate instead.
            return _CurrentUoW.DocumentNames
                .Include(x => x.Document)
                .Include(x => x.Document.DocumentType)
                .Where(x => (!x.Document.DocumentType.Category.HasValue || x.Document.DocumentType.Category.Value == 0 || x.Document.DocumentType.Category == 4)
                            && (x.CompressedName.StartsWith(compressedName) || (x.FirstName.StartsWith(lastName) || x.LastName.StartsWith(lastName))
                            || x.LastNameSoundex == soundex || nicks.Contains(x.FirstName))
                            && x.Document.Security <= 1 && x.Document.RecordDate.Value >= searchFilter.StartDate && x.Document.RecordDate.Value <= searchFilter.EndDate)
                .Select(x => new SearchResult()
                {
                    FullName = x.FullName,
                    DocumentId = x.DocumentId,
                })
                .OrderBy(x => x.FullName)
                .ToList();
        }

        /// <summary>
        /// Same filters and result shape as GetMatchingNames, but the first-name and last-name
        /// prefix tests also try LastName with every "&amp;" replaced by "AND". For example, "SMITH
        /// &amp; JONES" also matches names starting with "SMITH AND JONES".
        /// </summary>
        private List<SearchResult> GetMatchingNamesWithAndReplaces(SearchFilter searchFilter, string lastName, string compressedName, string soundex, IQueryable<string> nicks)
        {
            if (searchFilter.UseFilingDateForSearch)
            {
                return _CurrentUoW.DocumentNames
                .Include(x => x.Document)
                .Include(x => x.Document.DocumentType)
                .Where(x => (!x.Document.DocumentType.Category.HasValue || x.Document.DocumentType.Category.Value == 0 || x.Document.DocumentType.Category == 4)
                            && (x.CompressedName.StartsWith(compressedName) || (x.FirstName.StartsWith(lastName) || x.LastName.StartsWith(lastName)
                            || x.FirstName.StartsWith(lastName.Replace("&", "AND")) || x.LastName.StartsWith(lastName.Replace("&", "AND")))
                            || x.LastNameSoundex == soundex || nicks.Contains(x.FirstName))
                            && x.Document.Security <= 1 && x.Document.RecordDate != null && x.Document.RecordDate.Value > new DateTime(1753, 1, 1)
                            && (x.Document.FilingDate.Value >= searchFilter.StartDate && x.Document.FilingDate.Value <= searchFilter.EndDate))
                .Select(x => new SearchResult()
                {
                    FullName = x.FullName,
                    DocumentId = x.DocumentId,
                })
                .OrderBy(x => x.FullName)
                .ToList();
            }

            return _CurrentUoW.DocumentNames
                .Include(x => x.Document)
                .Include(x => x.Document.DocumentType)
                .Where(x => (!x.Document.DocumentType.Category.HasValue || x.Document.DocumentType.Category.Value == 0 || x.Document.DocumentType.Category == 4)
                            && (x.CompressedName.StartsWith(compressedName) || (x.FirstName.StartsWith(lastName) || x.LastName.StartsWith(lastName)
                            || x.FirstName.StartsWith(lastName.Replace("&", "AND")) || x.LastName.StartsWith(lastName.Replace("&", "AND")))
                            || x.LastNameSoundex == soundex || nicks.Contains(x.FirstName))
                            && x.Document.Security <= 1 && (x.Document.RecordDate.Value >= searchFilter.StartDate && x.Document.RecordDate.Value <= searchFilter.EndDate))
                .Select(x => new SearchResult()
                {
                    FullName = x.FullName,
                    DocumentId = x.DocumentId,
                })
                .OrderBy(x => x.FullName)
                .ToList();
        }

        /// <summary>
        /// Reads the "UseNewSearch" setting. A missing or non-boolean value runs the old builder,
        /// and "True" runs the new one. The count is read back from filter.TotalCount after the
        /// count call, not from a return value.
        /// </summary>
        public int GetCountForSearch(SearchFilter filter)
        {
            if (Boolean.TryParse(_settingRepository.GetFilteredElements(x => x.SettingKey == "UseNewSearch").FirstOrDefault()?.SettingValue, out bool usenewSearch) && usenewSearch)
            {
                GetSearchSQLNew(filter, out string newSQL, out string newSQLDateFiling, out string newSQLPlatMap, out DateTime newCutOffDate);
                GetSearchSQLCountNew(filter, newSQL, newSQLDateFiling, true);
            }
            else
            {
                GetSearchSQL(filter, out bool isUS, out string _SQL, out string _SQLDateFiling, out string _SQLPlatMap, out DateTime _cutOffDate);
                GetSearchSQLCount(filter, false, _SQL, _SQLDateFiling);
            }


            return filter.TotalCount;
        }
    }
}
