/*
 * Builds the T-SQL text for a document search described by a SearchFilter, along with a shorter
 * copy used for counting. GetSearchSQLNew reads configuration flags through GetSetting and builds
 * a CTE that numbers matching document ids and inserts one page of them into a table variable. It
 * hands the type-specific WHERE conditions and ORDER BY to one helper chosen by SearchType, then
 * appends a wide result SELECT that joins back to Document, with name and legal columns produced
 * by the SearchResultWrap helpers. Placeholder tokens such as ***ORDERBY***, BOOKNULL and
 * DOCSELECTREPLACE are written first and substituted later, so the order of the Replace calls
 * matters. When NameMatching is set, the text is rewritten into a grouped name-count query
 * instead.
 */
using Dapper;
using FastMember;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
  public partial class SearchRepository : ISearchRepository
  {
    /// <summary>
    /// Generates the SQL query for the given searchfilter object.
    /// </summary>
    /// <param name="searchFilter">SearchFilter object that contains all the searching criteria.</param>
    /// <param name="nickname">Nickname out parameter to avoid lots of repeat code.</param>
    /// <param name="countSQL">CountSQL out parameter so we can cache the rows for a given search.</param>
    /// <param name="sql">SQL out parameter</param>
    /// <param name="beginSearch">the date time at which the search began</param>
    private void GetSearchSQLNew(SearchFilter searchFilter, out string nickname, out string countSQL, out string sql, out DateTime beginSearch)
    {
      // mainQuery collects the CTE and the result select, searchSQLs collects the DECLARE
      // statements placed ahead of it in the final batch, orderByMain receives the trailing ORDER
      // BY from the type helpers, and joinGroupsToDocs is appended right after the page INSERT.
      StringBuilder mainQuery = new StringBuilder();
      StringBuilder searchSQLs = new StringBuilder();
      StringBuilder orderByMain = new StringBuilder();
      StringBuilder joinGroupsToDocs = new StringBuilder();
      // The compressed full name goes to the name and marriage helpers and also feeds the LIKE
      // prefix in the Name group filter further down.
      string compressedName = DocumentName.CompressName(searchFilter.FullName);
      bool showLocationInSearch = GetSetting<bool>("ShowLocationInSearch");
      bool searchByDocumentBookType = GetSetting<bool>("SearchByDocumentBookType");
      bool searchWithOrWithoutComma = GetSetting<bool>("NameSearchWithOrWithoutComma");
      bool searchSubdivisionAsEquals = GetSetting<bool>("SearchSubdivisionAsEquals");
      bool documentNameFullText = GetSetting<bool>("SearchDocumentNameFullText");
      // Both flags read the same setting. showIndexGroups only controls the constant [Group]
      // column, while returnIndexGroups is narrowed below to Name and LDS searches. Both are
      // passed to every wrap helper.
      var showIndexGroups = GetSetting<bool>("ShowIndexGrouping");
      bool returnIndexGroups = GetSetting<bool>("ShowIndexGrouping");
      bool searchClerkFileNumberAlpha = GetSetting<bool>("SearchClerkFileNumberAlphaCharacters");
      bool parcelRemoveSpecialCharacters = GetSetting<bool>("ParcelSearchRemoveSpecialCharacters");
      bool caseNumberRemoveSpecialCharacters = GetSetting<bool>("CaseNumberSearchRemoveSpecialCharacters");
      string confidentialText = GetSetting<string>("DocumentFieldConfidentialText");

      // Index-group data is returned only for Name and LDS searches; any other type clears
      // returnIndexGroups but leaves showIndexGroups as configured.
      if (searchFilter.SearchType != SearchTypeEnum.Name && searchFilter.SearchType != SearchTypeEnum.LDS)
        returnIndexGroups = false;
      // A filter that opts out of index groups clears both flags, whatever the setting or search
      // type.
      if (searchFilter.ReturnIndexGroups == false)
      {
        returnIndexGroups = false;
        showIndexGroups = false;
      }

      // Quotes are doubled because these names are spliced into SQL string literals, so O'Brien
      // becomes O''Brien.
      string firstName = searchFilter.FirstName.Replace("'", "''");
      string lastName = searchFilter.LastName.Replace("'", "''");
      nickname = null;

      // The nickname lookup keys on the first name and falls back to the last name when the first
      // name is blank.
      string nameForNicknames = !string.IsNullOrWhiteSpace(firstName) ? firstName : lastName;
      if (searchFilter.WebPerformingSearch)
      {
        // The table variable @t gets names listed as nicknames of the input, names for which the
        // input is a nickname, and the input itself; UNION removes duplicates. The same text is
        // also handed back through the nickname out parameter.
        nickname = $" DECLARE @t TABLE(Name varchar(255))\r\n                INSERT INTO @t SELECT * FROM ((SELECT nickname FROM nickname WITH (NOLOCK) WHERE NAME = '{nameForNicknames}')\r\n                UNION (SELECT NAME FROM nickname WITH (NOLOCK) WHERE nickname = '{nameForNicknames}')\r\n                UNION (SELECT '{nameForNicknames}')) AS a";
        searchSQLs.AppendLine(nickname);
      }

      // INSERT INTO @DOCUMENT SELECT * is positional, so the columns declared here must match the
      // CTE's select list below in count and order, including the optional Location and dnid
      // columns.
      if (!searchFilter.NameMatching)
      {
        searchSQLs.AppendLine($" DECLARE @DOCUMENT TABLE (DocumentID bigint,SearchName varchar(max) ");
        // With the alpha clerk-file setting on, Book is an int, except for CaseNumber and ParcelID
        // searches, which always get varchar(100).
        if (searchClerkFileNumberAlpha && searchFilter.SearchType != SearchTypeEnum.CaseNumber && (searchFilter.SearchType != SearchTypeEnum.ParcelID))
          searchSQLs.AppendLine(" ,Book int ");
        else
          searchSQLs.AppendLine(" ,Book varchar(100) ");
        searchSQLs.AppendLine($" ,Page int,VAR3 varchar(100),VAR4 datetime ");
        // Location exists only when ShowLocation is set, matching the o.Location column the CTE
        // adds under the same condition.
        if (searchFilter.ShowLocation)
          searchSQLs.AppendLine($" ,Location varchar(255) ");
        searchSQLs.AppendLine($" ,Security int, rownumber bigint ");
        // The static SearchTalnofenTables flag with a Name search adds dnid, which keeps the
        // matched name row's id so the result select can pair each page row with that exact name.
        if (SearchFilter.SearchTalnofenTables && searchFilter.SearchType == SearchTypeEnum.Name)
          searchSQLs.AppendLine(" ,dnid bigint");
        searchSQLs.AppendLine($");");

        // This CTE is closed later by the ") INSERT INTO @DOCUMENT" line, after every WHERE
        // condition has been appended.
        mainQuery.AppendLine(" with cte as (SELECT ");

        // Parcel and case searches join legal rows, which can repeat a document, so DISTINCT
        // collapses duplicates before numbering.
        if (searchFilter.SearchType == SearchTypeEnum.ParcelID || searchFilter.SearchType == SearchTypeEnum.CaseNumber)
          mainQuery.AppendLine(" DISTINCT ");

        // BOOKNULL, PAGENULL, VAR3NULL and VAR4NULL remain tokens until the page INSERT is written
        // and are then replaced with NULL. Anything that rewrites them has to run before that
        // point.
        mainQuery.AppendLine($"d.Id,NULL as searchname,BOOKNULL as book,PAGENULL as page,VAR3NULL as var3,VAR4NULL as var4 ");
        if (searchFilter.ShowLocation)
          mainQuery.AppendLine($" ,o.Location ");
        mainQuery.AppendLine($" ,Security ");
        // Both branches end as ROW_NUMBER() OVER (ORDER BY d.id). With the alpha setting the token
        // itself becomes that whole expression; otherwise the token sits inside ROW_NUMBER and
        // becomes d.id.
        if (searchClerkFileNumberAlpha)
          mainQuery.AppendLine($" ,***ORDERBY*** as rownumber "); else
          mainQuery.AppendLine($" ,ROW_NUMBER() OVER ( ORDER BY ***ORDERBY***) as rownumber ");
        if (SearchFilter.SearchTalnofenTables && searchFilter.SearchType == SearchTypeEnum.Name)
          mainQuery.AppendLine(" ,thetable.id as dnid ");
        mainQuery.AppendLine(" FROM  Document d WITH (NOLOCK) ");
        if (SearchFilter.SearchTalnofenTables && searchFilter.SearchType == SearchTypeEnum.Name)
          mainQuery.AppendLine(" join DocumentName thetable with(nolock) on thetable.documentid = d.id ");
        mainQuery.AppendLine(" INNER JOIN DocumentType dt WITH (NOLOCK) ON dt.Id = d.DocumentTypeId");

        // Document-type searches left join direct names (nametype 0) as thetable and reverse names
        // (nametype 1) as thetable2, so documents without names still qualify.
        if (((searchFilter.SearchType == SearchTypeEnum.DocSearch || searchFilter.SearchType == SearchTypeEnum.DynamicDocType) || searchFilter.SearchType == SearchTypeEnum.DynamicDocLegal))
        {
          mainQuery.AppendLine($" left join documentname thetable with(nolock) on thetable.documentid = d.id and thetable.nametype = 0");
          mainQuery.AppendLine($" left join documentname thetable2 with(nolock) on thetable2.documentid = d.id and thetable2.nametype = 1");
        }

        // When special characters are removed, CROSS APPLY yields one row per distinct non-empty
        // ParcelID or CaseNumber of each document. It is aliased thetable so the type helper can
        // filter it like the plain join.
        if (searchFilter.SearchType == SearchTypeEnum.ParcelID && parcelRemoveSpecialCharacters)
          mainQuery.AppendLine($" CROSS APPLY(SELECT DISTINCT ParcelID [ParcelID], Confidential FROM DocumentLegal dl WITH (NOLOCK) WHERE dl.DocumentId = d.Id AND ISNULL(dl.ParcelID, '') <> '' ) thetable ");
        else if (searchFilter.SearchType == SearchTypeEnum.CaseNumber && caseNumberRemoveSpecialCharacters)
          mainQuery.AppendLine($" CROSS APPLY(SELECT DISTINCT CaseNumber [CaseNumber], Confidential FROM DocumentLegal dl WITH (NOLOCK) WHERE dl.DocumentId = d.Id AND ISNULL(dl.CaseNumber, '') <> '' ) thetable ");
        else if (searchFilter.SearchType == SearchTypeEnum.ParcelID || searchFilter.SearchType == SearchTypeEnum.CaseNumber)
          mainQuery.AppendLine($" INNER JOIN DocumentLegal thetable WITH (NOLOCK) ON thetable.documentid = d.id ");


        // The [ORDER] join supplies o.Location for the CTE column added under the same
        // ShowLocation check.
        if (searchFilter.ShowLocation)
          mainQuery.AppendLine($" LEFT JOIN [ORDER] o WITH (NOLOCK) ON o.Id = d.OrderId ");
      }
      else
      {
        // In name-matching mode this token is later replaced by three different SELECT heads, and
        // all three share the WHERE text appended below.
        mainQuery.AppendLine(" DOCSELECTREPLACE ");
      }


      // The town join is paired with the City condition added after the switch; both use the same
      // two checks.
      if (searchFilter.AllowTownFilter && !searchFilter.City.IsEmpty())
        mainQuery.AppendLine(" INNER JOIN DocumentLegal townfilter WITH (NOLOCK) ON townfilter.DocumentID = d.Id ");
      // Each branch below leaves a complete condition, so helpers and later filters can always
      // start with AND.
      mainQuery.AppendLine(" WHERE ");
      // Marriage searches keep only marriage document types. Other non-document searches keep the
      // listed categories or a null category. Document searches accept every type here.
      if (searchFilter.SearchType == SearchTypeEnum.WebMarriageSearch)
        mainQuery.AppendLine(" (dt.IsMarriageDoc = 1) ");
      else if (!((searchFilter.SearchType == SearchTypeEnum.DocSearch || searchFilter.SearchType == SearchTypeEnum.DynamicDocType) || searchFilter.SearchType == SearchTypeEnum.DynamicDocLegal))
        mainQuery.AppendLine(" (dt.Category is null OR dt.Category = 0 OR dt.Category = 4 OR dt.Category = 7 OR dt.Category = 8) ");
      else
        mainQuery.AppendLine(" 1=1 ");

      // This filter applies only when the web runs the search and unverified documents are hidden,
      // leaving status 'V' documents.
      if (searchFilter.WebPerformingSearch && searchFilter.HideUnVerifiedDocumentsFromsearch) //webonly
        mainQuery.AppendLine($" and d.[Status]='V' ");

      if (searchFilter.MobileHomesOnly)
        mainQuery.AppendLine($" and d.bitfield10=1 ");

      List<string> dynamicFields = new List<string>();
      // The accessor gives helpers access to filter properties by name, which the dynamic and
      // legal helpers receive.
      ObjectAccessor accessor = ObjectAccessor.Create(searchFilter);
      // Each case appends its own AND conditions to mainQuery, and most also write orderByMain. A
      // type with no case here, such as DynamicDocLegal, gets no type-specific condition.
      switch (searchFilter.SearchType)
      {
        case SearchTypeEnum.DynamicDocType:
          {
            DynamicDocTypeSearch(searchFilter, mainQuery, dynamicFields, accessor);
          }
          break;
        case SearchTypeEnum.DocSearch:
          {
            DocSearchSearch(searchFilter, mainQuery, dynamicFields, accessor);
          }
          break;
        case SearchTypeEnum.Name:
          {
            NameSearchSearch(searchFilter, mainQuery, orderByMain, compressedName, searchWithOrWithoutComma, documentNameFullText, searchClerkFileNumberAlpha, firstName, lastName, confidentialText, searchByDocumentBookType);
          }
          break;
        case SearchTypeEnum.WebMarriageSearch:
          {
            MarriageSearch(searchFilter, mainQuery, orderByMain, compressedName, searchClerkFileNumberAlpha, confidentialText);
          }
          break;
        case SearchTypeEnum.LDSearch:
          {
            AddNameSearch(searchFilter, mainQuery);
          }
          break;
        case SearchTypeEnum.LDS: //Legal Search
          {
            LegalSearch(searchFilter, mainQuery, orderByMain, searchClerkFileNumberAlpha, confidentialText);
          }
          break;
        case SearchTypeEnum.DocLegalSearch:
          {
            DocLegalSearchSearch(searchFilter, mainQuery, orderByMain, searchSubdivisionAsEquals, searchClerkFileNumberAlpha, accessor, confidentialText);
          }
          break;
        case SearchTypeEnum.CaseNumber:
          {
            CaseNumberSearch(searchFilter, mainQuery, orderByMain, searchClerkFileNumberAlpha, caseNumberRemoveSpecialCharacters, confidentialText);
          }
          break;
        case SearchTypeEnum.Abstract:
          {
            AbstractSearch(searchFilter, mainQuery, orderByMain, searchClerkFileNumberAlpha, confidentialText);
          }
          break;
        case SearchTypeEnum.ParcelID:
          {
            ParcelIDSearch(searchFilter, mainQuery, orderByMain, searchClerkFileNumberAlpha, parcelRemoveSpecialCharacters, confidentialText);
          }
          break;
        case SearchTypeEnum.MortgageAmount:
          {
            ConsiderationSearch(searchFilter, mainQuery, orderByMain, searchClerkFileNumberAlpha, confidentialText);
          }
          break;
        case SearchTypeEnum.DocumentType:
          {
            DocTypeSearchSearch(mainQuery, orderByMain, searchClerkFileNumberAlpha);
          }
          break;
        case SearchTypeEnum.DateRange:
          {
            DateRangeSearchSearch(searchFilter, mainQuery, orderByMain, searchClerkFileNumberAlpha);
          }
          break;
        case SearchTypeEnum.InstrumentNumber:
          {
            InstrumentSearch(searchFilter, mainQuery, orderByMain, searchByDocumentBookType, searchClerkFileNumberAlpha);
          }
          break;
        case SearchTypeEnum.InstrumentExact:
          {
            InstrumentExactSearch(searchFilter, mainQuery, searchByDocumentBookType);
          }
          break;
        case SearchTypeEnum.BookPage:
          {
            BookPageSearch(searchFilter, mainQuery, orderByMain, searchByDocumentBookType, searchClerkFileNumberAlpha);
          }
          break;
      } //end switch

      // This substitution must follow the switch so helpers still see the token; once it runs, no
      // ***ORDERBY*** remains in the text.
      if (searchClerkFileNumberAlpha)
        mainQuery.Replace("***ORDERBY***", "ROW_NUMBER() OVER (ORDER BY d.id)");
      else
        mainQuery.Replace("***ORDERBY***", "d.id");

      // The city is trimmed and its quotes doubled before it is compared on the joined legal row.
      if (searchFilter.AllowTownFilter && !searchFilter.City.IsEmpty())
        mainQuery.AppendLine($" AND townfilter.City = '{searchFilter.City.NullSafeTrim().Replace("'", "''")}'");
      // Security 5 marks a voided document, which is dropped unless the filter includes voided
      // documents.
      if (!searchFilter.IncludeVoidedDocuments)
        mainQuery.AppendLine(" AND d.[Security] <> 5 ");
      // Document-type searches skip the security, date, pending and excluded-type filters that
      // follow.
      if (!((searchFilter.SearchType == SearchTypeEnum.DocSearch || searchFilter.SearchType == SearchTypeEnum.DynamicDocType) || searchFilter.SearchType == SearchTypeEnum.DynamicDocLegal))
      {
        // Searching sealed names also admits security 3 and 4, but only for Name searches that
        // request the security filter.
        if (searchFilter.SearchSealedNames && searchFilter.SearchType == SearchTypeEnum.Name && searchFilter.ShouldAddSecurity)
          mainQuery.AppendLine(" AND (d.Security <= 1 OR d.Security in (3,4))");
        else if (searchFilter.ShouldAddSecurity)
          mainQuery.AppendLine(" AND d.Security <= 1 ");

        // One date column is chosen in the order CreateDate, marriage date (DateField5),
        // FilingDate, then RecordDate. Each range covers whole days from midnight of StartDate to
        // 23:59:59 of EndDate.
        if (searchFilter.ShouldAddDateRange)
        {
          if (searchFilter.SearchType == SearchTypeEnum.DocSearch)
            mainQuery.AppendLine($" AND (d.DateField1 BETWEEN '{searchFilter.StartDate.ToString("MM/dd/yyyy 00:00:00")}' AND '{searchFilter.EndDate.ToString("MM/dd/yyyy 23:59:59")}')");
          else if (searchFilter.UseCreateDate)
            mainQuery.AppendLine($" AND (d.CreateDate BETWEEN '{searchFilter.StartDate.ToString("MM/dd/yyyy 00:00:00")}' AND '{searchFilter.EndDate.ToString("MM/dd/yyyy 23:59:59")}')");
          else if (searchFilter.UseMarriageDate)
            mainQuery.AppendLine($" AND (d.DateField5 BETWEEN '{searchFilter.StartDate.ToString("MM/dd/yyyy 00:00:00")}' AND '{searchFilter.EndDate.ToString("MM/dd/yyyy 23:59:59")}')");
          else if (searchFilter.UseFilingDateForSearch)
            mainQuery.AppendLine($" AND (d.FilingDate BETWEEN '{searchFilter.StartDate.ToString("MM/dd/yyyy 00:00:00")}' AND '{searchFilter.EndDate.ToString("MM/dd/yyyy 23:59:59")}' and d.recorddate >'1/1/1753')");
          else
            mainQuery.AppendLine($" AND (d.RecordDate BETWEEN '{searchFilter.StartDate.ToString("MM/dd/yyyy 00:00:00")}' AND '{searchFilter.EndDate.ToString("MM/dd/yyyy 23:59:59")}')");
        }

        // Pending documents, with status 'P', are excluded unless the filter asks for them.
        if (!searchFilter.IncludePendingDocuments)
          mainQuery.AppendLine(@" AND d.[status] <> 'P' ");

        // FormatIdList parses each id as a number before it reaches the NOT IN list.
        if (!searchFilter.DocTypesToExclude.IsEmpty())
          mainQuery.AppendLine($" AND dt.ID Not IN({FormatIdList(searchFilter.DocTypesToExclude)}) ");
      }

      // The document-type id restriction sits outside the block above, so it also applies to
      // document-type searches.
      if (searchFilter.ShouldAddDocIds && searchFilter.DocTypeIds != null && searchFilter.DocTypeIds.Count > 0)
        mainQuery.AppendLine($" AND d.DocumentTypeId in ({string.Join(",", searchFilter.DocTypeIds)}) ");

      // A zero MaxResults is raised to 1, so the page end computed next is never zero.
      int maxresults = searchFilter.MaxResults;
      if (maxresults == 0)
        maxresults = 1;

      // With FetchPage 3 and MaxResults 50, the page runs from 150 - 49 = 101 to 150. With
      // MaxResults 0 and FetchPage 3, it runs from 1 to 3, because the start uses the raw value
      // and the end uses the adjusted one.
      long rowIndexBegin = (searchFilter.FetchPage * searchFilter.MaxResults) - (searchFilter.MaxResults - 1);
      long rowIndexEnd = searchFilter.FetchPage * maxresults;


      // A FetchPage of zero or less means the first page. For example, FetchPage 0 with MaxResults
      // 50 gives a start of -49 and an end of 50, which selects rows 1 to 50.
      if (!(searchFilter.FetchPage > 0))
        rowIndexEnd = maxresults;


      // This closes the CTE and stores only the requested page of numbered rows in @DOCUMENT.
      if (!searchFilter.NameMatching)
        mainQuery.AppendLine($" ) INSERT INTO @DOCUMENT SELECT * from cte where  ROWNumber BETWEEN {rowIndexBegin} AND {rowIndexEnd} ").AppendLine(joinGroupsToDocs.ToString()); ;

      // Any placeholder a helper left untouched becomes a literal NULL column.
      mainQuery.Replace("BOOKNULL", "NULL");
      mainQuery.Replace("PAGENULL", "NULL");
      mainQuery.Replace("VAR3NULL", "NULL");
      mainQuery.Replace("VAR4NULL", "NULL");

      // countSQL is captured before the declarations are prepended and before the result select is
      // added. In name-matching mode it still holds the DOCSELECTREPLACE token.
      countSQL = mainQuery.ToString();

      if (!searchFilter.NameMatching)
      {
        // dd is the @DOCUMENT page; its document id drives the join back to Document below.
        mainQuery.AppendLine(@" SELECT isnull(d.OrderId, 0) as OrderId, isnull(dd.documentid, 0) as DocumentId,	isnull(d.[PageCount], 0) as PageCount,isnull(d.NameCount, 0) as NameCount,");
        mainQuery.AppendLine($" isnull(d.Consideration1, 0.0) as Consideration1,isnull(d.Consideration2, 0.0) as Consideration2, ");

        if (showIndexGroups)
          mainQuery.AppendLine($" cast(1 as bit) as [Group], ");

        // ord comes from the LEFT OUTER JOIN added at the end of this select under the same
        // setting.
        if (showLocationInSearch)
          mainQuery.AppendLine($" ord.Location as Location, ");

        mainQuery.AppendLine($" dt.[Code] as DocumentType, dt.Description as DocumentTypeDesc, dt.Id as DocTypeId, ");

        // The confidential branch exists only for web searches with configured text. It is written
        // for alias dn and placed at the front of CASE expressions, so confidential names show
        // that text before any security masking.
        string confidentialNameCase = !string.IsNullOrWhiteSpace(confidentialText) && searchFilter.WebPerformingSearch ? $" when dn.Confidential = 1 then '{confidentialText.Replace("'", "''")}' " : "";

        // When SelectedNames is set and the static SearchTalnofenTables flag is on, the name comes
        // straight from the joined name row. Sealed, expunged and void documents show a label
        // instead.
        if (searchFilter.SelectedNames?.Count > 0 && SearchFilter.SearchTalnofenTables)
        {
          mainQuery.AppendLine($" (case when d.security in (3,4) then 'SEALED' when d.security = 2 then 'EXPUNGED' when d.security = 5 then 'VOID' else thetable.FullName end) as SearchName");
        }
        else if (((searchFilter.SearchType == SearchTypeEnum.Name) || (searchFilter.SearchType == SearchTypeEnum.DocSearch) || searchFilter.SearchType == SearchTypeEnum.WebMarriageSearch) && (!searchFilter.NameMatching))
        {
          // FOR XML PATH concatenates each distinct name with a '~~' prefix. STUFF removes just
          // the first character, so the value starts with one '~' and names are separated by '~~'.
          // REPLACE then turns the XML-escaped &amp; back into &.
          mainQuery.AppendLine($" (REPLACE(STUFF((SELECT '~~' + FullName AS [text()] FROM ");
          // The confidential case was written for alias dn, so it is rewritten to dn1 to match
          // this subquery.
          mainQuery.AppendLine($" (SELECT DISTINCT (case {confidentialNameCase.Replace("dn.", "dn1.")} when d.security in (3,4) then 'SEALED' when d.security = 2 then 'EXPUNGED' when d.security = 5 then 'VOID' else FullName end) as FullName FROM DocumentName dn1  with (nolock) ");
          mainQuery.AppendLine($" WHERE dn1.DocumentId = d.id AND ( ");
          if (searchFilter.SelectedNames?.Count > 0)
            mainQuery.AppendLine($" d.id in ({ string.Join(",", searchFilter.SelectedNames)}) ");
          else
            mainQuery.AppendLine(BuildNameSearchLikeClause(searchFilter, compressedName, firstName, lastName, "dn1", confidentialText, documentNameFullText, searchWithOrWithoutComma));
          // Names with DeletedAfterVerify set are left out of the concatenated SearchName.
          mainQuery.AppendLine($" AND DeletedAfterVerify = 0)) x FOR XML PATH ('')),1,1,''),'&amp;','&')) as SearchName");
        }
        else
        {
          // For other search types, SearchName is NULL.
          mainQuery.AppendLine("NULL as SearchName");
        }
        // groupFilter is an IN subquery that limits name and legal columns to the groups holding a
        // matching row. It stays empty for types other than Name and LDS.
        string groupFilter = "";

        if (searchFilter.SearchType == SearchTypeEnum.Name)
        {
          // A name also counts as matching when its compressed name starts with the compressed
          // search name.
          groupFilter = $" in (select isnull(dn1.groupnumber, 1) FROM DocumentName dn1 with (nolock) where dn1.DocumentId = d.id AND ({BuildNameSearchLikeClause(searchFilter, compressedName, firstName, lastName, "dn1", confidentialText, documentNameFullText, searchWithOrWithoutComma)} OR dn1.compressedName LIKE ('{compressedName}%')) AND dn1.DeletedAfterVerify = 0) ";
        }
        else if (searchFilter.SearchType == SearchTypeEnum.LDS)
        {
          groupFilter = $" in (select isnull(dl1.groupnumber, 1) FROM documentlegal dl1 with (nolock) where dl1.DocumentId = d.id {BuildLegalSearch(searchFilter, "dl1")}) ";
        }


        // RecordDate, MarriageDate and FilingDate use ISNULL, so a missing date becomes the
        // empty-string default instead of NULL.
        mainQuery.AppendLine($" ,ISNULL(d.RecordDate,'') as RecordDate,ISNULL(d.DateField5,'') as MarriageDate,ISNULL(d.FilingDate,'') as FilingDate,d.BookNumber as Book, d.Security,");
        mainQuery.AppendLine($" d.BookNumber as Book, d.Security,d.PageNumber as Page,d.booktype,d.[Status],d.ClerkFileNumber,d.AcknowledgementDate,");
        // Document-type searches expose the generic fields: 80 text, 20 date, 10 bit, 10 command
        // and 20 numeric. Each field ends in a comma because more columns follow.
        if ((searchFilter.SearchType == SearchTypeEnum.DocSearch || searchFilter.SearchType == SearchTypeEnum.DynamicDocType) || searchFilter.SearchType == SearchTypeEnum.DynamicDocLegal)
        {
          foreach (int num in Enumerable.Range(1, 80))
            mainQuery.AppendLine($"d.TextField{num},");

          foreach (int num in Enumerable.Range(1, 20))
            mainQuery.AppendLine($"d.DateField{num},");

          foreach (int num in Enumerable.Range(1, 10))
            mainQuery.AppendLine($"d.BitField{num},");

          foreach (int num in Enumerable.Range(1, 10))
            mainQuery.AppendLine($"d.CommandField{num},");

          foreach (int num in Enumerable.Range(1, 20))
            mainQuery.AppendLine($"d.NumericField{num},");
        }

        // Direct names use nametype 0 and reverse names use nametype 1. Both receive the group
        // flags, the group filter and the confidential case.
        SearchResultWrapName(mainQuery, "DirectName", 0, returnIndexGroups, showIndexGroups, groupFilter, searchFilter.IncludeDeletedNames, searchFilter.NameMatching, confidentialNameCase, false);
        SearchResultWrapName(mainQuery, "ReverseName", 1, returnIndexGroups, showIndexGroups, groupFilter, searchFilter.IncludeDeletedNames, searchFilter.NameMatching, confidentialNameCase, true);
        // When comments have their own column, the Legal column is limited to legal rows whose
        // subid is '1'.
        SearchResultWrapLegal(mainQuery, searchFilter, "Legal", returnIndexGroups, showIndexGroups, groupFilter, confidentialText, "DocLegal", true, searchFilter.ShowLegalCommentinSeparateColumn ? " AND dl1.subid = '1' " : "");
        SearchResultWrapLegal(mainQuery, searchFilter, "PlainLegal", returnIndexGroups, showIndexGroups, groupFilter, confidentialText, " ISNULL(Legal,'') ", true);

        string[] columns =  { "CaseNumber", "ParcelID", "Lot", "Block", "Unit", "Subdivision", "LandLot", "PropertySection", "SUBID", "City", "Section", "Township", "Range", "Comment", "Building" };
        // Each listed legal field is wrapped with a null expression argument, so it differs from
        // Legal and PlainLegal only in its name.
        foreach (var col in columns)
          SearchResultWrapLegal(mainQuery, searchFilter, col, returnIndexGroups, showIndexGroups, groupFilter, confidentialText, null, true);

        // The first matching WHEN wins, so full halves (N, S, E, W) are tried before quarters and
        // quarters before single cells. For example, setting only the four NE-quarter flags gives
        // 'NE', and setting only SWSE gives 'SW SE'.
        SearchResultWrapLegal(mainQuery, searchFilter, "Quarter", returnIndexGroups, showIndexGroups, groupFilter, confidentialText, @"CASE
                        WHEN NENE = 1 AND NWNE = 1 AND SENE = 1 AND SWNE = 1 AND NENW = 1 AND NWNW = 1 AND SENW = 1 AND SWNW = 1 THEN 'N'
						WHEN NESE = 1 AND NWSE = 1 AND SESE = 1 AND SWSE = 1 AND NESW = 1 AND NWSW = 1 AND SESW = 1 AND SWSW = 1 THEN 'S'
						WHEN NENE = 1 AND NWNE = 1 AND SENE = 1 AND SWNE = 1 AND NESE = 1 AND NWSE = 1 AND SESE = 1 AND SWSE = 1 THEN 'E'
						WHEN NENW = 1 AND NWNW = 1 AND SENW = 1 AND SWNW = 1 AND NESW = 1 AND NWSW = 1 AND SESW = 1 AND SWSW = 1 THEN 'W'
						WHEN NENE = 1 AND NWNE = 1 AND SENE = 1 AND SWNE = 1 THEN 'NE'
						WHEN NENW = 1 AND NWNW = 1 AND SENW = 1 AND SWNW = 1 THEN 'NW'
						WHEN NESE = 1 AND NWSE = 1 AND SESE = 1 AND SWSE = 1 THEN 'SE'
						WHEN NESW = 1 AND NWSW = 1 AND SESW = 1 AND SWSW = 1 THEN 'SW'
						WHEN NENE = 1 THEN 'NE NE'
						WHEN NWNE = 1 THEN 'NW NE'
						WHEN SENE = 1 THEN 'SE NE'
						WHEN SWNE = 1 THEN 'SW NE'
						WHEN NENW = 1 THEN 'NE NW'
						WHEN NWNW = 1 THEN 'NW NW'
						WHEN SENW = 1 THEN 'SE NW'
						WHEN SWNW = 1 THEN 'SW NW'
						WHEN NESE = 1 THEN 'NE SE'
						WHEN NWSE = 1 THEN 'NW SE'
						WHEN SESE = 1 THEN 'SE SE'
						WHEN SWSE = 1 THEN 'SW SE'
						WHEN NESW = 1 THEN 'NE SW'
						WHEN NWSW = 1 THEN 'NW SW'
						WHEN SESW = 1 THEN 'SE SW'
						WHEN SWSW = 1 THEN 'SW SW'
						ELSE '' END", true);

        if (searchFilter.ShowLocation)
          mainQuery.AppendLine($",dd.Location");

        // The image count column requires both the setting and a web-run search.
        if (GetSetting<bool>("WebSearchImageCountColumn") && searchFilter.WebPerformingSearch)
          mainQuery.AppendLine(",d.pagecount as ImageCount");

        // The raw Confidential flag is returned only where the confidential case above also
        // applies.
        if (searchFilter.WebPerformingSearch && !string.IsNullOrWhiteSpace(confidentialText))
          mainQuery.AppendLine(",d.Confidential ");

        if (GetSetting<bool>("ShowDocLinksInSummaryViewLegalDescription"))
          SearchResultWrapReference(mainQuery, searchFilter, "SearchDocLink", returnIndexGroups, showIndexGroups, groupFilter, confidentialText, "displaytext", true);

        if (GetSetting<bool>("ShowDocLinksInSearchSummary"))
          SearchResultWrapReference(mainQuery, searchFilter, "ShowDocLinksInSearchSummary", returnIndexGroups, showIndexGroups, groupFilter, confidentialText, "displaytext", true);

        // This is the last column and carries no trailing comma; every column appended before it
        // ends with one.
        mainQuery.AppendLine($", " + (searchFilter.UseFilingDateForSearch ? "CONVERT(BIT,1)" : "CONVERT(BIT,0)") + " as UseFilingDateForSearch FROM Document d   with (nolock) ");
        // The name join is repeated and paired on dd.dnid, so each result row uses the name row
        // stored for that page entry.
        if (SearchFilter.SearchTalnofenTables && searchFilter.SearchType == SearchTypeEnum.Name)
          mainQuery.AppendLine(" join DocumentName thetable with(nolock) on thetable.documentid = d.id ");
        // Joining @DOCUMENT limits the result to the page chosen by the CTE.
        mainQuery.AppendLine(" JOIN @DOCUMENT dd ON dd.DocumentID = d.Id ");
        if (SearchFilter.SearchTalnofenTables && searchFilter.SearchType == SearchTypeEnum.Name)
          mainQuery.AppendLine($" and dd.dnid = thetable.id ");

        mainQuery.AppendLine($" JOIN DocumentType dt  with (nolock)  ON d.DocumentTypeId=dt.Id ");

        if (showLocationInSearch)
          mainQuery.AppendLine($" LEFT OUTER JOIN[order] ord ON d.OrderId = ord.id ");
      }

      // orderByMain is empty unless the type helper wrote an ORDER BY.
      if (!searchFilter.NameMatching)
        mainQuery.Append(Environment.NewLine + orderByMain.ToString());

      // The same WHERE text is copied under three heads: a statement that counts matching name
      // rows into @c, a correlated subquery listing document ids per name, and the grouped name
      // select.
      if (searchFilter.NameMatching)
      {
        string nameCountSql = mainQuery.ToString().Replace("DOCSELECTREPLACE", @"declare @c int select @c = count(1)  FROM DocumentName thetable WITH (NOLOCK) JOIN Document d WITH (NOLOCK) ON thetable.DocumentId = d.Id JOIN DocumentType dt WITH (NOLOCK) ON dt.Id = d.DocumentTypeId");
        // The id subquery repeats the full filter and keeps rows whose fullname equals the outer
        // group's name, concatenating their document ids with '|||'.
        string documentIdsSql = mainQuery.ToString().Replace("DOCSELECTREPLACE", @" stuff((select '|||' + cast(documentid as varchar(100)) from (select fullname, documentid " +
                                                                     @" FROM DocumentName thetable WITH (NOLOCK) JOIN Document d WITH (NOLOCK) ON thetable.DocumentId = d.Id JOIN DocumentType dt WITH (NOLOCK) ON dt.Id = d.DocumentTypeId ") +
                                                                    " ) as cc where cc.fullname = thetable.fullname ";
        // value('.') reads the concatenation back as plain text, and STUFF strips the leading
        // '|||'.
        documentIdsSql += " for xml path(''), type).value('.', 'varchar(max)'), 1, 3, '') as Ids";
        // With MaxResultsPlusOne at 101, this returns up to 100 names and sets IsOver when the
        // total count @c is at least 101.
        string nameMatchSql = mainQuery.ToString().Replace("DOCSELECTREPLACE", $@"select TOP {searchFilter.MaxResultsPlusOne - 1} FullName, @c as [Over], 0 as [Count], cast((case when @c >= 
                        {searchFilter.MaxResultsPlusOne} then 1 else 0 end) as bit) as IsOver, {documentIdsSql} {" FROM DocumentName thetable WITH (NOLOCK) JOIN Document d WITH (NOLOCK) ON thetable.DocumentId = d.Id JOIN DocumentType dt WITH (NOLOCK) ON dt.Id = d.DocumentTypeId"}");
        nameMatchSql += " GROUP BY FullName ORDER BY thetable.FullName ";
        mainQuery = new StringBuilder(nameCountSql + nameMatchSql);
      }

      // The nickname table and the @DOCUMENT declaration go ahead of the query so both exist
      // before it runs.
      sql = searchSQLs.ToString() + mainQuery.ToString();

      // Only table names bordered by spaces (or DocumentReference followed by a dot) are renamed,
      // ignoring case. For example, "FROM  Document d" is renamed, while [ORDER] and aliases are
      // left alone.
      if (SearchFilter.SearchTalnofenTables)
        sql = sql.Replace(" Document ", " DocumentGA ", StringComparison.CurrentCultureIgnoreCase)
            .Replace(" DocumentName ", " DocumentNameGA ", StringComparison.CurrentCultureIgnoreCase)
            .Replace(" DocumentLegal ", " DocumentLegalGA ", StringComparison.CurrentCultureIgnoreCase)
            .Replace(" DocumentReference ", " DocumentReferenceGA ", StringComparison.CurrentCultureIgnoreCase)
            .Replace(" DocumentReference.", " DocumentReferenceGA.", StringComparison.CurrentCultureIgnoreCase);
      // beginSearch is taken from local time after the text is fully built.
      beginSearch = DateTime.Now;
    }

    /// <summary>
    /// Splits on commas, drops empty or blank entries, trims each one and parses it as a long, so
    /// "7, 12,,30" becomes "7,12,30". Text that is not a number makes long.Parse throw.
    /// </summary>
    private static string FormatIdList(string ids)
    {
      return string.Join(",", ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                 .Where(s => !string.IsNullOrWhiteSpace(s))
                                 .Select(s => long.Parse(s.Trim())));
    }
  }
}
