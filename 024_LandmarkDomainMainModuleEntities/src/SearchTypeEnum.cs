namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// Values are explicit and 19 is skipped, so a cast from 19 yields an unnamed value.
    /// </summary>
    public enum SearchTypeEnum
    {
        NameSearch = 0,
        BookPage = 1,
        Legal = 2,
        Instrument = 3,
        DocTypeSearch = 4,
        Consideration = 5,
        DateRangeSearch = 6,
        ParcelID = 7,
        CaseNumber = 8,
        DocIDList = 9,
        QuickSearch = 10,
        PrevNextNavigation = 11,
        InstrumentExact = 12,
        DocLegalSearch = 13,
        Marriage = 14,
        Location = 15,
        DocSearch = 16,
        DynamicDocTypeSearch = 17,
        GlobalSearch = 18,
        /// <summary>
        /// Abstract is 20, not the next value after GlobalSearch.
        /// </summary>
        Abstract = 20,
        // names the search repository (002) reads, for the values above
        Name = NameSearch,
        LDS = Legal,
        InstrumentNumber = Instrument,
        DocumentType = DocTypeSearch,
        MortgageAmount = Consideration,
        DateRange = DateRangeSearch,
        PrevNext = PrevNextNavigation,
        MIOrder = PrevNextNavigation,
        WebMarriageSearch = Marriage,
        DynamicDocType = DynamicDocTypeSearch,
        DynamicDocLegal = 21,
        LDSearch = 22,
        NameMatching = 23,
        Beginning = 24,
        Document = 25,
        // names the desk client (019) uses: the date tab, the document-legal and exact clerk-file-number
        // searches and its lot, marriage, document search, index fields and abstract tabs are the values
        // above; its other tabs and modes are searches of their own
        Date = DateRangeSearch,
        DocLegal = DocLegalSearch,
        ClerkFileNumber = InstrumentExact,
        LegalIndexed = DocLegalSearch,
        ChronicleMobileHome = Marriage,
        Chronicle = DocSearch,
        Statistical = 29,
        Index = DynamicDocTypeSearch,
        AbstractSearchAll = Abstract,
        AgencyName = 32,
        CFN = 33,
        CFNMultiple = 34,
        TownshipDocLegal = 35,
        Bead = 36,
        SingleBeadPage = 37,
        SinglePage = 38,
        InstrumentWithBook = 39,
        Instrument2 = 40
    }
}
