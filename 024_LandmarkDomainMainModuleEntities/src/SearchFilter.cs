/*
 * Holds the criteria for a single record search, covering names, instrument and book numbers,
 * legal and property descriptions, paging and display switches, and it derives normalized forms of
 * that input. Each name property reads the FullName getter, which cleans the stored text on every
 * read, so FullNameFormat, FirstName, LastName and the others always reflect the current raw
 * value. The quarter-section properties form a hierarchy: sixteen stored sub-quarter flags, four
 * quarter properties that read and write them in groups of four, and halves that combine two
 * quarters, with Quarter converting the whole set to and from text. The ShouldAdd properties and
 * AddJoinTable turn the inherited SearchType into yes/no switches, and GetFilterDescription
 * renders the active criteria as readable text.
 */
using Landmark.Domain.MainModule.Entities.Business;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// SearchType, which the switch properties and GetFilterDescription read, is not declared in
    /// this class and comes from the SearchFilterItem base.
    /// </summary>
    public class SearchFilter : SearchFilterItem
    {

        /// <summary>
        /// Initialized inline, so a newly built instance has an empty list here rather than null.
        /// </summary>
        public List<string> SearchParameters = new List<string>();

        /// <summary>
        /// Holds the raw value as it was assigned; the FullName getter does all cleanup on read, so
        /// doubled spaces or a comma with no following space can sit in here.
        /// </summary>
        private string _fullName = string.Empty;

        /// <summary>
        /// Sets the defaults a new filter starts with: a name search, both party types, starts-with
        /// matching, at most 100 results, paging off, and voided documents included. The two id
        /// lists are created here so SetDocumentIDs, SetDocTypeIDs and GetDocumentsTypes can work
        /// on a fresh instance.
        /// </summary>
        public SearchFilter()
        {

            MaxResults = 100;
            PageResults = false;
            PageIndex = 0;
            PageCount = 2000;
            SearchType = SearchTypeEnum.NameSearch;
            SearchPartyType = SearchPartyTypeEnum.Both;
            SearchLikeType = SearchLikeTypeEnum.StartsWith;
            DocumentIDs = new List<long>();
            DocTypeIds = new List<long>();
            WebPerformingSearch = false;
            UseMarriageDate = false;
            IncludeVoidedDocuments = true;
        }
        public bool ReturnIndexGroups { get; set; }

        public long DocumentLegalLookupId { get; set; }
        public bool DocumentLegalMasterRecordings { get; set; }
        public string DocumentLegalLegalCode { get; set; }
        public string DocumentLegalGroup { get; set; }
        public string DocumentLegalBlock { get; set; }
        public string DocumentLegalFromLot { get; set; }
        public string DocumentLegalToLot { get; set; }

        public string DocumentLegalGroup_Field { get; set; }
        public string DocumentLegalBlock_Field { get; set; }
        public string DocumentLegalLot_Field { get; set; }

        /// <summary>
        /// Joins the trimmed from and to lots and reports whether any character is not a digit. For
        /// example "12" and "14A" give "1214A", so the result is true. When both lots are empty the
        /// joined text is empty, Any finds nothing, and the result is false.
        /// </summary>
        public bool DocumentLegalLotContainsNonNumeric()
        {
            var allLots = StringExtensions.NullSafeTrim(DocumentLegalFromLot) + StringExtensions.NullSafeTrim(DocumentLegalToLot);

            return allLots.Any(t => !Char.IsDigit(t));
        }
        public bool SearchSubdivisionAsEquals { get; set; }
        public bool ShowLocationInSearch { get; set; }
        public bool WebHideSearchCount { get; set; }
        public bool SearchByDocumentBookType { get; set; }
        public bool WebNameSearchExcludeFirstLastName { get; set; }
        public bool WebSearchImageCountColumn { get; set; }
        public bool LimitClientCfnSearchTo100 { get; set; }
        public bool UseNewSearch { get; set; }
        public bool SearchWithAndOrAmpersand { get; set; }
        public bool IncludeDefaultSearchExcludedDocTypes { get; set; }
        public bool MobileHomesOnly { get; set; }
        public long UserIdRunningSearch { get; set; }
        public string DocTypesToExclude { get; set; }
        /// <summary>
        /// Static, so one value is shared by every SearchFilter in the process; setting it on one
        /// instance changes it for all of them.
        /// </summary>
        public static bool SearchTalnofenTables { get; set; }
        public bool UseFilingDateForSearch { get; set; }
        public bool IncludeBookTypeWithInstrumentSearch { get; set; }
        public int ConsiderationSearch { get; set; }
        public bool ShowLegalCommentinSeparateColumn { get; set; }
        public bool WebViewHideNamesAndImages { get; set; }
        public bool IncludeNicknames { get; set; }
        public bool NameMatching { get; set; }
        public bool ShowLocation { get; set; }

        /// <summary>
        /// Returns a cleaned form of the stored name on each read. Assigning a value only stores
        /// it, so reading it back does not necessarily return the same text.
        /// </summary>
        public string FullName
        {
            get
            {
                // A null backing value is read as an empty string, so the derived name properties
                // below get text rather than null from this getter.
                var name = _fullName ?? "";
                // Replace runs first and the loop then repeats until no double space is left,
                // because a single pass turns three spaces into two. For example "SMITH   JOHN"
                // becomes "SMITH  JOHN" and then "SMITH JOHN", with the ends trimmed.
                do { name = name.Replace("  ", " ").Trim(); } while (name.IndexOf("  ") >= 0);

                var commaIndex = name.IndexOf(",");
                // Only the first comma is checked. A space is added after it when another
                // character follows, so "SMITH,JOHN" becomes "SMITH, JOHN". A trailing comma, as
                // in "SMITH,", is left unchanged because nothing follows it.
                if (commaIndex >= 0 && name.Length > commaIndex + 1 && name.Substring(commaIndex + 1, 1) != " ")
                {
                    name = name.Insert(commaIndex + 1, " ");
                }

                if (SearchWithAndOrAmpersand)
                {
                    // The word boundaries match only a standalone "and" in any letter case, so
                    // "SMITH AND JONES" becomes "SMITH & JONES" while "ANDERSON" is unchanged.
                    name = Regex.Replace(name, @"\band\b", "&", RegexOptions.IgnoreCase);
                }

                return name;
            }

            set { _fullName = value; }
        }


        /// <summary>
        /// Takes the cleaned FullName and removes the spaces on either side of each comma, so
        /// "SMITH, JOHN" becomes "SMITH,JOHN".
        /// </summary>
        public string FullNameFormat
        {
            get
            {
                var title = FullName;
                // Both loops repeat until no match is left, so any run of spaces next to a comma
                // is fully removed, not only the first.
                do { title = title.Replace(", ", ","); } while (title.IndexOf(", ") >= 0);
                do { title = title.Replace(" ,", ","); } while (title.IndexOf(" ,") >= 0);

                return title;
            }
        }

        /// <summary>
        /// Removes every space from the cleaned name, comma spacing included, so "SMITH, JOHN A"
        /// becomes "SMITH,JOHNA".
        /// </summary>
        public string FullNameNoSpaces
        {
            get { return FullName.NullSafeTrim().Replace(" ", ""); }
        }

        /// <summary>
        /// Collapses repeated spaces and then joins single-letter words to the word before them.
        /// The space in front of a one-letter word is kept only when the word before it has at
        /// least two characters.
        /// </summary>
        public string FullNameFormatSpaces
        {
            get
            {
                // parse out unnecessary spaces
                var strOut = "";
                // The first Replace is followed by a loop because one pass can leave double spaces
                // behind; after this, strIn has single spaces only, which the index checks below
                // rely on.
                var strIn = StringExtensions.NullSafeTrim(FullName).Replace("  ", " ");
                while (strIn.IndexOf("  ") > -1) { strIn = strIn.Replace("  ", " "); }

                // this routine removes spaces for names that are initals, ex: a k a
                try
                {
                    for (int i = 0; i < strIn.Length; i++)
                    {
                        if (strIn.Substring(i, 1) == " ")
                        {
                            // A space is treated as coming before a one-letter word when it is the
                            // second-to-last character, or when the character two positions later
                            // is also a space.
                            if (i == strIn.Length - 2 || (i < strIn.Length - 2 && strIn.Substring(i + 2, 1) == " "))
                            {
                                // Trace for "SMITH J R": the space at index 5 comes after "TH", so
                                // it is kept. The space at index 7 comes after " J", so it is
                                // dropped, and the result is "SMITH JR". For "A K A", neither
                                // space has two letters before it, so the result is "AKA".
                                if (i > 1 && strIn.Substring(i - 1, 1) != " " && strIn.Substring(i - 2, 1) != " ")
                                {
                                    strOut += strIn.Substring(i, 1);
                                }
                                continue;
                            }
                        }
                        strOut += strIn.Substring(i, 1);
                    }

                    return strOut;
                }
                catch
                {
                    // On any exception the name is returned with its spaces collapsed but without
                    // the initials joined.
                    return strIn;
                }

            }
        }

        /// <summary>
        /// Replaces each apostrophe in the cleaned name with a space, so "O'BRIEN" becomes "O
        /// BRIEN".
        /// </summary>
        public string FullNameFormatDashes
        {
            get
            {
                var name = FullName;
                do { name = name.Replace("'", " "); } while (name.IndexOf("'") >= 0);
                return name;
            }
        }

        /// <summary>
        /// Removes each apostrophe from the cleaned name without adding a space, so "O'BRIEN"
        /// becomes "OBRIEN".
        /// </summary>
        public string FullNameFormatDashesLessSpace
        {
            get
            {
                var name = FullName;
                do { name = name.Replace("'", ""); } while (name.IndexOf("'") >= 0);
                return name;
            }
        }

        /// <summary>
        /// Takes the first word after the first comma. For example "SMITH, JOHN A" gives "JOHN". A
        /// name with no comma gives an empty string, and so does "SMITH,", because splitting its
        /// empty remainder leaves no entries and FirstOrDefault returns null.
        /// </summary>
        public string FirstName
        {
            get
            {
                var sName = StringExtensions.NullSafeTrim(FullName);
                // Split(',')[1] takes only the segment between the first and second comma, and
                // RemoveEmptyEntries skips extra spaces, so the first real word is returned.
                return (sName.Contains(',') ? StringExtensions.NullSafeTrim(StringExtensions.NullSafeTrim(sName.Split(',')[1]).Trim().Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? "").Trim() : "");
            }
        }

        /// <summary>
        /// Returns the text before the first comma, trimmed, or the whole cleaned name when there
        /// is no comma. For example "SMITH, JOHN" gives "SMITH" and "SMITH JOHN" gives "SMITH
        /// JOHN".
        /// </summary>
        public string LastName
        {
            get
            {
                var sName = StringExtensions.NullSafeTrim(FullName);
                return (sName.Contains(',') ? StringExtensions.NullSafeTrim(sName.Split(',')[0]).Trim() : StringExtensions.NullSafeTrim(sName).Trim());
            }
        }

        public bool ExactQuarterSearch { get; set; }

        /// <summary>
        /// The constructor does not create this list, unlike DocumentIDs and DocTypeIds, so it
        /// stays null until it is assigned.
        /// </summary>
        public List<string> SelectedNames { get; set; }
        public List<string> SelectedNamesNames { get; set; }

        public bool UseCreateDate { get; set; }

        public bool UseMarriageDate { get; set; }

        public bool DoNotUseDates { get; set; }
        public string Legal { get; set; }
        public string ParcelID { get; set; }
        public string CaseNumber { get; set; }
        public decimal LowConsideration { get; set; }
        public decimal HighConsideration { get; set; }
        public string InstrumentNumber { get; set; }

        public string InstrumentNumberList { get; set; }
        /// <summary>
        /// A non-empty InstrumentNumberList switches on list mode; an empty or blank list leaves it
        /// off.
        /// </summary>
        public bool UseInstrumentNumberList => !StringExtensions.IsEmpty(InstrumentNumberList);

        /// <summary>
        /// Removes all apostrophes and splits on commas without trimming each entry. For example
        /// "'A1','B2'" gives "A1" and "B2", while "A1, B2" gives "A1" and " B2" with a leading
        /// space.
        /// </summary>
        public string[] GetCFNsInList()
        {
            return StringExtensions.NullSafeTrim(InstrumentNumberList).Replace("'", "").Split(new[] { ',' });
        }

        public string Book { get; set; }
        public string Page { get; set; }
        public long BookType { get; set; }

        public string BookTypeDesc { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public List<long> DocumentIDs { get; set; }
        public bool SortNameSearchByName { get; set; }
        public bool SortDocLegalSearchByFilingDate { get; set; }

        /// <summary>
        /// Replaces the whole DocumentIDs list with the ids parsed from a comma-separated string,
        /// so "5,9" gives [5, 9]. csvList must not be null.
        /// </summary>
        public void SetDocumentIDs(string csvList)
        {
            // The list is cleared before parsing. If Convert.ToInt64 then throws on an entry such
            // as the empty one in "5,,9", the list keeps only the ids parsed before that entry.
            DocumentIDs.Clear();
            foreach (var item in csvList.Split(','))
            {
                DocumentIDs.Add(Convert.ToInt64(item));
            }
        }
        /// <summary>
        /// Works the same way as SetDocumentIDs but fills DocTypeIds, which GetDocumentsTypes later
        /// turns into type codes.
        /// </summary>
        public void SetDocTypeIDs(string csvList)
        {
            DocTypeIds.Clear();
            foreach (var item in csvList.Split(','))
            {
                DocTypeIds.Add(Convert.ToInt64(item));
            }
        }

        /// <summary>
        /// Created by the constructor, and GetDocumentsTypes reads it to list the selected document
        /// type codes.
        /// </summary>
        public List<long> DocTypeIds { get; set; }

        public bool IsDocLegalSearch { get; set; }

        /// <summary>
        /// Max Number of Records to return from SQL Query
        /// </summary>        
        public int MaxResults { get; set; }

        /// <summary>
        /// Derived on each read, so it follows MaxResults; the default of 100 gives 101.
        /// </summary>
        public int MaxResultsPlusOne => MaxResults + 1;

        public bool ExistsMoreResults { get; set; }

        /// <summary>
        /// Returns text only when ExistsMoreResults is set, and it quotes MaxResults rather than
        /// the plus-one value, for example "There are more than 100 results." It returns an empty
        /// string otherwise.
        /// </summary>
        public string MoreResultsText
        {
            get
            {
                if (ExistsMoreResults)
                {
                    return @"There are more than " + MaxResults + @" results.";
                }
                return string.Empty;
            }
        }

        public bool PageResults { get; set; }

        public int PageIndex { get; set; }

        public int PageCount { get; set; }

        public long TotalRecordsReturnedForPaging { get; set; }

        public bool ShowSQL { get; set; }

        public double TotalSQLSearchTimeMilliseconds { get; set; }

        public double TotalSQLSearchTimeSeconds { get; set; }

        public string OrderByClause { get; set; }

        public SearchPartyTypeEnum SearchPartyType { get; set; }

        public SearchLikeTypeEnum SearchLikeType { get; set; }

        public int TotalCount { get; set; }

        public long FetchPage { get; set; }

        // Used for Navigation
        public NavigationDirectionEnum NavigationDirection { get; set; }
        // Is this navigation by Document or by Name
        public NavigationItemTypeEnum NavigationItemType { get; set; }
        // Is navigation based on a list or based on a limit (Left or Right Limits)
        public NavigationLimitEnum NavigationLimit { get; set; }
        public string BookTypeCode { get; set; }
        public string BookTypeCodeCurrent { get; set; }
        public string PageCurrent { get; set; }
        public string BookCurrent { get; set; }
        public string InstrumentNumberCurrent { get; set; }


        public bool HideUnVerifiedDocumentsFromsearch { get; set; }

        public bool SearchSealedNames { get; set; }

        // does not need to be applied for all searches
        public bool ShouldAddSecurity
        {
            get
            {
                // Book/page, the two instrument search types and date range searches return false.
                // Every other search type, including the default name search, returns true.
                switch (SearchType)
                {
                    case SearchTypeEnum.BookPage:
                    case SearchTypeEnum.Instrument:
                    case SearchTypeEnum.InstrumentExact:
                    case SearchTypeEnum.DateRangeSearch:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Turns date filtering off for searches that look up specific documents, such as doc,
        /// book/page, instrument and id list searches. For all other search types, DoNotUseDates
        /// decides.
        /// </summary>
        public bool ShouldAddDateRange
        {
            get
            {
                switch (SearchType)
                {
                    case SearchTypeEnum.DocSearch:
                    case SearchTypeEnum.BookPage:
                    case SearchTypeEnum.Instrument:
                    case SearchTypeEnum.DocIDList:
                    case SearchTypeEnum.InstrumentExact:
                        return false;
                }

                // A date range search reaches this line, so setting DoNotUseDates turns dates off
                // even for that search type.
                return !DoNotUseDates;
            }
        }

        /// <summary>
        /// Book/page, instrument, exact instrument and date range searches return false; every
        /// other type returns true, DocIDList among them.
        /// </summary>
        public bool ShouldAddDocIds
        {
            get
            {
                switch (SearchType)
                {
                    case SearchTypeEnum.BookPage:
                    case SearchTypeEnum.Instrument:
                    case SearchTypeEnum.DateRangeSearch:
                    case SearchTypeEnum.InstrumentExact:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Nine search types return false. Name, marriage, case number, parcel, legal, doc legal
        /// and doc searches fall through to the default and return true.
        /// </summary>
        public bool AddJoinTable
        {
            get
            {
                switch (SearchType)
                {
                    case SearchTypeEnum.QuickSearch:
                    case SearchTypeEnum.Consideration:
                    case SearchTypeEnum.DocTypeSearch:
                    case SearchTypeEnum.DateRangeSearch:
                    case SearchTypeEnum.Instrument:
                    case SearchTypeEnum.DocIDList:
                    case SearchTypeEnum.InstrumentExact:
                    case SearchTypeEnum.BookPage:
                    case SearchTypeEnum.Abstract:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public bool IncludeDeletedNames { get; set; }
        /// <summary>
        /// Defaults to true in the constructor, unlike the other Include flags, which start false.
        /// </summary>
        public bool IncludeVoidedDocuments { get; set; }
        public bool IncludePendingDocuments { get; set; }
        public bool ShowLegalFields { get; set; }

        public bool WebPerformingSearch { get; set; }

        public bool DoNotSaveSearch { get; set; }

        public bool ClientPerformingSearch { get; set; }

        public long CurrentDocumentId { get; set; }

        #region Legal Properties

        public string Lot { get; set; }
        public string Block { get; set; }

        public string Unit { get; set; }
        public string Building { get; set; }

        /// <summary>
        /// True only when all four of its sub-quarter flags are set. Setting it writes the same
        /// value to all four, so setting false clears any that were set individually.
        /// </summary>
        public bool NE
        {
            get
            {
                // For example, with NENE, NWNE and SENE set but SWNE clear, this getter returns
                // false, and Quarter then reports "NE NE" instead of "NE".
                if (NENE && NWNE && SENE && SWNE)
                    return true;
                return false;
            }
            set
            {
                NENE = value;
                NWNE = value;
                SENE = value;
                SWNE = value;
            }
        }
        /// <summary>
        /// Groups NENW, NWNW, SENW and SWNW the same way NE groups its four flags.
        /// </summary>
        public bool NW
        {
            get
            {
                if (NENW && NWNW && SENW && SWNW)
                    return true;
                return false;
            }
            set
            {
                NENW = value;
                NWNW = value;
                SENW = value;
                SWNW = value;
            }
        }

        /// <summary>
        /// Groups the four flags that end in SE; it is true only when all four are set.
        /// </summary>
        public bool SE
        {
            get
            {
                if (NESE && NWSE && SESE && SWSE)
                    return true;
                return false;
            }
            set
            {
                NESE = value;
                NWSE = value;
                SESE = value;
                SWSE = value;
            }
        }

        /// <summary>
        /// Groups the four flags that end in SW; it is true only when all four are set.
        /// </summary>
        public bool SW
        {
            get
            {
                if (NESW && NWSW && SESW && SWSW)
                    return true;
                return false;
            }
            set
            {
                NESW = value;
                NWSW = value;
                SESW = value;
                SWSW = value;
            }
        }


        /// <summary>
        /// Built on NE and NW, so it is true only when all eight north flags are set, and assigning
        /// it writes all eight.
        /// </summary>
        public bool N
        {
            get
            {
                if (NE && NW)
                    return true;
                return false;
            }
            set
            {
                NE = value;
                NW = value;
            }
        }

        /// <summary>
        /// Built on SE and SW, so it covers the eight south flags in the same way.
        /// </summary>
        public bool S
        {
            get
            {
                if (SE && SW)
                    return true;
                return false;
            }
            set
            {
                SE = value;
                SW = value;
            }
        }


        /// <summary>
        /// Built on NE and SE, so it shares flags with N and S; setting E true and then N false
        /// clears NE and leaves only SE set.
        /// </summary>
        public bool E
        {
            get
            {
                if (SE && NE)
                    return true;
                return false;
            }
            set
            {
                SE = value;
                NE = value;
            }
        }


        /// <summary>
        /// Built on NW and SW, the mirror of E, and shares NW with N and SW with S.
        /// </summary>
        public bool W
        {
            get
            {
                if (SW && NW)
                    return true;
                return false;
            }
            set
            {
                SW = value;
                NW = value;
            }
        }

        /// <summary>
        /// Reports the largest unit that is completely set, checking halves first, then quarters,
        /// then single sub-quarters, and returning the first match.
        /// </summary>
        public string Quarter
        {
            get
            {
                // Halves are checked in the order N, S, E, W, so when all sixteen flags are set
                // the result is "N", even though S, E and W are also true.
                if (N)
                    return "N";
                if (S)
                    return "S";
                if (E)
                    return "E";
                if (W)
                    return "W";

                // Setting Quarter to "NE" sets NENE, NWNE, SENE and SWNE. N and E each need
                // another quarter as well, so they stay false and this check returns "NE".
                if (NE)
                    return "NE";
                if (NW)
                    return "NW";
                if (SE)
                    return "SE";
                if (SW)
                    return "SW";

                // A partial set returns only its first flag in this order. For example, with NENE
                // and SESE both set the result is "NE NE".
                if (NENE)
                    return "NE NE";
                if (NWNE)
                    return "NW NE";
                if (SENE)
                    return "SE NE";
                if (SWNE)
                    return "SW NE";
                if (NENW)
                    return "NE NW";
                if (NWNW)
                    return "NW NW";
                if (SENW)
                    return "SE NW";
                if (SWNW)
                    return "SW NW";

                if (NESE)
                    return "NE SE";
                if (NWSE)
                    return "NW SE";
                if (SESE)
                    return "SE SE";
                if (SWSE)
                    return "SW SE";

                if (NESW)
                    return "NE SW";
                if (NWSW)
                    return "NW SW";
                if (SESW)
                    return "SE SW";
                if (SWSW)
                    return "SW SW";

                // No flag set, which is also the state after assigning Quarter a value it does not
                // recognize.
                return "";
            }
            // Accepts a single unit only, so a value such as "NE NE, SW SW" matches no case and
            // leaves everything cleared.
            set
            {
                // Clearing the four halves cascades through the quarter setters to all sixteen
                // flags, so the previous selection is fully removed before the new one is applied.
                N = false;
                S = false;
                E = false;
                W = false;

                // The cases are lowercase, and the value is trimmed and lowered first, so "  NE "
                // and "ne" both select NE.
                switch (StringExtensions.NullSafeTrimToLower(value))
                {
                    case "n":
                        N = true;
                        break;
                    case "s":
                        S = true;
                        break;
                    case "e":
                        E = true;
                        break;
                    case "w":
                        W = true;
                        break;
                    case "ne":
                        NE = true;
                        break;
                    case "nw":
                        NW = true;
                        break;
                    case "se":
                        SE = true;
                        break;
                    case "sw":
                        SW = true;
                        break;
                    // Each sub-quarter is accepted with or without the inner space, so "ne ne" and
                    // "nene" both set NENE.
                    case "ne ne":
                    case "nene":
                        NENE = true;
                        break;
                    case "nw ne":
                    case "nwne":
                        NWNE = true;
                        break;
                    case "se ne":
                    case "sene":
                        SENE = true;
                        break;
                    case "sw ne":
                    case "swne":
                        SWNE = true;
                        break;
                    case "ne nw":
                    case "nenw":
                        NENW = true;
                        break;
                    case "nw nw":
                    case "nwnw":
                        NWNW = true;
                        break;
                    case "se nw":
                    case "senw":
                        SENW = true;
                        break;
                    case "sw nw":
                    case "swnw":
                        SWNW = true;
                        break;
                    case "ne se":
                    case "nese":
                        NESE = true;
                        break;
                    case "nw se":
                    case "nwse":
                        NWSE = true;
                        break;
                    case "se se":
                    case "sese":
                        SESE = true;
                        break;
                    case "sw se":
                    case "swse":
                        SWSE = true;
                        break;
                    case "ne sw":
                    case "nesw":
                        NESW = true;
                        break;
                    case "nw sw":
                    case "nwsw":
                        NWSW = true;
                        break;
                    case "se sw":
                    case "sesw":
                        SESW = true;
                        break;
                    case "sw sw":
                    case "swsw":
                        SWSW = true;
                        break;
                }
            }
        }

        /// <summary>
        /// These sixteen flags are the only stored quarter state; N, NE, Quarter and the other
        /// derived properties read and write them.
        /// </summary>
        public bool NENE { get; set; }
        public bool NWNE { get; set; }
        public bool SENE { get; set; }
        public bool SWNE { get; set; }
        public bool NENW { get; set; }
        public bool NWNW { get; set; }
        public bool SENW { get; set; }
        public bool SWNW { get; set; }
        public bool NESE { get; set; }
        public bool NWSE { get; set; }
        public bool SESE { get; set; }
        public bool SWSE { get; set; }
        public bool NESW { get; set; }
        public bool NWSW { get; set; }
        public bool SESW { get; set; }
        public bool SWSW { get; set; }
        public string Subdivision { get; set; }
        public string Comment { get; set; }
        public string Section { get; set; }
        public string Township { get; set; }
        public string Range { get; set; }
        public string Description { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string StreetSuffix { get; set; }
        public string StreetDirection { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string PlatBook { get; set; }
        public string PlatPage { get; set; }
        public string FolioNumber { get; set; }
        public string FolioType { get; set; }
        public string Period { get; set; }
        public string Week { get; set; }
        public string Apt { get; set; }
        public string Phase { get; set; }
        public string LandLot { get; set; }
        public string District { get; set; }
        public string PropertySection { get; set; }
        public string Condo { get; set; }
        public string SubID { get; set; }
        public bool AllowTownFilter { get; set; }

        public string OwnerName { get; set; }
        public string Jurisdiction { get; set; }
        public string LevyCode { get; set; }
        public string ShortPlatNumber { get; set; }
        public string RightOfWay { get; set; }
        public string Easement { get; set; }
        public string LegalTitle { get; set; }
        public string OwnerAddress1 { get; set; }
        public string OwnerAddress2 { get; set; }
        public string OwnerStreetNumber { get; set; }
        public string OwnerStreetName { get; set; }
        public string OwnerStreetSuffix { get; set; }
        public string OwnerStreetDirection { get; set; }
        public string OwnerCity { get; set; }
        public string OwnerState { get; set; }
        public string OwnerZip { get; set; }

        #endregion

        #region Custom fields (non-public)

        public string TextField1 { get; set; }
        public string TextField2 { get; set; }
        public string TextField3 { get; set; }
        public string TextField4 { get; set; }
        public string TextField5 { get; set; }
        public string TextField6 { get; set; }

        #endregion

        public string DocSearchName { get; set; }
        public string DocSearch { get; set; }
        public string DocSearchDescription { get; set; }

        public bool ProjectSearchContainsUseFullText { get; set; }

        /// <summary>
        /// Excluded from data-contract and XML serialization, so a filter rebuilt from either form
        /// has this property unset.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public IndexField IndexField { get; set; }

        /// <summary>
        /// Builds a readable summary of the filter. The search-type text comes first, then the
        /// town, the document types and the date range, as the flags set in the switch require. The
        /// caller supplies the lookup lists and the labels this class does not hold.
        /// </summary>
        public string GetFilterDescription(List<Book> bookTypes, List<DocumentType> documentTypes, string instrumentNumberText, bool showTown, string abstractSubdivision)
        {
            var retVal = "";
            bool bStartEndDates = false;
            bool bDocType = false;
            // A search type with no case, such as DocIDList or DocSearch, adds nothing here, and
            // both flags stay false, so only the town text can appear.
            switch (SearchType)
            {
                case SearchTypeEnum.BookPage:
                    retVal += " Book/Page Search for ";
                    // The book type is looked up by Id; if none matches, the null-conditional
                    // yields null and the quotes appear with nothing inside.
                    retVal += " Book Type \"" + bookTypes.FirstOrDefault(x => x.Id == BookType)?.Description + "\",";
                    retVal += " Book Number \"" + Book + "\", and";
                    retVal += " Page Number \"" + Page + "\"";
                    break;
                case SearchTypeEnum.CaseNumber:
                    retVal += " Case Number Search for ";
                    retVal += " Case Number \"" + CaseNumber + "\",";
                    bDocType = true;
                    bStartEndDates = true;
                    break;
                case SearchTypeEnum.Consideration:
                    retVal += " Consideration Search for ";
                    retVal += " Lower Bound \"" + LowConsideration.ToString() + "\",";
                    retVal += " Upper Bound \"" + HighConsideration.ToString() + "\",";
                    bDocType = true;
                    bStartEndDates = true;
                    break;
                case SearchTypeEnum.DocTypeSearch:
                    retVal += " Document Search for";
                    bStartEndDates = true;
                    bDocType = true;
                    break;
                case SearchTypeEnum.Instrument:
                case SearchTypeEnum.InstrumentExact:
                    // Uses the caller's label for instrument numbers in both the heading and the
                    // value, and it adds no document types or dates for these two search types.
                    retVal += string.Format(" {0} Search for", instrumentNumberText);
                    retVal += string.Format(" {0} \\{1}\\", instrumentNumberText, InstrumentNumber);
                    // Only signals that a book type was given; the book type's description is not
                    // looked up here.
                    if (BookType > 0)
                        retVal += " and specific book type ";
                    break;
                case SearchTypeEnum.NameSearch:
                    retVal += " Name Search for";
                    retVal += " Name \"" + this.FullName + "\",";
                    bStartEndDates = true;
                    bDocType = true;
                    break;
                case SearchTypeEnum.Marriage:
                    retVal += " Marriage Search for";
                    retVal += " Marriage \"" + this.FullName + "\",";
                    bStartEndDates = true;
                    bDocType = true;
                    break;
                case SearchTypeEnum.ParcelID:
                    retVal += " Parcel ID Search for ";
                    retVal += " Parcel ID \"" + ParcelID + "\",";
                    bStartEndDates = true;
                    break;
                case SearchTypeEnum.DateRangeSearch:
                    retVal += " Date Range Search for";
                    bStartEndDates = true;
                    break;
                case SearchTypeEnum.Legal:
                    retVal += " Legal Search for ";
                    retVal += " Legal \"" + Legal + "\",";
                    bDocType = true;
                    bStartEndDates = true;
                    break;
                case SearchTypeEnum.DocLegalSearch:
                    // Each non-empty legal or owner field is added in a fixed order as Name
                    // "value", with a trailing comma.
                    retVal += " Legal Doc Search for";
                    if (!StringExtensions.IsEmpty(Lot))
                        retVal += " Lot \"" + Lot + "\",";
                    if (!StringExtensions.IsEmpty(Block))
                        retVal += " Block \"" + Block + "\",";
                    if (!StringExtensions.IsEmpty(Unit))
                        retVal += " Unit \"" + Unit + "\",";
                    if (!StringExtensions.IsEmpty(Building))
                        retVal += " Building \"" + Building + "\",";
                    if (!StringExtensions.IsEmpty(Subdivision))
                        retVal += " Subdivision \"" + Subdivision + "\",";
                    if (!StringExtensions.IsEmpty(Comment))
                        retVal += " Comment \"" + Comment + "\",";
                    if (!StringExtensions.IsEmpty(Section))
                        retVal += " Section \"" + Section + "\",";
                    if (!StringExtensions.IsEmpty(Township))
                        retVal += " Township \"" + Township + "\",";
                    if (!StringExtensions.IsEmpty(Range))
                        retVal += " Range \"" + Range + "\",";
                    if (!StringExtensions.IsEmpty(Description))
                        retVal += " Description \"" + Description + "\",";
                    if (!StringExtensions.IsEmpty(AddressLine1))
                        retVal += " AddressLine1 \"" + AddressLine1 + "\",";
                    if (!StringExtensions.IsEmpty(AddressLine2))
                        retVal += " AddressLine2 \"" + AddressLine2 + "\",";
                    if (!StringExtensions.IsEmpty(StreetNumber))
                        retVal += " StreetNumber \"" + StreetNumber + "\",";
                    if (!StringExtensions.IsEmpty(StreetName))
                        retVal += " StreetName \"" + StreetName + "\",";
                    if (!StringExtensions.IsEmpty(StreetSuffix))
                        retVal += " StreetSuffix \"" + StreetSuffix + "\",";
                    if (!StringExtensions.IsEmpty(StreetDirection))
                        retVal += " StreetDirection \"" + StreetDirection + "\",";
                    if (!StringExtensions.IsEmpty(City))
                        retVal += " City \"" + City + "\",";
                    if (!StringExtensions.IsEmpty(State))
                        retVal += " State \"" + State + "\",";
                    if (!StringExtensions.IsEmpty(Zip))
                        retVal += " Zip \"" + Zip + "\",";
                    if (!StringExtensions.IsEmpty(PlatBook))
                        retVal += " PlatBook \"" + PlatBook + "\",";
                    if (!StringExtensions.IsEmpty(PlatPage))
                        retVal += " PlatPage \"" + PlatPage + "\",";
                    if (!StringExtensions.IsEmpty(FolioNumber))
                        retVal += " FolioNumber \"" + FolioNumber + "\",";
                    if (!StringExtensions.IsEmpty(FolioType))
                        retVal += " FolioType \"" + FolioType + "\",";
                    if (!StringExtensions.IsEmpty(Period))
                        retVal += " Period \"" + Period + "\",";
                    if (!StringExtensions.IsEmpty(Week))
                        retVal += " Week \"" + Week + "\",";
                    if (!StringExtensions.IsEmpty(Apt))
                        retVal += " Apt \"" + Apt + "\",";
                    if (!StringExtensions.IsEmpty(Phase))
                        retVal += " Phase \"" + Phase + "\",";
                    if (!StringExtensions.IsEmpty(LandLot))
                        retVal += " LandLot \"" + LandLot + "\",";
                    if (!StringExtensions.IsEmpty(District))
                        retVal += " District \"" + District + "\",";
                    if (!StringExtensions.IsEmpty(PropertySection))
                        retVal += " PropertySection \"" + PropertySection + "\",";
                    if (!StringExtensions.IsEmpty(Condo))
                        retVal += " Condo \"" + Condo + "\",";
                    if (!StringExtensions.IsEmpty(SubID))
                        retVal += " SubID \"" + SubID + "\",";
                    if (!StringExtensions.IsEmpty(Legal))
                        retVal += " Legal \"" + Legal + "\",";
                    // Quarter is derived from the sixteen flags, so a selection such as the full
                    // north half is shown as "N".
                    if (!StringExtensions.IsEmpty(Quarter))
                        retVal += " Quarter \"" + Quarter + "\",";
                    if (!StringExtensions.IsEmpty(Jurisdiction))
                        retVal += " Jurisdiction \"" + Jurisdiction + "\",";
                    if (!StringExtensions.IsEmpty(LevyCode))
                        retVal += " LevyCode \"" + LevyCode + "\",";
                    if (!StringExtensions.IsEmpty(ShortPlatNumber))
                        retVal += " ShortPlatNumber \"" + ShortPlatNumber + "\",";
                    if (!StringExtensions.IsEmpty(RightOfWay))
                        retVal += " RightOfWay \"" + RightOfWay + "\",";
                    if (!StringExtensions.IsEmpty(Easement))
                        retVal += " Easement \"" + Easement + "\",";

                    if (!StringExtensions.IsEmpty(OwnerName))
                        retVal += " OwnerName \"" + OwnerName + "\",";
                    if (!StringExtensions.IsEmpty(LegalTitle))
                        retVal += " LegalTitle \"" + LegalTitle + "\",";
                    if (!StringExtensions.IsEmpty(OwnerAddress1))
                        retVal += " OwnerAddress1 \"" + OwnerAddress1 + "\",";
                    if (!StringExtensions.IsEmpty(OwnerAddress2))
                        retVal += " OwnerAddress2 \"" + OwnerAddress2 + "\",";
                    if (!StringExtensions.IsEmpty(OwnerStreetNumber))
                        retVal += " OwnerStreetNumber \"" + OwnerStreetNumber + "\",";
                    if (!StringExtensions.IsEmpty(OwnerStreetName))
                        retVal += " OwnerStreetName \"" + OwnerStreetName + "\",";
                    if (!StringExtensions.IsEmpty(OwnerStreetSuffix))
                        retVal += " OwnerStreetSuffix \"" + OwnerStreetSuffix + "\",";
                    if (!StringExtensions.IsEmpty(OwnerStreetDirection))
                        retVal += " OwnerStreetDirection \"" + OwnerStreetDirection + "\",";
                    if (!StringExtensions.IsEmpty(OwnerCity))
                        retVal += " OwnerCity \"" + OwnerCity + "\",";
                    if (!StringExtensions.IsEmpty(OwnerState))
                        retVal += " OwnerState \"" + OwnerState + "\",";
                    if (!StringExtensions.IsEmpty(OwnerZip))
                        retVal += " OwnerZip \"" + OwnerZip + "\",";

                    if (!StringExtensions.IsEmpty(TextField1))
                        retVal += " TextField1 \"" + TextField1 + "\",";
                    if (!StringExtensions.IsEmpty(TextField2))
                        retVal += " TextField2 \"" + TextField2 + "\",";
                    if (!StringExtensions.IsEmpty(TextField3))
                        retVal += " TextField3 \"" + TextField3 + "\",";
                    if (!StringExtensions.IsEmpty(TextField4))
                        retVal += " TextField4 \"" + TextField4 + "\",";
                    if (!StringExtensions.IsEmpty(TextField5))
                        retVal += " TextField5 \"" + TextField5 + "\",";

                    // The flags are set after all the fields, so the document types and dates
                    // follow the legal fields in the text.
                    bStartEndDates = true;
                    bDocType = true;
                    break;

                case SearchTypeEnum.QuickSearch:
                    retVal += " Quick Search for";
                    retVal += " Name \"" + FullName + "\",";
                    bDocType = true;
                    bStartEndDates = true;
                    break;
                case SearchTypeEnum.Abstract:
                    retVal += " Abstract Search for ";
                    // The subdivision shown comes from the caller's argument, not from the
                    // Subdivision property.
                    retVal += " Subdivision \"" + abstractSubdivision + "\",";
                    bStartEndDates = true;
                    bDocType = true;
                    break;
            }

            // Added for any search type when showTown is set and City is not empty, even for
            // search types the switch does not handle.
            if (showTown && !StringExtensions.IsEmpty(City))
                retVal += " Town of " + City + ",";

            // For example, a name search for "SMITH, JOHN" with no type ids and no dates gives:
            // Name Search for Name "SMITH, JOHN", Document Types "", Begin Date "", and End Date
            // "".
            if (bDocType)
                retVal += " Document Types \"" + GetDocumentsTypes(documentTypes) + "\",";

            if (bStartEndDates)
            {
                // DateTime.MinValue, the default for an unset DateTime, is shown as an empty date
                // instead of the minimum date.
                retVal += " Begin Date \"" + (StartDate > DateTime.MinValue ? StartDate.ToShortDateString() : "") + "\",";
                retVal += " and End Date \"" + (EndDate > DateTime.MinValue ? EndDate.ToShortDateString() : "") + "\" ";
            }


            return retVal;
        }

        /// <summary>
        /// Maps each id in DocTypeIds to its Code in documentTypes and drops ids with no match or a
        /// null code. For example, ids [3, 7] where only 3 exists with code "DEED" give "DEED".
        /// Repeated ids repeat their code.
        /// </summary>
        public string GetDocumentsTypes(List<DocumentType> documentTypes)
        {
            // The lookup is a linear Find per id and runs lazily, only when string.Join enumerates
            // the sequence.
            var types = DocTypeIds?.Select(x => documentTypes.Find(y => y.Id == x)?.Code).Where(x => x != null);

            return string.Join(", ", types);
        }
    }
}
