/*
 * Backs the search screen's view model: the constructor reads application settings to pick the
 * default book, the start of the record-date range and several search defaults, then queues
 * keyboard focus into the name box. Commands bound by the view route to methods here that open
 * other search dialogs, switch the view's tab control and move focus after short timer delays. The
 * legal-search labels come from the legal document type whose code matches the selected legal
 * detail. A static field keeps the most recently constructed instance, and GetInstance returns it
 * so other code can reach the live view model.
 */
using Landmark.Chat;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Search;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Reports;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using MessageBox = System.Windows.MessageBox;
using MessageBoxResult = System.Windows.MessageBoxResult;
using Search = Landmark.Wpf.Client.ViewModels.Search;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelSearch : ViewModelBase
    {
        #region private vars
        /// <summary>
        /// Win32 keybd_event synthesizes a key press or release, with the key code going in bVk and
        /// the key-up or extended-key flags in dwFlags; the constants below hold values of those
        /// kinds.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern void keybd_event(
            byte bVk,
            byte bScan,
            uint dwFlags,
            UIntPtr dwExtraInfo);

        private const byte VK_LSHIFT = 0xA0;
        private byte VK_TAB = 0x09;
        private byte VK_SHIFT = 0x19;
        private uint KEYEVENTF_KEYUP = 0x0002;
        private uint KEYEVENTF_EXTENDEDKEY = 0x0001;
        private bool isBusy;
        private bool isIndeterminate;
        /// <summary>
        /// Runs on the dispatcher (UI) thread with a 40 ms tick and is created along with each
        /// instance.
        /// </summary>
        DispatcherTimer progressValueTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(40) };
        private double progressValue;
        private string _busyContent = "Loading...";
        string _searchCount = "";
        private Book _firstBook;
        private bool _singleExactCFN = false;
        int _fetchPages;
        /// <summary>
        /// The Lazy defers reading HideClerkFileNumber until Value is first read and then keeps
        /// that result for the life of this instance, so a later change to the setting is not
        /// reflected.
        /// </summary>
        private Lazy<Visibility> _instrumentNumberVisibility = new Lazy<Visibility>(() => {
            return Main.Instance().GetSettingValue.HideClerkFileNumber ? Visibility.Collapsed : Visibility.Visible;
        });

        private ICommand _search;
        private ICommand _viewDetails;
        private ICommand _clearCriteria;
        private ICommand _openTransaction;
        public DateTime _oldestDate;

        private Search.AbstractSearchParms _abstractSearchParms;

        private List<DocumentType> _legalGroups;
        private string _label1;
        private string _label2;
        private string _label3;
        private string _label4;

        private DocumentType _docLegalDocumentType;

        #endregion

        /// <summary>
        /// Shared across all instances; each constructor call overwrites it, so GetInstance returns
        /// the last constructed view model, or null before any has been built.
        /// </summary>
        private static ViewModelSearch _this;
        #region constructor
        /// <summary>
        /// Runs in a fixed order: settings-driven defaults and commands first, then the default
        /// book and begin date outside design mode, then the date range, busy flags, preview mode
        /// and finally the delayed focus.
        /// </summary>
        public ViewModelSearch()
            : base(false)
        {
            _this = this;

            FetchPages = Main.Instance().GetSettingValue.SearchResultsFetchCount;
            SearchResult = new ObservableCollection<SearchResult>();
            // The four commands are built once here and handed out by the matching properties, so
            // bindings always get the same command object.
            _search = new DelegateCommand(() => PerformSearch());
            _viewDetails = new DelegateCommand(() => ViewDetails());
            _clearCriteria = new DelegateCommand(() => ClearCriteria(true));
            _openTransaction = new DelegateCommand(() => OpenTransaction());

            
            ExactQuarterSearch = Main.Instance().GetSettingValue.DefaultDocLegalExactQuarterSearch;
            SingleExactCFN = Main.Instance().GetSettingValue.DefaultCFNSearchToExact;

            // beginSearchDate is only replaced by the preference date outside design mode; in the designer
            // _oldestDate and _startDate are both the construction time.
            var beginSearchDate = DateTime.Now;

            // The designer has no running Main or settings, so the settings lookups for the begin
            // date and default book are skipped there.
            if (!NavigationController.IsInDesignMode)
            {
                var beginSearchDateText = "";
                // Takes the first preference whose trimmed, lowercased key equals
                // "beginsearchdate"; a null key counts as empty, and break stops at the first
                // match.
                foreach (var s in Main.Instance().GetSettingValue.Prefs)
                {
                    if ((s.SettingKey ?? "").Trim().ToLower() == "beginsearchdate")
                    {
                        beginSearchDateText = s.SettingValue;
                        break;
                    }
                }
                // Finds the default book in Main.Books by case-insensitive code, then looks it up
                // in BookTypes by description, because SelectedBook must be an item of BookTypes.
                var firstBook = Main.Books.FirstOrDefault(t => t.Code.ToLower() == Main.Instance().GetSettingValue.GetDefaultBookTypeCode().NullSafeTrim().ToLower());
                // A missing book or one with Id 0 or less falls through to the Official Records
                // default below.
                if (firstBook != null && firstBook.Id > 0)
                {
                    // This loop has no break, so when several BookTypes share the description the
                    // last one becomes _firstBook and SelectedBook.
                    foreach (var book in BookTypes)
                    {
                        if ((book.Description ?? "").Trim().ToLower() == firstBook.Description.NullSafeTrim().ToLower())
                        {
                            _firstBook = book;
                            SelectedBook = book;
                        }
                    }
                }
                else
                {
                    // Default to Official Records
                    foreach (var book in BookTypes)
                    {
                        // Matches the description case-insensitively and stops at the first hit;
                        // if no book matches, _firstBook and SelectedBook stay unset.
                        if ((book.Description ?? "").Trim().ToLower() == "Official Records".ToLower())
                        {
                            _firstBook = book;
                            SelectedBook = book;
                            break;
                        }
                    }
                }

                // beginSearchDateText stays empty when no "beginsearchdate" preference exists, and an unparsable or
                // empty value falls back to the current time, so the search range then starts
                // today.
                if (!DateTime.TryParse(beginSearchDateText, out beginSearchDate)) beginSearchDate = DateTime.Now;
            }

            // The oldest date and the range start share the begin date, while the range end is
            // always the construction time; for example an unparsable preference such as "abc"
            // makes both ends equal to now.
            _oldestDate = beginSearchDate;
            _startDate = beginSearchDate;
            _endDate = DateTime.Now;

            IsBusy = false;
            IsIndeterminate = true;

            // Chronicle mode turns thumbnails on whatever EnableThumbnailsInSearch says.
            AllowThumbnails = ChronicleMode || Main.Instance().GetSettingValue.EnableThumbnailsInSearch;
            // The user's saved ImagePreview setting chooses which of the two preview modes the
            // screen opens in.
            bool showImagePreview = Properties.Settings.Default.ImagePreview;
            if (showImagePreview == true)
            {
                ShowImagePreview();
            }
            else
            {
                ShowNoImagePreview();
            }

            if (!NavigationController.IsInDesignMode)
            {
                // The 800 ms delay gives the view time to exist before focus moves; exceptions
                // thrown while scheduling the call are swallowed so construction still completes.
                try
                {
                    UIHelper.SetTimeout(800, () => SearchView.Getinstance().txtname.Focus());
                }
                catch (Exception)
                {
                }
            }

        }
        #endregion constructor

        #region properties

