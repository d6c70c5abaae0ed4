/*
 * Resets the search inputs for whichever search tab is active, validates the few required inputs,
 * and turns view-model state into a SearchFilter by copying its field values and mapping party
 * type, like type and sort column. The active tab comes from CurrentSearchType, which converts
 * TabIndex into a SearchTypeEnum. ClearCriteria, IsChronicleTypeSearch, ShowTown, ShowLocationCol
 * and the visibility properties all read that value, so they change together when the tab changes.
 * The abstract-search commands fill AbstractSearchParms from the selected legal detail before each
 * call to PerformSearch. Label and visibility properties read application settings through
 * Main.Instance() each time a binding asks for them.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.ViewModels.Search;
using Landmark.Wpf.Client.ViewModel;

#pragma warning disable 1591

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelSearch : ViewModelBase
    {
        #region CommandBindings

        /// <summary>
        /// Resets only the inputs that belong to the current tab. Three flags are cleared first for
        /// every tab. Statistical and AgencyName reset nothing beyond those flags. When
        /// clearGridFilters is true, which is the default, grid sorts are cleared afterwards
        /// through an event.
        /// </summary>
        private void ClearCriteria(bool clearGridFilters = true)
        {

            // The tab is mapped to a search type once here, so every branch below works from the
            // same value.
            SearchTypeEnum searchType = CurrentSearchType;

            IncludeDefaultSearchExcludedDocTypes = false;
            MobileHomesOnly = false;
            ReturnIndexGroups = false;

            switch (searchType)
            {
                case SearchTypeEnum.Index:
                    // The fields view may be absent, and the null-conditional then leaves the
                    // DataContext null, which skips the block. A DataContext of any other type
                    // makes the explicit cast throw InvalidCastException.
                    ViewModelIndexFields viewModelIndexFields = (ViewModelIndexFields)GetIndexFieldsView()?.DataContext;

                    if (viewModelIndexFields != null)
                    {
                        // When no document type is selected the id becomes 0, and DocumentType on
                        // the next step is set to null.
                        if (_selectedDocumentType == null)
                            SearchDocument.DocumentTypeId = 0;

                        else
                            SearchDocument.DocumentTypeId = _selectedDocumentType.Id;
                        SearchDocument.DocumentType = _selectedDocumentType;

                        // Builds a new index field from the search document with the project's
                        // default multi-value and text options. It replaces the view's Doc, so
                        // earlier index input is discarded.
                        SearchField = SearchDocument.GetIndexField(null, null, true, Main.Instance().GetSettingValue.ProjectSearchMultiDefault, Main.Instance().GetSettingValue.ProjectSearchTextDefault);

                        // The document-type combo stays hidden because the type is fixed from
                        // _selectedDocumentType.
                        viewModelIndexFields.ShowDocTypeCombo = false;

                        viewModelIndexFields.Doc = SearchField;

                        if (_selectedDocumentType != null)
                        {
                            // Reloads a legal item's template type only when TemplateId is
                            // positive and the cached type is missing or points to a different id.
                            // Example: TemplateId 5 with a cached type whose Id is 3 is reloaded,
                            // and its formula is taken from type 5. TemplateId 0 is left
                            // untouched.
                            foreach (IndexLegalField legalsItem in viewModelIndexFields.Doc.Legals)
                            {
                                if (legalsItem.TemplateId > 0 && (legalsItem.TemplateDocType == null || legalsItem.TemplateDocType.Id != legalsItem.TemplateId))
                                {

                                    legalsItem.TemplateDocType = Main.GetDocumentTypeByID(legalsItem.TemplateId);
                                    legalsItem.TemplateFormula = legalsItem.TemplateDocType.DocLegalFormula;
                                }

                            }

                            // Runs after the templates above are resolved, so the selected type's
                            // legal formula and the EmptyLegalRule setting are applied to
                            // up-to-date items.
                            viewModelIndexFields.Doc.UpdateCollectionItems(_selectedDocumentType.DocLegalFormula,
                                Main.Instance().GetSettingValue.EmptyLegalRule);
                        }

                        // Runs whether or not a document type was selected.
                        Main.SetDocTypeDescriptionInDoclinks(viewModelIndexFields.Doc);
                    }

                    break;

                case SearchTypeEnum.Statistical:

                    break;

                case SearchTypeEnum.Chronicle:

                    // Chronicle clears the document-type selection and resets the date range to
                    // run from _oldestDate up to the current time.
                    ResetSelectedDocTypes();

                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;


                    // Emptying DocumentTypeIds changes the group object itself, not only the
                    // selection. Any other reference to that group also sees an empty id list.
                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    FullName = null;

                    // Assigns the backing field directly, so the SelectedPartyType property setter
                    // is not invoked here.
                    _selectedPartyType = _firstPartyType;
                    // The town is reset to an empty string rather than null, unlike most other
                    // text inputs here.
                    SelectedTown = "";

                    TextField1 = null;
                    TextField2 = null;
                    TextField3 = null;
                    TextField4 = null;
                    TextField5 = null;
                    TextField6 = null;

                    DocSearchDescription = null;
                    DocSearchName = null;
                    DocSearch = null;
                    break;
                // Name resets the same criteria as Chronicle except the text fields and the
                // doc-search values.
                case SearchTypeEnum.Name:

                    ResetSelectedDocTypes();

                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;


                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    FullName = null;

                    _selectedPartyType = _firstPartyType;
                    SelectedTown = "";

                    break;
                case SearchTypeEnum.ChronicleMobileHome:

                    // Mobile-home chronicle has its own document-type reset. It also clears the
                    // separate mobile-home date range to null, while the main range goes back to
                    // _oldestDate through the current time.
                    ResetSelectedDocTypesM();
                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;

                    EndMDate = null;
                    StartMDate = null;
                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    FullName = null;

                    _selectedPartyType = _firstPartyType;
                    SelectedTown = "";


                    break;


                case SearchTypeEnum.BookPage:
                    // Book is set to null first, and Page receives that same null.
                    Page = Book = null;

                    // Restores the first book type. SetSearchFilterFieldsFromViewModel reads
                    // SelectedBook.Id, so SelectedBook is expected to be non-null when a filter is
                    // built.
                    SelectedBook = _firstBook;


                    break;

                case SearchTypeEnum.Instrument:
                    ResetSelectedDocTypes();

                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;

                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    // Like-type is restored to the first option. SetSearchLikeType maps only the
                    // three literal option texts it knows.
                    SelectedLikeType = _firstLikeType;
                    Legal = null;
                    SelectedTown = "";

                    break;
                    
                // Clears every legal, address, owner and text input. These are the same fields
                // SetSearchFilterFieldsFromViewModel copies into the filter, so a field added
                // there needs a matching reset here.
                case SearchTypeEnum.LegalIndexed:
                    ResetSelectedDocTypes();

                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;

                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    SelectedLikeType = _firstLikeType;
                    Lot = null;
                    Block = null;
                    Unit = null;
                    Building = null;
                    Subdivision = null;
                    Comment = null;
                    Section = null;
                    Township = null;
                    Range = null;
                    Description = null;
                    AddressLine1 = null;
                    AddressLine2 = null;
                    StreetNumber = null;
                    StreetName = null;
                    StreetSuffix = null;
                    StreetDirection = null;
                    City = null;
                    State = null;
                    Zip = null;
                    PlatBook = null;
                    PlatPage = null;
                    FolioNumber = null;
                    FolioType = null;
                    Period = null;
                    Week = null;
                    Apt = null;
                    Phase = null;
                    LandLot = null;
                    District = null;
                    PropertySection = null;
                    Condo = null;
                    SubID = null;
                    SelectedTown = "";
                    SelectedQuarter = "";
                    OwnerName = null;
                    Jurisdiction = null;
                    LevyCode = null;
                    ShortPlatNumber = null;
                    RightOfWay = null;
                    Easement = null;
                    LegalTitle = null;
                    OwnerAddress1 = null;
                    OwnerAddress2 = null;
                    OwnerStreetNumber = null;
                    OwnerStreetName = null;
                    OwnerStreetSuffix = null;
                    OwnerStreetDirection = null;
                    OwnerCity = null;
                    OwnerState = null;
                    OwnerZip = null;
                    TextField1 = null;
                    TextField2 = null;
                    TextField3 = null;
                    TextField4 = null;
                    TextField5 = null;
                    TextField6 = null;
                    DocSearchDescription = null;
                    DocSearchName = null;
                    DocSearch = null;
                    break;
                case SearchTypeEnum.CFN:
                case SearchTypeEnum.CFNMultiple:
                    InstrumentNumber = null;
                    // The exact-match flag goes back to the configured default rather than to
                    // false.
                    SingleExactCFN = Main.Instance().GetSettingValue.DefaultCFNSearchToExact;

                    break;

                case SearchTypeEnum.DocumentType:
                 
                    ResetSelectedDocTypes();

                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;

                    SelectedTown = "";
                    break;

                case SearchTypeEnum.Consideration:
              
                    ResetSelectedDocTypes();

                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    // Both bounds of the consideration range are reset to 0.
                    LowConsideration = 0;
                    HighConsideration = 0;

                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;
                    SelectedTown = "";
                    break;
                // Date resets only the date range and town; the document-type selection is kept.
                case SearchTypeEnum.Date:

                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;
                    SelectedTown = "";

                    break;
                case SearchTypeEnum.AbstractSearchAll:
                    
                    // Leaves AbstractSearchParms null. The PerformAbstractSearch methods write to
                    // its members without a null check, so it has to be assigned again before any
                    // of those commands run.
                    AbstractSearchParms = null;
                    // Going through the property setter also clears LegalCode, LegalGroup,
                    // LegalBlock, LegalFromLot and LegalToLot to null and refreshes the labels.
                    SelectedLegalDetail = null;

                    ResetSelectedDocTypes();

                    ParcelID = null;
                    SelectedLikeType = _firstLikeType;

                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;
                    SelectedTown = "";

                    break;
                case SearchTypeEnum.ParcelID:

                    ResetSelectedDocTypes();
                    ParcelID = null;

                    SelectedLikeType = _firstLikeType;
                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;
                    SelectedTown = "";
                    break;
                   
                case SearchTypeEnum.CaseNumber:

                    ResetSelectedDocTypes();
                    CaseNumber = null;
                    SelectedLikeType = _firstLikeType;

                    if (SelectedDocumentGroup != null)
                        SelectedDocumentGroup.DocumentTypeIds = string.Empty;
                    SelectedDocumentGroup = null;
                    EndDate = DateTime.Now;
                    StartDate = _oldestDate;
                    SelectedTown = "";
                    break;
                case SearchTypeEnum.AgencyName:

                    break;


            }

            // Publishes through the event aggregator so that listeners clear their grid sorts.
            // Callers pass false to keep the current sorting.
            if (clearGridFilters) GetEvent<ClearGridSorts>().Publish(true);


        }

        /// <summary>
        /// Converts ShowTown into a Visibility for binding. Collapsed removes the control from
        /// layout.
        /// </summary>
        public Visibility TownVisible
        {
            get
            {
                if (ShowTown)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        public Visibility CFNBooksVisible
        {
            get
            {
                // Read from settings on every binding evaluation rather than being cached.
                if (Main.Instance().GetSettingValue.ShowBookTypeForCFNSearch)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Chronicle-type tabs never show the town, whatever the setting says. For every other tab
        /// the setting decides.
        /// </summary>
        public bool ShowTown
        {
            get
            {
                if (IsChronicleTypeSearch) return false;

                return Main.Instance().GetSettingValue.GetShowTownInSearch();
            }
        }

        /// <summary>
        /// Picks the sort column from filter.SearchType. For Name, Chronicle, ChronicleMobileHome
        /// and AgencyName it also reads filter.SearchPartyType, so that value must already be set
        /// (see SetSearchPartyType). Example: a Name search with ReverseName sorts by
        /// "ReverseName", and with None it sorts by "DirectName". BookPage, and any type not listed
        /// such as Index or Statistical, leaves the existing OrderByClause as it is.
        /// </summary>
        private void SetOrderByClause(SearchFilter filter)
        {
            switch (filter.SearchType)
            {
                case SearchTypeEnum.BookPage:
                    break;
                case SearchTypeEnum.Name:
                case SearchTypeEnum.Chronicle:
                case SearchTypeEnum.ChronicleMobileHome:
                    if (filter.SearchPartyType == SearchPartyTypeEnum.ReverseName)
                        filter.OrderByClause = "ReverseName";
                    else
                        filter.OrderByClause = "DirectName";
                    break;
                case SearchTypeEnum.DocumentType:
                    filter.OrderByClause = "DirectName";
                    break;
                case SearchTypeEnum.Date:
                    filter.OrderByClause = "RecordDate";
                    break;
                case SearchTypeEnum.CaseNumber:
                    filter.OrderByClause = "CaseNumber";
                    break;
                case SearchTypeEnum.Consideration:
                    filter.OrderByClause = "Consideration1";
                    break;
                case SearchTypeEnum.CFNMultiple:
                case SearchTypeEnum.CFN:
                    filter.OrderByClause = "ClerkFileNumber";
                    break;
                case SearchTypeEnum.AbstractSearchAll:
                    filter.OrderByClause = "ClerkFileNumber";
                    break;
                case SearchTypeEnum.ParcelID:
                    filter.OrderByClause = "ParcelId";
                    break;
                case SearchTypeEnum.LegalIndexed:
                    filter.OrderByClause = "DirectName";
                    break;
                case SearchTypeEnum.Instrument:
                    filter.OrderByClause = "DirectName";
                    break;
                case SearchTypeEnum.AgencyName:
                    if (filter.SearchPartyType == SearchPartyTypeEnum.ReverseName)
                        filter.OrderByClause = "ReverseName";
                    else
                        filter.OrderByClause = "DirectName";
                    break;
                   
            }
        }

        /// <summary>
        /// Only BookPage and Name/Chronicle are checked. Returns false when the user answers "No"
        /// or the name is missing, so the caller does not run the search.
        /// </summary>
        private bool CheckForNullInputs(SearchTypeEnum searchType)
        {
            switch (searchType)
            {
                case SearchTypeEnum.BookPage:
                    // A search with only a page number is allowed after confirmation. Only an
                    // explicit No answer stops it.
                    if (Book.IsEmpty())
                    {
                        if (GenericMessageBox.Show("Searching only the page number will take some time, Do you want to continue?",
                                "Confirm Search", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.No)
                            return false;
                    }
                    break;
                case SearchTypeEnum.Name:
                case SearchTypeEnum.Chronicle:
                    // Only null or empty is rejected here. A name made only of spaces passes this
                    // check.
                    if (FullName == null || FullName == string.Empty)
                    {
                        GenericMessageBox.Show("Please enter a name to search", "Missing Name", null);
                        return false;
                    }
                    break;

            }
            return true;
        }

        /// <summary>
        /// Compares against the party-type texts returned by settings, so the choice still matches
        /// when those display labels are configured differently. Any other selection, including
        /// null, maps to None. Example: a label that is neither configured text gives
        /// SearchPartyType.None, and SetOrderByClause then falls back to "DirectName".
        /// </summary>
        private void SetSearchPartyType(SearchFilter filter)
        {
            if (SelectedPartyType == Main.Instance().GetSettingValue.GetPartyTypeText("Direct Name"))
            {
                filter.SearchPartyType = SearchPartyTypeEnum.DirectName;
            }
            else if (SelectedPartyType == Main.Instance().GetSettingValue.GetPartyTypeText("Reverse Name"))
            {
                filter.SearchPartyType = SearchPartyTypeEnum.ReverseName;
            }
            else
            {
                filter.SearchPartyType = SearchPartyTypeEnum.None;
            }
        }

        /// <summary>
        /// Copies the current input values into the filter one to one. It does not set the search
        /// type, party type, like type or sort column, which the other helpers handle.
        /// </summary>
        private void SetSearchFilterFieldsFromViewModel(SearchFilter filter)
        {
            filter.FullName = FullName;
            filter.Legal = Legal;
            filter.CaseNumber = CaseNumber;
            filter.ParcelID = ParcelID;
            filter.LowConsideration = LowConsideration;
            filter.HighConsideration = HighConsideration;
            filter.InstrumentNumber = InstrumentNumber;

            // Throws NullReferenceException when SelectedBook is null, because Id and Code are
            // read directly.
            filter.BookType = SelectedBook.Id;
            filter.BookTypeDesc = SelectedBook.Code;
            filter.Book = Book;
            filter.Page = Page;

            filter.Lot = Lot;
            filter.Block = Block;
            filter.Unit = Unit;
            filter.Building = Building;
            filter.Subdivision = Subdivision;
            filter.Comment = Comment;
            filter.Section = Section;
            filter.Township = Township;
            filter.Range = Range;
            filter.Description = Description;
            filter.AddressLine1 = AddressLine1;
            filter.AddressLine2 = AddressLine2;
            filter.StreetNumber = StreetNumber;
            filter.StreetName = StreetName;
            filter.StreetSuffix = StreetSuffix;
            filter.StreetDirection = StreetDirection;
            filter.City = City;
            filter.State = State;
            filter.Zip = Zip;
            filter.PlatBook = PlatBook;
            filter.PlatPage = PlatPage;
            filter.FolioNumber = FolioNumber;
            filter.FolioType = FolioType;
            filter.Period = Period;
            filter.Week = Week;
            filter.Apt = Apt;
            filter.Phase = Phase;
            filter.LandLot = LandLot;
            filter.District = District;
            filter.PropertySection = PropertySection;
            filter.Condo = Condo;
            filter.SubID = SubID;

            filter.OwnerName = OwnerName;
            filter.Jurisdiction = Jurisdiction;
            filter.LevyCode = LevyCode;
            filter.ShortPlatNumber = ShortPlatNumber;
            filter.RightOfWay = RightOfWay;
            filter.Easement = Easement;
            filter.LegalTitle = LegalTitle;
            filter.OwnerAddress1 = OwnerAddress1;
            filter.OwnerAddress2 = OwnerAddress2;
            filter.OwnerStreetNumber = OwnerStreetNumber;
            filter.OwnerStreetName = OwnerStreetName;
            filter.OwnerStreetSuffix = OwnerStreetSuffix;
            filter.OwnerStreetDirection = OwnerStreetDirection;
            filter.OwnerCity = OwnerCity;
            filter.OwnerState = OwnerState;
            filter.OwnerZip = OwnerZip;
            filter.TextField1 = TextField1;
            filter.TextField2 = TextField2;
            filter.TextField3 = TextField3;
            filter.TextField4 = TextField4;
            filter.TextField5 = TextField5;
            filter.TextField6 = TextField6;
            filter.DocSearchName = DocSearchName;
            filter.DocSearch = DocSearch;
            filter.DocSearchDescription = DocSearchDescription;
            // Passes the index field built by ClearCriteria, or one edited since, as the filter's
            // index criteria.
            filter.IndexField = SearchField;


        }

        /// <summary>
        /// Matches the literal option texts. Any other value, including null, leaves
        /// filter.SearchLikeType unchanged rather than resetting it.
        /// </summary>
        private void SetSearchLikeType(SearchFilter filter)
        {
            switch (SelectedLikeType)
            {
                case "Starts With":
                    filter.SearchLikeType = SearchLikeTypeEnum.StartsWith;
                    break;
                case "Contains":
                    filter.SearchLikeType = SearchLikeTypeEnum.Contains;
                    break;
                case "Equals":
                    filter.SearchLikeType = SearchLikeTypeEnum.Equals;
                    break;
            }
        }

        /// <summary>
        /// The location column is hidden for the same tabs that IsChronicleTypeSearch reports.
        /// </summary>
        public bool ShowLocationCol
        {
            get
            {
                if (IsChronicleTypeSearch)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Chronicle mode always shows the plain label "Date". Otherwise the label depends on
        /// whether searches use the filing date or the record date.
        /// </summary>
        public string DisplayDateText
        {
            get
            {
                if (ChronicleMode)
                    return "Date";
                else
                {
                    if (Main.Instance().GetSettingValue.UseFilingDateForSearch)
                        return "Filing Date";
                    else
                         return "Record Date";
                }
            }
        }

        /// <summary>
        /// This property and the next two read the same setting, so the full label, the short label
        /// and the tooltip always switch together.
        /// </summary>
        public string CaseNumberText
        {
            get
            {
                bool reLabelCaseNumberSearch = Main.Instance().GetSettingValue.ReLabelCaseNumberSearchExciseNumberSearch;
                if (reLabelCaseNumberSearch)
                    return "Excise Number";
                else
                    return "Case Number";
            }
        }

        public string CaseNumberShortText
        {
            get
            {
                bool reLabelCaseNumberSearch = Main.Instance().GetSettingValue.ReLabelCaseNumberSearchExciseNumberSearch;
                if (reLabelCaseNumberSearch)
                    return "Excise #:";
                else
                    return "Case #:";
            }
        }

        public string CaseNumberTooltipText
        {
            get
            {
                bool reLabelCaseNumberSearch = Main.Instance().GetSettingValue.ReLabelCaseNumberSearchExciseNumberSearch;
                if (reLabelCaseNumberSearch)
                    return "Excise Number Search (CTRL+9)";
                else
                    return "Case Number Search (CTRL+9)";
            }
        }

        public string DisplayDateTooltipText
        {
            get
            {
                // Uses the same setting as DisplayDateText but ignores ChronicleMode.
                if (Main.Instance().GetSettingValue.UseFilingDateForSearch)
                    return "Filing Date Search (CTRL+7)";
                else
                    return "Record Date Search (CTRL+7)";
            }
        }
        
        /// <summary>
        /// The tab index is cast straight to the enum, which assumes that tabs 0 to 8 line up with
        /// enum values. Tabs 9 to 14 are then remapped explicitly. Example: TabIndex 12 yields
        /// Index whatever numeric value Index has, while TabIndex 3 yields (SearchTypeEnum)3. An
        /// index with no matching enum member still casts without error and then matches no case in
        /// the switches that use it.
        /// </summary>
        public SearchTypeEnum CurrentSearchType
        {
            get
            {
                SearchTypeEnum searchTypeSelected = (SearchTypeEnum)TabIndex;
                if (TabIndex == 9)
                {
                    searchTypeSelected = SearchTypeEnum.LegalIndexed;
                } else if (TabIndex == 10)
                {
                    searchTypeSelected = SearchTypeEnum.ChronicleMobileHome;
                }
                else if (TabIndex == 11)
                {
                    searchTypeSelected = SearchTypeEnum.Chronicle;
                }
                else if (TabIndex == 12)
                {
                    searchTypeSelected = SearchTypeEnum.Index;
                }
                else if (TabIndex == 13)
                {
                    searchTypeSelected = SearchTypeEnum.DocumentType;
                }
                else if (TabIndex == 14)
                {
                    searchTypeSelected = SearchTypeEnum.AbstractSearchAll;
                }

                return searchTypeSelected;
            }
        }


        public bool IsNotChronicleTypeSearch
        {
            get
            {
                return !IsChronicleTypeSearch;
            }
        }

        /// <summary>
        /// Recomputed from TabIndex on every read. Chronicle, Index and Statistical count as
        /// chronicle-type, but ChronicleMobileHome does not.
        /// </summary>
        public bool IsChronicleTypeSearch
        {
            get
            {
                SearchTypeEnum searchTypeSelected = CurrentSearchType;
                switch (searchTypeSelected)
                {
                    case SearchTypeEnum.Chronicle:
                    case SearchTypeEnum.Index:
                    case SearchTypeEnum.Statistical:
                        return true;
                }

                return false;
            }
        }

        #endregion

        #region Bridge Commands

        /// <summary>
        /// Each read of this property creates a new DelegateCommand instance.
        /// </summary>
        public ICommand PerformAbstractSearchAllCommand
        {
            get { return new DelegateCommand(this.PerformAbstractSearchAll); }
        }

        public ICommand PerformAbstractSearchMasterCommand
        {
            get { return new DelegateCommand(this.PerformAbstractSearchMaster); }
        }

        public ICommand PerformAbstractSearchDetailCommand
        {
            get { return new DelegateCommand(this.PerformAbstractSearchDetail); }
        }

        /// <summary>
        /// The three abstract searches differ only in what they put into AbstractSearchParms before
        /// calling PerformSearch with AbstractSearchAll. This one turns off master recordings and
        /// empties every legal filter.
        /// </summary>
        public void PerformAbstractSearchAll()
        {
            AbstractSearchParms.DocumentLegalMasterRecordings = false;
            AbstractSearchParms.DocumentLegalLegalCode = "";
            AbstractSearchParms.DocumentLegalGroup = "";
            AbstractSearchParms.DocumentLegalBlock = "";
            AbstractSearchParms.DocumentLegalFromLot = "";
            AbstractSearchParms.DocumentLegalToLot = "";
            PerformSearch(null, null, SearchTypeEnum.AbstractSearchAll);
        }
        public void PerformAbstractSearchMaster()
        {
            // Same as the search above but asks for master recordings only, again with no legal
            // filters.
            AbstractSearchParms.DocumentLegalMasterRecordings = true;
            AbstractSearchParms.DocumentLegalLegalCode = "";
            AbstractSearchParms.DocumentLegalGroup = "";
            AbstractSearchParms.DocumentLegalBlock = "";
            AbstractSearchParms.DocumentLegalFromLot = "";
            AbstractSearchParms.DocumentLegalToLot = "";
            PerformSearch(null, null, SearchTypeEnum.AbstractSearchAll);
        }
        public void PerformAbstractSearchDetail()
        {
            // Takes the legal filters from the properties that the SelectedLegalDetail setter
            // fills. With no detail selected they are null, not empty strings.
            AbstractSearchParms.DocumentLegalMasterRecordings = false;
            AbstractSearchParms.DocumentLegalLegalCode = LegalCode;
            AbstractSearchParms.DocumentLegalGroup = LegalGroup;
            AbstractSearchParms.DocumentLegalBlock = LegalBlock;
            AbstractSearchParms.DocumentLegalFromLot = LegalFromLot;
            AbstractSearchParms.DocumentLegalToLot = LegalToLot;
            PerformSearch(null, null, SearchTypeEnum.AbstractSearchAll);
            
        }

        #endregion





        /// <summary>
        /// Stores the detail and raises its change notice first, then copies its legal values into
        /// the five Legal properties, each raising its own notice. A null detail sets all five to
        /// null through the null-conditional reads. UpdateLabels runs last, after all values are in
        /// place.
        /// </summary>
        public DocumentLegalLookupDetail SelectedLegalDetail
        {
            get
            {
                return _selectedLegalDetail;
            }
            set
            {
                _selectedLegalDetail = value;
                RaisePropertyChanged(() => SelectedLegalDetail);
                LegalCode = _selectedLegalDetail?.LegalCode;
                LegalGroup = _selectedLegalDetail?.LegalGroup;
                LegalBlock = _selectedLegalDetail?.Block;
                LegalFromLot = _selectedLegalDetail?.FromLot;
                LegalToLot = _selectedLegalDetail?.ToLot;
                UpdateLabels();
            }
        }

        /// <summary>
        /// This setter and the four below store the value and raise PropertyChanged even when the
        /// value has not changed.
        /// </summary>
        public string LegalCode
        {
            get
            {
                return _LegalCode;
            }
            set
            {
                _LegalCode = value;
                RaisePropertyChanged(() => LegalCode);
            }
        }

        public string LegalBlock
        {
            get
            {
                return _LegalBlock;
            }
            set
            {
                _LegalBlock = value;
                RaisePropertyChanged(() => LegalBlock);
            }
        }

        public string LegalGroup
        {
            get
            {
                return _LegalGroup;
            }
            set
            {
                _LegalGroup = value;
                RaisePropertyChanged(() => LegalGroup);
            }
        }

        public string LegalFromLot
        {
            get
            {
                return _LegalFromLot;
            }
            set
            {
                _LegalFromLot = value;
                RaisePropertyChanged(() => LegalFromLot);
            }
        }

        public string LegalToLot
        {
            get
            {
                return _LegalToLot;
            }
            set
            {
                _LegalToLot = value;
                RaisePropertyChanged(() => LegalToLot);
            }
        }
    }
}
