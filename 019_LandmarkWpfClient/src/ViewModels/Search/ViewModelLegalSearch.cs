/*
 * View model behind a legal-description search window. The user picks one of five search types and
 * fills in the matching criteria, and Search builds a DocumentLegalSearchFilter, loads the
 * matching DocumentLegalLookup rows into SearchResults and shows the first one. In search-only
 * mode a non-empty result list is handed back through Parms and the window closes. Otherwise the
 * user steps through the rows with the navigation commands and may pick one with SelectLegal,
 * which also closes the window through NavigationController. In admin mode, which needs the
 * LegalAdmin right or an accepted override, rows can be added, duplicated, generated from a lot
 * range, edited, saved, cancelled and deleted, all against the same SearchResults list, with
 * SelectedIndex and SearchResult as the shared cursor. Long calls are wrapped in DisplayMessage
 * and a finally that clears IsBusy, and PrintForm switches to print-friendly brushes and theme
 * before printing two parts of the view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Search;
using Telerik.Windows.Controls;
using DelegateCommand = Landmark.Wpf.Client.ViewModel.DelegateCommand;
using Landmark.Wpf.Client.Properties;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    using Application = System.Windows.Application;
    public class ViewModelLegalSearch : ViewModelBase
    {
        #region["Parms"]

        public ViewModelLegalSearch() : base(false)
        {
        }

        /// <summary>
        /// Caller-supplied settings and the channel for results. Its mode flags are read
        /// throughout, and SelectLegal, CloseSearch and search-only Search write their outcome into
        /// it before closing. Most commands use it without a null check, so it must be set before
        /// they run.
        /// </summary>
        private LegalSearchParms _parms = null;
        public IMessageBoxService Message { get { return adr; } }
        /// <summary>
        /// Uses the window carried in Parms when free-floating windows are allowed, and otherwise
        /// the shared instance from LegalSearchView.GetInstance. Every message box, focus call and
        /// print call in this class goes through this property.
        /// </summary>
        public LegalSearchView View { get { if (_parms != null && _parms.AllowFreeFloatingWindow) return _parms.LegalSearchView; else return LegalSearchView.GetInstance(); } }
        public LegalSearchParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                RaisePropertyChanged(() => Parms);

                // Parms can only switch admin mode on, and only for a user who holds the
                // LegalAdmin right. A Parms without AdminMode leaves the current AdminMode as it
                // was.
                if (_parms?.AdminMode ?? false)
                {
                    if (Main.DoesHavePermission(RightConstants.LegalAdmin.ToString(), Main.Instance().CurrentLoggedInUserID()))
                        AdminMode = true;
                }
            }
        }

        bool _isBusy = false;
        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged(() => IsBusy); }
        }

        /// <summary>
        /// Queues an empty delegate at Background priority and waits for it, so the dispatcher
        /// first handles queued work of higher priority, such as rendering. This lets the busy
        /// message paint before the synchronous call that follows blocks the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            (Application.Current.Dispatcher).Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        string _processingMessage = "Searching...";
        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set { _processingMessage = value; RaisePropertyChanged(() => ProcessingMessage); }
        }
        /// <summary>
        /// Every caller pairs this with a finally that sets IsBusy back to false. The message text
        /// stays as it is afterward and is overwritten by the next call.
        /// </summary>
        public void DisplayMessage(string message)
        {
            IsBusy = true;
            ProcessingMessage = message;
            DoEvents();
        }

        #endregion

        #region["Search Definition"]

        #region["Fields"]

        /// <summary>
        /// Search criteria bound to the input boxes. They are not cleared when the search type
        /// changes, and Search copies all eight into the filter whatever type is selected.
        /// </summary>
        string _parcelID = "";
        public string ParcelID
        {
            get { return _parcelID; }
            set
            {
                _parcelID = value;
                RaisePropertyChanged(() => ParcelID);
            }
        }

        string _address = "";
        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged(() => Address);
            }
        }

        string _subdivision = "";
        public string Subdivision
        {
            get { return _subdivision; }
            set
            {
                _subdivision = value;
                RaisePropertyChanged(() => Subdivision);
            }
        }

        string _lot = "";
        public string Lot
        {
            get { return _lot; }
            set
            {
                _lot = value;
                RaisePropertyChanged(() => Lot);
            }
        }

        string _block = "";
        public string Block
        {
            get { return _block; }
            set
            {
                _block = value;
                RaisePropertyChanged(() => Block);
            }
        }

        string _section = "";
        public string Section
        {
            get { return _section; }
            set
            {
                _section = value;
                RaisePropertyChanged(() => Section);
            }
        }

        string _township = "";
        public string Township
        {
            get { return _township; }
            set
            {
                _township = value;
                RaisePropertyChanged(() => Township);
            }
        }

        string _range = "";
        public string Range
        {
            get { return _range; }
            set
            {
                _range = value;
                RaisePropertyChanged(() => Range);
            }
        }

        #endregion

        #region["Search Results"]

        /// <summary>
        /// Rows from the last search or from the add commands. Search and the add and duplicate
        /// commands replace the whole collection, while delete and cancel remove rows from it in
        /// place. The navigation code indexes into it with SelectedIndex.
        /// </summary>
        private ObservableCollection<DocumentLegalLookup> _searchResults = null;
        public ObservableCollection<DocumentLegalLookup> SearchResults
        {
            get { return _searchResults; }
            set { _searchResults = value; RaisePropertyChanged(() => SearchResults); }

        }

        private DocumentLegalLookup _searchResult = null;
        public DocumentLegalLookup SearchResult
        {
            get { return _searchResult; }
            set
            {
                // The current row. Clearing it always ends edit mode. A non-null value is looked
                // up in SearchResults and the grid scrolls to it, so SearchResults must already be
                // set.
                _searchResult = value;
                RaisePropertyChanged(() => SearchResult);
                RaisePropertyChanged(() => LegalSelected);
                if (_searchResult == null)
                {
                    AllowEditing = false;
                }
                else
                {
                    var indx = SearchResults.IndexOf(value);
                    View.gridResults.ScrollIndexIntoView(indx);
                }
            }
        }

        /// <summary>
        /// Rows chosen in the grid for multi-select. It is created empty on first read, so callers
        /// can count and enumerate it without a null check.
        /// </summary>
        ObservableCollection<DocumentLegalLookup> _selectedSearchResults = null;
        public ObservableCollection<DocumentLegalLookup> SelectedSearchResults
        {
            get
            {
                if (_selectedSearchResults == null) _selectedSearchResults = new ObservableCollection<DocumentLegalLookup>();
                return _selectedSearchResults;
            }
            set { _selectedSearchResults = value; RaisePropertyChanged(() => SelectedSearchResults); }

        }

        #endregion

        #region["Search Types"]

        /// <summary>
        /// These five labels are also the literal case values in Search, Up, Down and the
        /// visibility properties below, so a label changed in one place must change in all of them.
        /// </summary>
        List<string> _searchTypes = null;
        public List<string> SearchTypes
        {
            get
            {
                if (_searchTypes == null)
                {
                    _searchTypes = new List<string>();
                    _searchTypes.Add("Parcel ID");
                    _searchTypes.Add("Address");
                    _searchTypes.Add("Subdivision");
                    _searchTypes.Add("Subdivision (Exact)");
                    _searchTypes.Add("Section");
                }
                return _searchTypes;
            }
            set { _searchTypes = value; RaisePropertyChanged(() => SearchTypes); }
        }

        /// <summary>
        /// Starts at Parcel ID. Search saves the last used type to settings, but nothing in this
        /// class reads it back.
        /// </summary>
        private string _selectedSearchType = "Parcel ID";
        public string SelectedSearchType
        {
            get
            {
                return _selectedSearchType;
            }
            set
            {
                // Each visibility flag depends on the type, so all four are raised again to swap
                // the criteria panel, and then focus is handed back to the view.
                _selectedSearchType = value;
                RaisePropertyChanged(() => SelectedSearchType);
                RaisePropertyChanged(() => ParcelVisible);
                RaisePropertyChanged(() => AddressVisible);
                RaisePropertyChanged(() => SubdivisionVisible);
                RaisePropertyChanged(() => SecTownRangeVisible);
                View.FocusControl();

            }
        }
        public bool ParcelVisible { get { return SelectedSearchType == "Parcel ID"; } }
        public bool AddressVisible { get { return SelectedSearchType == "Address"; } }
        /// <summary>
        /// Both subdivision types share one panel. In Search they differ only in
        /// SubdivisionLikeSearch.
        /// </summary>
        public bool SubdivisionVisible { get { return SelectedSearchType == "Subdivision" || SelectedSearchType == "Subdivision (Exact)"; } }
        public bool SecTownRangeVisible { get { return SelectedSearchType == "Section"; } }
        List<string> _subdivisions = null;
        /// <summary>
        /// Loaded once from the Subdivision combo list. AddSubdivision sets it to null after adding
        /// an entry, so the next read loads the list again.
        /// </summary>
        public List<string> Subdivisions { get { if (_subdivisions == null) { _subdivisions = Main.LookupRetriever.GetComboItems("Subdivision"); } return _subdivisions; } 
            set { _subdivisions = value; RaisePropertyChanged(() => Subdivisions); } }
        #endregion

        public ICommand SearchCommand { get { return new DelegateCommand(Search); } }
        public void Search()
        {
            AllowEditing = false;
            // Active-only filtering applies only outside admin mode and outside search-only mode,
            // so admins and search-only callers both see rows of every lot status.
            DocumentLegalSearchFilter _filter = new DocumentLegalSearchFilter();
            _filter.ActiveOnly = !AdminMode && !Parms.SearchModeOnly;

            // Each known type sets SearchType and needs its main criterion filled in; for both
            // subdivision types, either Subdivision or Lot is enough. An empty criterion shows a
            // message, refocuses the view and ends the search without calling the service.
            switch (SelectedSearchType)
            {
                case "Parcel ID":
                    _filter.SearchType = DocumentLegalSearchType.ParcelID;
                    if (ParcelID.IsEmpty())
                    {
                        Message.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    break;
                case "Address":
                    _filter.SearchType = DocumentLegalSearchType.Address;
                    if (Address.IsEmpty())
                    {
                        Message.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    break;
                case "Subdivision":
                    _filter.SearchType = DocumentLegalSearchType.Subdivision;
                    _filter.SubdivisionLikeSearch = true;
                    if (Subdivision.IsEmpty() && Lot.IsEmpty())
                    {
                        Message.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    break;
                case "Subdivision (Exact)":
                    _filter.SearchType = DocumentLegalSearchType.Subdivision;
                    _filter.SubdivisionLikeSearch = false;
                    if (Subdivision.IsEmpty() && Lot.IsEmpty())
                    {
                        Message.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    break;
                case "Section":
                    _filter.SearchType = DocumentLegalSearchType.Section;
                    if (Section.IsEmpty())
                    {
                        Message.Show("Enter a value to search for.", "Nothing Entered to Search", View);
                        View.FocusControl();
                        return;
                    }
                    break;
            }
            // All criteria are copied whatever the type, so values typed under another search type
            // are sent with the filter too.
            _filter.ParcelID = ParcelID;
            _filter.Address1 = Address;
            _filter.Subdivision = Subdivision;
            _filter.Lot = Lot;
            _filter.Block = Block;
            _filter.Section = Section;
            _filter.Township = Township;
            _filter.Range = Range;

            // DisplayMessage forces a repaint so the busy message shows during the blocking
            // service call. The finally clears IsBusy even if the call throws, and the exception
            // then leaves Search before any of the result handling below.
            try
            {
                DisplayMessage("Searching...");
                SearchResults = new ObservableCollection<DocumentLegalLookup>(Main.Instance().OrderService.GetLegalLookups(_filter));
            }
            finally
            {
                IsBusy = false;
            }

            if (SearchResults != null && SearchResults.Count > 0)
            {
                // In search-only mode the results go back to the caller through Parms and the
                // window closes at once, so the last search type is not saved to settings on this
                // path.
                if (Parms.SearchModeOnly)
                {
                    Parms.SearchResults = SearchResults.ToList();
                    NavigationController.CloseLegalSearch(Parms);
                    return;
                }

                // With 7 rows this reads "Results Found: 7", and OpenFirstCase then selects index
                // 0 and shows "1 of 7". AllowEditing was cleared at the top of Search, so
                // OpenFirstCase's read-only check does not block it here.
                ResultsFound = "Results Found: " + CaseCount().ToString();
                OpenFirstCase();
                View.FixUpSize();
            }
            else
            {
                // No rows: clearing the selection also ends edit mode, and the navigation bar is
                // hidden before the user is told.
                SearchResult = null;
                LegalNavigation = "";
                LegalNavigationVisible = false;
                View.FixUpSize();
                Message.Show("No legal records found.", "Nothing Found", GenericMessageBoxButton.Ok, View);
            }

            // Saved after every search that does not return early above, including searches that
            // found nothing.
            Settings.Default.LastLegalSearchType = SelectedSearchType;
            Settings.Default.Save();
            View.FocusControl();

            // Focus moves to the result grid only when it holds rows; otherwise it stays where
            // FocusControl put it.
            if (SearchResults != null && SearchResults.Count > 0) View.gridResults.Focus();
        }

        public ICommand UpCommand { get { return new DelegateCommand(Up); } }
        /// <summary>
        /// Moves one step up the SearchTypes order; at Parcel ID, the first, nothing changes. Each
        /// assignment runs the SelectedSearchType setter, which updates the panels and focus.
        /// </summary>
        public void Up()
        {
            switch (SelectedSearchType)
            {
                case "Parcel ID":
                    break;
                case "Address":
                    SelectedSearchType = "Parcel ID";
                    break;
                case "Subdivision":
                    SelectedSearchType = "Address";
                    break;
                case "Subdivision (Exact)":
                    SelectedSearchType = "Subdivision";
                    break;
                case "Section":
                    SelectedSearchType = "Subdivision (Exact)";
                    break;
            }
        }
        public ICommand DownCommand { get { return new DelegateCommand(Down); } }
        /// <summary>
        /// Mirror of Up: moves one step down the list and stops at Section, the last.
        /// </summary>
        public void Down()
        {
            switch (SelectedSearchType)
            {
                case "Parcel ID":
                    SelectedSearchType = "Address";
                    break;
                case "Address":
                    SelectedSearchType = "Subdivision";
                    break;
                case "Subdivision":
                    SelectedSearchType = "Subdivision (Exact)";
                    break;
                case "Subdivision (Exact)":
                    SelectedSearchType = "Section";
                    break;
                case "Section":
                    break;
            }
        }

        #endregion

        #region["Legal Found"]

        /// <summary>
        /// True whenever a row is current; the SearchResult setter raises it again.
        /// </summary>
        public bool LegalSelected { get { return SearchResult != null; } }

        public ICommand SelectLegalCommand { get { return new DelegateCommand(SelectLegal); } }
        /// <summary>
        /// Shows a message when nothing is current, does nothing while editing, and refuses a row
        /// whose LotStatus, trimmed and lower-cased, is not "a". On success the current row, and in
        /// multi-select every selected row, gets SUBID "1" and is handed back through Parms before
        /// the window closes.
        /// </summary>
        private void SelectLegal()
        {
            if (SearchResult == null)
            {
                Message.Show("Nothing Selected", "Nothing Selected", GenericMessageBoxButton.Ok, View);
                return;
            }
            if (AllowEditing) return;
            if (SearchResult.LotStatus.NullSafeTrimToLower() != "a")
            {
                Message.Show("Only Active Legals can be selected.", "Lot Not Active", GenericMessageBoxButton.Ok, View);
                return;
            }
            SearchResult.SUBID = "1";
            Parms.LegalLookup = SearchResult;
            if (Parms.AllowMultiSelect)
            {
                SelectedSearchResults.ToList().ForEach(t => t.SUBID = "1");
                Parms.SelectedLegalLookups = SelectedSearchResults.ToList();

            }

            NavigationController.CloseLegalSearch(Parms);
        }

        public ICommand CloseSearchCommand { get { return new DelegateCommand(CloseSearch); } }
        /// <summary>
        /// Clears LegalLookup so the caller sees that nothing was chosen, then closes the window
        /// the same way SelectLegal does.
        /// </summary>
        private void CloseSearch()
        {
            Parms.LegalLookup = null;
            NavigationController.CloseLegalSearch(Parms);

        }

        #region["Navigation"]

        /// <summary>
        /// Shown only when there is more than one row to step through.
        /// </summary>
        bool _caseNavigationVisible = false;
        public bool LegalNavigationVisible
        {
            get { return _caseNavigationVisible; }
            set { _caseNavigationVisible = value; RaisePropertyChanged(() => LegalNavigationVisible); }
        }

        bool _reloading = false;
        /// <summary>
        /// Shows the row at SelectedIndex and the position text; with index 2 of 5 rows, this makes
        /// the third row current and shows "3 of 5". An index past the end leaves the current row
        /// as it is. The bar's visibility is worked out from the row count either way.
        /// </summary>
        private void OpenSelectedLegal()
        {
            try
            {
                _reloading = true;
                if (_searchResults != null && _searchResults.Count() >= (SelectedIndex + 1))
                {
                    SearchResult = _searchResults[_selectedIndex];
                    LegalNavigation = (_selectedIndex + 1).ToString() + " of " + (CaseCount()).ToString();
                }
                if (_searchResults != null && _searchResults.Count > 1) LegalNavigationVisible = true; else LegalNavigationVisible = false;
            }
            finally
            {
                _reloading = false;
            }
        }

        /// <summary>
        /// Header text that only Search sets; add, delete and cancel do not update it.
        /// </summary>
        string _resultsFound = "";
        public string ResultsFound
        {
            get { return _resultsFound; }
            set { _resultsFound = value; RaisePropertyChanged(() => ResultsFound); }
        }
        private int CaseCount() { if (_searchResults != null) return _searchResults.Count; else return 0; }
        /// <summary>
        /// Each read builds a new command. The CanExecute methods below decide when the navigation
        /// buttons are enabled, and the Execute methods repeat some of these checks.
        /// </summary>
        public ICommand OpenNextCaseCommand { get { return new DelegateCommand(OpenNextCase, OpenNextCaseCanExecute); } }
        public ICommand OpenPrevCaseCommand { get { return new DelegateCommand(OpenPrevCase, OpenPrevCaseCanExecute); } }
        public ICommand OpenFirstCaseCommand { get { return new DelegateCommand(OpenFirstCase, OpenFirstCaseCanExecute); } }
        public ICommand OpenLastCaseCommand { get { return new DelegateCommand(OpenLastCase, OpenLastCaseCanExecute); } }
        public ICommand OpenChooseCaseCommand { get { return new DelegateCommand(OpenChooseCase, OpenChooseCaseCanExecute); } }

        /// <summary>
        /// Zero-based cursor into SearchResults, shared by all the navigation commands, delete and
        /// cancel; it stays at -1 until the first row is opened.
        /// </summary>
        int _selectedIndex = -1;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = value; RaisePropertyChanged(() => SelectedIndex); }
        }
        string _legalNavigation = "";
        public string LegalNavigation
        {
            get { return _legalNavigation; }
            set { _legalNavigation = value; RaisePropertyChanged(() => LegalNavigation); }
        }

        /// <summary>
        /// Enabled while a row exists after the current one: with 4 rows, it is true at indexes 0
        /// to 2 and false at 3.
        /// </summary>
        public bool OpenNextCaseCanExecute()
        {
            return SelectedIndex + 1 < CaseCount();
        }
        /// <summary>
        /// Like the other navigation steps, it does nothing while editing is on, so the edited row
        /// stays current.
        /// </summary>
        public void OpenNextCase()
        {
            if (!ReadOnly) return;
            if (SelectedIndex + 1 < CaseCount())
            {
                SelectedIndex++;
                OpenSelectedLegal();
            }
        }
        public bool OpenPrevCaseCanExecute()
        {
            return SelectedIndex > 0;
        }
        public void OpenPrevCase()
        {
            if (!ReadOnly) return;
            if (SelectedIndex == 0) return;

            SelectedIndex--;
            OpenSelectedLegal();
        }
        /// <summary>
        /// Same rule as Prev: enabled whenever the cursor is past the first row.
        /// </summary>
        public bool OpenFirstCaseCanExecute()
        {
            return SelectedIndex > 0;
        }
        /// <summary>
        /// With no rows it clears the selection, even while editing. With rows it is blocked while
        /// editing, like the other steps, and otherwise opens index 0.
        /// </summary>
        public void OpenFirstCase()
        {
            if (CaseCount() == 0)
            {
                SearchResult = null;
            }
            else
            {
                if (!ReadOnly) return;
                SelectedIndex = 0;
                OpenSelectedLegal();
            }
        }
        /// <summary>
        /// Needs at least two rows and a cursor short of the last one: with 3 rows, it is true at
        /// indexes 0 and 1.
        /// </summary>
        public bool OpenLastCaseCanExecute()
        {
            return CaseCount() > 1 && SelectedIndex + 1 < CaseCount();
        }
        public void OpenLastCase()
        {
            if (!ReadOnly) return;
            if (CaseCount() == 0) return;
            SelectedIndex = CaseCount() - 1;
            OpenSelectedLegal();
        }
        public bool OpenChooseCaseCanExecute()
        {
            return CaseCount() > 1;
        }
        /// <summary>
        /// Opens a Telerik prompt owned by the view. The typed number is handled in
        /// OnPromptChangeCaseSelection when the prompt closes, not here. The prompt is offered only
        /// when there is more than one row.
        /// </summary>
        public void OpenChooseCase()
        {
            if (!ReadOnly) return;
            if (CaseCount() > 1)
            {
                DialogParameters p = new DialogParameters();
                p.Content = "Navigate to Item #";
                p.Closed += new EventHandler<WindowClosedEventArgs>(OnPromptChangeCaseSelection);
                p.Owner = View;
                p.Theme = new Expression_DarkTheme();
                RadWindow.Prompt(p);
            }

        }
        /// <summary>
        /// An empty or null result does nothing, and text that does not parse becomes 0 and gets
        /// the range message. With 5 rows, entering 3 sets SelectedIndex to 2 and opens the third
        /// row, while entering 6 shows "Item # must be between 1 and 5".
        /// </summary>
        private void OnPromptChangeCaseSelection(object sender, WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult != string.Empty)
            {
                int changeTo = 0;
                int.TryParse(e.PromptResult, out changeTo);

                if (changeTo < 1 || changeTo > CaseCount())
                    Message.Show("Item # must be between 1 and " + CaseCount().ToString(), "Invalid Item Number", GenericMessageBoxButton.Ok, View);
                else
                {
                    SelectedIndex = changeTo - 1;
                    OpenSelectedLegal();
                }
            }
        }

        #endregion

        #region["Edit"]

        List<LookupList> _lotStatuses = null;
        /// <summary>
        /// Active LotStatus lookup entries, loaded once on first read.
        /// </summary>
        public List<LookupList> LotStatuses
        {
            get
            {
                if (_lotStatuses == null)
                {
                    _lotStatuses = new List<LookupList>();
                    _lotStatuses = Main.LookupRetriever.GetActiveLookups("LotStatus");
                }
                return _lotStatuses;
            }
            set { _lotStatuses = value; RaisePropertyChanged(() => LotStatuses); }
        }

        LookupList _selectedLotStatus = null;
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

        #region["Editing"]

        bool _allowEditing = false;
        /// <summary>
        /// The single edit switch. The read-only and legal-field flags below all derive from it, so
        /// each one is raised again here. Only StartEditing turns it on, and Search, SelectLegal
        /// and the navigation steps check it.
        /// </summary>
        public bool AllowEditing
        {
            get { return _allowEditing; }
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
        public bool ReadOnly { get { return !AllowEditing; } }
        public bool ReadOnlyLegalFields { get { return !AllowEditingLegalFields; } }
        public bool ReadOnlyNonLegalFields { get { return !AllowEditingNonLegalFields; } }
        public bool AllowEditingLegalFields { get { return AllowEditing; } }
        /// <summary>
        /// Always false, so fields bound to the non-legal flags stay read-only in every mode.
        /// </summary>
        public bool AllowEditingNonLegalFields { get { return false; } }

        public ICommand StartEditingCommand { get { return new DelegateCommand(StartEditing); } }
        /// <summary>
        /// Needs admin mode and a current row. A user without the LegalAdmin right is asked for an
        /// override, and a refused override leaves editing off.
        /// </summary>
        private void StartEditing()
        {
            if (!AdminMode) return;
            if (SearchResult == null) return;

            if (!Main.DoesHavePermission(RightConstants.LegalAdmin.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride("", RightConstants.LegalAdmin.ToString(), 0, 0)) return;
            }

            AllowEditing = true;
            View.FocusControl();
        }

        public ICommand CancelEditingCommand { get { return new DelegateCommand(CancelEditing); } }
        /// <summary>
        /// An Id of 0 marks a row that was never saved. Cancelling such a row drops it and every
        /// other unsaved row, then moves through the rows that remain. A saved row is read again by
        /// Id and put back at its old index, so the list and the current row show the stored
        /// values.
        /// </summary>
        private void CancelEditing()
        {
            if (SearchResult == null) return;
            try
            {
                DisplayMessage("Canceling...");

                if (SearchResult.Id == 0)
                {
                    SearchResults.Remove(SearchResult);
                    while (SearchResults.Any(t => t.Id == 0))
                    {
                        SearchResults.Remove(SearchResults.FirstOrDefault(t => t.Id == 0));
                    }
                    NavigatetoCurrentLegal();
                }
                else
                {
                    // The index is found with the edited object before it is replaced. An index of
                    // -1 skips the list update but still makes the reloaded row current.
                    var indx = SearchResults.IndexOf(SearchResult);
                    var reloaded = Main<DocumentLegalLookup>.GetById(SearchResult.Id);
                    if (indx >= 0) SearchResults[indx] = reloaded;
                    SearchResult = reloaded;
                }
            }
            finally
            {
                IsBusy = false;
            }
            // Reached only when the cancel did not throw; edit mode ends and focus returns to the
            // view.
            AllowEditing = false;
            View.FocusControl();
        }

        public ICommand EndEditingCommand { get { return new DelegateCommand(EndEditing); } }
        /// <summary>
        /// Edit mode ends only if SaveLegal returns. If a save throws, SaveLegal's finally clears
        /// IsBusy and the user stays in edit mode.
        /// </summary>
        private void EndEditing()
        {
            SaveLegal();
            AllowEditing = false;
            View.FocusControl();
        }
        /// <summary>
        /// Saves the current row. In multi-select it copies that row's LotStatus onto every other
        /// selected row and saves each one. It then saves every unsaved row (Id 0) in the list,
        /// such as rows generated by AddRange.
        /// </summary>
        private void SaveLegal()
        {
            try
            {
                DisplayMessage("Saving...");
                Main<DocumentLegalLookup>.Change(SearchResult);
                if (Parms.AllowMultiSelect && SelectedSearchResults.Count() > 0)
                {
                    foreach (var item in SelectedSearchResults.Where(t => t.Id != SearchResult.Id))
                    {
                        item.LotStatus = SearchResult.LotStatus;
                        Main<DocumentLegalLookup>.Change(item);
                    }
                }
                foreach (var item in SearchResults.Where(t => t.Id == 0))
                {
                    Main<DocumentLegalLookup>.Change(item);
                }
            }
            finally
            {
                IsBusy = false;
            }

        }

        public ICommand AddLegalCommand { get { return new DelegateCommand(AddLegal); } }
        /// <summary>
        /// Replaces the results with a single blank row from CreateNew and makes it current before
        /// asking to start editing.
        /// </summary>
        private void AddLegal()
        {
            if (!AdminMode) return;
            DocumentLegalLookup l = DocumentLegalLookup.CreateNew();
            SearchResults = new ObservableCollection<DocumentLegalLookup>();
            SearchResults.Add(l);
            SearchResult = l;
            StartEditing();
        }
        public ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }
        /// <summary>
        /// Copies the current row without its IDs, appends "Copy" to its Description with no
        /// separator, and shows it alone in a new list ready to edit; "Lot 5" becomes "Lot 5Copy".
        /// StartEditing, not this method, checks admin mode.
        /// </summary>
        private void Duplicate()
        {
            if (SearchResult == null) return;
            var l = SearchResult.CopyWithoutIDs();
            l.Description += "Copy";
            SearchResults = new ObservableCollection<DocumentLegalLookup>();
            SearchResults.Add(l);
            SearchResult = l;
            StartEditing();
        }

        public ICommand AddBlankRangeCommand { get { return new DelegateCommand(AddBlankRange); } }
        /// <summary>
        /// A blank range needs a Subdivision that matches an existing list entry after trimming and
        /// ignoring case. An unknown name is refused, and the user is told to add it first.
        /// </summary>
        private void AddBlankRange()
        {
            if (Subdivision.IsEmpty())
            {
                Message.Show("Enter a Subdivision", "Missing Subdivision", GenericMessageBoxButton.Ok, View);
                return;
            }
            var sub = Subdivisions.FirstOrDefault(t => t.NullSafeTrimToLower() == Subdivision.NullSafeTrimToLower());
            if (sub.IsEmpty())
            {
                Message.Show("This subdivision does not exist, please add it first using (Ctrl+B).", "Unknown Subdivision", GenericMessageBoxButton.Ok, View);
            }
            else AddRange(false);
        }
        public ICommand AddDuplicateRangeCommand { get { return new DelegateCommand(AddDuplicateRange); } }
        private void AddDuplicateRange()
        {
            if (SearchResult == null) return;
            AddRange(true);
        }
        /// <summary>
        /// Asks for a lot range, expands it with GetLotsFromRange, and replaces the results with
        /// one new row per lot: copies of the current row when duplicating, otherwise blank rows
        /// carrying the typed Subdivision. Empty input or a range with no valid lots leaves
        /// everything unchanged. For "1-3", three rows are made, with Lot "1", "2" and "3".
        /// </summary>
        private void AddRange(bool duplicate)
        {
            var lotRange = Main.InputBox("Add Range", "Enter Lot Range:\nEx: 1-10, 11,13,17", "", View);
            if (lotRange.IsEmpty()) return;
            var lots = GetLotsFromRange(lotRange);
            if (lots == null || lots.Count == 0) return;
            DocumentLegalLookup seed = null;
            // Each generated row is a separate copy of this seed, so the rows do not share one
            // object.
            if (duplicate) seed = SearchResult.CopyWithoutIDs();

            SearchResults = new ObservableCollection<DocumentLegalLookup>();
            DocumentLegalLookup add = null;
            DocumentLegalLookup first = null;
            foreach (var l in lots)
            {
                if (duplicate) add = seed.CopyWithoutIDs();
                else
                {
                    add = DocumentLegalLookup.CreateNew();
                    add.Subdivision = Subdivision;
                }
                add.Lot = l.ToString();
                SearchResults.Add(add);
                if (first == null) first = add;
            }
            // A single row is made current directly; with more, OpenFirstCase selects index 0 and
            // sets the position text.
            if (SearchResults.Count == 1)
            {
                SearchResult = first;
            }
            else
            {
                OpenFirstCase();
            }
            LegalNavigationVisible = SearchResults.Count > 1;
            View.FixUpSize();
            StartEditing();

        }
        /// <summary>
        /// Splits on commas, and each piece is either a single lot or a low-high pair. For "1-10,
        /// 11,13,17" this returns 1 through 10 followed by 11, 13 and 17, thirteen values in all;
        /// int.TryParse accepts the space before 11. Order follows the input and duplicates are
        /// kept, so "1-3,2" gives 1, 2, 3, 2.
        /// </summary>
        public List<int> GetLotsFromRange(string lotRange)
        {
            List<int> l = new List<int>();
            if (lotRange.IsEmpty()) return l;
            string[] ar = lotRange.Split(',');
            int cur;

            foreach (string s in ar)
            {
                // A pair adds nothing when its low end is 0 or less, does not parse, or is above
                // the high end, as in "5-3". A piece with two dashes, such as "1-2-3", is skipped
                // entirely.
                if (s.Contains('-'))
                {
                    string[] rnge = s.Split('-');
                    if (rnge.Length == 2)
                    {
                        int top = 0;
                        int bottom = 0;
                        int.TryParse(rnge[0], out top);
                        int.TryParse(rnge[1], out bottom);
                        for (int i = top; i <= bottom; i++)
                        {
                            if (top <= 0 || top > bottom) break;
                            l.Add(i);
                        }
                    }
                }
                else
                {
                    // A single value must parse to a positive number; "0" or non-numeric text is
                    // dropped.
                    cur = 0;
                    int.TryParse(s, out cur);
                    if (cur > 0) l.Add(cur);
                }
            }
            return l;
        }
        public ICommand AddSubdivisionCommand { get { return new DelegateCommand(AddSubdivision); } }
        /// <summary>
        /// Runs only in admin mode with a subdivision search type. A name that matches an existing
        /// entry after trimming and ignoring case is refused; a new one is stored upper-cased in
        /// the Subdivision lookup list. Clearing the lookup cache and then Subdivisions makes the
        /// next read of Subdivisions load the list again, now including the new name.
        /// </summary>
        private void AddSubdivision()
        {
            if (!AdminMode) return;
            if (SelectedSearchType != "Subdivision" && SelectedSearchType != "Subdivision (Exact)") return;
            var subdivision = Main.InputBox("Add Subdivision", "Enter New Subdivision Name", "", View);
            if (subdivision.IsEmpty()) return;
            var sub = Subdivisions.FirstOrDefault(t => t.NullSafeTrimToLower() == subdivision.NullSafeTrimToLower());
            if (!sub.IsEmpty())
            {
                Message.Show("This subdivision already exists, cannot add again.", "Subdivision Exists", GenericMessageBoxButton.Ok, View);
            }
            else
            {
                LookupList l = LookupList.CreateNew();
                l.ListName = "Subdivision";
                l.ListValue = subdivision.ToUpper();
                try
                {
                    DisplayMessage("Saving...");
                    l = Main<LookupList>.Add(l);
                    DisplayMessage("Refreshing...");
                    Main.ClearLookups();
                    Subdivisions = null;
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }
        public ICommand CancelAddCommand { get { return new DelegateCommand(CancelAdd); } }
        private void CancelAdd()
        {
            View.FocusControl();
        }

        ObservableCollection<ContextMenuVM> _addMenuList = null;
        /// <summary>
        /// Built on first read with four entries, each running the same method as the matching add
        /// command.
        /// </summary>
        public ObservableCollection<ContextMenuVM> AddMenuList
        {
            get
            {
                if (_addMenuList == null)
                {
                    _addMenuList = new ObservableCollection<ContextMenuVM>();

                    {
                        _addMenuList.Add(new ContextMenuVM { Displayname = "Add Blank Legal", MyContextMenuCommand = new DelegateCommand(delegate
                  {
                      AddLegal();
                  }) });
                        _addMenuList.Add(new ContextMenuVM { Displayname = "Duplicate Legal", MyContextMenuCommand = new DelegateCommand(delegate
                  {
                      Duplicate();
                  }) });
                        _addMenuList.Add(new ContextMenuVM { Displayname = "Add Empty Range", MyContextMenuCommand = new DelegateCommand(delegate
                  {
                      AddBlankRange();
                  }) });
                        _addMenuList.Add(new ContextMenuVM { Displayname = "Duplciate Range", MyContextMenuCommand = new DelegateCommand(delegate
                  {
                      AddDuplicateRange();
                  }) });
                    }
                }
                return _addMenuList;
            }
        }

        public ICommand DeleteLegalCommand { get { return new DelegateCommand(DeleteLegal); } }
        /// <summary>
        /// The row is taken out of the list before it is deleted from storage. SelectedIndex is
        /// kept, or moved back to the last row when the deleted row was the last, so the next call
        /// shows the row now at that position.
        /// </summary>
        private void DeleteLegal()
        {

            if (!AdminMode) return;
            if (SearchResult == null) return;
            // Only an explicit No stops the delete.
            if (Message.Show("Are you sure you want to delete this legal?", "Confirm Delete", GenericMessageBoxButton.YesNo, View) == GenericMessageBoxResult.No) return;
            try
            {
                DisplayMessage("Deleting...");
                SearchResults.Remove(SearchResult);
                Main<DocumentLegalLookup>.Delete(SearchResult);

                NavigatetoCurrentLegal();
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Shows a row again after the list has shrunk. With no rows it clears everything, and with
        /// one it opens the first; otherwise the cursor is kept unless it is past the end. With 5
        /// rows and the cursor at 4, deleting that row leaves 4 rows, and the cursor moves to 3 and
        /// shows "4 of 4".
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
            else if (CaseCount() == 1)
            {
                OpenFirstCase();
            }
            else
            {
                if (SelectedIndex >= CaseCount()) SelectedIndex = CaseCount() - 1;
                OpenSelectedLegal();
            }
        }

        #endregion

        bool _adminMode = false;
        public bool AdminMode
        {
            get { return _adminMode; }
            set { _adminMode = value; RaisePropertyChanged(() => AdminMode); RaisePropertyChanged(() => SearchMode); }
        }
        public bool SearchMode { get { return !AdminMode; } }
        public ICommand ChangeModeCommand { get { return new DelegateCommand(ChangeMode); } }
        /// <summary>
        /// Switching into admin mode needs the LegalAdmin right or an accepted override; switching
        /// back out never asks.
        /// </summary>
        public void ChangeMode()
        {
            if (!AdminMode)
            {
                if (!Main.DoesHavePermission(RightConstants.LegalAdmin.ToString(), Main.Instance().CurrentLoggedInUserID()))
                {
                    if (!ViewModelOverride.GetOverride("", RightConstants.LegalAdmin.ToString(), 0, 0)) return;
                }
            }
            AdminMode = !AdminMode;
        }

        #region["Printing"]

        bool _printing = false;
        public bool Printing
        {
            get { return _printing; }
            set { _printing = value; RaisePropertyChanged(() => Printing); RaisePropertyChanged(() => NotPrinting); }
        }
        public bool NotPrinting { get { return !Printing; } }

        double _legalHeight = 80;
        public double LegalHeight
        {
            get { return _legalHeight; }
            set { _legalHeight = value; RaisePropertyChanged(() => LegalHeight); }
        }

        double _min1Height = 172;
        public double Min1Height
        {
            get { return _min1Height; }
            set { _min1Height = value; RaisePropertyChanged(() => Min1Height); }
        }

        double _min2Height = 112;
        public double Min2Height
        {
            get { return _min2Height; }
            set { _min2Height = value; RaisePropertyChanged(() => Min2Height); }
        }

        public ICommand PrintFormCommand { get { return new DelegateCommand(PrintForm); } }
        /// <summary>
        /// Enlarges the layout heights and switches to the print-friendly look before the dialog
        /// opens. It then prints the top grid with no row selected and the main content with the
        /// row restored, each scaled to one landscape page. The finally restores the heights, look
        /// and selection even when the dialog is cancelled or printing throws.
        /// </summary>
        private void PrintForm()
        {
            var savedResult = SearchResult;
            try
            {
                ShowPrintFriendly = true;
                LegalHeight = 240;
                Min1Height = 560;
                // Kept 60 below Min1Height: 500 while printing and 112 afterward.
                Min2Height = Min1Height - 60;

                System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();

                printDialog.PrintTicket.PageOrientation = System.Printing.PageOrientation.Landscape;
                if (printDialog.ShowDialog() == false) return;

                // Clearing the selection also turns editing off through the SearchResult setter,
                // and edit mode is not turned back on afterward.
                SearchResult = null;
                PrintCharts(View.topGrid, printDialog);
                SearchResult = savedResult;
                PrintCharts(View.MainContent, printDialog);
            }
            finally
            {
                ShowPrintFriendly = false;
                Printing = false;
                LegalHeight = 80;
                Min1Height = 172;
                Min2Height = Min1Height - 60;
                SearchResult = savedResult;
            }
        }
        private void PrintScreen()
        {
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            if (printDialog.ShowDialog().GetValueOrDefault())
            {
                printDialog.PrintVisual(View, "");
            }
        }
        /// <summary>
        /// Scales the control to fit the printable area while keeping its aspect ratio, lays it out
        /// at the area's origin, and prints it. It then restores the old transform and lays the
        /// control out again at its old size. For a 1000 by 700 area and an 800 by 1000 control,
        /// the factors are 1.25 and 0.7, so 0.7 is used.
        /// </summary>
        private void PrintCharts(System.Windows.Controls.Grid cntrl, System.Windows.Controls.PrintDialog print)
        {
            var capabilities = print.PrintQueue.GetPrintCapabilities(print.PrintTicket);
            
            double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / cntrl.ActualWidth, capabilities.PageImageableArea.ExtentHeight / cntrl.ActualHeight);

            System.Windows.Media.Transform prevTfx = cntrl.LayoutTransform;

            cntrl.LayoutTransform = new ScaleTransform(scale, scale);

            // Read before the new layout pass, so ActualWidth and ActualHeight still hold the
            // on-screen size needed for the restore.
            Size prevSize = new Size(cntrl.ActualWidth, cntrl.ActualHeight);
            Size curSize = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);

            cntrl.Measure(curSize);
            cntrl.Arrange(new Rect(new System.Windows.Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), curSize));
            print.PrintVisual(cntrl, "Print Results");

            cntrl.LayoutTransform = prevTfx;
            cntrl.Measure(prevSize);
            cntrl.Arrange(new Rect(new System.Windows.Point(0, 0), prevSize));
        }
        /// <summary>
        /// Same steps as the Grid overload, for a StackPanel.
        /// </summary>
        private void PrintCharts(System.Windows.Controls.StackPanel cntrl, System.Windows.Controls.PrintDialog print)
        {
            var capabilities = print.PrintQueue.GetPrintCapabilities(print.PrintTicket);
            
            double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / cntrl.ActualWidth, capabilities.PageImageableArea.ExtentHeight / cntrl.ActualHeight);

            System.Windows.Media.Transform prevTfx = cntrl.LayoutTransform;

            cntrl.LayoutTransform = new ScaleTransform(scale, scale);

            Size prevSize = new Size(cntrl.ActualWidth, cntrl.ActualHeight);
            Size curSize = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);

            cntrl.Measure(curSize);
            cntrl.Arrange(new Rect(new System.Windows.Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), curSize));
            print.PrintVisual(cntrl, "Print Results");

            cntrl.LayoutTransform = prevTfx;
            cntrl.Measure(prevSize);
            cntrl.Arrange(new Rect(new System.Windows.Point(0, 0), prevSize));
        }
        #endregion


        bool _showPrintFriendly = false;
        public bool ShowPrintFriendly
        {
            get { return _showPrintFriendly; }
            set
            {
                _showPrintFriendly = value;
                RaisePropertyChanged(() => ShowPrintFriendly);
                RaisePropertyChanged(() => NotShowPrintFriendly);

                // Setting the brushes to null raises their change notifications, so bindings read
                // the getters again, and the getters build brushes for the new mode; the theme
                // name switches with them.
                WindowBackColor = null;
                WindowFontColor = null;
                WindowFontColor2 = null;

                if (value) Theme = "Transparent"; else Theme = "Expression_Dark";
            }
        }
        public bool NotShowPrintFriendly
        {
            get { return !_showPrintFriendly; }
        }

        string _theme = "Expression_Dark";
        public string Theme
        {
            get { return _theme; }
            set { _theme = value; RaisePropertyChanged(() => Theme); }
        }

        #region["Colors and Images"]

        /// <summary>
        /// Built lazily for the current ShowPrintFriendly value and then frozen. A brush that is
        /// null or not frozen is rebuilt on the next read, so an unfrozen brush assigned through
        /// the setter does not last.
        /// </summary>
        Brush _windowBackColor = null;
        public Brush WindowBackColor
        {
            get
            {
                if (_windowBackColor == null || !_windowBackColor.IsFrozen)
                {
                    System.Windows.Media.BrushConverter bc = new System.Windows.Media.BrushConverter();
                    if (ShowPrintFriendly)
                        _windowBackColor = (Brush)bc.ConvertFrom("#FFFFFFFF");
                    else
                        _windowBackColor = (Brush)bc.ConvertFrom("#FF333333");
                    // Freezing makes the brush read-only and usable from any thread, and it also
                    // marks the brush as built here for the check above.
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

        /// <summary>
        /// Same rebuild rule as WindowBackColor, with its own color for each mode.
        /// </summary>
        Brush _windowFontColor = null;
        public Brush WindowFontColor
        {
            get
            {
                if (_windowFontColor == null || !_windowFontColor.IsFrozen)
                {
                    System.Windows.Media.BrushConverter bc = new System.Windows.Media.BrushConverter();
                    if (ShowPrintFriendly)
                        _windowFontColor = (Brush)bc.ConvertFrom("#FF04263C");
                    else
                        _windowFontColor = (Brush)bc.ConvertFrom("#FFFFFFFF");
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

        /// <summary>
        /// Same rebuild rule as WindowBackColor; outside print-friendly mode it uses a different
        /// color from WindowFontColor.
        /// </summary>
        Brush _windowFontColor2 = null;
        public Brush WindowFontColor2
        {
            get
            {
                if (_windowFontColor2 == null || !_windowFontColor2.IsFrozen)
                {
                    System.Windows.Media.BrushConverter bc = new System.Windows.Media.BrushConverter();
                    if (ShowPrintFriendly)
                        _windowFontColor2 = (Brush)bc.ConvertFrom("#FF04263C");
                    else
                        _windowFontColor2 = (Brush)bc.ConvertFrom("#FFFFFF00");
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

        #endregion


        public ICommand ToggleGridSizeCommand { get { return new DelegateCommand(ToggleGridSize); } }
        private void ToggleGridSize()
        {
        }

        #endregion

        #endregion
    }
}