/// <summary>
/// Label1 to Label4 are filled by UpdateLabels, and each setter raises a change notification so the
/// bound captions refresh.
/// </summary>
public string Label1
{
    get { return _label1; }
    set
    {
        _label1 = value;
        RaisePropertyChanged(() => Label1);
    }
}

public string Label2
{
    get { return _label2; }
    set
    {
        _label2 = value;
        RaisePropertyChanged(() => Label2);
    }
}

public string Label3
{
    get { return _label3; }
    set
    {
        _label3 = value;
        RaisePropertyChanged(() => Label3);
    }
}

public string Label4
{
    get { return _label4; }
    set
    {
        _label4 = value;
        RaisePropertyChanged(() => Label4);
    }
}

/// <summary>
/// Returns the command created in the constructor, not a new one.
/// </summary>
public ICommand OpenTransactionCommand
{
    get
    {
        return this._openTransaction;
    }
}

public ICommand SearchCommand
{
    get
    {
        return this._search;
    }
}

public ICommand ViewDetailsCommand
{
    get
    {
        return this._viewDetails;
    }
}

public ICommand ClearCriteriaCommand
{
    get
    {
        return this._clearCriteria;
    }
}

/// <summary>
/// Unlike the constructor-built commands, this getter creates a new DelegateCommand on every read;
/// the Torrens, abstract, update-labels and focus commands below do the same.
/// </summary>
public ICommand ShowMiscSearchCommand
{
    get
    {
        return new DelegateCommand(() => ShowMiscSearch());
    }
}

