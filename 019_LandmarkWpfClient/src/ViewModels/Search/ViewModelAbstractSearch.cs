/*
 * Drives a WPF window that searches DocumentLegalLookup records and, in admin mode, adds, edits,
 * duplicates and deletes them. The user picks a search type and fills in the matching fields.
 * Search builds a DocumentLegalSearchFilter and asks Main.Instance().OrderService for rows. It
 * then either hands them straight back through Parms and closes, for search-only callers, or pages
 * through them with SelectedIndex, OpenSelectedLegal and the first, previous, next, last and
 * choose commands. Choosing a record cascades: SearchResult picks its first detail row, which
 * refreshes the field labels from the matching legal DocumentType. Parms must be set before
 * searching, selecting or closing, since those methods read it directly and report back through
 * it.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Search;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public class ViewModelAbstractSearch : ViewModel.ViewModelBase
    {
        #region Variables
        /// <summary>
        /// Shown as a busy overlay while long calls run. DisplayMessage sets it, and each caller's
        /// finally block clears it.
        /// </summary>
        private bool _isBusy = false;
        private string _processingMessage = "Searching...";
        #endregion

        public ViewModelAbstractSearch() : base(false)
        {
        }

        #region Properties
        /// <summary>
        /// Public alias of DialogService, so the view and other callers use the same message box
        /// service this class uses for its prompts.
        /// </summary>
        public IMessageBoxService Message
        {
            get { return DialogService; }
        }

        private IMessageBoxService DialogService => adr;

        /// <summary>
        /// With a free-floating window, each search gets its own view instance carried in Parms.
        /// Otherwise every caller shares the one instance returned by
        /// AbstractSearchView.GetInstance(). Every scroll, focus and owner call below goes through
        /// this property.
        /// </summary>
        public AbstractSearchView View
        {
            get
            {
                if (_parms?.AllowFreeFloatingWindow ?? false)
                    return _parms.AbstractSearchView;
                else
                    return AbstractSearchView.GetInstance();
            }
        }

        private AbstractSearchParms _parms;
        /// <summary>
        /// Setting Parms can switch AdminMode on, but only when the caller asks for admin mode and
        /// the logged-in user holds the DocumentLegalList right. It never switches AdminMode off,
        /// so a later Parms without admin mode leaves an earlier true value in place.
        /// </summary>
        public AbstractSearchParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;
                RaisePropertyChanged(() => Parms);
                if (_parms?.AdminMode ?? false)
                {
                    if (Main.DoesHavePermission(RightConstants.DocumentLegalList.ToString(), Main.Instance().CurrentLoggedInUserID()))
                        AdminMode = true;
                }
                if (_parms?.SearchModeOnly ?? false)
                {
                    
                }
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Pumps the WPF dispatcher. It synchronously invokes an empty delegate at Background
        /// priority, which returns only after queued work of higher priority, such as layout and
        /// rendering, has run. That lets a busy message or rebound layout appear before a blocking
        /// call on the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new System.Threading.ThreadStart(delegate { }));
        }

        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
            set
            {
                _processingMessage = value;
                RaisePropertyChanged(() => ProcessingMessage);
            }
        }

        /// <summary>
        /// Call this before a blocking service call on the UI thread. Without the DoEvents pump,
        /// the busy overlay and message would not be drawn until the call had already finished.
        /// </summary>
        public void DisplayMessage(string message)
        {
            IsBusy = true;
            ProcessingMessage = message;
            DoEvents();
        }

        private List<DocumentType> _legalGroups;
        /// <summary>
        /// Built once on first read and then cached, with no setter. It holds every document type
        /// whose Category is Legal, sorted by Description. UpdateLabels matches detail rows against
        /// this list, so document types added after the first read are not seen here.
        /// </summary>
        public List<DocumentType> LegalGroups
        {
            get
            {
                if (_legalGroups == null)
                {
                    _legalGroups = new List<DocumentType>();

                    foreach(DocumentType d in Main.DocumentTypes.Where(t => t.Category == (int)DocTypeCategory.Legal).OrderBy(t => t.Description))
                    {
                        _legalGroups.Add(d);
                    }
                }

                return _legalGroups;
            }
        }

        private DocumentType _selectedLegalGroup;
        public DocumentType SelectedLegalGroup
        {
            get
            {
                return _selectedLegalGroup;
            }
            set
            {
                _selectedLegalGroup = value;
                RaisePropertyChanged(() => SelectedLegalGroup);
            }
        }

        private List<string> _propertyTypes;
        /// <summary>
        /// Filled lazily with a fixed list of single-letter codes the first time it is read.
        /// Assigning a new list replaces it and notifies the view.
        /// </summary>
        public List<string> PropertyTypes
        {
            get
            {
                if(_propertyTypes == null)
                {
                    _propertyTypes = new List<string>();
                    _propertyTypes.Add("A");
                    _propertyTypes.Add("C");
                    _propertyTypes.Add("G");
                    _propertyTypes.Add("H");
                    _propertyTypes.Add("R");
                    _propertyTypes.Add("S");
                    _propertyTypes.Add("T");
                    _propertyTypes.Add("U");
                    _propertyTypes.Add("X");
                }
                return _propertyTypes;
            }
            set
            {
                _propertyTypes = value;
                RaisePropertyChanged(() => PropertyTypes);
            }
        }
        
        private string _parcelID = "";
        public string ParcelID
        {
            get
            {
                return _parcelID;
            }
            set
            {
                _parcelID = value;
                RaisePropertyChanged(() => ParcelID);
            }
        }

        private string _address = "";
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
                RaisePropertyChanged(() => Address);
            }
        }

        private string _subdivision = "";
        public string Subdivision
        {
            get
            {
                return _subdivision;
            }
            set
            {
                _subdivision = value;
                RaisePropertyChanged(() => Subdivision);
            }
        }

        private string _subdivisionSearchText = "";
        public string SubdivisionSearchText
        {
            get
            {
                return _subdivisionSearchText;
            }
            set
            {
                _subdivisionSearchText = value;
                RaisePropertyChanged(() => SubdivisionSearchText);
            }
        }

        private string _lot = "";
        public string Lot
        {
            get
            {
                return _lot;
            }
            set
            {
                _lot = value;
                RaisePropertyChanged(() => Lot);
            }
        }

        private string _block = "";
        public string Block
        {
            get
            {
                return _block;
            }
            set
            {
                _block = value;
                RaisePropertyChanged(() => Block);
            }
        }

        private string _section = "";
        public string Section
        {
            get
            {
                return _section;
            }
            set
            {
                _section = value;
                RaisePropertyChanged(() => Section);
            }
        }

        private string _township = "";
        public string Township
        {
            get
            {
                return _township;
            }
            set
            {
                _township = value;
                RaisePropertyChanged(() => Township);
            }
        }

        private string _range = "";
        public string Range
        {
            get
            {
                return _range;
            }
            set
            {
                _range = value;
                RaisePropertyChanged(() => Range);
            }
        }

        private string _platBook = "";
        public string PlatBook
        {
            get
            {
                return _platBook;
            }
            set
            {
                _platBook = value;
                RaisePropertyChanged(() => PlatBook);
            }
        }

        private string _platPage = "";
        public string PlatPage
        {
            get
            {
                return _platPage;
            }
            set
            {
                _platPage = value;
                RaisePropertyChanged(() => PlatPage);
            }
        }

        private ObservableCollection<DocumentLegalLookup> _searchResults;
        /// <summary>
        /// Holds the rows the user is paging through. Search, AddLegal, Duplicate and AddRange each
        /// replace the whole collection rather than clearing it. Navigation state such as
        /// SelectedIndex and LegalNavigation is not reset by the replacement itself.
        /// </summary>
        public ObservableCollection<DocumentLegalLookup> SearchResults
        {
            get
            {
                return _searchResults;
            }
            set
            {
                _searchResults = value;
                RaisePropertyChanged(() => SearchResults);
            }
        }

        private DocumentLegalLookup _searchResult;
        /// <summary>
        /// The current record, and the hub of the selection cascade. Changing it notifies the three
        /// Selected flags. A null value turns editing off. A non-null value scrolls the results
        /// grid to it and selects its first detail row, which in turn refreshes the labels. The
        /// value is expected to be in SearchResults, since its index there is used for scrolling.
        /// </summary>
        public DocumentLegalLookup SearchResult
        {
            get
            {
                return _searchResult;
            }
            set
            {
                _searchResult = value;
                RaisePropertyChanged(() => SearchResult);
                RaisePropertyChanged(() => LegalSelected);
                RaisePropertyChanged(() => LegalDetailSelected);
                RaisePropertyChanged(() => LegalNoteSelected);

                if (_searchResult == null)
                {
                    AllowEditing = false;
                }
                else
                {
                    int i = SearchResults.IndexOf(value);
                    View.gridResults.ScrollIndexIntoView(i);

                    // Records with no detail rows leave the previous detail selection in place.
                    // Only a non-empty list changes it.
                    if(value.DocumentLegalLookupDetails != null && value.DocumentLegalLookupDetails.Count > 0)
                        SelectedDocumentLegaLookupDetail = value.DocumentLegalLookupDetails[0];
                }
            }
        }

        private DocumentLegalLookupDetail _selectedDocumentLegaLookupDetail;
        /// <summary>
        /// Changing the selected detail row notifies LegalDetailSelected, scrolls the detail grid
        /// to that row, and always recomputes Label1 to Label4, including when the value is null,
        /// which blanks them.
        /// </summary>
        public DocumentLegalLookupDetail SelectedDocumentLegaLookupDetail
        {
            get
            {
                return _selectedDocumentLegaLookupDetail;
            }
            set
            {
                _selectedDocumentLegaLookupDetail = value;
                RaisePropertyChanged(() => SelectedDocumentLegaLookupDetail);
                RaisePropertyChanged(() => LegalDetailSelected);

                if (value != null)
                {
                    // SearchResult must be set when a non-null detail is chosen, because the index
                    // is taken from its detail list.
                    int i = SearchResult.DocumentLegalLookupDetails.IndexOf(value);
                    View.gridResultsDetail.ScrollIndexIntoView(i);
                }

                UpdateLabels();
            }
        }

        public ICommand UpdateLabelsCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(UpdateLabels);
            }
        }

        /// <summary>
        /// Rebuilds the four field captions for the selected detail row. The row's LegalCode is
        /// matched, trimmed and case-insensitively, against LegalGroups, and that type's fields are
        /// searched by NumericFieldLargeChange slot: 1 gives Label1, 2 gives Label2, and 3 gives a
        /// From/To pair. All four labels are cleared first, so a missing type or field leaves blank
        /// captions rather than stale ones.
        /// </summary>
        private void UpdateLabels()
        {
            Label1 = "";
            Label2 = "";
            Label3 = "";
            Label4 = "";

            DocumentType dt = null;

            if (_selectedDocumentLegaLookupDetail != null)
                dt = LegalGroups.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == _selectedDocumentLegaLookupDetail.LegalCode.NullSafeTrimToLower());
            // An Id of 0 or less is treated as no match, just like null.
            if (dt != null && dt.Id > 0)
            {
                DocumentTypeField newfield = null;

                newfield = dt.DocumentTypeFields.FirstOrDefault(t => t.NumericFieldLargeChange == 1);
                if (newfield != null && newfield.Id > 0)
                {
                    Label1 = newfield.Prompt;
                }

                newfield = dt.DocumentTypeFields.FirstOrDefault(t => t.NumericFieldLargeChange == 2);
                if (newfield != null && newfield.Id > 0)
                {
                    Label2 = newfield.Prompt;
                }

                newfield = dt.DocumentTypeFields.FirstOrDefault(t => t.NumericFieldLargeChange == 3);
                // Slot 3 describes a span. A prompt of "Unit" gives Label3 "From Unit" and Label4
                // "To Unit".
                if (newfield != null && newfield.Id > 0)
                {
                    Label3 = "From " + newfield.Prompt  ;
                    Label4 = "To " + newfield.Prompt;
                }
            }
        }

        private string _label1;
        public string Label1
        {
            get
            {
                return _label1;
            }
            set
            {
                _label1 = value;
                RaisePropertyChanged(() => Label1);
            }
        }

        private string _label2;
        public string Label2
        {
            get
            {
                return _label2;
            }
            set
            {
                _label2 = value;
                RaisePropertyChanged(() => Label2);
            }
        }

        private string _label3;
        public string Label3
        {
            get
            {
                return _label3;
            }
            set
            {
                _label3 = value;
                RaisePropertyChanged(() => Label3);
            }
        }

        private string _label4;
        public string Label4
        {
            get
            {
                return _label4;
            }
            set
            {
                _label4 = value;
                RaisePropertyChanged(() => Label4);
            }
        }

        private DocumentLegalLookupNote _selectedDocumentLegalLookupNote;
        /// <summary>
        /// Changing the selected note notifies LegalNoteSelected and scrolls by the note's index in
        /// the current record's note list. SearchResult must therefore be non-null whenever this is
        /// set.
        /// </summary>
        public DocumentLegalLookupNote SelectedDocumentLegalLookupNote
        {
            get
            {
                return _selectedDocumentLegalLookupNote;
            }
            set
            {
                _selectedDocumentLegalLookupNote = value;
                RaisePropertyChanged(() => SelectedDocumentLegalLookupNote);
                RaisePropertyChanged(() => LegalNoteSelected);

                int i = SearchResult.DocumentLegalLookupNotes.IndexOf(value);
                View.gridResultsDetail.ScrollIndexIntoView(i);
            }
        }

        private ObservableCollection<DocumentLegalLookup> _selectedSearchResults;
        /// <summary>
        /// Created empty on first read, so SelectLegal can enumerate it in multi-select mode even
        /// if the view never assigned it.
        /// </summary>
        public ObservableCollection<DocumentLegalLookup> SelectedSearchResults
        {
            get
            {
                if(_selectedSearchResults == null)
                    _selectedSearchResults = new ObservableCollection<DocumentLegalLookup>();
                return _selectedSearchResults;
            }
            set
            {
                _selectedSearchResults = value;
                RaisePropertyChanged(() => SelectedSearchResults);
            }
        }

        private List<string> _searchTypes = null;
        /// <summary>
        /// The four search types offered to the user. SelectedSearchType starts at "Property Name",
        /// the first entry, and Up and Down step between three of them.
        /// </summary>
        public List<string> SearchTypes
        {
            get
            {
                if(_searchTypes == null)
                {
                    _searchTypes = new List<string>();
                    _searchTypes.Add("Property Name");
                    _searchTypes.Add("Plat Book");
                    _searchTypes.Add("Section");
                    _searchTypes.Add("Parcel ID");
                }
                return _searchTypes;
            }
            set
            {
                _searchTypes = value;
                RaisePropertyChanged(() => SearchTypes);
            }
        }

        private string _selectedSearchType = "Property Name";
        /// <summary>
        /// Changing the search type notifies every field-group visibility flag, so the view swaps
        /// input panels, and then moves keyboard focus into the view.
        /// </summary>
        public string SelectedSearchType
        {
            get
            {
                return _selectedSearchType;
            }
            set
            {
                _selectedSearchType = value;
                RaisePropertyChanged(() => SelectedSearchType);
                RaisePropertyChanged(() => ParcelVisible);
                RaisePropertyChanged(() => AddressVisible);
                RaisePropertyChanged(() => SubdivisionVisible);
                RaisePropertyChanged(() => SecTownRangeVisible);
                RaisePropertyChanged(() => PlatBookPageVisible);
                View.FocusControl();
            }
        }

        public bool ParcelVisible
        {
            get { return SelectedSearchType == "Parcel ID"; }
        }

        public bool AddressVisible
        {
            get { return SelectedSearchType == "Address"; }
        }

        public bool SubdivisionVisible
        {
            get { return (SelectedSearchType == "Property Name" || SelectedSearchType == "Subdivision" || SelectedSearchType == "Subdivision (Exact)"); }
        }

        public bool PlatBookPageVisible
        {
            get { return (SelectedSearchType == "Plat Book" || SelectedSearchType == "Plat Book/Page"); }
        }

        public bool SecTownRangeVisible
        {
            get { return (SelectedSearchType == "Section" || SelectedSearchType == "Section/Township/Range"); }
        }

        private List<string> _subdivisions;
        /// <summary>
        /// Loaded once from the "Subdivision" lookup list. AddSubdivision sets it back to null
        /// after saving, which notifies the view; the next read then reloads the list from the
        /// cleared lookup cache.
        /// </summary>
        public List<string> Subdivisions
        {
            get
            {
                if(_subdivisions == null)
                {
                    _subdivisions = Main.LookupRetriever.GetComboItems("Subdivision");
                }
                return _subdivisions;
            }
            set
            {
                _subdivisions = value;
                RaisePropertyChanged(() => Subdivisions);
            }
        }

        public ICommand SearchCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(Search);
            }
        }

        /// <summary>
        /// Builds a filter from the current search type and fields and runs it on the UI thread
        /// behind the busy overlay. If the required field for the chosen type is empty, it warns,
        /// refocuses and returns before any service call.
        /// </summary>
        public void Search()
        {
            // Any edit in progress is dropped from the UI state before new results replace the
            // list.
            AllowEditing = false;
            DocumentLegalSearchFilter filter = new DocumentLegalSearchFilter();
            filter.AbstractMode = true;
            // Only active records are requested unless the window is in admin mode or is being
            // used as a search-only picker.
            filter.ActiveOnly = !AdminMode && !Parms.SearchModeOnly;  //search only for active records unless we're in admin mode, in admin mode it shows all
            switch (SelectedSearchType)
            {
                case "Parcel ID":
                    filter.SearchType = DocumentLegalSearchType.ParcelID;
                    if(ParcelID.IsEmpty())
                    {
                        DialogService.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    filter.ParcelID = ParcelID;
                    break;
                case "Address":
                    filter.SearchType = DocumentLegalSearchType.Address;
                    if(Address.IsEmpty())
                    {
                        DialogService.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    filter.Address1 = Address;
                    break;
                // Both names run a contains search on the subdivision name. A value picked from
                // the subdivision list wins over typed text. For example, with Subdivision empty
                // and SubdivisionSearchText "oak", the filter searches for "oak".
                case "Property Name":
                case "Subdivision":
                    filter.SearchType = DocumentLegalSearchType.SubdivisionLotBlock;
                    filter.SubdivisionContainsSearch = true;
                    if (Subdivision.IsEmpty() && SubdivisionSearchText.IsEmpty())
                    {
                        DialogService.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    if (Subdivision.IsEmpty())
                        filter.Subdivision = SubdivisionSearchText;
                    else
                        filter.Subdivision = Subdivision;
                    filter.Lot = Lot;
                    filter.Block = Block;
                    break;
                case "Subdivision (Exact)":
                    filter.SearchType = DocumentLegalSearchType.SubdivisionLotBlock;
                    // The exact variant turns off like-matching and accepts either a subdivision
                    // or a lot on its own as enough to search.
                    filter.SubdivisionLikeSearch = false;
                    if(Subdivision.IsEmpty() && Lot.IsEmpty())
                    {
                        DialogService.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    filter.Subdivision = Subdivision;
                    filter.Lot = Lot;
                    filter.Block = Block;
                    break;
                case "Section":
                case "Section/Townshipe/Range":
                    filter.SearchType = DocumentLegalSearchType.SecTownRange;
                    if (Section.IsEmpty())
                    {
                        DialogService.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    filter.Section = Section;
                    filter.Township = Township;
                    filter.Range = Range;
                    break;
                case "Plat Book":
                case "Plat Book/Page":
                    filter.SearchType = DocumentLegalSearchType.PlatBookPage;
                    if(PlatBook.IsEmpty())
                    {
                        DialogService.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    filter.PlatBook = PlatBook;
                    filter.PlatPage = PlatPage;
                    break;
            }

            try
            {

                DisplayMessage("Searching...");

                // The service result is copied into a new ObservableCollection so the grid gets
                // change notifications. The finally block clears the busy overlay even if the call
                // throws.
                SearchResults = new ObservableCollection<DocumentLegalLookup>(Main.Instance().OrderService.GetLegalLookups(filter));
            }
            finally
            {
                IsBusy = false;
            }

            if(SearchResults != null && SearchResults.Count > 0)
            {
                // Search-only callers receive the whole result list through Parms, and the window
                // closes at once without showing any record.
                if(Parms.SearchModeOnly)
                {
                    Parms.SearchResults = SearchResults.ToList();
                    NavigationController.CloseAbstractSearch(Parms);
                    return;
                }

                // For example, 12 rows produce "Results Found: 12", after which the first row is
                // opened and shown as "1 of 12".
                ResultsFound = @"Results Found: " + CaseCount().ToString();
                OpenFirstCase();
                View.FixUpSize();
            }
            else
            {
                // With no rows, the current record and the navigation text are cleared, so nothing
                // from an earlier search stays on screen.
                SearchResult = null;
                LegalNavigation = "";
                LegalNavigationVisible = false;
                View.FixUpSize();
                DialogService.Show("No legal records found.", "Nothing Found", GenericMessageBoxButton.Ok,View);
            }

            View.FocusControl();
            if (SearchResults != null && SearchResults.Count > 0)
                View.gridResults.Focus();
        }

        public ICommand UpCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(Up);
            }
        }

        /// <summary>
        /// Steps the search type one place up the order Property Name, Plat Book, Section. Property
        /// Name is the top, and types outside this order are left as they are.
        /// </summary>
        public void Up()
        {
            switch (SelectedSearchType)
            {
                case "Subdivision":
                case "Property Name":
                    return;
                case "Plat Book":
                case "Plat Book/Page":
                    SelectedSearchType = "Property Name";
                    break;
                case "Section":
                case "Section/Townshipe/Range":
                    SelectedSearchType = "Plat Book";
                    break;
            }
        }

        public ICommand DownCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(Down);
            }
        }

        /// <summary>
        /// Steps the search type one place down the same order. Section is the bottom, and other
        /// types are unchanged.
        /// </summary>
        public void Down()
        {
            switch (SelectedSearchType)
            {
                case "Subdivision":
                case "Property Name":
                    SelectedSearchType = "Plat Book";
                    break;
                case "Plat Book":
                case "Plat Book/Page":
                    SelectedSearchType = "Section";
                    break;
                case "Section":
                case "Section/Townshipe/Range":
                    break;
            }
        }

        /// <summary>
        /// The three Selected flags are computed from the current selections. Their setters raise
        /// these notifications so buttons bound to them enable and disable.
        /// </summary>
        public bool LegalDetailSelected
        {
            get
            {
                return SelectedDocumentLegaLookupDetail != null;
            }
        }

        public bool LegalNoteSelected
        {
            get
            {
                return SelectedDocumentLegalLookupNote != null;
            }
        }

        public bool LegalSelected
        {
            get
            {
                return SearchResult != null;
            }
        }

        public ICommand SelectLegalCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(SelectLegal);
            }
        }

        /// <summary>
        /// Returns the chosen record to the caller and closes the window. It does nothing while
        /// editing, and it refuses any record whose LotStatus, trimmed and case-insensitive, is not
        /// "a".
        /// </summary>
        private void SelectLegal()
        {
            if (SearchResult == null)
            {
                DialogService.Show("Nothing Selected", "Nothing Selected", GenericMessageBoxButton.Ok, View);
                return;
            }

            if (AllowEditing)
                return;

            if (SearchResult.LotStatus.NullSafeTrimToLower() != "a")
            {
                DialogService.Show("Only Active Legals can be selected.", "Lot Not Active", GenericMessageBoxButton.Ok, View);
                return;
            }

            SearchResult.SUBID = "1";
            Parms.LegalLookup = SearchResult;
            // In multi-select mode the caller gets every highlighted row, each with SUBID set.
            // Otherwise it gets a one-item list holding the current record. In both cases
            // Parms.LegalLookup is the current record.
            if (Parms.AllowMultiSelect)
            {
                SelectedSearchResults.ToList().ForEach(t => t.SUBID = "1");
                Parms.SelectedLegalLookups = SelectedSearchResults.ToList();
            }
            else
            {
                Parms.SelectedLegalLookups = new List<DocumentLegalLookup>();
                Parms.SelectedLegalLookups.Add(SearchResult);
            }
            NavigationController.CloseAbstractSearch(Parms);
        }

        public ICommand CloseSearchCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(CloseSearch);
            }
        }

        /// <summary>
        /// Closing without choosing clears LegalLookup, so the caller sees no selection.
        /// </summary>
        private void CloseSearch()
        {
            Parms.LegalLookup = null;
            NavigationController.CloseAbstractSearch(Parms);
        }

        private bool _caseNavigationVisible = false;
        public bool LegalNavigationVisible
        {
            get
            {
                return _caseNavigationVisible;
            }
            set
            {
                _caseNavigationVisible = value;
                RaisePropertyChanged(() => LegalNavigationVisible);
            }
        }

        /// <summary>
        /// True only while OpenSelectedLegal runs.
        /// </summary>
        private bool _reloading = false;

        /// <summary>
        /// Shows the row at SelectedIndex and updates the "n of m" text. An index past the end
        /// leaves the current record and text as they were. The navigation bar is shown only when
        /// there is more than one row. For example, SelectedIndex 2 with 10 rows gives "3 of 10".
        /// </summary>
        private void OpenSelectedLegal()
        {
            try
            {
                _reloading = true;
                if (_searchResults != null)
                    if (_searchResults.Count() >= (SelectedIndex + 1))
                    {
                        SearchResult = _searchResults[SelectedIndex];
                        LegalNavigation = (SelectedIndex + 1).ToString() + " of " + CaseCount().ToString();
                    }
                if (_searchResults != null && _searchResults.Count > 1)
                    LegalNavigationVisible = true;
                else
                    LegalNavigationVisible = false;
            }
            finally
            {
                _reloading = false;
            }
        }

        private string _resultsFound = "";
        public string ResultsFound
        {
            get
            {
                return _resultsFound;
            }
            set
            {
                _resultsFound = value;
                RaisePropertyChanged(() => ResultsFound);
            }
        }

        /// <summary>
        /// Treats a null result list as zero rows, so every navigation check can use it before any
        /// search has run.
        /// </summary>
        private int CaseCount()
        {
            if (_searchResults != null)
                return _searchResults.Count;
            else
                return 0;
        }

        public ICommand OpenNextCaseCommand
        {
            get { return new ViewModel.DelegateCommand(OpenNextCase, OpenNextCaseCanExecute); }
        }

        public ICommand OpenPrevCaseCommand
        {
            get { return new ViewModel.DelegateCommand(OpenPrevCase, OpenPrevCaseCanExecute); }
        }

        public ICommand OpenFirstCaseCommand
        {
            get { return new ViewModel.DelegateCommand(OpenFirstCase, OpenFirstCaseCanExecute); }
        }

        public ICommand OpenLastCaseCommand
        {
            get { return new ViewModel.DelegateCommand(OpenLastCase, OpenLastCaseCanExecute); }
        }

        public ICommand OpenChooseCaseCommand
        {
            get { return new ViewModel.DelegateCommand(OpenChooseCase, OpenChooseCaseCanExecute); }
        }

        /// <summary>
        /// Zero-based position in SearchResults. It starts at -1, meaning nothing opened yet, and
        /// is set only by the navigation methods and NavigatetoCurrentLegal.
        /// </summary>
        private int _selectedIndex = -1;
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                _selectedIndex = value;
                RaisePropertyChanged(() => SelectedIndex);
            }
        }

        private string _legalNavigation = "";
        public string LegalNavigation
        {
            get
            {
                return _legalNavigation;
            }
            set
            {
                _legalNavigation = value;
                RaisePropertyChanged(() => LegalNavigation);
            }
        }

        /// <summary>
        /// The CanExecute methods drive button state. Each action method repeats its own range
        /// check and also refuses to move while a record is being edited.
        /// </summary>
        public bool OpenNextCaseCanExecute()
        {
            return ((SelectedIndex + 1) < CaseCount());
        }

        /// <summary>
        /// Moves one row forward. At the last row, or while editing, the call is ignored.
        /// </summary>
        public void OpenNextCase()
        {
            if (!ReadOnly)
                return;
            if (!((SelectedIndex + 1) < CaseCount()))
                return;
            SelectedIndex = SelectedIndex + 1;
            OpenSelectedLegal();
        }

        public bool OpenPrevCaseCanExecute()
        {
            return (SelectedIndex > 0);
        }

        public void OpenPrevCase()
        {
            if (!ReadOnly)
                return;
            if (SelectedIndex == 0)
                return;
            SelectedIndex = SelectedIndex - 1;
            OpenSelectedLegal();
        }

        public bool OpenFirstCaseCanExecute()
        {
            return (SelectedIndex > 0);
        }

        /// <summary>
        /// With no rows it clears the current record even while editing. Otherwise it jumps to
        /// index 0, unless editing is on.
        /// </summary>
        public void OpenFirstCase()
        {
            if (CaseCount() == 0)
            {
                SearchResult = null;
                return;
            }

            if (!ReadOnly)
                return;
            SelectedIndex = 0;
            OpenSelectedLegal();
        }

        /// <summary>
        /// Enabled only with at least two rows and when not already at the last one.
        /// </summary>
        public bool OpenLastCaseCanExecute()
        {
            return (CaseCount() > 1 && (SelectedIndex + 1) < CaseCount());
        }

        public void OpenLastCase()
        {
            if (!ReadOnly)
                return;
            if (CaseCount() == 0)
                return;
            SelectedIndex = CaseCount() - 1;
            OpenSelectedLegal();
        }

        public bool OpenChooseCaseCanExecute()
        {
            return (CaseCount() > 1);
        }

        /// <summary>
        /// Asks for a one-based item number in a Telerik prompt. The answer is handled in
        /// OnPromptChangeCaseSelection when the prompt closes.
        /// </summary>
        public void OpenChooseCase()
        {
            if (!ReadOnly)
                return;
            if (!(CaseCount() > 1))
                return;
            DialogParameters parms = new DialogParameters();
            parms.Content = "Navigate to Item #";
            parms.Closed += OnPromptChangeCaseSelection;
            parms.Owner = View;
            parms.Theme = new Telerik.Windows.Controls.Expression_DarkTheme();
            RadWindow.Prompt(parms);
        }

        /// <summary>
        /// An empty or cancelled prompt does nothing. Text that is not a number leaves i at 0 and
        /// is reported as out of range. For example, "3" with 10 rows opens index 2, and "11" shows
        /// "Item # must be between 1 and 10".
        /// </summary>
        private void OnPromptChangeCaseSelection(object sender, WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult != string.Empty)
            {

                int i = 0;
                int.TryParse(e.PromptResult, out i);
                if (i < 1 || i > CaseCount())
                {
                    DialogService.Show("Item # must be between 1 and " + CaseCount().ToString(), "Invalid Item Number", GenericMessageBoxButton.Ok, View);
                    return;
                }

                SelectedIndex = i - 1;
                OpenSelectedLegal();
            }
        }

        private List<LookupList> _lotStatuses;
        /// <summary>
        /// Loaded lazily from the active "LotStatus" lookups and cached. Assigning a new list
        /// replaces the cache and notifies the view.
        /// </summary>
        public List<LookupList> LotStatuses
        {
            get
            {
                if(_lotStatuses == null)
                {
                    _lotStatuses = new List<LookupList>();
                    _lotStatuses = (Main.LookupRetriever.GetActiveLookups("LotStatus"));
                }
                return _lotStatuses;
            }
            set
            {
                _lotStatuses = value;
                RaisePropertyChanged(() => LotStatuses);
            }
        }

        private LookupList _selectedLotStatus;
        public LookupList SelectedLotStatus
        {
            get
            {
                return _selectedLotStatus;
            }
            set
            {
                _selectedLotStatus = value;
                RaisePropertyChanged(() => SelectedLotStatus);
            }
        }

        
        private bool _allowEditing = false;
        /// <summary>
        /// The single editing switch. Every ReadOnly and AllowEditing variant is derived from it,
        /// so its setter notifies all of them. Navigation methods check ReadOnly and refuse to move
        /// while it is true.
        /// </summary>
        public bool AllowEditing
        {
            get
            {
                return _allowEditing;
            }
            set
            {
                _allowEditing = value;
                RaisePropertyChanged(() => AllowEditing);
                RaisePropertyChanged(() => AllowEditingLegalFields);
                RaisePropertyChanged(() => AllowEditingNonLegalFields);
                RaisePropertyChanged(() => ReadOnly);
                RaisePropertyChanged(() => ReadOnlyLegalFields);
                RaisePropertyChanged(() => ReadOnlyNonLegalFields);
            }
        }

        public bool ReadOnly
        {
            get
            {
                return !AllowEditing;
            }
        }

        public bool ReadOnlyLegalFields
        {
            get
            {
                return !AllowEditingLegalFields;
            }
        }

        public bool ReadOnlyNonLegalFields
        {
            get
            {
                return !AllowEditingNonLegalFields;
            }
        }

        /// <summary>
        /// Legal fields follow AllowEditing, while non-legal fields are never editable in this
        /// view, so ReadOnlyNonLegalFields is always true.
        /// </summary>
        public bool AllowEditingLegalFields
        {
            get { return AllowEditing; }  //legal fields can be edited in regular editing mode
        }

        public bool AllowEditingNonLegalFields
        {
            get { return false; }
        }

        public ICommand StartEditingCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(StartEditing);
            }
        }

        /// <summary>
        /// Turns on editing only in admin mode, with a current record, and when the user either
        /// holds the DocumentLegalList right or gets an override granted. Any failed check returns
        /// silently.
        /// </summary>
        private void StartEditing()
        {
            if (!AdminMode)
                return;

            if (SearchResult == null)
                return;

            if (!Main.DoesHavePermission(RightConstants.DocumentLegalList.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride("", RightConstants.DocumentLegalList.ToString(), 0))
                    return;
            }
            AllowEditing = true;
            View.FocusControl();
        }

        public ICommand CancelEditingCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(CancelEditing);
            }
        }

        /// <summary>
        /// Discards edits. An unsaved record, with Id 0, is removed along with every other unsaved
        /// row in the list, and the view moves to a remaining row. A saved record is reloaded by Id
        /// and swapped into the same list position, so the grid shows the stored values again.
        /// </summary>
        private void CancelEditing()
        {
            if (SearchResult == null)
                return;

            try
            {
                DisplayMessage("Canceling...");
                if (SearchResult.Id == 0)
                {
                    SearchResults.Remove(SearchResult);
                    //get rid of any other adds they've done since starting to edit
                    while (SearchResults.Any(t => t.Id == 0))
                    {
                        SearchResults.Remove(SearchResults.FirstOrDefault(t => t.Id == 0));
                    }
                    NavigatetoCurrentLegal();
                }
                else
                {
                    var reloaded = Main<DocumentLegalLookup>.GetById(SearchResult.Id);
                    int index = SearchResults.IndexOf(SearchResult);
                    if (index >= 0)
                        SearchResults[index] = reloaded;
                    // Assigning the reloaded object reruns the SearchResult cascade: scroll, first
                    // detail and labels.
                    SearchResult = reloaded;
                }
            }
            finally
            {
                IsBusy = false;
            }

            AllowEditing = false;
            View.FocusControl();
        }

        public ICommand EndEditingCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(EndEditing);
            }
        }

        /// <summary>
        /// Saves only when validation passes. On failure, editing stays on so the user can correct
        /// the fields.
        /// </summary>
        private void EndEditing()
        {
            if (!PassesValidation())
                return;

            SaveLegal();
            AllowEditing = false;
            View.FocusControl();
        }

        /// <summary>
        /// Validation runs through the same SaveLegalLookup call with ValidateOnly set. The result
        /// is then read from IsValid and ValidationError on the record. The finally block clears
        /// the flag so the real save in SaveLegal is not also treated as validation only. A null
        /// record passes.
        /// </summary>
        private bool PassesValidation()
        {
            if (SearchResult == null)
                return true;

            try
            {
                SearchResult.ValidateOnly = true;
                Main.Instance().OrderService.SaveLegalLookup(SearchResult);
                if (!SearchResult.IsValid)
                {
                    DialogService.Show(SearchResult.ValidationError, "Does Not Pass Validation", AbstractSearchView.GetInstance());
                }
                return SearchResult.IsValid;
            }
            finally
            {
                SearchResult.ValidateOnly = false;
            }
        }

        /// <summary>
        /// Saves the current record first, then every row in the list still carrying Id 0. This
        /// picks up the extra rows created by AddRange, which all share one editing session.
        /// </summary>
        private void SaveLegal()
        {
            try
            {
                DisplayMessage("Saving...");
                Main.Instance().OrderService.SaveLegalLookup(SearchResult);

                foreach (var legal in SearchResults.Where(t => t.Id == 0))
                {
                    Main.Instance().OrderService.SaveLegalLookup(legal);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand AddLegalCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(AddLegal);
            }
        }

        /// <summary>
        /// Admin-only. The new record becomes the only row in SearchResults, and editing starts on
        /// it right away.
        /// </summary>
        private void AddLegal()
        {
            if (!AdminMode)
                return;

            DocumentLegalLookup newLegal = DocumentLegalLookup.CreateNew();
            SearchResults = new ObservableCollection<DocumentLegalLookup>();
            SearchResults.Add(newLegal);
            SearchResult = newLegal;
            StartEditing();
        }

        public ICommand DuplicateCommand
        {
            get
            {
                return new ViewModel.SimpleDelegateCommand(Duplicate);
            }
        }

        /// <summary>
        /// Copies the current record without its IDs and appends "Copy" directly to the
        /// description, so "Lot 5" becomes "Lot 5Copy". The copy replaces the result list.
        /// StartEditing then applies its own admin and permission checks.
        /// </summary>
        private void Duplicate()
        {
            if (SearchResult == null)
                return;
            DocumentLegalLookup newLegal = SearchResult.CopyWithoutIDs();
            newLegal.Description += "Copy";
            SearchResults = new ObservableCollection<DocumentLegalLookup>();
            SearchResults.Add(newLegal);
            SearchResult = newLegal;

            StartEditing();
        }

        public ICommand AddBlankRangeCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(AddBlankRange);
            }
        }

        /// <summary>
        /// A range of blank records needs a subdivision that already exists in the lookup list,
        /// matched trimmed and case-insensitively. Otherwise the user is told to add it first.
        /// </summary>
        private void AddBlankRange()
        {
            if(Subdivision.IsEmpty())
            {
                DialogService.Show("Enter a Subdivision", "Missing Subdivision", GenericMessageBoxButton.Ok, View);
                return;
            }
                string s = Subdivisions.FirstOrDefault(t => t.NullSafeTrimToLower() == Subdivision.NullSafeTrimToLower());
            if(s.IsEmpty())
            {
                DialogService.Show("This subdivision does not exist, please add it first using (Ctrl+B).", "Unknown Subdivision", GenericMessageBoxButton.Ok, View);
                return;
            }

            AddRange(false);
        }

        public ICommand AddDuplicateRangeCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(AddDuplicateRange);
            }
        }

        /// <summary>
        /// A duplicated range copies the current record, so one must be selected.
        /// </summary>
        private void AddDuplicateRange()
        {
            if (SearchResult == null)
                return;
            AddRange(true);
        }

        /// <summary>
        /// Creates one unsaved record per lot number entered, either blank with the chosen
        /// subdivision or copied from the current record, and puts them all in a fresh result list.
        /// For example, "1-3, 7" yields four records with lots 1, 2, 3 and 7, opens the first as "1
        /// of 4", and starts editing.
        /// </summary>
        private void AddRange(bool duplicate)
        {
            string range = Main.InputBox("Add Range", "Enter Lot Range:\nEx: 1-10, 11,13,17", "", View);
            if (range.IsEmpty())
                return;

            var lots = GetLotsFromRange(range);
            if (lots == null || lots.Count == 0)
                return;

            DocumentLegalLookup copySearchResult = null;
            if (duplicate)
            {
                // The template is copied once here and then copied again for each lot, so the
                // records share no objects with each other or with the original.
                copySearchResult = SearchResult.CopyWithoutIDs();
            }

            SearchResults = new ObservableCollection<DocumentLegalLookup>();

            DocumentLegalLookup newLegal = null;
            DocumentLegalLookup firstLegal = null;
            foreach(int i in lots)
            {
                if (duplicate)
                    newLegal = copySearchResult.CopyWithoutIDs();
                else
                {
                    newLegal = DocumentLegalLookup.CreateNew();
                    newLegal.Subdivision = Subdivision;
                }
                newLegal.Lot = i.ToString();
                SearchResults.Add(newLegal);
                if (firstLegal == null)
                    firstLegal = newLegal;
            }
            // A single lot is assigned directly. Several go through OpenFirstCase so SelectedIndex
            // and the "1 of n" text are set.
            if(SearchResults.Count == 1)
            {
                SearchResult = firstLegal;
            }
            else
            {
                OpenFirstCase();
            }
            LegalNavigationVisible = (SearchResults.Count > 1);
            View.FixUpSize();
            StartEditing();
        }

        /// <summary>
        /// Parses a comma-separated lot list into positive integers, keeping the given order and
        /// any duplicates. Surrounding spaces are accepted by int.TryParse. Unparsable pieces
        /// become 0 and are dropped. For example, "1-3, 5, 8-6, x" gives 1, 2, 3, 5: the reversed
        /// range adds nothing.
        /// </summary>
        public List<int> GetLotsFromRange(string lotRange)
        {
            List<int> lots = new List<int>();
            if (lotRange.IsEmpty())
                return lots;
            var ranges = lotRange.Split(',');
            foreach (string s in ranges)
            {
                if (s.Contains('-'))
                {
                    var lotparts = s.Split('-');
                    // A piece with more than one dash, such as "2-4-6", splits into three parts
                    // and is skipped entirely.
                    if (lotparts.Length == 2)
                    {
                        int start = 0;
                        int end = 0;
                        int.TryParse(lotparts[0], out start);
                        int.TryParse(lotparts[1], out end);
                        // The loop stops at once when start is 0 or negative, or when start is
                        // greater than end, so such ranges contribute no lots.
                        for (int i = start; i <= end && i > 0 && start <= end; i++)
                            lots.Add(i);
                    }
                }
                else
                {
                    int i = 0;
                    int.TryParse(s, out i);
                    if (i > 0)
                        lots.Add(i);
                }
            }
            return lots;
        }

        public ICommand AddSubdivisionCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(AddSubdivision);
            }
        }

        /// <summary>
        /// Admin-only, and only while a subdivision-based search type is selected. The new name is
        /// rejected if it matches an existing one, trimmed and case-insensitive, and is stored in
        /// upper case.
        /// </summary>
        private void AddSubdivision()
        {
            if (!AdminMode)
                return;

            if (SelectedSearchType != "Property Name" && SelectedSearchType != "Subdivision" && SelectedSearchType != "Subdivision (Exact)")
                return;

            string subdivision = Main.InputBox("Add Subdivision", "Enter New Subdivision Name", "", View);
            if (subdivision.IsEmpty())
                return;
            string s = Subdivisions.FirstOrDefault(t => t.NullSafeTrimToLower() == subdivision.NullSafeTrimToLower());
            if(!s.IsEmpty())
            {
                DialogService.Show("This subdivision already exists, cannot add again.", "Subdivision Exists", GenericMessageBoxButton.Ok, View);
                return;
            }

            LookupList lookup = LookupList.CreateNew();
            lookup.ListName = "Subdivision";
            lookup.ListValue = subdivision.ToUpper();

            try
            {
                DisplayMessage("Saving...");
                lookup = Main<LookupList>.Add(lookup);

                DisplayMessage("Refreshing...");
                // The shared lookup cache is cleared before Subdivisions is reset, so the lazy
                // getter reloads a list that includes the new entry.
                Main.ClearLookups();
                Subdivisions = null;
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand CancelAddCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(CancelAdd);
            }
        }

        private void CancelAdd()
        {
            View.FocusControl();
        }

        private ObservableCollection<ContextMenuVM> _addMenuList;
        /// <summary>
        /// Built once on first read. Each entry wraps the same private method as the matching
        /// command, so menu and command share the same checks.
        /// </summary>
        public ObservableCollection<ContextMenuVM> AddMenuList
        {
            get
            {
                if (_addMenuList == null)
                {
                    _addMenuList = new ObservableCollection<ContextMenuVM>();
                    _addMenuList.Add(new ContextMenuVM() { Displayname = "Add Blank Legal", MyContextMenuCommand = new ViewModel.DelegateCommand(() => { AddLegal(); }) });
                    _addMenuList.Add(new ContextMenuVM() { Displayname = "Duplicate Legal", MyContextMenuCommand = new ViewModel.DelegateCommand(() => { Duplicate(); }) });
                    _addMenuList.Add(new ContextMenuVM() { Displayname = "Add Empty Range", MyContextMenuCommand = new ViewModel.DelegateCommand(() => { AddBlankRange(); }) });
                    _addMenuList.Add(new ContextMenuVM() { Displayname = "Duplciate Range", MyContextMenuCommand = new ViewModel.DelegateCommand(() => { AddDuplicateRange(); }) });
                }
                return _addMenuList;
            }
        }

        public ICommand DeleteLegalCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(DeleteLegal);
            }
        }

        /// <summary>
        /// Only saved records, with Id above 0, are checked against the service. Unsaved rows
        /// report no associated legals.
        /// </summary>
        private bool SearchResultHasLegalsAssociated()
        {
            bool hasLegals = false;
            if(SearchResult?.Id > 0)
                hasLegals = Main.Instance().OrderService.DoesLegalLookupIdHaveLegalsAssociated(SearchResult.Id);

            return hasLegals;
        }

        /// <summary>
        /// Admin-only. A record that document legals still refer to cannot be deleted, and the user
        /// must confirm with Yes. The record is taken out of the list before the store delete, and
        /// then the view moves to a neighbouring row.
        /// </summary>
        private void DeleteLegal()
        {
            if (!AdminMode)
                return;

            if (SearchResult == null)
                return;

            if (SearchResultHasLegalsAssociated())
            {
                DialogService.Show("This legal has document legal records associated to it and cannot be deleted.", "Unable to Delete", GenericMessageBoxButton.Ok, View);
                return;
            }

            if (DialogService.Show("Are you sure you want to delete this legal?", "Confirm Delete", GenericMessageBoxButton.YesNo, View) == GenericMessageBoxResult.No)
                return;

            try
            {
                DisplayMessage("Deleting...");
                DocumentLegalLookup deleteIt = SearchResult;
                SearchResults.Remove(SearchResult);
                Main<DocumentLegalLookup>.Delete(deleteIt);

                // After removal the view moves to the record now at the current index (the last
                // one when the deleted record was last), or clears when none are left.
                NavigatetoCurrentLegal();
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Re-shows a valid record after rows are removed. With no rows it clears everything, and
        /// with one it opens it. Otherwise it clamps SelectedIndex to the last row. For example,
        /// deleting the fifth of five leaves four rows, so SelectedIndex drops from 4 to 3.
        /// </summary>
        private void NavigatetoCurrentLegal()
        {
            if (CaseCount() == 0)
            {
                SearchResult = null;
                LegalNavigation = "";
                LegalNavigationVisible = false;
                View.FixUpSize();
            }
            else
            if (CaseCount() == 1)
            {
                OpenFirstCase();
            }
            else
            {
                if (SelectedIndex >= CaseCount())
                    SelectedIndex = CaseCount() - 1;
                OpenSelectedLegal();
            }
        }

        private bool _adminMode = false;
        public bool AdminMode
        {
            get
            {
                return _adminMode;
            }
            set
            {
                _adminMode = value;
                RaisePropertyChanged(() => AdminMode);
                RaisePropertyChanged(() => SearchMode);
            }
        }

        /// <summary>
        /// The inverse of AdminMode, notified from the AdminMode setter so the view can bind either
        /// form.
        /// </summary>
        public bool SearchMode
        {
            get
            {
                return !AdminMode;
            }
        }

        public ICommand ChangeModeCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(ChangeMode);
            }
        }

        /// <summary>
        /// Entering admin mode needs the DocumentLegalList right or a granted override. Leaving it
        /// needs no check.
        /// </summary>
        public void ChangeMode()
        {
            if (!AdminMode)
            {
                if (!Main.DoesHavePermission(RightConstants.DocumentLegalList.ToString(), Main.Instance().CurrentLoggedInUserID()))
                {
                    if (!ViewModelOverride.GetOverride("", RightConstants.DocumentLegalList.ToString(), 0))
                        return;
                }
            }
            AdminMode = !AdminMode;
        }

        private bool _printing = false;
        public bool Printing
        {
            get
            {
                return _printing;
            }
            set
            {
                _printing = value;
                RaisePropertyChanged(() => Printing);
                RaisePropertyChanged(() => NotPrinting);
            }
        }

        public bool NotPrinting
        {
            get
            {
                return !Printing;
            }
        }

        private double _legalHeight = 80d;
        public double LegalHeight
        {
            get
            {
                return _legalHeight;
            }
            set
            {
                _legalHeight = value;
                RaisePropertyChanged(() => LegalHeight);
            }
        }

        private double _min1Height = 172d;
        public double Min1Height
        {
            get
            {
                return _min1Height;
            }
            set
            {
                _min1Height = value;
                RaisePropertyChanged(() => Min1Height);
            }
        }

        private double _min2Height = 112d;
        public double Min2Height
        {
            get
            {
                return _min2Height;
            }
            set
            {
                _min2Height = value;
                RaisePropertyChanged(() => Min2Height);
            }
        }

        public ICommand PrintFormCommand
        {
            
            get
            {
                return new ViewModel.DelegateCommand(PrintForm);
            }
        }

        /// <summary>
        /// Prints the view in landscape. It first switches to the print-friendly theme and enlarges
        /// the legal and minimum heights, which are restored in the finally block even when the
        /// dialog is cancelled.
        /// </summary>
        private void PrintForm()
        {
            var holdRecord = SearchResult;
            try
            {
                ShowPrintFriendly = true; //make the form print friendly
                LegalHeight = 240d;
                Min1Height = 560d;
                // Min2Height stays 60 below Min1Height, giving 500 for printing and 112 after
                // restoring.
                Min2Height = Min1Height - 60d;
                
                System.Windows.Controls.PrintDialog print = new System.Windows.Controls.PrintDialog();
                print.PrintTicket.PageOrientation = System.Printing.PageOrientation.Landscape;
                if (print.ShowDialog() == false)
                    return;
                // Clearing and reassigning the record makes every binding re-read it under the new
                // theme and sizes. DoEvents then lets layout finish before the visual is captured.
                SearchResult = null;
                SearchResult = holdRecord;
                DoEvents();
                print.PrintVisual(View, "Print Results");
            }
            finally
            {
                ShowPrintFriendly = false; // set back to normal
                Printing = false;
                LegalHeight = 80d;
                Min1Height = 172d;
                Min2Height = Min1Height - 60d;
                SearchResult = holdRecord;
            }
        }

        private void PrintScreen()
        {
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            if (printDialog.ShowDialog().GetValueOrDefault(false))
            {
                printDialog.PrintVisual(View, "");
            }
        }

        /// <summary>
        /// Scales the control to fit the printable area without distortion, prints it, then puts
        /// back its old transform and size. For example, a 1000 by 800 control on a 750 by 1000
        /// area uses zoom min(0.75, 1.25) = 0.75.
        /// </summary>
        private void PrintCharts(Grid cntrl, System.Windows.Controls.PrintDialog print)
        {
            System.Printing.PrintCapabilities cap = print.PrintQueue.GetPrintCapabilities(print.PrintTicket);

            double zoom = Math.Min(cap.PageImageableArea.ExtentWidth / cntrl.ActualWidth,
                                 cap.PageImageableArea.ExtentHeight / cntrl.ActualHeight);

            System.Windows.Media.Transform OldLayoutTransform = cntrl.LayoutTransform;
            cntrl.LayoutTransform = new System.Windows.Media.ScaleTransform(zoom, zoom);

            Size OldSize = new Size(cntrl.ActualWidth, cntrl.ActualHeight);
            Size sz = new Size(cap.PageImageableArea.ExtentWidth, cap.PageImageableArea.ExtentHeight);
            cntrl.Measure(sz);
            // The control is arranged at the printable origin so the page margins are respected.
            cntrl.Arrange(new Rect(new Point(cap.PageImageableArea.OriginWidth, cap.PageImageableArea.OriginHeight), sz));

            print.PrintVisual(cntrl, "Print Results");

            cntrl.LayoutTransform = OldLayoutTransform;
            cntrl.Measure(OldSize);
            cntrl.Arrange(new Rect(new Point(0, 0), OldSize));
        }

        /// <summary>
        /// Same steps as the Grid overload, applied to a StackPanel.
        /// </summary>
        private void PrintCharts(StackPanel cntrl, System.Windows.Controls.PrintDialog print)
        {
            System.Printing.PrintCapabilities cap = print.PrintQueue.GetPrintCapabilities(print.PrintTicket);

            double zoom = Math.Min(cap.PageImageableArea.ExtentWidth / cntrl.ActualWidth,
                                 cap.PageImageableArea.ExtentHeight / cntrl.ActualHeight);

            System.Windows.Media.Transform OldLayoutTransform = cntrl.LayoutTransform;
            cntrl.LayoutTransform = new System.Windows.Media.ScaleTransform(zoom, zoom );

            Size OldSize = new Size(cntrl.ActualWidth, cntrl.ActualHeight );
            Size sz = new Size(cap.PageImageableArea.ExtentWidth, cap.PageImageableArea.ExtentHeight);
            cntrl.Measure(sz);
            cntrl.Arrange(new Rect(new Point(cap.PageImageableArea.OriginWidth, cap.PageImageableArea.OriginHeight), sz));

            print.PrintVisual(cntrl, "Print Results");

            cntrl.LayoutTransform = OldLayoutTransform;
            cntrl.Measure(OldSize);
            cntrl.Arrange(new Rect(new Point(0, 0), OldSize));
        }

        private bool _showPrintFriendly = false;
        /// <summary>
        /// Switches between the print-friendly and normal look. Setting the three brushes to null
        /// notifies the view, and their getters then rebuild them for the new mode. The theme name
        /// changes together with them.
        /// </summary>
        public bool ShowPrintFriendly
        {
            get
            {
                return _showPrintFriendly;
            }
            set
            {
                _showPrintFriendly = value;
                RaisePropertyChanged(() => ShowPrintFriendly);
                RaisePropertyChanged(() => NotShowPrintFriendly);
                WindowBackColor = null;
                WindowFontColor = null;
                WindowFontColor2 = null;
                if (value)
                    Theme = "Transparent";
                else
                    Theme = "Expression_Dark";
            }
        }

        public bool NotShowPrintFriendly
        {
            get
            {
                return !_showPrintFriendly;
            }
        }

        private string _theme = "Expression_Dark";
        public string Theme
        {
            get
            {
                return _theme;
            }
            set
            {
                _theme = value;
                RaisePropertyChanged(() => Theme);
            }
        }

        private System.Windows.Media.Brush _windowBackColor;
        /// <summary>
        /// Rebuilt whenever it is null or not frozen, from a colour chosen by ShowPrintFriendly,
        /// and then frozen so later reads return the cached brush. An unfrozen brush assigned
        /// through the setter is replaced on the next read.
        /// </summary>
        public System.Windows.Media.Brush WindowBackColor
        {
            get
            {
                if(_windowBackColor == null || !_windowBackColor.IsFrozen)
                {
                    BrushConverter converter = new BrushConverter();
                    if (ShowPrintFriendly)
                        _windowBackColor = (System.Windows.Media.Brush)converter.ConvertFrom("#FFFFFFFF");
                    else
                        _windowBackColor = (System.Windows.Media.Brush)converter.ConvertFrom("#FF333333");
                    _windowBackColor.Freeze();
                }
                return _windowBackColor;
            }
            set
            {
                _windowBackColor = value;
                RaisePropertyChanged(() => WindowBackColor);
            }
        }

        private System.Windows.Media.Brush _windowFontColor;
        /// <summary>
        /// Same caching rule as WindowBackColor, with its own pair of colours for each mode.
        /// </summary>
        public System.Windows.Media.Brush WindowFontColor
        {
            get
            {
                if (_windowFontColor == null || !_windowFontColor.IsFrozen)
                {
                    BrushConverter converter = new BrushConverter();
                    if (ShowPrintFriendly)
                        _windowFontColor = (System.Windows.Media.Brush)converter.ConvertFrom("#FF04263C");
                    else
                        _windowFontColor = (System.Windows.Media.Brush)converter.ConvertFrom("#FFFFFFFF");
                    _windowFontColor.Freeze();
                }
                return _windowFontColor;
            }
            set
            {
                _windowFontColor = value;
                RaisePropertyChanged(() => WindowFontColor);
            }
        }

        private System.Windows.Media.Brush _windowFontColor2;
        /// <summary>
        /// Same caching rule again, giving a second text colour for each mode.
        /// </summary>
        public System.Windows.Media.Brush WindowFontColor2
        {
            get
            {
                if (_windowFontColor2 == null || !_windowFontColor2.IsFrozen)
                {
                    BrushConverter converter = new BrushConverter();
                    if (ShowPrintFriendly)
                        _windowFontColor2 = (System.Windows.Media.Brush)converter.ConvertFrom("#FF04263C");
                    else
                        _windowFontColor2 = (System.Windows.Media.Brush)converter.ConvertFrom("#FFFFFF00");
                    _windowFontColor2.Freeze();
                }
                return _windowFontColor2;
            }
            set
            {
                _windowFontColor2 = value;
                RaisePropertyChanged(() => WindowFontColor2);
            }
        }

        public ICommand ToggleGridSizeCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(ToggleGridSize);
            }
        }

        private void ToggleGridSize()
        {
        }

        public ICommand AddDetailCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(AddDetail);
            }
        }

        /// <summary>
        /// A new detail row inherits the LegalCode of the first existing row, so it starts in the
        /// same legal group and gets the same labels. SearchResult must be set before this runs.
        /// </summary>
        private void AddDetail()
        {
            var detail = new DocumentLegalLookupDetail();
            if (SearchResult.DocumentLegalLookupDetails.Count > 0)
                detail.LegalCode = SearchResult.DocumentLegalLookupDetails[0].LegalCode;
            SearchResult.DocumentLegalLookupDetails.Add(detail);
        }

        public ICommand DeleteDetailCommand
        {
            get { return new ViewModel.DelegateCommand(DeleteDetail); }
        }

        /// <summary>
        /// Removes the selected detail row from the current record. If none is selected, the user
        /// is told instead.
        /// </summary>
        private void DeleteDetail()
        {
            if (SelectedDocumentLegaLookupDetail == null)
            {
                DialogService.Show("Nothing selected to delete", "Nothing Selected", null);
                return;
            }
                SearchResult.DocumentLegalLookupDetails.Remove(SelectedDocumentLegaLookupDetail);
        }

        public ICommand AddNoteCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(AddNote);
            }
        }

        /// <summary>
        /// New notes start with note type "N" and are appended to the current record, which must be
        /// set.
        /// </summary>
        private void AddNote()
        {
            var note = new DocumentLegalLookupNote();
            note.NoteType = "N";
            SearchResult.DocumentLegalLookupNotes.Add(note);
        }

        public ICommand DeleteNoteCommand
        {
            get { return new ViewModel.DelegateCommand(DeleteNote); }
        }

        /// <summary>
        /// Removes the selected note from the current record. If none is selected, the user is told
        /// instead.
        /// </summary>
        private void DeleteNote()
        {
            if (SelectedDocumentLegalLookupNote == null)
            {
                DialogService.Show("Nothing selected to delete", "Nothing Selected", null);
                return;
            }
            SearchResult.DocumentLegalLookupNotes.Remove(SelectedDocumentLegalLookupNote);
        }
        #endregion
    }
}
