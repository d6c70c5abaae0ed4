/*
 * Builds pieces of a SQL Server WHERE clause for document searches by appending text to
 * StringBuilders that the caller owns and later runs. The name path wraps a name condition from
 * BuildNameSearchLikeClause in either a correlated EXISTS over DocumentName or a plain bracketed
 * group, then adds security, book and ordering conditions. The two doc-search paths turn
 * free-text, name and description filters into CONTAINS predicates over the aliases thetable,
 * thetable2 and d, which the surrounding query must define. User text goes in as literals with
 * apostrophes doubled, not as parameters, and some conditions also expect a table variable @t to
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Dapper;
using FastMember;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Newtonsoft.Json;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public partial class SearchRepository : ISearchRepository
    {
        #region NameSearch
        /// <summary>
        /// Appends one bracketed name condition to SQL and, when NameMatching is off, an ORDER BY
        /// to OrderByMain. Ordering goes to its own builder so the caller can place it after the
        /// rest of the query.
        /// </summary>
        private void NameSearchSearch(SearchFilter searchFilter, StringBuilder SQL,
            StringBuilder OrderByMain, string compressedName, bool searchWithOrWithoutComma,
            bool documentNameFullText, bool searchClerkFileNumberAlpha, string firstName, string lastName, string confidentialText,
            bool searchByDocumentBookType)
        {
            // With both flags off, the name test is a correlated EXISTS on DocumentName, aliased
            // thetable and joined on documentid. Otherwise only "(" is opened, so the caller's
            // query must already expose a thetable alias. SearchTalnofenTables is read from the
            // type, not from this filter instance.
            if (!searchFilter.NameMatching && !SearchFilter.SearchTalnofenTables)
                SQL.AppendLine(" AND exists(select * from DocumentName thetable with(nolock) where thetable.documentid = d.id AND ");
            else
                SQL.AppendLine(" AND ( ");

            // A null SelectedNames makes the ?. comparison false, so the LIKE clause is used. Ids
            // are joined unquoted and names are quoted with apostrophes doubled. For example, ids
            // 12 and 15 with the name O'Neil give "d.id in (12,15) and thetable.fullname in
            // ('O''Neil')".
            if (searchFilter.SelectedNames?.Count > 0)
                SQL.AppendLine(" d.id in (" + string.Join(",", searchFilter.SelectedNames) +
                               ") and thetable.fullname in (" + string.Join(",", searchFilter.SelectedNamesNames.Select(x => "'" + x.Replace("'", "''") + "'")) + ") ");
            else
                SQL.AppendLine(BuildNameSearchLikeClause(searchFilter, compressedName, firstName, lastName, "thetable",
                    confidentialText: confidentialText, fullText: documentNameFullText, searchWithOrWithoutComma: searchWithOrWithoutComma));

            // Whatever AddNameSearch appends lands before the closing bracket, so it is ANDed
            // inside the same group or EXISTS as the name match.
            AddNameSearch(searchFilter, SQL);
            // The column is unqualified, so it resolves inside the EXISTS subquery when one was
            // opened. Names deleted after verification are dropped unless the filter asks for
            // them.
            if (!searchFilter.IncludeDeletedNames)
                SQL.AppendLine(" AND DeletedAfterVerify = 0 ");
            SQL.AppendLine(" ) ");

            // Documents whose Security equals 6 are excluded unless WebViewHideNamesAndImages is
            // set. When it is set, those rows stay in the result.
            if (!searchFilter.WebViewHideNamesAndImages)
                SQL.AppendLine(" AND d.Security <> 6 ");

            // The book filter applies only to web searches with a positive BookType, and the
            // number is interpolated directly. The dt alias must be part of the caller's query.
            if (searchFilter.BookType > 0 && searchFilter.WebPerformingSearch)
                SQL.AppendLine(" AND dt.BookId = " + searchFilter.BookType);

            // Only when not name matching are the file-number condition and the ordering added.
            if (!searchFilter.NameMatching)
            {
                AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, true, true);

                // SearchName and dd.book are names the caller's select must provide.
                if (searchFilter.SortNameSearchByName)
                    OrderByMain.AppendLine("ORDER BY SearchName");
                else
                    OrderByMain.AppendLine("ORDER BY dd.book");
            }
        }
        #endregion

        #region DocSearch
        /// <summary>
        /// Collects predicates in the caller-supplied list search, so any entries already in it are
        /// ANDed together with the new ones. Those joined predicates are followed by the name,
        /// security and text-field conditions.
        /// </summary>
        private static void DocSearchSearch(SearchFilter searchFilter, StringBuilder SQL, List<string> search, ObjectAccessor searchaccess)
        {
            if (!string.IsNullOrWhiteSpace(searchFilter.DocSearch))
            {
                // Splits on spaces with empty entries dropped, doubles apostrophes and wraps each
                // word as "*word*". For example, "smith  o'hara" becomes "*smith*" AND
                // "*o''hara*", so every word must match.
                var containsTerms = string.Join(" AND ", searchFilter.DocSearch.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Select(x => "\"*" + x.Trim().Replace("'", "''") + "*\""));
                // The same term set is tried on the name alias, on the description alias
                // thetable2, and on every full-text indexed column of d. A match in any one of the
                // three is enough.
                search.Add("(contains(thetable.fullname, '" + containsTerms + "') OR contains(thetable2.fullname, '" + containsTerms + "') OR contains(d.*, '" + containsTerms + "'))");
            }
            // The name-only filter is one quoted term against thetable.fullname and is not split
            // into words.
            if (!string.IsNullOrWhiteSpace(searchFilter.DocSearchName))
                search.Add("(contains(thetable.fullname, '\"*" + searchFilter.DocSearchName.Replace("'", "''") + "*\"'))");
            if (!string.IsNullOrWhiteSpace(searchFilter.DocSearchDescription))
                search.Add("(contains(thetable2.fullname, '\"*" + searchFilter.DocSearchDescription.Replace("'", "''") + "*\"'))");


            // When the list is empty, no AND is written and the join below yields an empty line,
            // so the clause is unchanged.
            if (search.Count > 0)
                SQL.AppendLine(" AND ");
            SQL.AppendLine(string.Join(" AND ", search));

            // Added after the content predicates, so its conditions are ANDed at the outer level.
            AddNameSearch(searchFilter, SQL);
            if (!searchFilter.WebViewHideNamesAndImages)
                SQL.AppendLine(" AND d.Security <> 6 ");
            // searchaccess is an ObjectAccessor built by the caller. The text-field conditions it
            // drives are added whatever the other filters were.
            AddTextFields1To6(SQL, searchaccess);
        }
        #endregion 

        #region DynamicDocTypeSearch
        /// <summary>
        /// Starts with the same free-text, name and description predicates as DocSearchSearch. It
        /// then adds per-field conditions read by name from IndexField instead of the Security
        /// condition.
        /// </summary>
        private static void DynamicDocTypeSearch(SearchFilter searchFilter, StringBuilder SQL,
            List<string> search, ObjectAccessor searchaccess)
        {

            if (!string.IsNullOrWhiteSpace(searchFilter.DocSearch))
            {
                var containsTerms = string.Join(" AND ", searchFilter.DocSearch.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Select(x => "\"*" +
                    x.Trim().Replace("'", "''") + "*\""));
                search.Add("(contains(thetable.fullname, '" + containsTerms + "') OR contains(thetable2.fullname, '" + containsTerms +
                           "') OR contains(d.*, '" + containsTerms + "'))");
            }
            if (!string.IsNullOrWhiteSpace(searchFilter.DocSearchName))
                search.Add("(contains(thetable.fullname, '\"*" + searchFilter.DocSearchName.Replace("'", "''") + "*\"'))");
            if (!string.IsNullOrWhiteSpace(searchFilter.DocSearchDescription))
                search.Add("(contains(thetable2.fullname, '\"*" + searchFilter.DocSearchDescription.Replace("'", "''") + "*\"'))");

            if (search.Count > 0)
                SQL.AppendLine(" AND ");
            SQL.AppendLine(string.Join(" AND ", search));


            AddNameSearch(searchFilter, SQL);

            // With a null IndexField only the content predicates and the text fields 1 to 6 are
            // applied.
            if (searchFilter.IndexField != null)
            {
                // FastMember's ObjectAccessor reads properties by string name, so every name built
                // below, such as TextField42 or TextField42s, must exist on the IndexField type.
                // The (string) casts also require those members to hold strings or null.
                var searchFilterIndexfieldAccessor = ObjectAccessor.Create(searchFilter.IndexField);
                // A DocumentTypeID of zero or less means no document-type restriction.
                if (searchFilter.IndexField.DocumentTypeID > 0)
                    SQL.AppendLine($" AND dt.id={searchFilter.IndexField.DocumentTypeID} ");
                // MultiText1 maps to thetable.fullname and MultiText2 to thetable2.fullname. The
                // matching option is read from the same name with an s suffix, such as
                // MultiText1s.
                foreach (var x in Enumerable.Range(1, 2))
                {
                    var multitextfieldname = "MultiText" + x;
                    string multitextvalue = (string)searchFilterIndexfieldAccessor[multitextfieldname];
                    var multitextOption = "MultiText" + x + "s";
                    var multitextOptionvalue = (string)searchFilterIndexfieldAccessor[multitextOption];
                    // A blank value skips the field whatever its option says.
                    if (!string.IsNullOrWhiteSpace(multitextvalue))
                    {
                        // Options are compared upper-cased, so "contains" and "Contains" act
                        // alike. For example, MultiText2 = "Lot 4" with MultiText2s = "contains"
                        // yields " AND thetable2.fullname like '%Lot 4%'".
                        switch (multitextOptionvalue?.ToUpper())
                        {
                            // Equality with the apostrophe-doubled value.
                            case "EXACT":
                                SQL.AppendLine(
                                    " AND thetable" + (x == 1 ? "" : "2") + ".fullname = '" +
                                    multitextvalue.Replace("'", "''") +
                                    "'");
                                break;

                            // Wildcards on both sides give a substring match.
                            case "CONTAINS":
                                SQL.AppendLine(
                                    " AND thetable" + (x == 1 ? "" : "2") + ".fullname like '%" +
                                    multitextvalue.Replace("'", "''") +
                                    "%'");
                                break;

                            // A leading wildcard only gives a suffix match.
                            case "ENDS WITH":
                                SQL.AppendLine(
                                    " AND thetable" + (x == 1 ? "" : "2") + ".fullname like '%" +
                                    multitextvalue.Replace("'", "''") +
                                    "'");
                                break;

                            // Any other option, including null or an unrecognised word, falls here
                            // and becomes a begins-with match.
                            default:
                                SQL.AppendLine(
                                    " AND thetable" + (x == 1 ? "" : "2") + ".fullname" + " like '" +
                                    multitextvalue.Replace("'", "''") + "%'");

                                break;
                        }
                    }
                }
                // Handles TextField1 through TextField80 as columns of d, with the same option
                // rules as the MultiText fields. For example, TextField12 = "Main St" with a null
                // TextField12s gives " AND d.TextField12 like 'Main St%'".
                foreach (var x in Enumerable.Range(1, 80))
                {
                    string Textfieldname = "TextField" + x;
                    string multitextvalue = (string)searchFilterIndexfieldAccessor[Textfieldname];
                    string textoption = "TextField" + x + "s";
                    string multitextOptionvalue = (string)searchFilterIndexfieldAccessor[textoption];
                    if (!string.IsNullOrWhiteSpace(multitextvalue))
                    {
                        switch (multitextOptionvalue?.ToUpper())
                        {
                            case "EXACT":
                                SQL.AppendLine(
                                    " AND d." + Textfieldname + " = '" +
                                    multitextvalue.Replace("'", "''") +
                                    "'");
                                break;

                            case "CONTAINS":
                                SQL.AppendLine(
                                    " AND d." + Textfieldname + " like '%" +
                                    multitextvalue.Replace("'", "''") +
                                    "%'");
                                break;

                            case "ENDS WITH":
                                SQL.AppendLine(
                                    " AND d." + Textfieldname + " like '%" +
                                    multitextvalue.Replace("'", "''") +
                                    "'");
                                break;

                            default:
                                SQL.AppendLine(
                                    " AND d." + Textfieldname + " like '" +
                                    multitextvalue.Replace("'", "''") + "%'");

                                break;
                        }
                    }
                }

                // Dates are written with the time part as the literal text 00:00:00. In a culture
                // whose separators are / and :, any time of day becomes midnight in the SQL text.
                AddSearchFilterField<DateTime>(SQL, searchFilterIndexfieldAccessor, 20, "DateField", d => d.ToString("MM/dd/yyyy 00:00:00"), true);
                // Booleans are written as the bit literals 1 and 0. The count and final flag
                // passed here differ from the date and numeric calls.
                AddSearchFilterField<bool>(SQL, searchFilterIndexfieldAccessor, 10, "BitField", d => d ? "1" : "0", false);
                AddSearchFilterField<bool>(SQL, searchFilterIndexfieldAccessor, 10, "CommandField", d => d ? "1" : "0", false);
                AddSearchFilterField<int>(SQL, searchFilterIndexfieldAccessor, 20, "NumericField", d => d.ToString(), true);

            }

            // Runs even when IndexField is null, so these conditions always apply.
            AddTextFields1To6(SQL, searchaccess);
        }
        #endregion

        #region NameLikeRelatedMethods
        /// <summary>
        /// Returns one bracketed condition with every {0} replaced by tablename. It works in one of
        /// three modes: Soundex; full-text CONTAINS, used only when fullText is true and the like
        /// type is Wildcard; or LIKE with optional wildcards. The confidential exclusion may be
        /// ANDed after the bracket.
        /// </summary>
        private string BuildNameSearchLikeClause(SearchFilter searchFilter, string compressedName, string firstName,
        string lastName, string tablename, string confidentialText = null, bool fullText = false, bool searchWithOrWithoutComma = false)
        {
            // This changes the caller's filter, not a copy. After the call a Beginning search
            // stays set to Wildcard for any later use of the same filter.
            if (((SearchFilterItem)searchFilter).SearchType == SearchTypeEnum.Beginning) searchFilter.SearchLikeType = SearchLikeTypeEnum.Wildcard;

            // These three values are apostrophe-doubled once here, so the code below embeds them
            // as is. The FullName variants come straight from the filter and are escaped at each
            // use instead.
            compressedName = compressedName?.Replace("'", "''");
            firstName = firstName?.Replace("'", "''");
            lastName = lastName?.Replace("'", "''");

            var sbPartial = new StringBuilder();
            // Only Wildcard adds a leading %, while Wildcard and WildcardPost both add a trailing
            // %. For example, "SMITH" becomes '%SMITH%' under Wildcard and 'SMITH%' under
            // WildcardPost. Under any other type it is the bare 'SMITH', which makes LIKE an exact
            // match.
            var prewildcard = searchFilter.SearchLikeType == SearchLikeTypeEnum.Wildcard ? "%" : string.Empty;
            var postwildcard = searchFilter.SearchLikeType == SearchLikeTypeEnum.Wildcard ||
                               searchFilter.SearchLikeType == SearchLikeTypeEnum.WildcardPost ? "%" : string.Empty;
            // In Soundex mode, names match on the stored last-name soundex plus an optional exact
            // first name. The full-name columns are not consulted.
            if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Soundex)
            {
                sbPartial.AppendLine(" ({0}.lastnamesoundex = '" + DocumentName.SoundEx(lastName) + "' ");
                // Each else below binds to the nearest open if. The first pairs with the ampersand
                // test and the second with this blank check, so a blank first name only closes the
                // bracket.
                if (!string.IsNullOrWhiteSpace(firstName))
                    if (UseSearchWithAndOrAmpersand(searchFilter, x => firstName))
                    {
                        // @t must be a table variable declared by the batch that runs this SQL.
                        // Each branch ends with ")" to close the bracket opened at 221.
                        if (searchFilter.IncludeNicknames)
                            sbPartial.AppendLine(" and {0}.FirstName in (SELECT * FROM @t))");
                        else
                        {
                            // When the ampersand check passes, the first name is tried both as
                            // typed and with & spelled AND. For example, "A & B" also matches 'A
                            // AND B'.
                            sbPartial.AppendLine(" and ({0}.FirstName = '" + firstName + "' ");
                            sbPartial.AppendLine(" or {0}.FirstName = '" + firstName.Replace("&", "AND") + "')) ");
                        }
                    }
                    else
                    {
                        if (searchFilter.IncludeNicknames)
                            sbPartial.AppendLine(" and {0}.FirstName in (SELECT * FROM @t))");
                        else
                            sbPartial.AppendLine(" and {0}.FirstName = '" + firstName + "') ");
                    }
                else
                    sbPartial.AppendLine(")");
            }
            else
            {
                // Full-text mode returns at 347, so only the LIKE and Soundex modes reach the
                // final replace at 470.
                if (fullText && searchFilter.SearchLikeType == SearchLikeTypeEnum.Wildcard)
                {
                    if (UseSearchWithAndOrAmpersand(searchFilter, x => x.FullName))
                    {
                        // Every term is put in double quotes as a CONTAINS phrase. The FullName
                        // variants below also double any embedded double quote, as phrase syntax
                        // requires, on top of doubling apostrophes.
                        sbPartial.AppendLine($"	(CONTAINS({{0}}.CompressedName, '\"{compressedName}\"') ");
                        // FullName as typed is tested against CompressedName as well as against
                        // FullName.
                        sbPartial.AppendLine($"	OR CONTAINS({{0}}.CompressedName, '\"{searchFilter.FullName.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        //Search With
                        sbPartial.AppendLine($" OR CONTAINS({{0}}.FullName, '\"{searchFilter.FullName.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        // Each precomputed formatting variant of the name on the filter is tried
                        // against FullName. A match on any one of them satisfies the group.
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormat.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormatDashes.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormatDashesLessSpace.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormatSpaces.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameNoSpaces.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        //AndSearchWith
                        sbPartial.AppendLine($"	OR CONTAINS({{0}}.CompressedName, '\"{compressedName.Replace("&", "AND")}\"') ");
                        // From here the same alternatives repeat with & spelled AND. For example,
                        // SMITH & JONES is also searched as SMITH AND JONES.
                        sbPartial.AppendLine($"	OR CONTAINS({{0}}.CompressedName, '\"{searchFilter.FullName.Replace("'", "''").Replace("&", "AND").Replace("\"", "\"\"")}\"') ");
                        //Search With
                        sbPartial.AppendLine($" OR CONTAINS({{0}}.FullName, '\"{searchFilter.FullName.Replace("'", "''").Replace("&", "AND").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormat.Replace("'", "''").Replace("&", "AND").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormatDashes.Replace("'", "''").Replace("&", "AND").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormatDashesLessSpace.Replace("'", "''").Replace("&", "AND").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormatSpaces.Replace("'", "''").Replace("&", "AND").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameNoSpaces.Replace("'", "''").Replace("&", "AND").Replace("\"", "\"\"")}\"') ");

                        // Web searches, unless told to exclude them, also match the separate first
                        // and last name columns. These are ORed into the same group as the
                        // full-name alternatives.
                        if (searchFilter.WebPerformingSearch && !searchFilter.WebNameSearchExcludeFirstLastName)
                        {
                            // With a first name, both first and last must match. Without one, the
                            // lone last-name value may match either column: lastName SMITH matches
                            // FirstName SMITH or LastName SMITH.
                            if (!string.IsNullOrWhiteSpace(firstName))
                            {

                                sbPartial.AppendLine($" or ((CONTAINS({{0}}.FirstName, '\"{firstName}\"') ");
                                sbPartial.AppendLine($" or CONTAINS({{0}}.FirstName, '\"{firstName.Replace("&", "AND")}\"') ");
                                if (searchFilter.IncludeNicknames)
                                    sbPartial.AppendLine(" or {0}.FirstName in (SELECT * FROM @t) ");
                                // Closes the first-name alternatives so the following "and"
                                // applies to the whole group.
                                sbPartial.Append(")");
                                sbPartial.AppendLine($" and ( CONTAINS({{0}}.LastName, '\"{lastName}\"') ");
                                sbPartial.AppendLine($" or CONTAINS({{0}}.LastName, '\"{lastName}\"'))) ");
                            }
                            else
                            {
                                sbPartial.AppendLine($" or ((CONTAINS({{0}}.FirstName, '\"{lastName}\"') ");
                                sbPartial.AppendLine($" or CONTAINS({{0}}.FirstName, '\"{lastName.Replace("&", "AND")}\"') ");
                                if (searchFilter.IncludeNicknames)
                                    sbPartial.AppendLine(" or {0}.FirstName in (SELECT * FROM @t) ");
                                sbPartial.Append(")");
                                sbPartial.AppendLine($" or CONTAINS({{0}}.LastName, '\"{lastName}\"') ");
                                sbPartial.AppendLine($" or CONTAINS({{0}}.LastName, '\"{lastName.Replace("&", "AND")}\"')) ");
                            }
                        }

                        // Closes the bracket opened at 249, so the confidential condition added
                        // next is ANDed with the whole group.
                        sbPartial.Append(")");
                    }
                    else
                    {
                        // Same alternatives as the ampersand branch but without the & to AND
                        // copies.
                        sbPartial.AppendLine($"	(CONTAINS({{0}}.CompressedName, '\"{compressedName}\"') ");
                        sbPartial.AppendLine($"	OR CONTAINS({{0}}.CompressedName, '\"{searchFilter.FullName.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        //Search With
                        sbPartial.AppendLine($" OR CONTAINS({{0}}.FullName, '\"{searchFilter.FullName.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormat.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormatDashes.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormatDashesLessSpace.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameFormatSpaces.Replace("'", "''").Replace("\"", "\"\"")}\"') ");
                        sbPartial.AppendLine(" OR ");
                        sbPartial.AppendLine($" CONTAINS({{0}}.FullName, '\"{searchFilter.FullNameNoSpaces.Replace("'", "''").Replace("\"", "\"\"")}\"') ");


                        if (searchFilter.WebPerformingSearch && !searchFilter.WebNameSearchExcludeFirstLastName)
                        {
                            if (!string.IsNullOrWhiteSpace(firstName))
                            {
                                sbPartial.AppendLine($" or ((CONTAINS({{0}}.FirstName, '\"{firstName}\"') ");
                                if (searchFilter.IncludeNicknames)
                                    sbPartial.AppendLine(" or {0}.FirstName in (SELECT * FROM @t) ");
                                sbPartial.Append(")");
                                sbPartial.AppendLine($" and CONTAINS({{0}}.LastName, '\"{lastName}\"')) ");
                            }
                            else
                            {
                                sbPartial.AppendLine($" or ((CONTAINS({{0}}.FirstName, '\"{lastName}\"') ");
                                if (searchFilter.IncludeNicknames)
                                    sbPartial.AppendLine(" or {0}.FirstName in (SELECT * FROM @t) ");
                                sbPartial.Append(")");
                                sbPartial.AppendLine($" or CONTAINS({{0}}.LastName, '\"{lastName}\"')) ");
                            }
                        }
                        sbPartial.Append(")");
                    }

                    // Added after the closing bracket, so it restricts every alternative above.
                    AddNameConfidential(searchFilter, tablename, sbPartial, confidentialText);
                    // Fills each {0} with the alias. For example, tablename "thetable" makes
                    // {0}.FullName become thetable.FullName.
                    return string.Format(sbPartial.ToString(), tablename);
                }

                // LIKE mode builds the same alternatives as full-text mode, but each value is
                // wrapped in the wildcards chosen at 216.
                if (UseSearchWithAndOrAmpersand(searchFilter, x => x.FullName))
                {
                    sbPartial.AppendLine($"	({{0}}.CompressedName LIKE '{prewildcard}{compressedName}{postwildcard}'");
                    sbPartial.AppendLine($"	OR {{0}}.CompressedName LIKE '{prewildcard}{searchFilter.FullName.Replace("'", "''")}{postwildcard}'");
                    // When FullName has a comma and the flag is set, the name is also tried with
                    // all spaces and commas removed, via FullNameNoSpaces.
                    if (searchFilter.FullName.Contains(",") & searchWithOrWithoutComma)
                        sbPartial.AppendLine($"	OR {{0}}.CompressedName LIKE '{prewildcard}{searchFilter.FullNameNoSpaces.Replace(",", "").Replace("'", "''")}{postwildcard}'");
                    else if (searchWithOrWithoutComma)
                    {
                        // Without a comma, the words are rejoined with no separator except one
                        // space after the first word. For example, "SMITH JOHN A" becomes "SMITH
                        // JOHNA", and a single word stays unchanged.
                        var fullnamecommalist = searchFilter.FullName.Split(new[] { ' ' },
                            StringSplitOptions.RemoveEmptyEntries).ToList();
                        if (fullnamecommalist.Count > 1)
                            fullnamecommalist.Insert(1, " ");
                        var fullnamecommalistnospace = string.Join("", fullnamecommalist);
                        // FullNameNoSpaces with each comma turned into a space is also tried.
                        sbPartial.AppendLine($"	OR {{0}}.CompressedName LIKE '{prewildcard}{searchFilter.FullNameNoSpaces.Replace(",", " ").Replace("'", "''")}{postwildcard}'");
                        sbPartial.AppendLine($"	OR {{0}}.CompressedName LIKE '{prewildcard}{fullnamecommalistnospace.Replace("'", "''")}{postwildcard}'");
                    }
                    // The brackets around each pattern only group the literal. Every format
                    // variant is ORed.
                    sbPartial.AppendLine($" OR {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullName.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormat.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormatDashes.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormatDashesLessSpace.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormatSpaces.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameNoSpaces.Replace("'", "''")}{postwildcard}')");
                    //AndSearchWith
                    sbPartial.AppendLine($" OR {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullName.Replace("'", "''").Replace("&", "AND")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormat.Replace("'", "''").Replace("&", "AND")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormatDashes.Replace("'", "''").Replace("&", "AND")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormatDashesLessSpace.Replace("'", "''").Replace("&", "AND")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormatSpaces.Replace("'", "''").Replace("&", "AND")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameNoSpaces.Replace("'", "''").Replace("&", "AND")}{postwildcard}')");

                    // Adds first and last name column matches using the same wildcards, under the
                    // same web-only rule as full-text mode.
                    if (searchFilter.WebPerformingSearch && !searchFilter.WebNameSearchExcludeFirstLastName)
                    {
                        if (!string.IsNullOrWhiteSpace(firstName))
                        {
                            // For example, firstName JOHN and lastName SMITH under Wildcard give
                            // FirstName like '%JOHN%' and LastName like '%SMITH%', each also tried
                            // with & spelled AND.
                            sbPartial.AppendLine($" or (({{0}}.FirstName like '{prewildcard}{firstName}{postwildcard}' ");
                            sbPartial.AppendLine($" or {{0}}.FirstName like '{prewildcard}{firstName.Replace("&", "AND")}{postwildcard}' ");

                            if (searchFilter.IncludeNicknames)
                                sbPartial.AppendLine(" or {0}.FirstName in (SELECT * FROM @t) ");
                            sbPartial.Append(")");
                            sbPartial.AppendLine($" and ({{0}}.LastName like '{prewildcard}{lastName}{postwildcard}' ");
                            sbPartial.AppendLine($" or {{0}}.LastName like '{prewildcard}{lastName.Replace("&", "AND")}{postwildcard}')) ");
                        }
                        else
                        {
                            // With no first name, the last-name value is tried against both
                            // columns, and either match is enough.
                            sbPartial.AppendLine($" or (({{0}}.FirstName like '{prewildcard}{lastName}{postwildcard}' ");
                            sbPartial.AppendLine($" or {{0}}.FirstName like '{prewildcard}{lastName.Replace("&", "AND")}{postwildcard}' ");
                            if (searchFilter.IncludeNicknames)
                                sbPartial.AppendLine(" or {0}.FirstName in (SELECT * FROM @t) ");
                            sbPartial.Append(")");
                            sbPartial.AppendLine($" or {{0}}.LastName like '{prewildcard}{lastName}{postwildcard}' ");
                            sbPartial.AppendLine($" or {{0}}.LastName like '{prewildcard}{lastName.Replace("&", "AND")}{postwildcard}') ");
                        }
                    }

                    // Closes the bracket opened at 352.
                    sbPartial.Append(")");
                }
                else
                {
                    // Same LIKE alternatives without the & to AND copies.
                    sbPartial.AppendLine($"	({{0}}.CompressedName LIKE '{prewildcard}{compressedName}{postwildcard}'");
                    sbPartial.AppendLine($"	OR {{0}}.CompressedName LIKE '{prewildcard}{searchFilter.FullName.Replace("'", "''")}{postwildcard}'");
                    if (searchFilter.FullName.Contains(",") & searchWithOrWithoutComma)
                        sbPartial.AppendLine($"	OR {{0}}.CompressedName LIKE '{prewildcard}{searchFilter.FullNameNoSpaces.Replace(",", "").Replace("'", "''")}{postwildcard}'");
                    else if (searchWithOrWithoutComma)
                    {
                        var fullnamecommalist = searchFilter.FullName.Split(new[] { ' ' },
                            StringSplitOptions.RemoveEmptyEntries).ToList();
                        if (fullnamecommalist.Count > 1)
                            fullnamecommalist.Insert(1, " ");
                        var fullnamecommalistnospace = string.Join("", fullnamecommalist);
                        sbPartial.AppendLine($"	OR {{0}}.CompressedName LIKE '{prewildcard}{searchFilter.FullNameNoSpaces.Replace(",", " ").Replace("'", "''")}{postwildcard}'");
                        sbPartial.AppendLine($"	OR {{0}}.CompressedName LIKE '{prewildcard}{fullnamecommalistnospace.Replace("'", "''")}{postwildcard}'");
                    }
                    sbPartial.AppendLine($" OR {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullName.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormat.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormatDashes.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormatDashesLessSpace.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameFormatSpaces.Replace("'", "''")}{postwildcard}')");
                    sbPartial.AppendLine(" OR ");
                    sbPartial.AppendLine($" {{0}}.FullName LIKE ('{prewildcard}{searchFilter.FullNameNoSpaces.Replace("'", "''")}{postwildcard}')");

                    // Same first and last name rule as the ampersand branch, with single patterns.
                    if (searchFilter.WebPerformingSearch && !searchFilter.WebNameSearchExcludeFirstLastName)
                    {
                        if (!string.IsNullOrWhiteSpace(firstName))
                        {
                            sbPartial.AppendLine($" or (({{0}}.FirstName like '{prewildcard}{firstName}{postwildcard}' ");
                            if (searchFilter.IncludeNicknames)
                                sbPartial.AppendLine(" or {0}.FirstName in (SELECT * FROM @t) ");
                            sbPartial.Append(")");
                            sbPartial.AppendLine($" and {{0}}.LastName like '{prewildcard}{lastName}{postwildcard}') ");
                        }
                        else
                        {
                            sbPartial.AppendLine($" or (({{0}}.FirstName like '{prewildcard}{lastName}{postwildcard}' ");
                            if (searchFilter.IncludeNicknames)
                                sbPartial.AppendLine(" or {0}.FirstName in (SELECT * FROM @t) ");
                            sbPartial.Append(")");
                            sbPartial.AppendLine($" or {{0}}.LastName like '{prewildcard}{lastName}{postwildcard}') ");
                        }
                    }
                    // Closes the bracket opened at 419.
                    sbPartial.Append(")");
                }
            }

            // Soundex and LIKE modes get the confidential exclusion here, after their closing
            // bracket.
            AddNameConfidential(searchFilter, tablename, sbPartial, confidentialText);

            // Any _PRE_ or _PST_ marker in the text becomes the current wildcards before each {0}
            // is replaced with the alias.
            return string.Format(sbPartial.ToString().Replace("_PRE_", prewildcard).Replace("_PST_", postwildcard), tablename);
        }

        /// <summary>
        /// Only the presence of confidentialText matters; its content never enters the SQL. The
        /// alias is written directly rather than as {0}, so the later string.Format leaves it
        /// unchanged.
        /// </summary>
        private static void AddNameConfidential(SearchFilter searchFilter, string tablename, StringBuilder sbPartial,
            string confidentialText)
        {
            // isnull treats a NULL Confidential as 0, so only rows flagged exactly 1 are removed,
            // and only in web searches.
            if (searchFilter.WebPerformingSearch && !string.IsNullOrWhiteSpace(confidentialText))
                sbPartial.AppendLine(" AND isnull(" + tablename + ".Confidential, 0) <> 1 ");
        }
        #endregion
    }
}