public void ShowMiscSearch()
{
    Main.Instance().ShowMiscSearch();
}

public ICommand ShowTorrenSearchCommand
{
    get
    {
        return new DelegateCommand(() => ShowTorrenSearch());
    }
}

/// <summary>
/// Chronicle mode hides Torrens search even when ShowTorrens is on.
/// </summary>
public bool TorrenSearchVisible
{
    get
    {
        if (ChronicleMode) return false;
        return Main.Instance().GetSettingValue.ShowTorrens;
    }
}

private void ShowTorrenSearch()
{
    // Opens the Torrens search with an empty string argument.
    Main.Instance().ShowTorrenSearch("");
}

public ICommand ShowAbstractSearchCommand
{
    get
    {
        return new DelegateCommand(() => ShowAbstractSearch());
    }
}

/// <summary>
/// The getter creates an empty parameter object on first read, so bindings never see null; the
/// setter replaces it and notifies.
/// </summary>
public Search.AbstractSearchParms AbstractSearchParms
{
    get
    {
        if (_abstractSearchParms == null) _abstractSearchParms = new Search.AbstractSearchParms();
        return this._abstractSearchParms;
    }
    set
    {
        this._abstractSearchParms = value;
        RaisePropertyChanged<Search.AbstractSearchParms>(() => this.AbstractSearchParms);
    }
}

/// <summary>
/// Each call starts from a fresh parameter object, lets the abstract-search dialog return the
/// edited one, stores that result and notifies bindings.
/// </summary>
private void ShowAbstractSearch()
{
    _abstractSearchParms = new Search.AbstractSearchParms();
    _abstractSearchParms = NavigationController.ShowAbstractSearch(_abstractSearchParms);
    RaisePropertyChanged<Search.AbstractSearchParms>(() => AbstractSearchParms);

    // Cleared first so that a result with no lookup details leaves no stale legal detail selected;
    // otherwise the first detail becomes the selection.
    this.SelectedLegalDetail = null;

    if (_abstractSearchParms.LegalLookup != null)
    {
        if (_abstractSearchParms.LegalLookup.DocumentLegalLookupDetails != null && _abstractSearchParms.LegalLookup.DocumentLegalLookupDetails.Count > 0)
            this.SelectedLegalDetail = _abstractSearchParms.LegalLookup.DocumentLegalLookupDetails[0];
    }
}

public bool AbstractSearchVisible
{
    get
    {
        return Main.Instance().GetSettingValue.ShowAbstract;
    }
}


/// <summary>
/// Built on first read from the document types in the LegalField category, sorted by description; a
/// null Category counts as 0. Later changes to Main.DocumentTypes are not picked up by the cached
/// list.
/// </summary>
public List<DocumentType> LegalGroups
{
    get
    {
        if (_legalGroups == null)
        {
            _legalGroups = new List<DocumentType>();
            foreach (var d in Main.DocumentTypes.Where(t => t.Category.GetValueOrDefault() == (long)DocTypeCategory.LegalField).OrderBy(t => t.Description))
            {
                _legalGroups.Add(d);
            }
        }
        return _legalGroups;
    }
}

