/*
 * Builds the SQL fragments and ordering for searches over document legal descriptions, case and
 * parcel numbers, consideration amounts, document type, date ranges and marriage names, writing
 * text into StringBuilders the caller passes in. Most search methods append conditions to SQL,
 * chiefly EXISTS subqueries over DocumentLegal or DocumentName aliased thetable. They then fill
 * placeholder tokens such as BOOKNULL, VAR4NULL and ***ORDERBY***, and add an ORDER BY to
 * OrderByMain. Text values go in as literals with single quotes doubled, filter-supplied column
 * names pass through SafeColumnName, and lot bounds pass through NumericLiteral. Replace acts only
 * on text already in SQL, so the query holding the placeholders must be built before these methods
 * run.
 */
using System;
using System.Text;
using AuthorizeNet;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using PayGuardian;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Dapper;
using System.Data;
using System.Data.Entity;
using System.Text.RegularExpressions;
using System.Globalization;
using FastMember;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
	public partial class SearchRepository : ISearchRepository
	{
		#region searches
		/// <summary>
		/// Adds one EXISTS subquery over DocumentLegal, so every legal filter set must hold on the
		/// same legal row of document d, and then sets the sort. Field values are read by name
		/// through searchaccess, so each string in the arrays below must name a string property of
		/// the wrapped object, and each quarter name must name a bool property. With no values set,
		/// the subquery still requires the document to have at least one legal row.
		/// </summary>
		void DocLegalSearchSearch(SearchFilter searchFilter,
			StringBuilder SQL, StringBuilder OrderByMain, bool searchSubdivisionAsEquals
			, bool searchClerkFileNumberAlpha, ObjectAccessor searchaccess
			, string confidentialText)
		{
			// The subquery stays open through the quarter conditions and is closed by the ') '
			// appended after them, so every condition added in between may refer to thetable.
			SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id ");
			// Called after the subquery opens because, without its last argument, it appends a
			// bare condition on thetable.Confidential that needs this alias in scope.
			AddConfidentialLegal(searchFilter, SQL, confidentialText);

			// Exact-match fields: each non-blank value is compared with '=' after its single
			// quotes are doubled, so O'Neil becomes 'O''Neil'.
			foreach (string param in new string[] { "Lot", "Block", "Unit", "Building", "Section", "Township"
								, "Range", "AddressLine1", "AddressLine2", "StreetNumber", "StreetName", "StreetSuffix"
								, "StreetDirection", "City", "State", "Zip", "PlatBook", "PlatPage", "FolioNumber"
								, "FolioType", "Period", "Week", "Apt", "Phase", "LandLot", "District", "PropertySection"
							, "Condo", "SubID", "Jurisdiction", "LevyCode", "ShortPlatNumber", "RightOfWay", "Easement"
							, "LegalTitle", "OwnerAddress1", "OwnerAddress2", "OwnerStreetNumber", "OwnerStreetName", "OwnerStreetSuffix"
							, "OwnerStreetDirection", "OwnerCity", "OwnerState", "OwnerZip" })
			{
				// The cast expects a string property; a null value stays null and the blank check
				// below skips it.
				var searchvalue = (string)searchaccess[param];

				if (!string.IsNullOrWhiteSpace(searchvalue))
					SQL.AppendLine(" AND thetable." + param + " = '" + searchvalue.Replace("'", "''") + "'");
			}
			// Free-text fields that may hold '&' or ' AND '. The lambda ignores its argument and
			// returns the current field's value, so the ampersand check is made on that field
			// rather than on a filter property.
			foreach (string param in new string[] { "OwnerName", "TextField1", "TextField2", "TextField3", "TextField4", "TextField5", "Description", "Comment" })
			{
				var searchvalue = (string)searchaccess[param];
				if (!string.IsNullOrWhiteSpace(searchvalue))
				{
					if (UseSearchWithAndOrAmpersand(searchFilter, x => searchvalue))
					{
						// Matches either spelling. The first comparison uses the
						// ReplaceAndWithAmpersand result; the second uses that same result with
						// each '&' turned into 'AND', so a result of 'A & B' also yields 'A AND
						// B'.
						SQL.AppendLine(" AND (thetable." + param + " = '" + ReplaceAndWithAmpersand(searchvalue.Replace("'", "''")) + "'");
						SQL.AppendLine(" OR thetable." + param + " = '" + ReplaceAndWithAmpersand(searchvalue.Replace("'", "''")).Replace("&", "AND") + "') ");
					}
					else
					{
						SQL.AppendLine(" AND thetable." + param + " = '" + searchvalue.Replace("'", "''") + "'");
					}
				}
			}
			// Subdivision is a prefix LIKE match unless searchSubdivisionAsEquals asks for '='.
			// The ampersand branch ORs the two spellings in the same way as the text fields.
			if (!searchFilter.Subdivision.IsEmpty())
			{
				if (UseSearchWithAndOrAmpersand(searchFilter, x => x.Subdivision))
				{
					var val = ReplaceAndWithAmpersand(searchFilter.Subdivision.Replace("'", "''"));

					if (!searchSubdivisionAsEquals)
					{
						SQL.AppendLine(" AND ( thetable.Subdivision LIKE '" + val + "%'");
						SQL.AppendLine(" or thetable.Subdivision LIKE '" + val.Replace("&", "AND") + "%' )");

					}

					else
					{
						SQL.AppendLine(" AND ( thetable.Subdivision = '" + val + "'");
						SQL.AppendLine(" or thetable.Subdivision = '" + val.Replace("&", "AND") + "' )");
					}

				}
				else
				{
					if (!searchSubdivisionAsEquals)
						SQL.AppendLine(" AND thetable.Subdivision LIKE '" + searchFilter.Subdivision.Replace("'", "''") + "%'");
					else
						SQL.AppendLine(" AND thetable.Subdivision = '" + searchFilter.Subdivision.Replace("'", "''") + "'");
				}
			}
			// Each of the sixteen quarter flags that is true adds thetable.<name>=1. With
			// ExactQuarterSearch, every chosen quarter must be set on the row; otherwise any one
			// suffices. For example, NENE and SWSW set without ExactQuarterSearch yields
			// (thetable.NENE=1 OR thetable.SWSW=1).
			var quarterConditions = new List<string> { "NENE", "NWNE", "SENE", "SWNE", "NENW", "NWNW", "SENW", "SWNW", "NESE", "NWSE", "SESE", "SWSE", "NESW", "NWSW", "SESW", "SWSW" }
			.Where(x => (bool)searchaccess[x])
			.Select(x => "thetable." + x + "=1");

			// When no flag is set nothing is added, which avoids an empty parenthesised group.
			if (quarterConditions.Any())
				SQL.AppendLine(" AND (" + string.Join(searchFilter.ExactQuarterSearch ? " AND " : " OR ", quarterConditions) + ") ");

			// Closes the EXISTS opened above. The sort substitutions below act on the whole query
			// text, not only on this subquery.
			SQL.Append(") ");

			// The filing-date sort orders by FilingDate first and clerk file number second, the
			// reverse of DateRangeSearchSearch. Replace changes every occurrence of a token and
			// does nothing when the token is absent.
			if (searchFilter.SortDocLegalSearchByFilingDate)
			{
				if (searchClerkFileNumberAlpha)
				{
					SQL.Replace("VAR4NULL", "d.FilingDate");
					// With alphanumeric clerk file numbers, book becomes a row number over the
					// date and the numeric and non-numeric sort columns, and the outer query
					// orders by that same expression.
					SQL.Replace("BOOKNULL", "ROW_NUMBER() OVER (ORDER BY d.FilingDate, [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric])");
					OrderByMain.AppendLine("ORDER BY ROW_NUMBER() OVER (ORDER BY d.FilingDate, [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric])");
					SQL.Replace("***ORDERBY***", "ROW_NUMBER() OVER (ORDER BY d.FilingDate, [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric])");
				}
				else
				{
					SQL.Replace("VAR4NULL", "d.FilingDate")
					   .Replace("BOOKNULL", "d.clerkfilenumbersort")
					   .Replace("***ORDERBY***", "d.FilingDate, d.ClerkFileNumberSort");
					OrderByMain.AppendLine("ORDER BY d.FilingDate, d.ClerkFileNumberSort");
				}
			}
			else
			{
				// Without the date sort, the placeholders are left to AddFileNumberAlpha and the
				// outer query orders by dd.book.
				AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, true, true);
				OrderByMain.AppendLine("ORDER BY dd.book");
			}


		}

		/// <summary>
		/// Adds the confidentiality exclusion only for web searches with non-blank
		/// confidentialText. By default it appends a condition on thetable, which must land inside
		/// an already open DocumentLegal subquery. With legaltablenonojoin it appends its own
		/// EXISTS instead. A NULL Confidential counts as not confidential through isnull(...,0).
		/// </summary>
		static void AddConfidentialLegal(SearchFilter searchFilter, StringBuilder SQL
			, string confidentialText
			, bool legaltablenonojoin = false)
		{
			if (searchFilter.WebPerformingSearch && !string.IsNullOrWhiteSpace(confidentialText))
				if (legaltablenonojoin)
					SQL.AppendLine("  and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id AND isnull(thetable.Confidential, 0) <> 1) ");

				else
					SQL.AppendLine(" AND isnull(thetable.Confidential, 0) <> 1 ");
		}
		/// <summary>
		/// Matches the case number according to SearchLikeType and sorts by it through BOOKNULL.
		/// Its conditions refer to thetable directly, so the SQL it receives must already have that
		/// alias in scope. A SearchLikeType other than the three handled here adds no condition but
		/// still sets the sort.
		/// </summary>
		static void CaseNumberSearch(SearchFilter searchFilter, StringBuilder SQL, StringBuilder OrderByMain
						, bool searchClerkFileNumberAlpha, bool removeCaseNumberSpecialCharacters
						, string confidentialText)
		{
			AddConfidentialLegal(searchFilter, SQL, confidentialText);

			// When removeCaseNumberSpecialCharacters is set, only the column loses its dashes and
			// the entered value is compared as given. A stored '2020-CA-1' therefore matches a
			// search for '2020CA1' but not one for '2020-CA-1'.
			if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Equals)
				if (removeCaseNumberSpecialCharacters)
					SQL.AppendLine(" AND REPLACE(thetable.CaseNumber, '-', '') = '" + searchFilter.CaseNumber.Replace("'", "''") + "'");
				else
					SQL.AppendLine(" AND thetable.CaseNumber = '" + searchFilter.CaseNumber.Replace("'", "''") + "'");

			if (searchFilter.SearchLikeType == SearchLikeTypeEnum.StartsWith)
				if (removeCaseNumberSpecialCharacters)
					SQL.AppendLine(" AND REPLACE(thetable.CaseNumber, '-', '') like '" + searchFilter.CaseNumber.Replace("'", "''") + "%'");
				else
					SQL.AppendLine(" AND thetable.CaseNumber like '" + searchFilter.CaseNumber.Replace("'", "''") + "%'");

			if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Contains)
				if (removeCaseNumberSpecialCharacters)
					SQL.AppendLine(" AND REPLACE(thetable.CaseNumber, '-', '') like '%" + searchFilter.CaseNumber.Replace("'", "''") + "%'");
				else
					SQL.AppendLine(" AND thetable.CaseNumber like '%" + searchFilter.CaseNumber.Replace("'", "''") + "%'");

			// BOOKNULL is filled with the case number before AddFileNumberAlpha runs, so no
			// BOOKNULL text is left for that method to see.
			SQL.Replace("BOOKNULL", "thetable.CaseNumber");
			AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, true, false);
			OrderByMain.AppendLine("ORDER BY dd.book");
		}

		/// <summary>
		/// Keeps only ASCII letters, digits and underscores, so a filter-supplied column name can
		/// follow 'thetable.'. For example, 'Lot No;' becomes 'LotNo', and a null result from
		/// NullSafeTrim becomes an empty name.
		/// </summary>
		static string SafeColumnName(string field)
		{
			return Regex.Replace(field.NullSafeTrim() ?? "", "[^A-Za-z0-9_]", "");
		}

		/// <summary>
		/// Returns a bare invariant-culture number when the trimmed text parses as a decimal, and
		/// otherwise a quoted string with single quotes doubled. '1,200' parses under
		/// NumberStyles.Number and gives 1200, while '12A' gives '12A' in quotes.
		/// </summary>
		static string NumericLiteral(string value)
		{
			var trimmed = value.NullSafeTrim() ?? "";
			decimal number;
			if (decimal.TryParse(trimmed, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
				return number.ToString(CultureInfo.InvariantCulture);
			return "'" + trimmed.Replace("'", "''") + "'";
		}

		/// <summary>
		/// Filters on a legal lookup plus an optional template, group, block and lot range. Each
		/// filter is a separate EXISTS, so different DocumentLegal rows of one document can satisfy
		/// different filters. Confidentiality uses the standalone EXISTS form because no subquery
		/// is open here.
		/// </summary>
		static void AbstractSearch(SearchFilter searchFilter, StringBuilder SQL, StringBuilder OrderByMain
							, bool searchClerkFileNumberAlpha
							, string confidentialText)
		{
			AddConfidentialLegal(searchFilter, SQL, confidentialText, true);

			// The lookup id is formatted straight into the text, and this condition is added
			// whatever other filters are set.
			SQL.AppendLine(string.Format("  and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id AND thetable.DocumentLegalLookupID = {0}) "
						, searchFilter.DocumentLegalLookupId));

			// Master recordings keep only documents with a legal row whose template is a category
			// 6 document type coded 'ALL'.
			if (searchFilter.DocumentLegalMasterRecordings)
				SQL.AppendLine(" AND exists(select id from DocumentLegal where documentid=d.id and TemplateId in(" +
					"  select id from documenttype with(nolock) " +
					" where category=6 and code='ALL'" +
					"    ) ) ");


			// Selects the template by category 6 and the trimmed code. The '=' against a subquery
			// works only when that subquery yields at most one row.
			if (!searchFilter.DocumentLegalLegalCode.IsEmpty())
				SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
					" AND thetable.Templateid =  (select id from documenttype with(nolock) where category=6 and code='" + searchFilter.DocumentLegalLegalCode.NullSafeTrim().Replace("'", "''") + "')) ");

			// Group and block each need both a value and a column name. The name goes through
			// SafeColumnName; the value is trimmed and quoted.
			if (!searchFilter.DocumentLegalGroup.IsEmpty() && !searchFilter.DocumentLegalGroup_Field.IsEmpty())
				SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
					" AND thetable." + SafeColumnName(searchFilter.DocumentLegalGroup_Field) + " = '" + searchFilter.DocumentLegalGroup.NullSafeTrim().Replace("'", "''") + "')");

			if (!searchFilter.DocumentLegalBlock.IsEmpty() && !searchFilter.DocumentLegalBlock_Field.IsEmpty())
				SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
					" AND thetable." + SafeColumnName(searchFilter.DocumentLegalBlock_Field) + " = '" + searchFilter.DocumentLegalBlock.NullSafeTrim().Replace("'", "''") + "')");

			// Lot filters need a column name; without DocumentLegalLot_Field, any from or to lot
			// is ignored.
			if (!searchFilter.DocumentLegalLot_Field.IsEmpty())
			{
				// With both bounds, the range is one EXISTS, so a single row must fall inside
				// both. When DocumentLegalLotContainsNonNumeric is true, the bounds compare as
				// text, where '10' sorts before '9'. Otherwise the column goes through
				// dbo.fnGetIntFromAlphaNumeric, is converted to int and is compared with
				// NumericLiteral bounds, so lots 9 to 10 match 9 and 10.
				if (!searchFilter.DocumentLegalFromLot.IsEmpty() && !searchFilter.DocumentLegalToLot.IsEmpty())
				{
					if (searchFilter.DocumentLegalLotContainsNonNumeric())
						SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
						" AND thetable." + SafeColumnName(searchFilter.DocumentLegalLot_Field) + " >= '" + searchFilter.DocumentLegalFromLot.NullSafeTrim().Replace("'", "''") + "' " +
						" AND thetable." + SafeColumnName(searchFilter.DocumentLegalLot_Field) + " <= '" + searchFilter.DocumentLegalToLot.NullSafeTrim().Replace("'", "''") + "')");

					else
						SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
						" AND CONVERT(int,dbo.fnGetIntFromAlphaNumeric(thetable." + SafeColumnName(searchFilter.DocumentLegalLot_Field) + "))" +
							" >= " + NumericLiteral(searchFilter.DocumentLegalFromLot) + " " +
						" AND CONVERT(int,dbo.fnGetIntFromAlphaNumeric(thetable." + SafeColumnName(searchFilter.DocumentLegalLot_Field) + "))" +
							" <= " + NumericLiteral(searchFilter.DocumentLegalToLot) + ")");

				}

				else
				{
					// With only one bound given, that bound adds its own EXISTS; with neither,
					// nothing is added.
					if (!searchFilter.DocumentLegalFromLot.IsEmpty())
					{
						if (searchFilter.DocumentLegalLotContainsNonNumeric())
							SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
						" AND thetable." + SafeColumnName(searchFilter.DocumentLegalLot_Field) + " >= '" + searchFilter.DocumentLegalFromLot.NullSafeTrim().Replace("'", "''") + "')");
						else
							SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
						" AND CONVERT(int,dbo.fnGetIntFromAlphaNumeric(thetable." + SafeColumnName(searchFilter.DocumentLegalLot_Field) + "))" +
							" >= " + NumericLiteral(searchFilter.DocumentLegalFromLot) + ")");

					}

					if (!searchFilter.DocumentLegalToLot.IsEmpty())
					{
						if (searchFilter.DocumentLegalLotContainsNonNumeric())
							SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
						" AND thetable." + SafeColumnName(searchFilter.DocumentLegalLot_Field) + " <= '" + searchFilter.DocumentLegalToLot.NullSafeTrim().Replace("'", "''") + "')");

						else
							SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
						" AND CONVERT(int,dbo.fnGetIntFromAlphaNumeric(thetable." + SafeColumnName(searchFilter.DocumentLegalLot_Field) + "))" +
							" <= " + NumericLiteral(searchFilter.DocumentLegalToLot) + ")");

					}

				}
			}



			// The sort is set as in the other legal searches, and the outer query is ordered by
			// dd.book.
			AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, true, true);
			OrderByMain.AppendLine("ORDER BY dd.book");

		}


		/// <summary>
		/// Matches the parcel id according to SearchLikeType and sorts by it. As with case numbers,
		/// only the column loses its dashes under removeParcelSpecialCharacters, and thetable must
		/// already be in scope. It fills ***ORDERBY*** itself instead of calling
		/// AddFileNumberAlpha.
		/// </summary>
		static void ParcelIDSearch(SearchFilter searchFilter, StringBuilder SQL, StringBuilder OrderByMain
						, bool searchClerkFileNumberAlpha, bool removeParcelSpecialCharacters
						, string confidentialText
			)
		{
			AddConfidentialLegal(searchFilter, SQL, confidentialText);

			if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Equals)
				if (removeParcelSpecialCharacters)
					SQL.AppendLine(" AND REPLACE(thetable.ParcelID, '-', '') = '" + searchFilter.ParcelID.Replace("'", "''") + "'");
				else
					SQL.AppendLine(" AND thetable.ParcelID = '" + searchFilter.ParcelID.Replace("'", "''") + "'");

			if (searchFilter.SearchLikeType == SearchLikeTypeEnum.StartsWith)
				if (removeParcelSpecialCharacters)
					SQL.AppendLine(" AND REPLACE(thetable.ParcelID, '-', '') like '" + searchFilter.ParcelID.Replace("'", "''") + "%'");
				else
					SQL.AppendLine(" AND thetable.ParcelID like '" + searchFilter.ParcelID.Replace("'", "''") + "%'");

			if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Contains)
				if (removeParcelSpecialCharacters)
					SQL.AppendLine(" AND REPLACE(thetable.ParcelID, '-', '') like '%" + searchFilter.ParcelID.Replace("'", "''") + "%'");
				else
					SQL.AppendLine(" AND thetable.ParcelID like '%" + searchFilter.ParcelID.Replace("'", "''") + "%'");

			// BOOKNULL takes the same dash-free form that the conditions compare, so book holds
			// the matched text.
			if (removeParcelSpecialCharacters)
				SQL.Replace("BOOKNULL", "REPLACE(thetable.ParcelID, '-', '')");
			else
				SQL.Replace("BOOKNULL", "thetable.ParcelID");

			// ***ORDERBY*** sorts on the raw ParcelID, wrapped in ROW_NUMBER when clerk file
			// numbers are alphanumeric.
			if (searchClerkFileNumberAlpha)
				SQL.Replace("***ORDERBY***", "ROW_NUMBER() OVER (ORDER BY thetable.ParcelID)");
			else
				SQL.Replace("***ORDERBY***", "thetable.ParcelID");

			OrderByMain.AppendLine("ORDER BY dd.book");
		}

		/// <summary>
		/// ConsiderationSearch chooses the column: 1 means Consideration2, 2 means either column,
		/// and any other value means Consideration1. A bound counts as set only when it is above
		/// zero. Both bounds give an inclusive range and a low bound alone gives a minimum.
		/// Otherwise only HighConsideration applies, so Low 0 and High 500 give &lt;= 500, and both
		/// at 0 give &lt;= 0.
		/// </summary>
		static void ConsiderationSearch(SearchFilter searchFilter, StringBuilder SQL
			, StringBuilder OrderByMain
						, bool searchClerkFileNumberAlpha
						, string confidentialText)

		{
			switch (searchFilter.ConsiderationSearch)
			{
				case 1:
					if (searchFilter.LowConsideration > 0 && searchFilter.HighConsideration > 0)
						SQL.AppendLine(" AND (d.Consideration2 >= " + searchFilter.LowConsideration + " and d.Consideration2 <= " + searchFilter.HighConsideration + ")");
					else if (searchFilter.LowConsideration > 0)
						SQL.AppendLine(" AND (d.Consideration2 >= " + searchFilter.LowConsideration + ")");
					else
						SQL.AppendLine(" AND (d.Consideration2 <= " + searchFilter.HighConsideration + ")");
					// Web searches drop documents where the full-text CONTAINS predicate finds the
					// Consideration2 marker in d.Confidential.
					if (searchFilter.WebPerformingSearch && !string.IsNullOrWhiteSpace(confidentialText))
						SQL.AppendLine(" AND not contains(d.Confidential, '\",Consideration2,\"')");

					break;
				case 2:
					// In the either-column case, the exclusion is attached to each side
					// separately, so a document can still match through the amount that is not
					// marked confidential.
					bool useconfid = searchFilter.WebPerformingSearch && !string.IsNullOrWhiteSpace(confidentialText);
					if (searchFilter.LowConsideration > 0 && searchFilter.HighConsideration > 0)
					{
						SQL.AppendLine(" AND ((d.Consideration1 >= " + searchFilter.LowConsideration + " and d.Consideration1 <= " + searchFilter.HighConsideration + (useconfid ? "AND not contains(d.Confidential, '\",Consideration1,\"')" : "") + ") OR");
						SQL.AppendLine(" (d.Consideration2 >= " + searchFilter.LowConsideration + " and d.Consideration2 <= " + searchFilter.HighConsideration + (useconfid ? "AND not contains(d.Confidential, '\",Consideration2,\"')" : "") + "))");
					}
					else if (searchFilter.LowConsideration > 0)
						SQL.AppendLine(" AND ((d.Consideration1 >= " + searchFilter.LowConsideration + (useconfid ? "AND not contains(d.Confidential, '\",Consideration1,\"')" : "") + ") OR (d.Consideration2 >= " + searchFilter.LowConsideration + (useconfid ? "AND not contains(d.Confidential, '\",Consideration2,\"')" : "") + "))");
					else
						SQL.AppendLine(" AND ((d.Consideration1 <= " + searchFilter.HighConsideration + (useconfid ? "AND not contains(d.Confidential, '\",Consideration1,\"')" : "") + ") OR (d.Consideration2 <= " + searchFilter.HighConsideration + (useconfid ? "AND not contains(d.Confidential, '\",Consideration2,\"')" : "") + "))");
					break;
				default:
					if (searchFilter.LowConsideration > 0 && searchFilter.HighConsideration > 0)
						SQL.AppendLine(" AND (d.Consideration1 >= " + searchFilter.LowConsideration + " and d.Consideration1 <= " + searchFilter.HighConsideration + ")");
					else if (searchFilter.LowConsideration > 0)
						SQL.AppendLine(" AND (d.Consideration1 >= " + searchFilter.LowConsideration + ")");
					else
						SQL.AppendLine(" AND (d.Consideration1 <= " + searchFilter.HighConsideration + ")");
					if (searchFilter.WebPerformingSearch && !string.IsNullOrWhiteSpace(confidentialText))
						SQL.AppendLine(" AND not contains(d.Confidential, '\",Consideration1,\"')");
					break;
			}

			// The sort is set the same way as the legal searches.
			AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, true, true);
			OrderByMain.AppendLine("ORDER BY dd.book");
		}

		/// <summary>
		/// Only sets the sort: VAR3NULL becomes the document type code, and the outer query orders
		/// by dd.book and then dd.var3.
		/// </summary>
		static void DocTypeSearchSearch(StringBuilder SQL, StringBuilder OrderByMain
										, bool searchClerkFileNumberAlpha)
		{

			SQL.Replace("VAR3NULL", "dt.Code");
			AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, true, true);
			OrderByMain.AppendLine("ORDER BY dd.book,dd.var3");
		}
		/// <summary>
		/// UseFilingDateForSearch picks FilingDate or RecordDate for VAR4NULL, and the sort goes by
		/// clerk file number first and date second. With alphanumeric clerk numbers, book becomes a
		/// ROW_NUMBER over both clerk sort columns and the date, and the outer query orders by
		/// dd.book alone. Otherwise book is d.clerkfilenumbersort and the outer order adds dd.var4.
		/// </summary>
		static void DateRangeSearchSearch(SearchFilter searchFilter, StringBuilder SQL, StringBuilder OrderByMain
										, bool searchClerkFileNumberAlpha)
		{
			if (searchFilter.UseFilingDateForSearch)
			{
				SQL.Replace("VAR4NULL", "d.FilingDate");
				if (searchClerkFileNumberAlpha)
				{
					SQL.Replace("BOOKNULL", "ROW_NUMBER() OVER (ORDER BY [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric], d.FilingDate)");
					SQL.Replace("***ORDERBY***", "ROW_NUMBER() OVER (ORDER BY [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric], d.FilingDate)");
					OrderByMain.AppendLine("ORDER BY dd.book");
				}
				else
				{
					SQL.Replace("BOOKNULL", "d.clerkfilenumbersort")
					   .Replace("***ORDERBY***", "d.clerkfilenumbersort, d.FilingDate");
					OrderByMain.AppendLine("ORDER BY dd.book,dd.var4");
				}
			}
			else
			{
				if (searchClerkFileNumberAlpha)
				{
					SQL.Replace("VAR4NULL", "d.RecordDate");
					SQL.Replace("BOOKNULL", "ROW_NUMBER() OVER (ORDER BY [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric], d.RecordDate)");
					SQL.Replace("***ORDERBY***", "ROW_NUMBER() OVER (ORDER BY [clerkfilenumbersortnumeric], [clerkfilenumbersortnonnumeric], d.RecordDate)");
					OrderByMain.AppendLine("ORDER BY dd.book");
				}
				else
				{
					SQL.Replace("VAR4NULL", "d.RecordDate")
					   .Replace("BOOKNULL", "d.clerkfilenumbersort")
					   .Replace("***ORDERBY***", "d.clerkfilenumbersort, d.RecordDate");
					OrderByMain.AppendLine("ORDER BY dd.book,dd.var4");
				}
			}
		}

		/// <summary>
		/// Builds the docLegal condition for the given alias and returns it instead of appending
		/// it, so the caller can place it inside its own subquery. Quotes are doubled before the
		/// ampersand variants are built. A SearchLikeType other than Equals, StartsWith or Contains
		/// returns an empty string.
		/// </summary>
		string BuildLegalSearch(SearchFilter searchFilter, string tableName)
		{
			StringBuilder SQL = new StringBuilder();

			if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Equals)
				if (UseSearchWithAndOrAmpersand(searchFilter, x => x.Legal))
				{
					SQL.AppendLine(" AND ( " + tableName + ".docLegal = '" + ReplaceAndWithAmpersand(searchFilter.Legal.Replace("'", "''")) + "'");
					SQL.AppendLine(" or " + tableName + ".docLegal = '" + ReplaceAndWithAmpersand(searchFilter.Legal.Replace("'", "''")).Replace("&", "AND") + "' ) ");
				}
				else
					SQL.AppendLine(" AND " + tableName + ".docLegal = '" + searchFilter.Legal.Replace("'", "''") + "'");



			if (searchFilter.SearchLikeType == SearchLikeTypeEnum.StartsWith)
				if (UseSearchWithAndOrAmpersand(searchFilter, x => x.Legal))
				{
					SQL.AppendLine(" AND ( " + tableName + ".docLegal like '" + ReplaceAndWithAmpersand(searchFilter.Legal.Replace("'", "''")) + "%'");
					SQL.AppendLine(" or " + tableName + ".docLegal like '" + ReplaceAndWithAmpersand(searchFilter.Legal.Replace("'", "''")).Replace("&", "AND") + "%' ) ");
				}
				else
					SQL.AppendLine(" AND " + tableName + ".docLegal like '" + searchFilter.Legal.Replace("'", "''") + "%'");


			// Contains wraps the value in % on both sides, so 'LOT 5' gives like '%LOT 5%'.
			if (searchFilter.SearchLikeType == SearchLikeTypeEnum.Contains)
				if (UseSearchWithAndOrAmpersand(searchFilter, x => x.Legal))
				{
					SQL.AppendLine(" AND (" + tableName + ".docLegal like '%" + ReplaceAndWithAmpersand(searchFilter.Legal.Replace("'", "''")) + "%'");
					SQL.AppendLine(" OR " + tableName + ".docLegal like '%" + ReplaceAndWithAmpersand(searchFilter.Legal.Replace("'", "''")).Replace("&", "AND") + "%' )");
				}
				else
					SQL.AppendLine(" AND " + tableName + ".docLegal like '%" + searchFilter.Legal.Replace("'", "''") + "%'");
			return SQL.ToString();
		}
		/// <summary>
		/// Wraps BuildLegalSearch in one EXISTS over DocumentLegal. The confidentiality condition
		/// is appended before the closing ') ', so it refers to the same thetable row.
		/// </summary>
		void LegalSearch(SearchFilter searchFilter, StringBuilder SQL, StringBuilder OrderByMain
									, bool searchClerkFileNumberAlpha
									, string confidentialText)
		{
			SQL.AppendLine(" and exists(select * from DocumentLegal thetable with(nolock) where thetable.documentid = d.id " +
				BuildLegalSearch(searchFilter, "thetable"));

			AddConfidentialLegal(searchFilter, SQL, confidentialText);

			SQL.AppendLine(") ");

			AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, true, true);
			OrderByMain.AppendLine("ORDER BY dd.book");

		}

		/// <summary>
		/// True only when SearchWithAndOrAmpersand is set and the chosen value contains '&amp;' or
		/// ' AND ' in any case. For example, 'Smith and Jones' qualifies but 'ANDERSON' does not,
		/// because the spaces are required. The value is fetched even when the flag is off, and it
		/// must be non-null when the flag is on.
		/// </summary>
		static bool UseSearchWithAndOrAmpersand(SearchFilter searchFilter, Func<SearchFilter, string> getval)
		{
			string valuetocheck = getval(searchFilter);
			return searchFilter.SearchWithAndOrAmpersand && (valuetocheck.Contains("&")
												  || valuetocheck.IndexOf(" AND ", StringComparison.CurrentCultureIgnoreCase) >= 0);
		}




		/// <summary>
		/// Finds documents with a DocumentName row whose FullName starts with any of the name
		/// formats or with FullNameNoSpaces, or whose CompressedName starts with compressedName.
		/// All these prefixes are ORed in one group, and AddNameSearch and AddNameConfidential then
		/// add to the same EXISTS before it closes.
		/// </summary>
		static void MarriageSearch(SearchFilter searchFilter, StringBuilder SQL, StringBuilder OrderByMain,
							string compressedName, bool searchClerkFileNumberAlpha, string confidentialText)
		{
			SQL.AppendLine(" AND exists(select * from DocumentName thetable with(nolock) where thetable.documentid = d.id AND ( ");
			// Decided once from FullName and applied to every format.
			bool usewithand = UseSearchWithAndOrAmpersand(searchFilter, x => x.FullName);


			// Each line ends in OR; the line after the loop supplies the final operands and closes
			// the group, so it must stay after the loop. With usewithand, each format is also
			// tried with '&' turned into 'AND'.
			foreach (var d in new[] { searchFilter.FullName, searchFilter.FullNameFormat, searchFilter.FullNameFormatDashes, searchFilter.FullNameFormatDashesLessSpace, searchFilter.FullNameFormatSpaces })
			{

				if (usewithand)
				{
					SQL.AppendLine(" thetable.FullName LIKE ('" + d.Replace("'", "''") + "%') OR ");
					SQL.AppendLine(" thetable.FullName LIKE ('" + d.Replace("'", "''").Replace("&", "AND") + "%') OR ");
				}
				else
				{
					SQL.AppendLine(" thetable.FullName LIKE ('" + d.Replace("'", "''") + "%') OR ");
				}
			}

			// A null compressedName becomes empty, which makes the pattern '%', matching every row
			// whose CompressedName is not null.
			SQL.AppendLine(" thetable.FullName LIKE ('" + searchFilter.FullNameNoSpaces.Replace("'", "''") + "%') OR thetable.CompressedName LIKE ('" + (compressedName ?? "").Replace("'", "''") + "%'))");

			AddNameSearch(searchFilter, SQL);

			AddNameConfidential(searchFilter, "thetable", SQL, confidentialText);

			// Closes the EXISTS after the name and confidentiality conditions, so they apply to
			// the same thetable row.
			SQL.AppendLine(" ) ");

			AddFileNumberAlpha(SQL, searchClerkFileNumberAlpha, true, true);
			OrderByMain.AppendLine("ORDER BY dd.book");
		}



		#endregion
	}
}