public ICommand UpdateLabelsCommand { get { return new DelegateCommand(() => UpdateLabels()); } }

        /// <summary>
        /// Resets all four labels, then finds the legal group whose code matches the selected
        /// detail's LegalCode (trimmed, lowercased) and takes prompts from its fields tagged 1, 2
        /// and 3 in NumericFieldLargeChange. Tag 3 marks a range: a prompt "Lot" gives Label3 "From
        /// Lot" and Label4 "To Lot". Labels whose field is absent stay empty.
        /// </summary>
        private void UpdateLabels()
        {
            Label1 = "";
            Label2 = "";
            Label3 = "";
            Label4 = "";

            DocumentType docLegal = null;
            if (_selectedLegalDetail != null)
                docLegal = LegalGroups.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == _selectedLegalDetail.LegalCode.NullSafeTrimToLower());

            // With no selected detail, no matching group, or a group with Id 0 or less, all labels
            // remain empty.
            if (docLegal != null && docLegal.Id > 0)
            {
                // Only the first field with each tag is used; fields with a null tag count as 0
                // and match none.
                var supportField = docLegal.DocumentTypeFields.FirstOrDefault(t => t.NumericFieldLargeChange.GetValueOrDefault() == 1);
                if (supportField != null && supportField.Id > 0)
                {
                    Label1 = supportField.Prompt;
                }

                supportField = docLegal.DocumentTypeFields.FirstOrDefault(t => t.NumericFieldLargeChange.GetValueOrDefault() == 2);
                if (supportField != null && supportField.Id > 0)
                {
                    Label2 = supportField.Prompt;
                }

                supportField = docLegal.DocumentTypeFields.FirstOrDefault(t => t.NumericFieldLargeChange.GetValueOrDefault() == 3);
                if (supportField != null && supportField.Id > 0)
                {
                    Label3 = "From " + supportField.Prompt;
                    Label4 = "To " + supportField.Prompt;
                }
            }
        }

        public static ViewModelSearch GetInstance()
        {
            return _this;
        }
        

        /// <summary>
        /// Start row of the current page; PageIndex is widened to long before the multiply, so the
        /// product is computed in long arithmetic, for example page 2 with 500 results per page
        /// gives 1000.
        /// </summary>
        public long Offset
        {
            get
            {
                long pageIndex = PageIndex;
                return pageIndex * _filter.MaxResults;
            }
        }
        public bool IsAddingNewItem { get; set; }
        #region visibility for ui stuffs
        public bool SingleExactCFN
        {
            get { return this._singleExactCFN; }
            set
            {
                this._singleExactCFN = value;
                RaisePropertyChanged<bool>(() => this.SingleExactCFN);
            }
        }

        /// <summary>
        /// True when project search is enabled in settings or the client is in chronicle mode.
        /// </summary>
        public bool ShowDynamicSearch
        {
            get
            {
                if (Main.Instance().GetSettingValue.EnableProjectSearch) return true;
                return Main.InChronicleMode;
            }
        }

        /// <summary>
        /// Both global and hard-coded search entry points are hidden, since these getters always
        /// return false.
        /// </summary>
        public bool ShowGlobalSearch
        {
            get
            {
                return false;
            }
        }

        public bool ShowHardCodeSearch
        {
            get
            {
                return false;
            }
        }

        public bool ChronicleMode
        {
            get
            {
                return Main.InChronicleMode;
            }
        }

        public bool NotChronicleMode
        {
            get
            {
                return !ChronicleMode;
            }
        }

        public string ClientMarriageSearchLabel
        {
            get
            {
                return Main.Instance().GetSettingValue.ClientMarriageSearchLabel;
            }
        }
        /// <summary>
        /// Appends the keyboard shortcut hint to the configured marriage search label.
        /// </summary>
        public string MarriageSearchTooltip
        {
            get
            {
                return ClientMarriageSearchLabel + " Search (CTRL+-)";
            }
        }


        public ICommand FocusResultsCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => FocusResults());
            }
        }

        /// <summary>
        /// Focus moves to the results grid after a 50 ms delay rather than at once.
        /// </summary>
        private void FocusResults()
        {
            UIHelper.SetTimeout(50, () => SearchView.Getinstance().SearchGrid.Focus());
        }



        #endregion

        /// <summary>
        /// The name and value arguments are not read; the ClearSearchFilters setting decides the
        /// behaviour. 1 clears the criteria at once, 2 asks the user after a 300 ms delay, and any
        /// other value only moves focus. In every branch FocusRightControl runs, in branch 2 after
        /// the question whatever the answer.
        /// </summary>
        public override void SetParameter(string name, object value)
        {
            PopupMode = false;
            switch (Main.Instance().GetSettingValue.ClearSearchFilters)
            {
                case 1:
                    ClearCriteria(true);
                    FocusRightControl();
                    break;
                case 2:
                    UIHelper.SetTimeout(300, () =>
                    {
                        var result = adr.Show("Do you want to clear search filters on the Search Screen?", "Clear Search Filters", GenericMessageBoxButton.YesNo);
                        if (result == GenericMessageBoxResult.Yes)
                        {
                            ClearCriteria(true);
                        }
                        FocusRightControl();
                    });
                    break;
                case 0:
                default:
                    FocusRightControl();
                    break;
            }
        }


        public ICommand FocusNameSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusNameSearch()); }
        }
        /// <summary>
        /// Each focus method selects a fixed tab position: name 0, book/page 1, legal 2, CFN 3, doc
        /// type 4, consideration 5, record date 6, parcel ID 7, case number 8, doc legal 9,
        /// marriage 10; the 50 ms delay lets the tab switch take effect before focus moves.
        /// </summary>
        private void FocusNameSearch()
        {
            SearchView.Getinstance().tabControl.SelectedIndex = 0;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }

        public ICommand FocusBookPageSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusBookPageSearch()); }
        }
        private void FocusBookPageSearch()
        {
            // Tab position 1 is book/page search; reordering the view's tabs requires changing
            // these indices.
            SearchView.Getinstance().tabControl.SelectedIndex = 1;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }

        public ICommand FocusLegalSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusLegalSearch()); }
        }
        private void FocusLegalSearch()
        {
            SearchView.Getinstance().tabControl.SelectedIndex = 2;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }

        public ICommand FocusCFNSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusCFNSearch()); }
        }
        private void FocusCFNSearch()
        {
            SearchView.Getinstance().tabControl.SelectedIndex = 3;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }

        public ICommand FocusDocTypeSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusDocTypeSearch()); }
        }
        private void FocusDocTypeSearch()
        {
            // Tab position 4 is document type search.
            SearchView.Getinstance().tabControl.SelectedIndex = 4;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }

        public ICommand FocusConsiderationSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusConsiderationSearch()); }
        }
        private void FocusConsiderationSearch()
        {
            SearchView.Getinstance().tabControl.SelectedIndex = 5;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }

        public ICommand FocusRecordDateSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusRecordDateSearch()); }
        }
        private void FocusRecordDateSearch()
        {
            // Tab position 6 is record date search.
            SearchView.Getinstance().tabControl.SelectedIndex = 6;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }

        public ICommand FocusParcelIDSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusParcelIDSearch()); }
        }
        private void FocusParcelIDSearch()
        {
            SearchView.Getinstance().tabControl.SelectedIndex = 7;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }

        public ICommand FocusCaseNumberSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusCaseNumberSearch()); }
        }
        private void FocusCaseNumberSearch()
        {
            SearchView.Getinstance().tabControl.SelectedIndex = 8;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }

        public ICommand FocusDocLegalSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusDocLegalSearch()); }
        }
        private void FocusDocLegalSearch()
        {
            SearchView.Getinstance().tabControl.SelectedIndex = 9;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }
         
        public ICommand FocusMarriageSearchCommand
        {
            get { return new SimpleDelegateCommand(() => FocusMarriageSearch()); }
        }
        private void FocusMarriageSearch()
        {
            // Tab position 10, the last one handled here, is marriage search.
            SearchView.Getinstance().tabControl.SelectedIndex = 10;
            UIHelper.SetTimeout(50, () => FocusRightControl());
        }


        #region search props

        private bool _docLegalSearch = false;
        
        private bool _showMatchingNamesBeforeSearch = false;

        private bool _includeDefaultSearchExcludedDocTypes = false;

        private bool _mobileHomesOnly = false;

        private string _instrumentnumber;
        private string _book;
        private string _page;
        private SearchFilter _filter;
        private bool _returnIndexGroups = false;
        private string _selectedTown = "";

        private List<string> _partyTypes = null;
        /// <summary>
        /// Both party-type fields start from the settings text for "Both"; field initializers run
        /// before the constructor body, so Main must already be available when the view model is
        /// built.
        /// </summary>
        private string _firstPartyType = Main.Instance().GetSettingValue.GetPartyTypeText("Both");
        private string _selectedPartyType = Main.Instance().GetSettingValue.GetPartyTypeText("Both");
        private List<string> _maxResults = null;
        /// <summary>
        /// Default max-results choice shown until the user picks another entry.
        /// </summary>
        private string _selectedMaxResults = "Show first 500 records";
        private List<string> _lots;
        private List<string> _blocks;
        private List<string> _units;
        private List<string> _buildings;
        private List<string> _subdivisions;
        private List<string> _sections;

        private List<string> _townships;
        private List<string> _ranges;

        private List<string> _likeTypes;

        private List<string> _quarterTypes;

        /// <summary>
        /// Name matching defaults to "Starts With" for both the first and the selected like type.
        /// </summary>
        private string _firstLikeType = "Starts With";
        public string _selectedLikeType = "Starts With";
        private string _selectedQuarter = "";

        private int _tabIndex;

        private bool _exactQuarterSearch;

        /// <summary>
        /// The record-date range is set in the constructor from the begin-search preference and the
        /// current time.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        private DateTime? _startMDate;
        private DateTime? _endMDate;

        //name search
        private string _fullName;
        private string _legal;
        bool? _showdocLegalSearch = null;
        bool? _showbasicLegalSearch = null;
        bool? _showmarriageSearch = null;
        bool? _showDocLinksInSearchSummary = null;
        bool _showSQL = false;
        bool _searchTalnofenTables = false;
        bool _showConsiderationCols1 = false;
        bool _showConsiderationCols2 = false;
        bool _showMarriageDateCol = false;
        bool _isNameSearch = false;

        //legal search
        private DocumentLegalLookupDetail _selectedLegalDetail;
        private string _LegalCode;
        private string _LegalBlock;
        private string _LegalGroup;
        private string _LegalFromLot;
        private string _LegalToLot;

        private string _lot;
        private string _lotStatus;
        private string _lotStatusCode;
        private string _block;
        private string _unit;
        private string _building;
        private string _subdivision;
        private string _comment;
        private string _section;
        private string _township;
        private string _range;
        string _Description;
        string _AddressLine1;
        string _AddressLine2;
        string _StreetNumber;
        string _StreetName;
        string _StreetSuffix;
        string _StreetDirection;
        string _City;
        string _State;
        string _Zip;

        //others
        private string _PlatBook;
        private string _PlatPage;
        private string _FolioNumber;
        private string _FolioType;
        private string _Period;
        private string _Week;
        private string _Apt;
        private string _Phase;
        private string _LandLot;
        private string _District;
        private string _PropertySection;
        private string _Condo;
        private string _SubID;

        private string _caseNumber;
        private string _parcelID;

        //consideration
        private decimal _lowConsideration;
        private decimal _highConsideration;
        private string _OwnerName;
        private string _Jurisdiction;
        private string _LevyCode;
        private string _ShortPlatNumber;
        private string _RightOfWay;
        private string _Easement;
        private string _LegalTitle;
        private string _OwnerAddress1;
        private string _OwnerAddress2;
        private string _OwnerStreetNumber;
        private string _OwnerStreetName;
        private string _OwnerStreetSuffix;
        private string _OwnerStreetDirection;
        private string _OwnerCity;
        private string _OwnerState;
        private string _OwnerZip;
        private string _TextField1;
        private string _TextField2;
        private string _TextField3;
        private string _TextField4;
        private string _TextField5;
        private string _TextField6;

        private string _docSearchName;
        private string _docSearch;
        private string _docSearchDescription;

        /// <summary>
        /// Document type selection starts as the text "ALL" with an empty list; the fields with the
        /// M suffix hold a second, separate selection with the same defaults.
        /// </summary>
        private string _selectedDocTypes = "ALL";
        private List<DocumentType> _selectedDocumentTypes = new List<DocumentType>();

        private string _selectedDocTypesM = "ALL";
        private List<DocumentType> _selectedDocumentTypesM = new List<DocumentType>();

        private int _pageIndex;

        private List<string> _docLegalFields;

        private bool _useMarriageDate = true;

        private List<Query> _searches;

        private string _docTypesNotFound = "";
        #endregion

        /// <summary>
        /// Paging state for fetching results: the fetch page counter starts at 1 and the end-found
        /// and in-progress flags start false.
        /// </summary>
        private bool _endFound = false;
        private long _fetchPage = 1;
        private bool _performingSearch = false;
        private bool _allowthumbnails = false;
        private bool _nameMatchingActive = false;

        /// <summary>
        /// One reports window is created with each view model and kept for its lifetime.
        /// </summary>
        readonly SearchReportsWindow _searchReportsWindow = new SearchReportsWindow();

        #endregion properties

        #region DocumentTypes


        bool _imagePreviewVisible = false;


        private ObservableCollection<DocumentType> _documentTypesM;
        private ObservableCollection<DocumentType> _documentTypes;
        private ObservableCollection<DocumentType> _activeDocumentTypes;
        private Document _searchDocument;
        private IndexField _searchField;

        private ObservableCollection<Book> _bookTypes;
        private Book _selectedBook;

        private ObservableCollection<DocumentGroup> _documentGroup;



        private ObservableCollection<DocTypeSelection> _docTypeSelected;
        private ObservableCollection<DocTypeSelection> _docTypeSelectedM;
        SearchResult _currentItem = null;

        /// <summary>
        /// Last visited page and last image index both start at 0.
        /// </summary>
        private int LastPageVisited = 0;
        private int _lastimg = 0;
        private DocumentGroup _selectedDocumentGroup = null;

        #endregion
     
    }
}
