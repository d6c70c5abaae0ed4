/*
 * Drives the export screen. It collects the user's choices (a date, book or CFN range, image and
 * data options, a folder or FTP destination, an agent, town and document group) and turns them
 * into filter objects that are passed to Main.Instance().ExportService. There are three paths: the
 * standard export (CreateStandardExport, then ValidateInputs, then DoStandardExport, which fetches
 * three content lists through GetExportContent and writes them with SaveExportFile and
 * ExportImagesPerDay); the talnofen export and import (CreateTalnofenExport and
 * ImportTalnofenDocuments, driven by the dates on ExportFile records); and the query-based finance
 * export. The standard path reuses and changes the single ExportFilter property from step to step,
 * so ExportDocumentType must be set before each fetch or save. Long operations set CanProcess,
 * ShowMessage and the wait cursor, and DisplayMessage only updates the status text while
 * ShowMessage is Visible.
 */
namespace Landmark.Wpf.Client.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business;
    using Landmark.Wpf.Client.ViewModel;
    using Landmark.Wpf.Client.Views;
    using System.Threading;
    using System.IO;
    using System.Diagnostics;
    using System.Reflection;

    public class ViewModelExport : ViewModelBase
    {
        /// <summary>
        /// TIFF and PDF take the values 0 and 1 from their declaration order. ImageFileType is an
        /// int and is passed to the filters as it is.
        /// </summary>
        public enum ImageFormatEnum
        {
            TIFF,
            PDF
        }
        /// <summary>
        /// Record, Index and Verify are 0, 1 and 2 by declaration order. _dataDateType holds one of
        /// these as an int, and GetExportContent turns it into the filter's DateType.
        /// </summary>
        private enum DataDateTypeEnum
        {
            Record,
            Index,
            Verify
        }
        /// <summary>
        /// Filled once in the constructor from the county-number setting.
        /// </summary>
        string CountyNumber = string.Empty;
        /// <summary>
        /// The setting is read on the first access to InstrumentNumberVisibility and then cached
        /// for the life of this view model, so a later change to HideClerkFileNumber does not show
        /// until a new instance is created.
        /// </summary>
        private Lazy<Visibility> _instrumentNumberVisibility = new Lazy<Visibility>(() => Main.Instance().GetSettingValue.HideClerkFileNumber ? Visibility.Collapsed : Visibility.Visible);
        private LandmarkConnection _connection;
        private bool _watermarkImage = false;
        private ObservableCollection<Agent> _agents;
        private string _selectedTown = "";
        private ObservableCollection<DocumentGroup> _documentGroup;
        private DocumentGroup _selectedDocumentGroup = null;
        private bool _includeImages = false;
        private bool _imageCFN = true;
        private bool _imageBookPage = false;
        private bool _original = false;
        private bool _transfer = false;
        private bool _originalTransfer = false;
        private bool _transferAndOriginalTransfer = false;
        private bool _normalAndTransferForm = false;
        private bool _normal = true;
        private bool _dDAOnly = false;
        private bool _exportData = false;
        private bool _offlineDataAndImages = false;
        private bool _appendDataFile = false;
        /// <summary>
        /// Only read and written through FirstPass. It starts true.
        /// </summary>
        private bool _firstPass = true;
        private int _imageFileType = 0;
        private int _selectionTab = 0;
        private int _destinationTab = 0;
        private int _pagination = 0;
        private string _rollNum = "";
        private DateTime _dateRangeFrom = DateTime.Now;
        private DateTime _dateRangeTo = DateTime.Now;
        private ICommand _directorySearch;
        private ICommand _doExport;
        private ICommand _doFinanceExport;
        private ICommand _testConnection;
        private string _exportType = string.Empty;
        private bool _imageOptionsEnabled = true;
        /// <summary>
        /// Defaults to Index (1). GetExportContent converts it into the date-range filter's
        /// DateType.
        /// </summary>
        private int _dataDateType = (int)DataDateTypeEnum.Index;
        private bool _dataOptionsEnabled = false;
        private bool _usePerDayLayout = false;
        private Agent _selectedAgent = null;
        /// <summary>
        /// Starts with three keys, each set to true. It is exposed as it is through
        /// SelectedDocTypes, and the export filters built here do not copy it.
        /// </summary>
        private Dictionary<string, bool> _selectedDocTypes = new Dictionary<string, bool>()
        {
            {"Deed",true},
            {"Lien",true},
            {"Plat",true}
        };
        private List<string> _exportFileFormats;
        private string _selectedExportFileFormat;
        private ObservableCollection<Book> _bookTypes;
        private ObservableCollection<ExportFile> _exportFiles;
        private List<ExportFile> _expFiles;
        private ObservableCollection<ExportFile> _historicDeedexportFiles;
        private ObservableCollection<ExportFile> _historicexportFiles;
        private ExportFile _selectedExportFile;
        /// <summary>
        /// Loaded once by FinanceExportQueries. Each query's parameters are reset to their defaults
        /// at that moment.
        /// </summary>
        private List<Query> _financeExportQueries;
        private Query _selectedFinaceExportQuery;
        private bool _excludeBackpostDocument;
        /// <summary>
        /// ExportHistoricDocuments sets this to false before it calls CreateTalnofenExport. Only a
        /// run that reaches SaveExportFileTalnofen without throwing sets it back to true, so a
        /// validation return leaves it false and the follow-up import is skipped.
        /// </summary>
        private bool _didhistoricExport = false;
        /// <summary>
        /// Bound to the enabled state of the action controls. Each long operation sets it to false
        /// first and back to true at the end.
        /// </summary>
        private bool _canProcess = true;
        /// <summary>
        /// Reset to true at the start of each standard export. It becomes false when an exception
        /// is thrown, when the data query comes back empty, or when the offline step fails, and
        /// CreateStandardExport only shows its completion dialog while it is still true.
        /// </summary>
        private bool _exportCompleted = true;
        private string _message = "Exporting...";
        private Visibility _showMessage = Visibility.Collapsed;
        /// <summary>
        /// 0 means a local folder and 1 means FTP. ValidateInputs sets it from DestinationTab, and
        /// the filters copy it.
        /// </summary>
        private int _useFTP;
        private Book _bookType;
        private int _bookFrom;
        private int _bookTo;
        private Book _cfnBookType;
        private long _cfnFrom;
        private long _cfnTo;
        private string _ftpSite;
        private string _ftpUsername;
        private string _ftpPassword;
        private string _directoryPath;
        /// <summary>
        /// Backing store for ExportLogInfo. A log whose Id is 0 is stored as null.
        /// </summary>
        private LogInfo exportLogInfo;
        private bool hasExportLogInfoParameters;
        private bool hasExportLogInfo;
        private string _exportLogInfoUserName;

        /// <summary>
        /// The order matters. The commands are created first. ResetBookType loads BookTypes and
        /// picks the default books. The IncludeData setter is the only place that calls
        /// SetExportType, and it reads IncludeImages, so IncludeImages has to be set before it:
        /// here ExportType ends up as the "Images and Data" form. Later changes to IncludeImages
        /// alone do not recompute ExportType.
        /// </summary>
        public ViewModelExport()
            : base(false)
        {
            DirectorySearch = new DelegateCommand(LaunchDirectorySearch);
            DoExport = new DelegateCommand(CreateExport);
            TestConnection = new DelegateCommand(DoTestConnection);
            DoFinanceExport = new DelegateCommand(CreateFinanceExport);
            // If no book is described as "Official Records", BookType and CFNBookType stay null,
            // and a book or CFN range then fails ValidateInputs.
            ResetBookType();
            CountyNumber = Main.Instance().GetSettingValue.GetCountyNumber();
            Normal = true;
            IncludeImages = true;
            IncludeData = true;
            IncludeTargetPages = false;
            IncludeConfidential = false;
            ExportRedactedOnly = true;
            ExcludeBackpostDocument = false;
            // Starts in folder mode. ValidateInputs overwrites this from DestinationTab on each
            // standard export.
            UseFTP = 0;

            // The saved export path is restored only for the talnofen export service. A missing
            // preference is ignored.
            if (StringExtensions.NullSafeTrimToLower(Main.Instance().GetSettingValue.ExportService) == "talnofen")
            {
                try
                {
                    DirectoryPath = Main.Instance().GetUserPreferenceValue.GetPreference("ExportPath");
                }
                catch
                {
                    //nop
                }
            }

            // The focus is set with a delay, after the constructor has finished.
            FocusRightControl();
        }

        /// <summary>
        /// Ignores name and value; each parameter push only requests focus for the export button
        /// again.
        /// </summary>
        public override void SetParameter(string name, object value)
        {
            FocusRightControl();
        }

        /// <summary>
        /// UIHelper.SetTimeout runs the focus call after 800 ms. The try only covers scheduling the
        /// call, not the delayed lambda that fetches ExportView and its button.
        /// </summary>
        public void FocusRightControl()
        {
            try
            {
                UIHelper.SetTimeout(800, () => ExportView.Getinstance().btnExport.Focus());
            }
            catch { }
        }

        /// <summary>
        /// A new SimpleDelegateCommand is created on each read of the property.
        /// </summary>
        public ICommand GoHomeCommand
        {
            get
            {
                return new SimpleDelegateCommand(GoHome);
            }
        }

        /// <summary>
        /// Logs the action and then switches the Home workspace to HomeView by its full type name.
        /// </summary>
        public void GoHome()
        {
            Main.LogInfo("GoHome");
            NavigationController.NavigateToView(NavigationController.Workspace.Home, "Landmark.Wpf.Client.Views.HomeView");
        }

        public Visibility InstrumentNumberVisibility => _instrumentNumberVisibility.Value;

        public bool Confidential { get; set; }
        /// <summary>
        /// Read from the settings each time. No change notification is raised, so the binding picks
        /// up a new value only when it re-reads the property.
        /// </summary>
        public Visibility ConfidentialVisible
        {
            get
            {
                return string.IsNullOrWhiteSpace(Main.Instance().GetSettingValue.DocumentFieldConfidentialText) 
                    ? Visibility.Collapsed 
                    : Visibility.Visible;
            }
        }

        public bool WatermarkImage
        {
            get
            {
                return _watermarkImage;
            }
            set
            {
                _watermarkImage = value;
            }
        }
        public bool BestCopyPossibleWatermark { get; set; }
        /// <summary>
        /// Uses the same ShowTown setting as TownVisible, so the watermark options and the town
        /// picker appear or hide together.
        /// </summary>
        public Visibility WatermarkVisible
        {
            get
            {
                return this.ShowTown ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility TownVisible
        {
            get
            {
                return this.ShowTown ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Boolean ShowTown
        {
            get
            {
                return Main.Instance().GetSettingValue.GetShowTownInSearch();
            }
        }
        /// <summary>
        /// Calls the settings each time it is read and returns whatever list they produce.
        /// </summary>
        public List<string> Towns { get { return Main.Instance().GetSettingValue.Towns(); } }

        public string SelectedTown
        {
            get { return _selectedTown; }
            set
            {
                _selectedTown = value;
                RaisePropertyChanged<string>(() => SelectedTown);
            }
        }

        /// <summary>
        /// Built on first access from the active agents that have a non-empty name, sorted by name.
        /// A blank Agent is inserted at index 0, and because the loop starts there, the blank entry
        /// is always the one selected. An export with that entry sends its Id (or 0) as AgentId,
        /// and DoStandardExport only places a payment order when AgentId is greater than 0.
        /// </summary>
        public ObservableCollection<Agent> Agents
        {
            get
            {
                if (_agents == null)
                {
                    _agents = new ObservableCollection<Agent>(Main.Agents.Where(x => x.Active == true && !String.IsNullOrEmpty(x.AgentName)).OrderBy(x => x.AgentName));
                    _agents.Insert(0, new Agent() { AgentName = "" });

                    foreach (Agent acur in _agents)
                    {
                        if (String.IsNullOrWhiteSpace(acur.AgentName))
                        {
                            SelectedAgent = acur;
                            break;
                        }
                    }
                }

                return _agents;
            }
        }

        /// <summary>
        /// Built on first access from Main.DocumentGroups, with a blank group at index 0. The loop
        /// stops at the first description that is empty after trimming, which is that inserted
        /// entry, so the blank group starts selected and is what the filters receive as
        /// DocumentGroup.
        /// </summary>
        public ObservableCollection<DocumentGroup> DocumentGroups
        {
            get
            {
                if (_documentGroup == null)
                {
                    _documentGroup = new ObservableCollection<DocumentGroup>(Main.DocumentGroups);
                    _documentGroup.Insert(0, new DocumentGroup() { Description = "" });

                    foreach (DocumentGroup acur in _documentGroup)
                    {
                        if ((acur.Description ?? "").Trim().ToLower() == "")
                        {
                            SelectedDocumentGroup = acur;
                            break;
                        }
                    }
                }

                return _documentGroup;
            }
        }

        public DocumentGroup SelectedDocumentGroup
        {
            get { return _selectedDocumentGroup; }
            set
            {
                _selectedDocumentGroup = value;
                RaisePropertyChanged<DocumentGroup>(() => SelectedDocumentGroup);
            }
        }

        /// <summary>
        /// Compares case-insensitively with the trimmed description and uses the first match for
        /// both the book-range and the CFN-range book. If nothing matches, both are left as they
        /// were.
        /// </summary>
        private void ResetBookType()
        {
            foreach (Book acur in BookTypes)
            { if ((acur.Description ?? "").Trim().ToLower() == "Official Records".ToLower()) { BookType = acur; CFNBookType = acur; break; } }
        }

        /// <summary>
        /// The four command properties below are assigned once in the constructor and only hand
        /// back the stored instances.
        /// </summary>
        public ICommand DirectorySearch
        {
            get
            {
                return _directorySearch;
            }
            set
            {
                _directorySearch = value;
            }
        }

        public ICommand DoExport
        {
            get
            {
                return _doExport;
            }
            set
            {
                _doExport = value;
            }
        }

        public ICommand DoFinanceExport
        {
            get
            {
                return _doFinanceExport;
            }
            set
            {
                _doFinanceExport = value;
            }
        }

        public ICommand TestConnection
        {
            get
            {
                return _testConnection;
            }
            set
            {
                _testConnection = value;
            }
        }

        /// <summary>
        /// Built on first access. Reading it also sets SelectedExportFileFormat from the
        /// DefaultExportFileFormatType setting, so the selection stays null until something,
        /// normally the bound combo box, reads this list.
        /// </summary>
        public List<string> ExportFileFormats
        {
            get
            {
                if (_exportFileFormats == null)
                {
                    _exportFileFormats = new List<string>();

                    _exportFileFormats.Add("Regular");
                    _exportFileFormats.Add("MelvaLia");

                    SelectedExportFileFormat = Main.Instance().GetSettingValue.DefaultExportFileFormatType.ToString();
                }

                return _exportFileFormats;
            }
        }

        public string SelectedExportFileFormat
        {
            get
            {
                return _selectedExportFileFormat;
            }
            set
            {
                _selectedExportFileFormat = value;
                RaisePropertyChanged<string>(() => SelectedExportFileFormat);
            }
        }

        /// <summary>
        /// Loaded once from Main.Books and sorted by Description. ResetBookType picks its defaults
        /// from this list.
        /// </summary>
        public ObservableCollection<Book> BookTypes
        {
            get
            {
                if (_bookTypes == null)
                    _bookTypes = new ObservableCollection<Book>(Main.Books.OrderBy(t => t.Description));

                return _bookTypes;
            }
        }

        /// <summary>
        /// Holds the ExportFile objects from expFiles that are marked IsTalnofenAuthorityExport.
        /// The dates the user edits land on these same objects, and GetGoodThroughDate and the
        /// talnofen filters read them from here.
        /// </summary>
        public ObservableCollection<ExportFile> ExportFiles
        {
            get
            {
                if (_exportFiles == null)
                {
                    _exportFiles = new ObservableCollection<ExportFile>(expFiles.Where(x => x.IsTalnofenAuthorityExport).OrderBy(t => t.ExportFormatDesc));
                }

                return _exportFiles;
            }
        }

        /// <summary>
        /// Loaded once through Main&lt;ExportFile&gt;.GetAll(). ExportFiles,
        /// HistoricDeedExportFiles and HistoricExportFiles are all filtered views built from this
        /// one list.
        /// </summary>
        public List<ExportFile> expFiles
        {
            get
            {
                if (_expFiles == null)
                    _expFiles = Main<ExportFile>.GetAll();

                return _expFiles;
            }
        }

        /// <summary>
        /// The historic authority files. CreateTalnofenExport in HistoricDeeds mode checks and
        /// sends the good-through dates of these files.
        /// </summary>
        public ObservableCollection<ExportFile> HistoricDeedExportFiles
        {
            get
            {
                if (_historicDeedexportFiles == null)
                {
                    _historicDeedexportFiles = new ObservableCollection<ExportFile>(expFiles.Where(x => x.IsHistoricTalnofenAuthorityExport).OrderBy(t => t.ExportFormatDesc));
                }

                return _historicDeedexportFiles;
            }
        }

        /// <summary>
        /// The historic non-authority files. Their From, To and Back dates are checked in Deeds
        /// mode, and ExportHistoricDocuments stamps their good-through dates.
        /// </summary>
        public ObservableCollection<ExportFile> HistoricExportFiles
        {
            get
            {
                if (_historicexportFiles == null)
                {
                    _historicexportFiles = new ObservableCollection<ExportFile>(expFiles.Where(x => x.IsHistoricNONTalnofenAuthorityExport).OrderBy(t => t.ExportFormatDesc));
                }

                return _historicexportFiles;
            }
        }

        public ExportFile SelectedExportFile
        {
            get { return _selectedExportFile; }
            set
            {
                _selectedExportFile = value;
                RaisePropertyChanged<ExportFile>(() => SelectedExportFile);
            }
        }

        /// <summary>
        /// Built on first access from the queries whose trimmed, lower-cased ProgramControl is
        /// "financeexport". Each parameter gets its DefaultValue as its current value. A parameter
        /// with a ComboListValue also gets its choices from QueryService, and only each item's
        /// Value is kept.
        /// </summary>
        public List<Query> FinanceExportQueries
        {
            get
            {
                if (_financeExportQueries == null)
                {
                    _financeExportQueries = Main.Queries.Where(x => StringExtensions.NullSafeTrimToLower(x.ProgramControl) == "financeexport").ToList();

                    foreach (Query acur in _financeExportQueries)
                    {
                        foreach (QueryParameter pcur in acur.QueryParameters)
                        {
                            pcur.ParamValue = pcur.DefaultValue;

                            if (!string.IsNullOrEmpty(pcur.ComboListValue))
                            {
                                pcur.ComboListStrings = Main.Instance().QueryService.GetComboListItems(pcur.ComboListValue).Select(x => x.Value).ToList();
                            }
                        }
                    }
                }

                return _financeExportQueries;
            }
        }

        /// <summary>
        /// The setter calls GetFinanceExportLog at once, so choosing a query (or clearing it to
        /// null) calls the export service on the UI thread before the setter returns.
        /// </summary>
        public Query SelectedFinanceExportQuery
        {
            get { return _selectedFinaceExportQuery; }
            set
            {
                _selectedFinaceExportQuery = value;
                RaisePropertyChanged<Query>(() => SelectedFinanceExportQuery);
                GetFinanceExportLog();
            }
        }

        /// <summary>
        /// Also raises the visibility properties that depend on it. It does not call SetExportType,
        /// so ExportType keeps its last value until IncludeData is set again.
        /// </summary>
        public bool IncludeImages
        {
            get { return _includeImages; }
            set
            {
                _includeImages = value;
                RaisePropertyChanged<bool>(() => IncludeImages);
                RaisePropertyChanged<Visibility>(() => ImageOptionsVisibility);
                RaisePropertyChanged<Visibility>(() => ExportConfidentialVisibility);
            }
        }
        /// <summary>
        /// Tracks IncludeImages directly. ExportConfidentialVisibility reads it as its first
        /// condition.
        /// </summary>
        public Visibility ImageOptionsVisibility
        {
            get
            {
                if (IncludeImages)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        public bool IncludeTargetPages { get; set; }

        /// <summary>
        /// Copied into the standard ExportFilter as ImageCFN. It is not part of the talnofen
        /// filters.
        /// </summary>
        public bool ImageCFN
        {
            get { return _imageCFN; }
            set
            {
                _imageCFN = value;
                RaisePropertyChanged<bool>(() => ImageCFN);
            }
        }

        public bool ImageBookPage
        {
            get { return _imageBookPage; }
            set
            {
                _imageBookPage = value;
                RaisePropertyChanged<bool>(() => ImageBookPage);
            }
        }

        /// <summary>
        /// Original, Transfer, OriginalTransfer, TransferAndOriginalTransfer and
        /// NormalAndTransferForm raise no change notification. They are read when the filters are
        /// built.
        /// </summary>
        public bool Original
        {
            get { return _original; }
            set
            {
                _original = value;
            }
        }

        public bool Transfer
        {
            get { return _transfer; }
            set
            {
                _transfer = value;
            }
        }

        public bool OriginalTransfer
        {
            get { return _originalTransfer; }
            set
            {
                _originalTransfer = value;
            }
        }

        public bool TransferAndOriginalTransfer
        {
            get { return _transferAndOriginalTransfer; }
            set
            {
                _transferAndOriginalTransfer = value;
            }
        }

        public bool NormalAndTransferForm
        {
            get { return _normalAndTransferForm; }
            set
            {
                _normalAndTransferForm = value;
            }
        }

        /// <summary>
        /// Turning Normal off also clears IncludeConfidential. That is an auto-property, so the
        /// checkbox only shows the cleared value when it is re-read, while
        /// ExportConfidentialVisibility is raised and hides the option.
        /// </summary>
        public bool Normal
        {
            get { return _normal; }
            set
            {
                _normal = value;

                if (!_normal)
                    IncludeConfidential = false;

                RaisePropertyChanged<Visibility>(() => ExportConfidentialVisibility);
            }
        }

        public bool IncludeConfidential { get; set; }

        /// <summary>
        /// Visible only when images are included and Normal is on. For example, IncludeImages true
        /// with Normal false gives Collapsed.
        /// </summary>
        public Visibility ExportConfidentialVisibility
        {
            get
            {
                if (ImageOptionsVisibility == Visibility.Collapsed)
                    return Visibility.Collapsed;

                if (Normal)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Starts as true in the constructor. Copied to OnlyRedactedImages in every filter built
        /// here.
        /// </summary>
        public bool ExportRedactedOnly { get; set; }

        public bool ExcludeBackpostDocument
        {
            get
            {
                return _excludeBackpostDocument;
            }
            set
            {
                _excludeBackpostDocument = value;
                RaisePropertyChanged<bool>(() => ExcludeBackpostDocument);
            }
        }

        /// <summary>
        /// When true, DoStandardExport fetches and saves only the data list and skips the document
        /// and page lists.
        /// </summary>
        public bool DDAOnly
        {
            get { return _dDAOnly; }
            set
            {
                _dDAOnly = value;
                RaisePropertyChanged<bool>(() => DDAOnly);
            }
        }

        /// <summary>
        /// The setter calls SetExportType, which rebuilds ExportType from both IncludeImages and
        /// IncludeData.
        /// </summary>
        public bool IncludeData
        {
            get { return _exportData; }
            set
            {
                _exportData = value;
                RaisePropertyChanged<bool>(() => IncludeData);
                SetExportType();
            }
        }

        /// <summary>
        /// When images are included, CreateStandardExport requires a non-zero Pagination for this
        /// option, and ExportImagesPerDay adds the offline database and viewer files when it is on.
        /// </summary>
        public bool OfflineViewing
        {
            get { return _offlineDataAndImages; }
            set
            {
                _offlineDataAndImages = value;
                RaisePropertyChanged<bool>(() => OfflineViewing);
            }
        }

        public int UseFTP
        {
            get { return _useFTP; }
            set
            {
                _useFTP = value;
                RaisePropertyChanged<int>(() => UseFTP);
            }
        }

        public bool AppendDataFile
        {
            get { return _appendDataFile; }
            set
            {
                _appendDataFile = value;
                RaisePropertyChanged<bool>(() => AppendDataFile);
            }
        }

        /// <summary>
        /// The strings have the form that a WPF ComboBoxItem's ToString produces, and
        /// GetExportContent only tests them for "Data". The field is written directly, so no
        /// ExportType change notification is raised. Example: images off and data on gives the
        /// "...: Data" string; both off gives an empty string.
        /// </summary>
        void SetExportType()
        {
            if (IncludeImages && IncludeData)
                _exportType = "System.Windows.Controls.ComboBoxItem: Images and Data";
            else if (IncludeImages && !IncludeData)
                _exportType = "System.Windows.Controls.ComboBoxItem: Images";
            else if (!IncludeImages && IncludeData)
                _exportType = "System.Windows.Controls.ComboBoxItem: Data";
            else
                _exportType = string.Empty;
        }

        /// <summary>
        /// Plain get and set with no notification.
        /// </summary>
        public bool FirstPass
        {
            get { return _firstPass; }
            set { _firstPass = value; }
        }

        /// <summary>
        /// Passed as ImageFormat to every filter. ImageFormatEnum gives 0 for TIFF and 1 for PDF.
        /// </summary>
        public int ImageFileType
        {
            get { return _imageFileType; }
            set
            {
                _imageFileType = value;
                RaisePropertyChanged<int>(() => ImageFileType);
            }
        }

        /// <summary>
        /// 0 is a date range, 1 a book range and 2 a CFN range, as the switch statements below use
        /// them. GetExportContent casts this int to ExportType, so the tab order has to match that
        /// enum.
        /// </summary>
        public int SelectionTab
        {
            get { return _selectionTab; }
            set
            {
                _selectionTab = value;
                RaisePropertyChanged<int>(() => this.SelectionTab);
            }
        }

        /// <summary>
        /// 0 is FTP and 1 is a folder. ValidateInputs turns this into UseFTP.
        /// </summary>
        public int DestinationTab
        {
            get
            {
                return _destinationTab;
            }
            set
            {
                this._destinationTab = value;
                RaisePropertyChanged<int>(() => this.DestinationTab);
            }
        }

        /// <summary>
        /// Cast to the Pagination enum in GetExportContent. A value of 0 stops an offline export
        /// that includes images.
        /// </summary>
        public int Pagination
        {
            get { return _pagination; }
            set
            {
                this._pagination = value;
                RaisePropertyChanged<int>(() => this.Pagination);
            }
        }

        public string RollNum
        {
            get { return _rollNum; }
            set
            {
                this._rollNum = value;
                RaisePropertyChanged<string>(() => this.RollNum);
            }
        }

        /// <summary>
        /// Set only by DoTestConnection, which raises the change notification itself.
        /// </summary>
        public string GoodConnection { get; set; }

        /// <summary>
        /// Both ends of the range default to DateTime.Now at construction, time of day included,
        /// and are copied as they are into the filters.
        /// </summary>
        public DateTime DateRangeFrom
        {
            get { return _dateRangeFrom; }
            set
            {
                _dateRangeFrom = value;
                RaisePropertyChanged<DateTime>(() => this.DateRangeFrom);
            }
        }

        public DateTime DateRangeTo
        {
            get { return _dateRangeTo; }
            set
            {
                _dateRangeTo = value;
                RaisePropertyChanged<DateTime>(() => this.DateRangeTo);
            }
        }

        public Book BookType
        {
            get
            {
                return _bookType;
            }
            set
            {
                _bookType = value;
                RaisePropertyChanged<Book>(() => this.BookType);
            }
        }

        /// <summary>
        /// A book range of 0 at either end counts as missing in ValidateInputs, so a range cannot
        /// start or end at book 0.
        /// </summary>
        public int BookFrom
        {
            get { return _bookFrom; }
            set
            {
                _bookFrom = value;
                RaisePropertyChanged<int>(() => this.BookFrom);
            }
        }

        public int BookTo
        {
            get { return _bookTo; }
            set
            {
                _bookTo = value;
                RaisePropertyChanged<int>(() => this.BookTo);
            }
        }

        public Book CFNBookType
        {
            get
            {
                return _cfnBookType;
            }
            set
            {
                this._cfnBookType = value;
                RaisePropertyChanged<Book>(() => this.CFNBookType);
            }
        }

        /// <summary>
        /// 0 at either end counts as unset in ValidateInputs and ExportTalnofenImages.
        /// CheckToImportHistoricDeeds also writes both ends when it imports one CFN at a time.
        /// </summary>
        public long CFNFrom
        {
            get { return _cfnFrom; }
            set
            {
                this._cfnFrom = value;
                RaisePropertyChanged<long>(() => this.CFNFrom);
            }
        }

        public long CFNTo
        {
            get
            {
                return _cfnTo;
            }
            set
            {
                this._cfnTo = value;
                RaisePropertyChanged<long>(() => this.CFNTo);
            }
        }

        /// <summary>
        /// For FTP exports the full value is split by FTP.GetFtpServer and FTP.GetFtpPath into the
        /// server and the remote directory.
        /// </summary>
        public string FTPSite
        {
            get { return this._ftpSite; }
            set
            {
                this._ftpSite = value;
                RaisePropertyChanged<string>(() => this.FTPSite);
            }
        }


        public string FTPUsername
        {
            get { return this._ftpUsername; }
            set
            {
                this._ftpUsername = value;
                RaisePropertyChanged<string>(() => this.FTPUsername);
            }
        }
        public string FTPPassword
        {
            get { return this._ftpPassword; }
            set
            {
                this._ftpPassword = value;
                RaisePropertyChanged<string>(() => this.FTPPassword);
            }
        }

        /// <summary>
        /// Saved as the ExportPath preference by the talnofen paths and cleared to "" when the
        /// folder dialog is cancelled. Folder-mode exports add a trailing backslash to it through
        /// this setter, so the bound text changes after an export.
        /// </summary>
        public string DirectoryPath
        {
            get { return this._directoryPath; }
            set
            {
                this._directoryPath = value;
                RaisePropertyChanged<string>(() => this.DirectoryPath);
            }
        }

        public string ExportType
        {
            get
            {
                return _exportType;
            }
            set
            {
                this._exportType = value;
                RaisePropertyChanged<string>(() => this.ExportType);
            }
        }

        /// <summary>
        /// ImageOptionsEnabled, DataOptionsEnabled and UsePerDayLayout raise no change
        /// notification.
        /// </summary>
        public bool ImageOptionsEnabled
        {
            get
            {
                return _imageOptionsEnabled;
            }
            set
            {
                _imageOptionsEnabled = value;
            }
        }

        public int DataDateType
        {
            get { return _dataDateType; }
            set
            {
                _dataDateType = value;
                RaisePropertyChanged<int>(() => DataDateType);
            }
        }

        public bool DataOptionsEnabled
        {
            get
            {
                return _dataOptionsEnabled;
            }
            set
            {
                _dataOptionsEnabled = value;
            }
        }

        /// <summary>
        /// SaveExportFile reads the copy in ExportFilter to choose between one file and per-day
        /// files.
        /// </summary>
        public bool UsePerDayLayout
        {
            get
            {
                return _usePerDayLayout;
            }
            set
            {
                _usePerDayLayout = value;
            }
        }

        public Agent SelectedAgent
        {
            get { return _selectedAgent; }
            set
            {
                _selectedAgent = value;
                RaisePropertyChanged<Agent>(() => SelectedAgent);
            }
        }

        /// <summary>
        /// An object with Id 0 is treated as no log and stored as null. HasExportLogInfoParameters
        /// becomes true only for a non-null log whose LogStack is not empty. Example: a returned
        /// log with Id 0 leaves ExportLogInfo null and HasExportLogInfoParameters false.
        /// HasExportLogInfo is not changed here; GetFinanceExportLog sets it.
        /// </summary>
        public LogInfo ExportLogInfo
        {
            get => exportLogInfo;
            private set
            {
                if (value != null && value.Id == 0)
                {
                    value = null;
                }
                exportLogInfo = value;
                HasExportLogInfoParameters = !exportLogInfo?.LogStack.IsEmpty() ?? false;
                RaisePropertyChanged<LogInfo>(() => ExportLogInfo);
            }
        }

        public bool HasExportLogInfoParameters
        {
            get => hasExportLogInfoParameters;
            private set
            {
                hasExportLogInfoParameters = value;
                RaisePropertyChanged<bool>(() => HasExportLogInfoParameters);
            }
        }

        public bool HasExportLogInfo
        {
            get => hasExportLogInfo;
            private set
            {
                hasExportLogInfo = value;
                RaisePropertyChanged<bool>(() => HasExportLogInfo);
            }
        }

        public string ExportLogInfoUserName
        {
            get => _exportLogInfoUserName;
            private set
            {
                _exportLogInfoUserName = value;
                RaisePropertyChanged<string>(() => ExportLogInfoUserName);
            }
        }

        /// <summary>
        /// A new command is created on each read.
        /// </summary>
        public ICommand ShowReportLogCommand
        {
            get
            {
                return new DelegateCommand(ShowReportLog);
            }
        }

        /// <summary>
        /// Does nothing unless the last log lookup found a log. Otherwise it shows that log's
        /// LogMessage in an OK-only box.
        /// </summary>
        private void ShowReportLog()
        {
            if (HasExportLogInfo)
            {
                IMessageBoxService service = new MessageBoxService();
                service.Show(ExportLogInfo.LogMessage, "Report Log", GenericMessageBoxButton.Ok, null);
            }
        }

        /// <summary>
        /// ShowMessage is made visible before DisplayMessage is called because DisplayMessage
        /// ignores text while the panel is hidden. Any exception from the service is treated as "no
        /// log". The creator's full name is looked up by id, and an unknown user gives an empty
        /// name. HasExportLogInfo follows the final ExportLogInfo, which is null when the Id was 0.
        /// </summary>
        private void GetFinanceExportLog()
        {
            ExportLogInfo = null;
            CanProcess = false;
            ShowMessage = Visibility.Visible;
            DisplayMessage("Getting Export Log...");
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                ExportLogInfo = Main.Instance().ExportService.GetLogInfoForFinanceExport(SelectedFinanceExportQuery);
            }
            catch (Exception)
            {
                ExportLogInfo = null;
            }
            if (ExportLogInfo != null)
            {
                User user = Main.GetUserByID(ExportLogInfo.CreateByUserId);
                if (user != null)
                {
                    ExportLogInfoUserName = user.FullName;
                }
                else
                {
                    ExportLogInfoUserName = String.Empty;
                }
            }
            else
            {
                ExportLogInfoUserName = String.Empty;
            }
            HasExportLogInfo = ExportLogInfo != null;
            CanProcess = true;
            ShowMessage = Visibility.Collapsed;
            DisplayMessage("");
            Mouse.OverrideCursor = null;
        }
        public int SelectedTab { get; set; }
        /// <summary>
        /// Returns false and shows one generic "Missing Data" box when anything required is absent.
        /// The book and CFN checks run only when the StandardExport setting is on, and a date range
        /// always passes. As a side effect it sets UseFTP from DestinationTab even when validation
        /// fails; any tab other than 0 or 1 leaves UseFTP as it was.
        /// </summary>
        private bool ValidateInputs()
        {
            bool complete = true;
            bool blnException = false;

            if (Main.Instance().GetSettingValue.StandardExport)
            {
                switch (SelectionTab)
                {
                    case 0://dateRange
                        break;
                    case 1://bookRange
                        if (BookType == null || BookFrom == 0 || BookTo == 0)
                            complete = false;
                        break;
                    case 2://cfnRange
                        if (CFNBookType == null || CFNFrom == 0 || CFNTo == 0)
                            complete = false;
                        break;
                }
            }

            // FTP mode needs a site, a user name and a password. Folder mode needs a non-empty
            // DirectoryPath, and its existence is not checked here.
            switch (DestinationTab)
            {
                case 0://FTP
                    UseFTP = 1;
                    if (string.IsNullOrEmpty(this.FTPSite) || string.IsNullOrEmpty(this.FTPPassword) || string.IsNullOrEmpty(this.FTPUsername))
                        complete = false;
                    break;
                case 1://Folder
                    UseFTP = 0;
                    if (string.IsNullOrEmpty(DirectoryPath))
                        complete = false;
                    break;
            }

            if (!complete)
                blnException = DoMessageBox(MessageBoxButton.OK, "Missing Data", "Some of the required data elements need to be completed before continuing");

            return complete;
        }

        /// <summary>
        /// Only the result text changes. The credentials are not stored anywhere else.
        /// </summary>
        private void DoTestConnection()
        {
            if (FTP.TestConnection(this.FTPSite, this.FTPUsername, this.FTPPassword))
            {
                GoodConnection = "Success!";
            }
            else
            {
                GoodConnection = "Failed...";
            }

            RaisePropertyChanged<string>(() => this.GoodConnection);
        }

        public Dictionary<string, bool> SelectedDocTypes
        {
            get
            {
                return _selectedDocTypes;
            }
            set
            {
                _selectedDocTypes = value;
            }
        }

        public ICommand ExportAcceptedCommand
        {
            get
            {
                return new DelegateCommand<string>(ExportAccepted);
            }
        }

        /// <summary>
        /// Raises the stored counter for the given export type by one, under the key exportType +
        /// "FileNumber". A missing key or a value that is not a number parses as 0, so it becomes
        /// "1". Example: a stored "41" becomes "42".
        /// </summary>
        private void ExportAccepted(string exportType)
        {
            int currentFileCounter = 0;

            Int32.TryParse(Main.Instance().GetSettingValue.Prefs.FirstOrDefault(x => x.SettingKey == exportType + "FileNumber")?.SettingValue, out currentFileCounter);
            SetSettingValue(new Setting() { SettingKey = exportType + "FileNumber", SettingValue = (currentFileCounter + 1).ToString() });
            MessageBox.Show("Success", "Export has been accepted.");
        }

        /// <summary>
        /// If a setting with the same key exists in Prefs, the first match is updated in place and
        /// saved through Change. Otherwise the new setting gets an Id one higher than the Id of the
        /// last entry in Prefs and is added. Last() needs Prefs to hold at least one entry.
        /// </summary>
        public void SetSettingValue(Setting setting)
        {
            List<Setting> settings = Main.Instance().GetSettingValue.Prefs;

            if (settings.Where(x => x.SettingKey == setting.SettingKey).Any())
            {
                Setting realSetting = settings.First(x => x.SettingKey == setting.SettingKey);

                realSetting.SettingValue = setting.SettingValue;

                Main<Setting>.Change(realSetting);
            }
            else
            {
                setting.Id = settings.Last().Id + 1;
                Main<Setting>.Add(setting);
            }
        }

        public ICommand ImportTalnofenDocumentsCommand
        {
            get
            {
                return new DelegateCommand(ImportTalnofenDocuments);
            }
        }

        /// <summary>
        /// Runs a normal import first, then picks up any "*_ImagesToImport.txt" lists in the export
        /// folder and imports the CFNs in them one by one.
        /// </summary>
        private void ImportTalnofenDocuments()
        {
            ImportTalnofenDocuments(TalnofenExportModeType.Normal);

            CheckToImportHistoricDeeds();
        }

        /// <summary>
        /// Busy state is set only after the path check, but the finally also runs on that early
        /// return and sets CanProcess and ShowMessage again, which leaves the screen in its idle
        /// state.
        /// </summary>
        private void ImportTalnofenDocuments(TalnofenExportModeType GAExportType)
        {
            try
            {
                // The trimmed path must be longer than two characters, so a bare drive such as
                // "C:" is rejected. A valid path is saved as the ExportPath preference, which the
                // constructor reloads for the talnofen export service.
                if (!DirectoryPath.IsEmpty() && DirectoryPath.NullSafeTrim().Length > 2)
                    Main.SaveUserPreference("ExportPath", DirectoryPath);
                else
                {
                    adr.Show("Please select an Export Location", "Export Location Not Set", null);
                    return;
                }

                // ShowMessage must be Visible before DisplayMessage, or the "Importing..." text is
                // dropped.
                this.CanProcess = false;
                this.ShowMessage = Visibility.Visible;
                DisplayMessage("Importing...");
                Mouse.OverrideCursor = Cursors.Wait;

                // Takes the current screen values plus several settings read from
                // Main.Instance().GetSettingValue, and tags the filter with the requested talnofen
                // mode.
                TalnofenExportFilter filter = new TalnofenExportFilter { UseFTP = this.UseFTP, BookFrom = this.BookFrom, BookTo = this.BookTo,
                    CFNFrom = this.CFNFrom, CFNTo = this.CFNTo, DateFrom = this.DateRangeFrom, DateTo = this.DateRangeTo,
                    DirectoryLocation = this.DirectoryPath, ImageFormat = this.ImageFileType, FtpSite = this.FTPSite, Password = this.FTPPassword,
                    UserName = this.FTPUsername, Normal = this.Normal, Original = this.Original, TransferForm = this.Transfer,
                    OriginalTransferForm = this.OriginalTransfer, TransferFormAndOriginalTransferForm = this.TransferAndOriginalTransfer,
                    OnlyRedactedImages = this.ExportRedactedOnly, IncludeConfidential = this.IncludeConfidential, IncludeData = this.IncludeData,
                    IncludeImages = this.IncludeImages, UsePerDayLayout = this.UsePerDayLayout, IncludeTargetPages = this.IncludeTargetPages,
                    RollNum = this.RollNum, AppendDataFile = this.AppendDataFile, Town = this.SelectedTown, DocumentGroup = this.SelectedDocumentGroup,
                    WatermarkImage = this.WatermarkImage, BestCopyPossibleWatermark = this.BestCopyPossibleWatermark,
                    GetAllNames = Main.Instance().GetSettingValue.GetGetAllNamesForExport(),
                    SkipModifyDate = Main.Instance().GetSettingValue.GetSkipExportModifiedDatbelmeTros(),
                    AddRecordDateToCFNExportSearch = Main.Instance().GetSettingValue.AddRecordDateToCFNExportSearch,
                    UseFACCNameTypeForExport = Main.Instance().GetSettingValue.GetUseFACCNameTypeForExport(),
                    IncludeCityInExport = Main.Instance().GetSettingValue.GetIncludeCityInExport(),
                    OfflineViewing = this.OfflineViewing, TalnofenExportType = GAExportType
                };

                // These handlers let the service post status text, ask yes/no questions (a
                // question mark in the text picks Yes/No) and request typed input while it runs.
                filter.FilterMessage += DisplayMessage;
                filter.FilterShowMessage += DisplayMessageBox;
                filter.FilterGetInput += GetInput;

                Main.Instance().ExportService.ImportTalnofenDocuments(filter);
            }
            finally
            {
                Mouse.OverrideCursor = null;
                this.ShowMessage = Visibility.Collapsed;
                this.CanProcess = true;
            }
        }

        /// <summary>
        /// The main export button always runs the standard export. The talnofen actions have their
        /// own commands.
        /// </summary>
        private void CreateExport()
        {
            CreateStandardExport();
        }

        /// <summary>
        /// ProcessFinanceExport returns the text that is shown as the body of the completion box.
        /// The busy state is cleared before that box opens, and then the log is reloaded, and that
        /// reload sets and clears its own busy state. The finally clears the busy state again if
        /// the export throws. With no query selected, only a prompt is shown.
        /// </summary>
        private void CreateFinanceExport()
        {
            if (SelectedFinanceExportQuery != null)
            {
                this.CanProcess = false;
                this.ShowMessage = Visibility.Visible;
                DisplayMessage("Importing...");
                Mouse.OverrideCursor = Cursors.Wait;

                try
                {
                    string filter = Main.Instance().ExportService.ProcessFinanceExport(SelectedFinanceExportQuery);

                    this.CanProcess = true;
                    this.ShowMessage = Visibility.Collapsed;
                    DisplayMessage("");
                    Mouse.OverrideCursor = null;

                    adr.Show(filter, SelectedFinanceExportQuery.Description + " Export Complete", GenericMessageBoxButton.Ok, null);

                    GetFinanceExportLog();
                }
                finally
                {
                    this.CanProcess = true;
                    this.ShowMessage = Visibility.Collapsed;
                    DisplayMessage("");
                    Mouse.OverrideCursor = null;
                }
            }
            else
            {
                adr.Show("Please select a finance export option.", "Finance Export", null);
            }
        }

        public ICommand ExportAndImportNonAuthorityItemsCommand
        {
            get
            {
                return new DelegateCommand(ExportAndImportNonAuthorityItems);
            }
        }

        /// <summary>
        /// Stamps today's date as the good-through date on the matching ExportFiles entries, checks
        /// and saves the path, exports in Historic mode, then imports in Historic mode. The import
        /// runs whether or not the export step reached the service.
        /// </summary>
        private void ExportAndImportNonAuthorityItems()
        {
            foreach (ExportFile expFile in ExportFiles.Where(t => t.IsNONTalnofenAuthorityExport))
            {
                expFile.GoodThroughDate = DateTime.Now;
            }

            if (!DirectoryPath.IsEmpty() && DirectoryPath.NullSafeTrim().Length > 2)
                Main.SaveUserPreference("ExportPath", DirectoryPath);
            else
            {
                adr.Show("Please select an Export Location", "Export Location Not Set", null);
                return;
            }

            CreateTalnofenExport(TalnofenExportModeType.Historic, false);

            ImportTalnofenDocuments(TalnofenExportModeType.Historic);
        }

        public ICommand ExportGAHistoricItemsCommand
        {
            get
            {
                return new DelegateCommand(ExportGAHistoricItems);
            }
        }

        /// <summary>
        /// HistoricDeeds mode without moving dates. In that mode the date checks in
        /// CreateTalnofenExport only run when moveDate is set, so the export goes straight to the
        /// path check.
        /// </summary>
        private void ExportGAHistoricItems()
        {
            CreateTalnofenExport(TalnofenExportModeType.HistoricDeeds, false);
        }

        public ICommand ExportHistoricDocumentsCommand
        {
            get
            {
                return new DelegateCommand(ExportHistoricDocuments);
            }
        }

        /// <summary>
        /// Stamps today's date as the good-through date on the historic non-authority files, then
        /// runs a Deeds export. The Deeds import follows only when _didhistoricExport shows that
        /// the export reached SaveExportFileTalnofen.
        /// </summary>
        private void ExportHistoricDocuments()
        {
            if (!DirectoryPath.IsEmpty() && DirectoryPath.NullSafeTrim().Length > 2)
                Main.SaveUserPreference("ExportPath", DirectoryPath);
            else
            {
                adr.Show("Please select an Export Location", "Export Location Not Set", null);
                return;
            }

            foreach (ExportFile expFile in this.HistoricExportFiles.Where(t => t.IsHistoricNONTalnofenAuthorityExport))
            {
                expFile.GoodThroughDate = DateTime.Now;
            }

            _didhistoricExport = false;
            CreateTalnofenExport(TalnofenExportModeType.Deeds, false);

            if (_didhistoricExport)
                ImportTalnofenDocuments(TalnofenExportModeType.Deeds);
        }

        /// <summary>
        /// The three talnofen export commands select two settings: Normal mode without moving
        /// dates, Normal mode with moving dates, and HistoricDeeds mode with moving dates.
        /// </summary>
        public ICommand CreateTalnofenExportCommand
        {
            get
            {
                return new DelegateCommand(CreateTalnofenExport);
            }
        }

        private void CreateTalnofenExport()
        {
            CreateTalnofenExport(TalnofenExportModeType.Normal, false);
        }

        public ICommand CreateTalnofenExportMoveCommand
        {
            get
            {
                return new DelegateCommand(CreateTalnofenExportMove);
            }
        }

        private void CreateTalnofenExportMove()
        {
            CreateTalnofenExport(TalnofenExportModeType.Normal, true);
        }

        public ICommand CreateTalnofenExportMoveHCommand
        {
            get
            {
                return new DelegateCommand(CreateTalnofenExportMoveH);
            }
        }

        private void CreateTalnofenExportMoveH()
        {
            CreateTalnofenExport(TalnofenExportModeType.HistoricDeeds, true);
        }

        /// <summary>
        /// Finds the ExportFiles entry with the same Id, which carries the date the user edited. It
        /// returns DateTime.MinValue when that entry has no date or no entry matches, so callers
        /// compare with MinValue to mean "no good-through date". Example: a record whose Id is not
        /// in ExportFiles always gives MinValue.
        /// </summary>
        private DateTime? GetGoodThroughDate(ExportFile expFile)
        {
            foreach (ExportFile item in this.ExportFiles)
            {
                if (item.Id == expFile.Id)
                {
                    if (!item.GoodThroughDate.HasValue)
                        return DateTime.MinValue;

                    return item.GoodThroughDate;
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Works in phases: checks the dates for the chosen mode, checks and saves the export path,
        /// cancels conflicting pending exports, then builds the filter and hands it to
        /// SaveExportFileTalnofen. Every early return still passes through the finally, which
        /// restores the cursor, the message panel and CanProcess. _didhistoricExport is set only
        /// after the service call returns.
        /// </summary>
        private void CreateTalnofenExport(TalnofenExportModeType GAExportMode, bool moveDate)
        {
            try
            {
                bool foundExportType = false;
                TalnofenExportFilter filter;
                // Historic mode notes whether any non-authority file has a good-through date, but
                // a missing date does not stop this mode further down.
                if (GAExportMode == TalnofenExportModeType.Historic)
                {
                    foreach (ExportFile item in this.ExportFiles.Where(t => t.IsNONTalnofenAuthorityExport))
                    {
                        if (item.GoodThroughDate.GetValueOrDefault() != DateTime.MinValue)
                        {
                            foundExportType = true;
                            break;
                        }
                    }
                }
                else if (GAExportMode == TalnofenExportModeType.Deeds)
                {
                    foreach (ExportFile item in this.HistoricExportFiles.Where(t => t.IsHistoricNONTalnofenAuthorityExport))
                    {
                        if (item.FromDate.GetValueOrDefault() != DateTime.MinValue && item.ToDate.GetValueOrDefault() == DateTime.MinValue)
                        {
                            adr.Show("To Date not set for " + item.ExportFormatDesc, "Invalid To Date", null);
                            return;
                        }

                        if (item.ToDate.GetValueOrDefault() != DateTime.MinValue && item.FromDate.GetValueOrDefault() == DateTime.MinValue)
                        {
                            adr.Show("From Date not set for " + item.ExportFormatDesc, "Invalid From Date", null);
                            return;
                        }

                        if (item.FromDate.GetValueOrDefault() > item.ToDate.GetValueOrDefault())
                        {
                            adr.Show("From Date cannot be greater than To Date for " + item.ExportFormatDesc, "Invalid From Date", null);
                            return;
                        }

                        if (item.FromDate.GetValueOrDefault() != DateTime.MinValue && item.ToDate.GetValueOrDefault() != DateTime.MinValue)
                        {
                            if (item.FromDate.GetValueOrDefault().Date >= item.BackDate.GetValueOrDefault().Date)
                            {
                                adr.Show("From Date cannot be greater than Back Date(" + item.BackDate.GetValueOrDefault().ToString("MM/dd/yyyy") + ") for " + item.ExportFormatDesc, "Invalid From Date", null);
                                return;
                            }

                            if (item.ToDate.GetValueOrDefault().Date >= item.BackDate.GetValueOrDefault().Date)
                            {
                                adr.Show("To Date cannot be greater than Back Date(" + item.BackDate.GetValueOrDefault().ToString("MM/dd/yyyy") + ") for " + item.ExportFormatDesc, "Invalid To Date", null);
                                return;
                            }

                            foundExportType = true;
                            break;
                        }
                    }
                }
                else if (GAExportMode == TalnofenExportModeType.HistoricDeeds)
                {
                    if (moveDate)
                    {
                        ExportFile baseHistFile = ExportFiles.FirstOrDefault(t => StringExtensions.NullSafeTrimToLower(t.ExportFormat) == "d");

                        foreach (ExportFile item in this.HistoricDeedExportFiles.Where(t => t.IsHistoricTalnofenAuthorityExport))
                        {
                            if (baseHistFile != null && baseHistFile.Id > 0)
                            {
                                item.GoodThroughDate = baseHistFile.GoodThroughDate;
                            }

                            if (item.GoodThroughDate.GetValueOrDefault().Date > DateTime.Now.Date)
                            {
                                adr.Show("Good Through Date Cannot be in the future.", "Invalid Good Through Date", null);
                                return;
                            }

                            if (item.GoodThroughDate.GetValueOrDefault() != DateTime.MinValue)
                            {
                                foundExportType = true;
                                break;
                            }
                        }

                        if (!foundExportType)
                        {
                            adr.Show("Good Through Date Not Set.", "Missing Good Through Date", null);
                            return;
                        }
                    }
                }
                else
                {
                    foreach (ExportFile item in this.ExportFiles.Where(t => t.IsTalnofenAuthorityExport))
                    {
                        if (item.GoodThroughDate.GetValueOrDefault().Date > DateTime.Now.Date)
                        {
                            adr.Show("Good Through Date Cannot be in the future.", "Invalid Good Through Date", null);
                            return;
                        }

                        if (item.GoodThroughDate.GetValueOrDefault() != DateTime.MinValue)
                        {
                            foundExportType = true;
                            break;
                        }
                    }
                }

                // Only Normal and Deeds stop here when no date was found. Historic and
                // HistoricDeeds go on.
                if (!foundExportType && GAExportMode == TalnofenExportModeType.Normal)
                {
                    adr.Show("Good Through Date Not Set.", "Missing Good Through Date", null);
                    return;
                }

                if (!foundExportType && GAExportMode == TalnofenExportModeType.Deeds)
                {
                    adr.Show("From and To Dates Not Set.", "Missing From and To Dates", null);
                    return;
                }

                if (!DirectoryPath.IsEmpty() && DirectoryPath.NullSafeTrim().Length > 2)
                    Main.SaveUserPreference("ExportPath", DirectoryPath);
                else
                {
                    adr.Show("Please select an Export Location", "Export Location Not Set", null);
                    return;
                }

                // Reads the records fresh from the store rather than from the cached ExportFiles,
                // and skips any record outside the current mode's category. A pending export is
                // cancelled and saved through Change. Historic authority records and
                // normal-or-historic authority records ask first. The others are cancelled without
                // asking, and only when GetGoodThroughDate finds an edited date for them.
                foreach (ExportFile efCur in Main<ExportFile>.GetAll())
                {
                    if (GAExportMode == TalnofenExportModeType.Historic && !efCur.IsNONTalnofenAuthorityExport)
                        continue;

                    if (GAExportMode == TalnofenExportModeType.Normal && !efCur.IsTalnofenAuthorityExport)
                        continue;

                    if (GAExportMode == TalnofenExportModeType.HistoricDeeds && !efCur.IsHistoricTalnofenAuthorityExport)
                        continue;

                    if (GAExportMode == TalnofenExportModeType.Deeds && !efCur.IsHistoricNONTalnofenAuthorityExport)
                        continue;

                    if (GAExportMode == TalnofenExportModeType.Normal || GAExportMode == TalnofenExportModeType.HistoricDeeds)
                    {
                        if (efCur.IsHistoricTalnofenAuthorityExport && efCur.ExportPending.GetValueOrDefault())
                        {
                            if (adr.Show("Export already pending for " + efCur.ExportFormatDesc + " book types, do you wish to cancel the previous export?", "Export Pending", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.Yes)
                            {
                                efCur.CancelPendingExport();
                                Main<ExportFile>.Change(efCur);
                            }
                        }
                        else if (efCur.ExportPending.GetValueOrDefault() && GetGoodThroughDate(efCur) != DateTime.MinValue)
                        {
                            if (efCur.IsNormalOrHistoricTalnofenAuthorityExport)
                            {
                                if (adr.Show("Export already pending for " + efCur.ExportFormatDesc + " book types, do you wish to cancel the previous export?", "Export Pending", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.Yes)
                                {
                                    efCur.CancelPendingExport();
                                    Main<ExportFile>.Change(efCur);
                                }
                            }
                            else
                            {
                                efCur.CancelPendingExport();
                                Main<ExportFile>.Change(efCur);
                            }
                        }
                    }

                    // Historic mode cancels any pending non-authority export without asking once
                    // the matching ExportFiles entry has a good-through date.
                    if (GAExportMode == TalnofenExportModeType.Historic && efCur.IsNONTalnofenAuthorityExport)
                    {
                        if (efCur.ExportPending.GetValueOrDefault() && GetGoodThroughDate(efCur) != DateTime.MinValue)
                        {
                            efCur.CancelPendingExport();
                            Main<ExportFile>.Change(efCur);
                        }
                    }

                    // Deeds mode only considers historic non-authority records whose From and To
                    // dates are both set, and it cancels their pending export without asking.
                    if (GAExportMode == TalnofenExportModeType.Deeds && efCur.IsHistoricNONTalnofenAuthorityExport && efCur.FromAndToDatesSet)
                    {
                        if (efCur.ExportPending.GetValueOrDefault() && this.GetGoodThroughDate(efCur) != DateTime.MinValue)
                        {
                            efCur.CancelPendingExport();
                            Main<ExportFile>.Change(efCur);
                        }
                    }
                }

                // The busy state is set only after all checks, so a validation message never shows
                // over the progress panel.
                this.CanProcess = false;
                this.ShowMessage = Visibility.Visible;
                DisplayMessage("Exporting...");
                Mouse.OverrideCursor = Cursors.Wait;

                // Built the same way as in the import path. The settings are read through the
                // Setting property, which returns the same Main.Instance().GetSettingValue object.
                filter = new TalnofenExportFilter { UseFTP = this.UseFTP, BookFrom = this.BookFrom, BookTo = this.BookTo,
                    CFNFrom = this.CFNFrom, CFNTo = this.CFNTo, DateFrom = this.DateRangeFrom, DateTo = this.DateRangeTo,
                    DirectoryLocation = this.DirectoryPath, ImageFormat = this.ImageFileType, FtpSite = this.FTPSite, Password = this.FTPPassword,
                    UserName = this.FTPUsername, Normal = this.Normal, Original = this.Original, TransferForm = this.Transfer,
                    OriginalTransferForm = this.OriginalTransfer, TransferFormAndOriginalTransferForm = this.TransferAndOriginalTransfer,
                    OnlyRedactedImages = this.ExportRedactedOnly, IncludeConfidential = this.IncludeConfidential, IncludeData = this.IncludeData,
                    IncludeImages = this.IncludeImages, UsePerDayLayout = this.UsePerDayLayout, IncludeTargetPages = this.IncludeTargetPages,
                    RollNum = this.RollNum, AppendDataFile = this.AppendDataFile, Town = this.SelectedTown, DocumentGroup = this.SelectedDocumentGroup,
                    WatermarkImage = this.WatermarkImage, BestCopyPossibleWatermark = this.BestCopyPossibleWatermark, 
                    GetAllNames = Setting.GetGetAllNamesForExport(),
                    SkipModifyDate = Setting.GetSkipExportModifiedDatbelmeTros(),
                    AddRecordDateToCFNExportSearch = Setting.AddRecordDateToCFNExportSearch,
                    UseFACCNameTypeForExport = Setting.GetUseFACCNameTypeForExport(),
                    IncludeCityInExport = Setting.GetIncludeCityInExport(),
                    OfflineViewing = this.OfflineViewing, TalnofenExportType = GAExportMode
                };

                filter.FilterMessage += DisplayMessage;
                filter.FilterShowMessage += DisplayMessageBox;
                filter.FilterGetInput += GetInput;

                // The dated files are flagged with MoveAcceptanceDate. The flag stays on these
                // cached objects, so it is still set on them for later exports from this screen.
                // HistoricDeeds mode also adds the historic deed files that have a date.
                if (moveDate)
                {
                    filter.MoveDateExportFiles = new List<ExportFile>() { };

                    foreach (ExportFile expFile in ExportFiles.Where(t => (t.GoodThroughDate.GetValueOrDefault()) != DateTime.MinValue))
                    {
                        expFile.MoveAcceptanceDate = true;
                        filter.MoveDateExportFiles.Add(expFile);
                    }

                    if (GAExportMode == TalnofenExportModeType.HistoricDeeds)
                    {
                        foreach (ExportFile expFile in HistoricDeedExportFiles.Where(t => (t.GoodThroughDate.GetValueOrDefault()) != DateTime.MinValue))
                        {
                            expFile.MoveAcceptanceDate = true;
                            filter.MoveDateExportFiles.Add(expFile);
                        }
                    }
                }

                // Every file of the relevant collection is sent, dated or not: the historic deed
                // files in HistoricDeeds mode, ExportFiles otherwise.
                filter.ExportFilesDates = new List<ExportFile>() { };

                if (GAExportMode == TalnofenExportModeType.HistoricDeeds)
                {
                    foreach (ExportFile expFile in HistoricDeedExportFiles)
                    {
                        filter.ExportFilesDates.Add(expFile);
                    }
                }
                else
                {
                    foreach (ExportFile expFile in ExportFiles)
                    {
                        filter.ExportFilesDates.Add(expFile);
                    }
                }

                Main.Instance().ExportService.SaveExportFileTalnofen(filter);

                _didhistoricExport = true;
            }
            finally
            {
                Mouse.OverrideCursor = null;
                this.ShowMessage = Visibility.Collapsed;
                this.CanProcess = true;
            }
        }

        public bool CanProcess
        {
            get { return _canProcess; }
            set
            {
                _canProcess = value;
                RaisePropertyChanged<bool>(() => CanProcess);
            }
        }

        /// <summary>
        /// For each "*_ImagesToImport.txt" in the export folder, selects the "D" export file,
        /// imports every line that parses to a positive number as a single-CFN range, then moves
        /// the list into an "Accepted" subfolder, first deleting any file there with the same name.
        /// Example: lines "1001", "x", "1002" give two imports, 1001 to 1001 and 1002 to 1002.
        /// CFNFrom and CFNTo keep the last number imported. GetFiles throws if the folder does not
        /// exist.
        /// </summary>
        private void CheckToImportHistoricDeeds()
        {
            string path = DirectoryPath;

            if (string.IsNullOrWhiteSpace(path))
                return;

            if (!path.EndsWith("\\"))
                path += "\\";

            DirectoryInfo dirInfo = new DirectoryInfo(path);

            foreach (FileInfo fileInfo in dirInfo.GetFiles("*_ImagesToImport.txt"))
            {
                SelectedExportFile = ExportFiles.FirstOrDefault(t => StringExtensions.NullSafeTrimToUpper(t.ExportFormat) == "D");

                string[] cfns = System.IO.File.ReadAllLines(path + fileInfo.Name);

                foreach (string cfn in cfns)
                {
                    long cfnNum = 0;

                    long.TryParse(cfn, out cfnNum);

                    if (cfnNum > 0)
                    {
                        CFNFrom = cfnNum;
                        CFNTo = cfnNum;
                        ImportTalnofenDocuments(TalnofenExportModeType.Normal);
                    }
                }


                if (!Directory.Exists(path + "Accepted\\"))
                    Directory.CreateDirectory(path + "Accepted\\");

                if (System.IO.File.Exists(path + "Accepted\\" + fileInfo.Name))
                    System.IO.File.Delete(path + "Accepted\\" + fileInfo.Name);

                System.IO.File.Move(path + fileInfo.Name, path + "Accepted\\" + fileInfo.Name);
            }
        }

        #region ExportTalnofenImages

        public ICommand ExportTalnofenImagesCommand
        {
            get
            {
                return new DelegateCommand(ExportTalnofenImages);
            }
        }

        /// <summary>
        /// Needs a selected export type and a non-zero CFN range. The book types come from the
        /// selected ExportFile, and no talnofen mode is set on this filter. In folder mode the path
        /// must be set and gets a trailing backslash. In FTP mode DirectoryLocation stays as
        /// DirectoryPath. Busy state starts only after these checks.
        /// </summary>
        private void ExportTalnofenImages()
        {
            if (SelectedExportFile == null)
            {
                adr.Show("Export Type Not Selected.", "Missing Export Type", null);
                return;
            }

            if (CFNFrom == 0 || CFNTo == 0)
            {
                adr.Show("CFN Range Not Filled Out.", "Missing CFN Range", null);
                return;
            }

            TalnofenExportFilter filter = new TalnofenExportFilter { UseFTP = this.UseFTP, BookFrom = this.BookFrom, BookTo = this.BookTo,
                BookType = SelectedExportFile.BookTypes, CFNFrom = this.CFNFrom, CFNTo = this.CFNTo, DateFrom = this.DateRangeFrom,
                DateTo = this.DateRangeTo, DirectoryLocation = this.DirectoryPath, ImageFormat = this.ImageFileType, FtpSite = this.FTPSite,
                Password = this.FTPPassword, UserName = this.FTPUsername, Normal = this.Normal, Original = this.Original, TransferForm = this.Transfer,
                OriginalTransferForm = this.OriginalTransfer, TransferFormAndOriginalTransferForm = this.TransferAndOriginalTransfer,
                OnlyRedactedImages = this.ExportRedactedOnly, IncludeConfidential = this.IncludeConfidential, IncludeData = this.IncludeData,
                IncludeImages = this.IncludeImages, UsePerDayLayout = this.UsePerDayLayout, IncludeTargetPages = this.IncludeTargetPages,
                RollNum = this.RollNum, AppendDataFile = this.AppendDataFile, Town = this.SelectedTown, DocumentGroup = this.SelectedDocumentGroup,
                WatermarkImage = this.WatermarkImage, BestCopyPossibleWatermark = this.BestCopyPossibleWatermark, 
                GetAllNames = Setting.GetGetAllNamesForExport(),
                SkipModifyDate = Setting.GetSkipExportModifiedDatbelmeTros(),
                AddRecordDateToCFNExportSearch = Setting.AddRecordDateToCFNExportSearch,
                UseFACCNameTypeForExport = Setting.GetUseFACCNameTypeForExport(),
                IncludeCityInExport = Setting.GetIncludeCityInExport(),
                OfflineViewing = this.OfflineViewing
            };

            // All ExportFiles entries are sent with their current dates, whether or not a date is
            // set.
            filter.ExportFilesDates = new List<ExportFile>() { };

            foreach (ExportFile expFile in ExportFiles)
            {
                filter.ExportFilesDates.Add(expFile);
            }

            filter.FilterMessage += DisplayMessage;
            filter.FilterShowMessage += DisplayMessageBox;
            filter.FilterGetInput += GetInput;

            if (UseFTP == 0)
            {
                if (string.IsNullOrEmpty(DirectoryPath))
                {
                    adr.Show("Please select an Export Location", "Export Location Not Set", null);
                    return;
                }

                if (!DirectoryPath.EndsWith("\\"))
                    DirectoryPath += "\\";

                filter.DirectoryLocation = DirectoryPath;
            }

            this.CanProcess = false;
            this.ShowMessage = Visibility.Visible;
            DisplayMessage("Exporting Images...");
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                Main.Instance().ExportService.ExportTalnofenImages(filter);
            }
            finally
            {
                Mouse.OverrideCursor = null;
                this.ShowMessage = Visibility.Collapsed;
                this.CanProcess = true;
            }
        }

        #endregion

        /// <summary>
        /// A new ExportFilter is built on each run and kept in the ExportFilter property for
        /// DoStandardExport and its helpers. An offline export with images and Pagination 0 is
        /// refused before ValidateInputs runs. When ValidateInputs fails, its own "Missing Data"
        /// box appears and then the "aborted" box from the finally. An exception sets
        /// _exportCompleted to false, which suppresses the completion box, and is then rethrown.
        /// </summary>
        private void CreateStandardExport()
        {
            bool complete = true;

            try
            {
                
                // Reset on each run so that a failure from an earlier run does not hide this run's
                // completion message.
                _exportCompleted = true;
                this.ShowMessage = Visibility.Visible;
                DisplayMessage("Exporting...");

                if (this.IncludeImages && this.OfflineViewing && this.Pagination == 0)
                {
                    complete = false;
                    adr.Show("Building of OffLine Viewing requires multi-page image output.", "Offline Export Requirement", null);
                }
                Mouse.OverrideCursor = Cursors.Wait;

                if (complete)
                    complete = this.ValidateInputs();

                if (complete)
                {
                    ExportFilter = new ExportFilter();
                    ExportFilter.ExportFileFormat = this.SelectedExportFileFormat;
                    ExportFilter.UseFTP = this.UseFTP;
                    ExportFilter.BookFrom = this.BookFrom;
                    ExportFilter.BookTo = this.BookTo;
                    ExportFilter.CFNFrom = this.CFNFrom;
                    ExportFilter.CFNTo = this.CFNTo;
                    ExportFilter.DateFrom = this.DateRangeFrom;
                    ExportFilter.DateTo = this.DateRangeTo;
                    ExportFilter.DirectoryLocation = this.DirectoryPath;
                    ExportFilter.ImageFormat = this.ImageFileType;
                    ExportFilter.Normal = this.Normal;
                    ExportFilter.Original = this.Original;
                    ExportFilter.TransferForm = this.Transfer;
                    ExportFilter.OriginalTransferForm = this.OriginalTransfer;
                    ExportFilter.TransferFormAndOriginalTransferForm = this.TransferAndOriginalTransfer;
                    ExportFilter.NormalAndTransferForm = this.NormalAndTransferForm;
                    ExportFilter.ImageCFN = this.ImageCFN;
                    ExportFilter.ImageBookPage = this.ImageBookPage;
                    ExportFilter.OnlyRedactedImages = this.ExportRedactedOnly;
                    ExportFilter.ExcludeBackpostDocument = this.ExcludeBackpostDocument;
                    ExportFilter.IncludeConfidential = this.IncludeConfidential;
                    ExportFilter.IncludeData = this.IncludeData;
                    ExportFilter.IncludeImages = this.IncludeImages;
                    ExportFilter.UsePerDayLayout = this.UsePerDayLayout;
                    ExportFilter.IncludeTargetPages = this.IncludeTargetPages;
                    ExportFilter.RollNum = this.RollNum;
                    ExportFilter.AppendDataFile = this.AppendDataFile;
                    ExportFilter.Town = this.SelectedTown;
                    ExportFilter.DocumentGroup = this.SelectedDocumentGroup;
                    ExportFilter.WatermarkImage = this.WatermarkImage;
                    ExportFilter.BestCopyPossibleWatermark = this.BestCopyPossibleWatermark;
                    ExportFilter.GetAllNames = Setting.GetGetAllNamesForExport();
                    ExportFilter.SkipModifyDate = Setting.GetSkipExportModifiedDatbelmeTros();
                    ExportFilter.AddRecordDateToCFNExportSearch = Setting.AddRecordDateToCFNExportSearch;
                    ExportFilter.UseFACCNameTypeForExport = Setting.GetUseFACCNameTypeForExport();
                    ExportFilter.IncludeCityInExport = Setting.GetIncludeCityInExport();
                    ExportFilter.OfflineViewing = this.OfflineViewing;
                    ExportFilter.OutParamDocumentCount = 0;
                    ExportFilter.OutParamDocumentPageCount = 0;
                    ExportFilter.Confidential = this.Confidential;
                    ExportFilter.ConfidentialText = Setting.DocumentFieldConfidentialText;
                    ExportFilter.FtpSite = FTPSite;
                    ExportFilter.Password = FTPPassword;
                    ExportFilter.UserName = FTPUsername;
                    // FTP transfers are always passive and not secure, with no host key or
                    // certificate.
                    ExportFilter.FtpPassive = true;
                    ExportFilter.FtpSecure = false;
                    ExportFilter.FtpSSHHostKey = null;
                    ExportFilter.FtpCertificate = null;
                    // The blank agent at the top of Agents gives 0 here unless it carries an Id,
                    // and 0 means no payment order.
                    ExportFilter.AgentId = SelectedAgent?.Id ?? 0;
                    ExportFilter.DDAFileOnly = DDAOnly;

                    // Folder mode adds a trailing backslash to DirectoryPath. FTP mode splits
                    // FTPSite into the server and the remote path. Any other UseFTP value leaves
                    // DirectoryLocation and FtpSite as assigned above.
                    if (UseFTP == 0)
                    {
                        if (!DirectoryPath.EndsWith("\\"))
                            DirectoryPath += "\\";

                        ExportFilter.DirectoryLocation = DirectoryPath;
                    }
                    else if (UseFTP == 1)
                    {
                        ExportFilter.FtpSite = FTP.GetFtpServer(this.FTPSite);
                        ExportFilter.DirectoryLocation = FTP.GetFtpPath(this.FTPSite);
                    }

                    DoStandardExport();
                }
            }
            catch
            {
                _exportCompleted = false;
                throw;
            }
            finally
            {
                Mouse.OverrideCursor = null;

                // The counts are filled by the image export. A data-only run leaves them at 0, so
                // the plain completion text is shown.
                if (_exportCompleted)
                {
                    if (!complete)
                        adr.Show("The export process was aborted.", "Export Aborted", GenericMessageBoxButton.Ok, null);
                    else
                        if (ExportFilter?.OutParamDocumentCount > 0)
                        adr.Show("The export process has completed.\nDocument Images Exported: " + ExportFilter.OutParamDocumentCount.ToString() +
                            "\nTotal Pages Exported: " + ExportFilter.OutParamDocumentPageCount.ToString(), "Export Complete", GenericMessageBoxButton.Ok, null);
                    else
                        adr.Show("The export process has completed.", "Export Complete", GenericMessageBoxButton.Ok, null);
                }

                // Which test-mode message appears depends on the skip-modified-date setting, and
                // it is shown whether or not the export completed.
                if (Main.Instance().GetSettingValue.GetSkipExportModifiedDatbelmeTros())
                    Main.ShowTestMessage(Main.TestModeMessageType.Export);
                else
                    Main.ShowTestMessage(Main.TestModeMessageType.Export2);

                this.ShowMessage = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Fetches up to three lists through GetExportContent, setting ExportDocumentType before
        /// each call because that is how the service tells the lists apart: the data list, then
        /// (unless DDAOnly) the document list and the page list. The data list is always fetched
        /// because the image export works from it. When an agent is selected, a payment order for
        /// the data list is placed before the other lists are fetched, and a result of 0 or less
        /// stops the export.
        /// </summary>
        private void DoStandardExport()
        {
            List<ExportContent> allDdaContents;
            ExportFilter.ExportDocumentType = (int)Landmark.Domain.MainModule.Entities.ExportDocumentType.ExportData;
            List<ExportContent> ldaFile;
            List<ExportContent> dpaFile;
            allDdaContents = GetExportContent();

            if (ExportFilter.AgentId > 0)
            {
                long ret = Main.Instance().OrderService.AddExportPaymentOrder(allDdaContents, ExportFilter.AgentId);

                if (ret <= 0)
                {
                    DoMessageBox(MessageBoxButton.OK, "Export Terminated", "Unable to process payment.");
                    return;
                }
            }

            ldaFile = new List<ExportContent>();
            dpaFile = new List<ExportContent>();

            if (!DDAOnly)
            {
                ExportFilter.ExportDocumentType = (int)Landmark.Domain.MainModule.Entities.ExportDocumentType.ExportDocument;
                ldaFile = GetExportContent();
                ExportFilter.ExportDocumentType = (int)Landmark.Domain.MainModule.Entities.ExportDocumentType.ExportDocumentPage;
                dpaFile = GetExportContent();
            }

            // An empty data list only stops the export when data is being written. An images-only
            // run goes on and passes the empty list to the image export.
            if (IncludeData)
            {
                if (allDdaContents.Count == 0)
                {
                    DoMessageBox(MessageBoxButton.OK, "No Records Returned", "The criteria entered returned no results and the export was terminated. Please modify your criteria and try again.");
                    _exportCompleted = false;
                    return;
                }

                // The MelvaLia format writes one combined file from all three lists. Every other
                // format writes three files, and ExportDocumentType is switched to each list's own
                // type first, because SaveExportFile passes the filter on unchanged.
                if (ExportFilter.ExportFileFormatType == ExportFileFormatEumType.MelvaLia)
                {
                    SaveExportFile(allDdaContents.Union(dpaFile).Union(ldaFile).ToList());
                }
                else
                {
                    ExportFilter.ExportDocumentType = (int)Landmark.Domain.MainModule.Entities.ExportDocumentType.ExportData;
                    SaveExportFile(allDdaContents);

                    if (!DDAOnly)
                    {
                        ExportFilter.ExportDocumentType = (int)Landmark.Domain.MainModule.Entities.ExportDocumentType.ExportDocumentPage;
                        SaveExportFile(dpaFile, true);
                        ExportFilter.ExportDocumentType = (int)Landmark.Domain.MainModule.Entities.ExportDocumentType.ExportDocument;
                        SaveExportFile(ldaFile);
                    }
                }
            }

            // ExportDocumentType is set back to ExportData because the saves above left it on
            // another type. In the images-only branch it stays as the fetches left it:
            // ExportDocumentPage unless DDAOnly, otherwise ExportData.
            if (IncludeImages && IncludeData)
            {
                ExportFilter.ExportDocumentType = (int)Landmark.Domain.MainModule.Entities.ExportDocumentType.ExportData;
                ExportFilter.ImageFormat = this.ImageFileType;
                ExportImagesPerDay(allDdaContents, ldaFile, dpaFile, ExportFilter);
            }
            else if(!IncludeData && IncludeImages)
            {
                ExportImagesPerDay(allDdaContents, ldaFile, dpaFile, ExportFilter);
            }
        }

        /// <summary>
        /// UsePerDayLayout is a nullable value on the filter. CreateStandardExport always copies a
        /// bool into it, so .Value is set here. In per-day mode, CreateZeroByteFiles runs first
        /// when zeroByteFile is true, which DoStandardExport asks for only with the page list.
        /// </summary>
        private void SaveExportFile(List<ExportContent> content, bool zeroByteFile = false)
        {			
			if (!ExportFilter.UsePerDayLayout.Value)
                Main.Instance().ExportService.SaveExportFile(ExportFilter, content);
            else
            { 
				if (zeroByteFile)
                    Main.Instance().ExportService.CreateZeroByteFiles(ExportFilter);
				
                Main.Instance().ExportService.SaveExportFilePerDay(ExportFilter, content);
            }
        }

        /// <summary>
        /// Copies fields into each page-list entry from the data entry and the document entry that
        /// share its ClerkFileNumber, and returns that same page list, changed in place. A null
        /// list is treated as empty. Example: a page entry with number 123 takes PageCount and the
        /// descriptions from the data entry 123, and book, page and link fields from the document
        /// entry 123.
        /// </summary>
        private List<ExportContent> MergeDataFile(List<ExportContent> ddaFile, List<ExportContent> ldaFile, List<ExportContent> dpaFile)
        {

            if (ddaFile == null)
            {
                ddaFile = new List<ExportContent>();
            }

            if (ldaFile == null)
            {
                ldaFile = new List<ExportContent>();
            }

            if (dpaFile == null)
            {
                dpaFile = new List<ExportContent>();
            }

            Dictionary<string, ExportContent> ddaDictionary = LoadDictionary(ddaFile);
            Dictionary<string, ExportContent> ldaDictionary = LoadDictionary(ldaFile);

            foreach (ExportContent dpac in dpaFile)
            {

                if (ddaDictionary.ContainsKey(dpac.ClerkFileNumber))
                {
                    ExportContent dda = ddaDictionary[dpac.ClerkFileNumber];
                    dpac.PageCount = dda.PageCount;
                    dpac.DocumentLegalDescription = dda.DocumentLegalDescription;
                    dpac.DocumentTypeDescription = dda.DocumentTypeDescription;
                }
                if (ldaDictionary.ContainsKey(dpac.ClerkFileNumber))
                {
                    ExportContent lda = ldaDictionary[dpac.ClerkFileNumber];
                    dpac.BookNumber = lda.BookNumber;
                    dpac.PageNumber = lda.PageNumber;
                    dpac.BookType = lda.BookType;
                    dpac.DocumentTypeCode = lda.DocumentTypeCode;
                    dpac.CfnOfDocLink = lda.CfnOfDocLink;
                    dpac.BookKeyPunch = lda.BookKeyPunch;
                    dpac.PageKeyPunch = lda.PageKeyPunch;
                    dpac.DocLinkBookType = lda.DocLinkBookType;
                    dpac.DocLinkCode = lda.DocLinkCode;
                }

            }

            return dpaFile;
        }

        /// <summary>
        /// Keys the entries by ClerkFileNumber. The first entry with a number wins and later
        /// duplicates are dropped. A null ClerkFileNumber makes the dictionary throw.
        /// </summary>
        private Dictionary<string, ExportContent> LoadDictionary(List<ExportContent> contentFile)
        {
            Dictionary<string, ExportContent> dict = new Dictionary<string, ExportContent>();

            foreach (ExportContent content in contentFile)
            {
                if (!dict.ContainsKey(content.ClerkFileNumber))
                {
                    dict.Add(content.ClerkFileNumber, content);
                }
            }

            return dict;
        }

        /// <summary>
        /// Exports the images first. When offline viewing is on, it then merges the three lists,
        /// writes the offline JSON and copies the viewer files. An error whose text contains "not
        /// registered" offers to start the AccessDatabaseEngine.exe installer, and declining
        /// returns false even though the images were exported. Any other error is shown in the
        /// status line for five seconds while the UI thread sleeps. Both error cases set
        /// _exportCompleted to false.
        /// </summary>
        public bool ExportImagesPerDay(List<ExportContent> ddaFile, List<ExportContent> ldaFile, List<ExportContent> pdaFile, ExportFilter filter)
        {
            bool exported = ConductExportImagesPerDay(ddaFile, filter);

            if (filter.OfflineViewing)
            {
                try
                {
                    List<ExportContent> data = MergeDataFile(ddaFile, ldaFile, pdaFile);
                    Main.Instance().ExportService.ExportOfflineJson(data, filter);
                    CopyOfflineViewerFiles();
                }
                catch (Exception e)
                {
                    _exportCompleted = false;
                    if (e.ToString().ToLower().Contains("not registered"))
                    {
                        if (adr.Show("You need to install a driver to connect to the offline database, would you like to do that now?", "Offline Database Driver Needed", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.Yes)
                        {
                            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            if (!path.EndsWith("\\"))
                                path += "\\OfflineViewer\\";

                            Process.Start(path + "AccessDatabaseEngine.exe");
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        this.DisplayMessage(e.Message);
                        Thread.Sleep(5000);
                    }
                }
            }
            return exported;
        }

        /// <summary>
        /// Copies each top-level file (not subfolders) from the OfflineViewer folder beside the
        /// running assembly into an OfflineViewer folder under the export location, creating that
        /// folder if needed and overwriting files that already exist.
        /// </summary>
        private void CopyOfflineViewerFiles()
        {
            string strCurrentExecutableFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (!strCurrentExecutableFilePath.EndsWith("\\"))
                strCurrentExecutableFilePath += "\\";

            strCurrentExecutableFilePath += "OfflineViewer\\";


            string[] files1 = Directory.GetFiles(strCurrentExecutableFilePath);

            string strExportLocation = ExportFilter.DirectoryLocation;
            if (!strExportLocation.EndsWith("\\"))
                strExportLocation += "\\";

            strExportLocation += "OfflineViewer\\";

            if (!Directory.Exists(strExportLocation))
            {
                Directory.CreateDirectory(strExportLocation);
            }

            foreach (string s in files1)
            {
                var fileName = Path.GetFileName(s);
                var destFile = Path.Combine(strExportLocation, fileName);
                File.Copy(s, destFile, true);
            }
        }

        /// <summary>
        /// Groups runs of consecutive entries with the same VerifyDate string and exports each run
        /// with FileDate set to that date, so the list has to be ordered by VerifyDate for each
        /// date to form one batch. Example: dates A, A, B, A give three batches: [A, A], [B] and
        /// [A]. The ind &gt; 0 test stops the starting DateTime.Now value from flushing an empty
        /// batch. Target-page begin and end calls bracket the batches when IncludeTargetPages is
        /// true, and a closing LogInfo is stored only when no exception occurs.
        /// </summary>
        private bool ConductExportImagesPerDay(List<ExportContent> ddaFile, ExportFilter filter)
        {
            bool completed = false;

            try
            {
                // The counters are reset here, and the service adds to them during the image
                // export. CreateStandardExport reports them afterwards.
                filter.OutParamDocumentCount = 0;
                filter.OutParamDocumentPageCount = 0;
                this.DisplayMessage("Exporting Images...");

                string strDateComp;
                string strDate;

                List<ExportContent> imgList = new List<ExportContent>();

                strDateComp = DateTime.Now.ToString();

                var ind = 0;

                if (filter.IncludeTargetPages.HasValue)
                {
                    if (filter.IncludeTargetPages.Value)
                    {
                        this.DisplayMessage("Exporting Target Page Begin...");
                        Main.Instance().ExportService.TargetPageBegin(filter, ddaFile);
                    }
                }

                foreach (ExportContent data in ddaFile)
                {
                    this.DisplayMessage("Processing Item " + (ind + 1) + " of " + ddaFile.Count);

                    strDate = data.VerifyDate;

                    if (strDate != strDateComp && ind > 0)
                    {
                        filter.FileDate = strDateComp;
                        Main.Instance().ExportService.ExportImages(imgList, filter);
                        imgList.Clear();
                    }

                    imgList.Add(data);

                    strDateComp = data.VerifyDate;

                    ind = ind + 1;
                }

                if (imgList.Count() > 0)
                {
                    filter.FileDate = strDateComp;
                    this.DisplayMessage("Processing Last Item...");
                    Main.Instance().ExportService.ExportImages(imgList, filter);
                    imgList.Clear();
                }

                if(filter.IncludeTargetPages.HasValue)
                {
                    if(filter.IncludeTargetPages.Value)
                    {
                        this.DisplayMessage("Exporting Target Page End...");
                        Main.Instance().ExportService.TargetPageEnd(filter, ddaFile);
                    }
                }

                LogInfo endLog = LogInfo.CreateNew(filter, false);
                Main<LogInfo>.Add(endLog);

                completed = true;
            }
            catch 
            {
                completed = false;
                throw;
            }

            return completed;
        }

        public ExportFilter ExportFilter { get; set; }

        /// <summary>
        /// Writes the current tab's range fields into the shared ExportFilter, then the options
        /// common to every list, and returns the service's result for whatever ExportDocumentType
        /// the caller set. The date tab leaves DateType as the number string of _dataDateType, for
        /// example "1" for Index. The book and CFN tabs need BookType or CFNBookType to be
        /// non-null, because they read .Code.
        /// </summary>
        private List<ExportContent> GetExportContent()
        {
            switch (this.SelectionTab)
            {
                case 0://dateRange
                    if (this.ExportType.Contains("Data"))
                    {
                        ExportFilter.DateType = Enum.GetName(typeof(DataDateTypeEnum), _dataDateType);
                    }

                    ExportFilter.DateFrom = DateRangeFrom;

                    ExportFilter.DateTo = DateRangeTo;

                    ExportFilter.DateType = _dataDateType.ToString();

                    break;
                case 1://bookRange
                    ExportFilter.BookType = this.BookType.Code;
                    ExportFilter.BookFrom = this.BookFrom;
                    ExportFilter.BookTo = this.BookTo;
                    break;
                case 2://cfnRange
                    ExportFilter.BookType = this.CFNBookType.Code;
                    ExportFilter.CFNFrom = this.CFNFrom;
                    ExportFilter.CFNTo = this.CFNTo;
                    break;
            }

            ExportFilter.ExportFileFormat = this.SelectedExportFileFormat;
            ExportFilter.Type = (ExportType)this.SelectionTab;
            ExportFilter.Town = this.SelectedTown;
            ExportFilter.DocumentGroup = this.SelectedDocumentGroup;
            ExportFilter.WatermarkImage = this.WatermarkImage;
            ExportFilter.BestCopyPossibleWatermark = this.BestCopyPossibleWatermark;
            ExportFilter.GetAllNames = Setting.GetGetAllNamesForExport();
            ExportFilter.SkipModifyDate = Setting.GetSkipExportModifiedDatbelmeTros();
            ExportFilter.AddRecordDateToCFNExportSearch = Setting.AddRecordDateToCFNExportSearch;
            ExportFilter.UseFACCNameTypeForExport = Setting.GetUseFACCNameTypeForExport();
            ExportFilter.IncludeCityInExport = Setting.GetIncludeCityInExport();
            ExportFilter.IncludeData = this.IncludeData;
            ExportFilter.IncludeImages = this.IncludeImages;
            ExportFilter.IncludeTargetPages = this.IncludeTargetPages;
            ExportFilter.Original = this.Original;
            ExportFilter.Normal = this.Normal;
            ExportFilter.TransferForm = this.Transfer;
            ExportFilter.OriginalTransferForm = this.OriginalTransfer;
            ExportFilter.TransferFormAndOriginalTransferForm = this.TransferAndOriginalTransfer;
            ExportFilter.NormalAndTransferForm = this.NormalAndTransferForm;
            ExportFilter.IncludeConfidential = this.IncludeConfidential;
            ExportFilter.OnlyRedactedImages = this.ExportRedactedOnly;
            ExportFilter.ExcludeBackpostDocument = this.ExcludeBackpostDocument;
            ExportFilter.IncludeTargetPages = this.IncludeTargetPages;
            ExportFilter.ImagePagination = (Pagination)this.Pagination;
            ExportFilter.Confidential = this.Confidential;
            ExportFilter.ConfidentialText = Setting.DocumentFieldConfidentialText;

            ExportFilter.AppendDataFile = this.AppendDataFile;

            return Main.Instance().ExportService.GetExportContent(ExportFilter);
        }

        /// <summary>
        /// Inside this class, a call such as Setting.GetIncludeCityInExport() goes through this
        /// property, because C# resolves a name shared by a type and a property to the property for
        /// instance members. new Setting() and the Setting parameter type still refer to the entity
        /// type.
        /// </summary>
        private Setting.Retriever Setting
        {
            get
            {
                return Main.Instance().GetSettingValue;
            }
        }

        /// <summary>
        /// Opens the Windows Forms folder picker. Any result other than OK clears DirectoryPath, so
        /// cancelling wipes the previously chosen folder.
        /// </summary>
        private void LaunchDirectorySearch()
        {
            System.Windows.Forms.FolderBrowserDialog dSelect = new System.Windows.Forms.FolderBrowserDialog();

            System.Windows.Forms.DialogResult result = dSelect.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                DirectoryPath = dSelect.SelectedPath;
            }
            else
            {
                DirectoryPath = "";
            }
        }

        /// <summary>
        /// Shows the text and caption through adr.Show without passing the button value, and
        /// returns false in every case.
        /// </summary>
        private bool DoMessageBox(MessageBoxButton button, string caption, string messageBoxText)
        {
            bool blnException = false;

            adr.Show(messageBoxText, caption, null);

            return blnException;
        }

        /// <summary>
        /// Text is only shown while the progress panel is visible. DoEvents then lets WPF draw the
        /// new text even though the caller keeps the UI thread busy with the export.
        /// </summary>
        private void DisplayMessage(string message)
        {
            if (ShowMessage != Visibility.Visible)
                return;

            Message = message;

            DoEvents();
        }

        /// <summary>
        /// A question mark anywhere in the text turns the box into Yes/No and returns whether Yes
        /// was chosen. Example: "Overwrite existing files?" asks, while "Export done" just shows
        /// and returns true.
        /// </summary>
        private bool DisplayMessageBox(string message, string title)
        {
            if (message.Contains("?"))
                return adr.Show(message, title, GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.Yes;
            else
            {
                adr.Show(message, title, null);
                return true;
            }
        }

        /// <summary>
        /// Passes the title first and the message second to Main.InputBox, and returns whatever
        /// text that call produces.
        /// </summary>
        private string GetInput(string message, string title)
        {
            return Main.InputBox(title, message);
        }

        /// <summary>
        /// Dispatcher.Invoke runs an empty delegate at Background priority and waits for it, so any
        /// queued work of higher priority, such as layout and rendering of the updated Message,
        /// runs first.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged<string>(() => Message);
            }
        }

        public Visibility ShowMessage
        {
            get { return _showMessage; }
            set
            {
                _showMessage = value;
                RaisePropertyChanged<Visibility>(() => ShowMessage);
            }
        }

        /// <summary>
        /// These flags are read from settings or permissions on each access, with no change
        /// notification, so the views see new values only when they read the properties again.
        /// </summary>
        public bool TalnofenExport
        {
            get
            {
                return Main.Instance().GetSettingValue.TalnofenExport;
            }
        }

        public bool StandardExport
        {
            get
            {
                return Main.Instance().GetSettingValue.StandardExport;
            }
        }

        public bool FinanceExport
        {
            get
            {
                return Main.DoesHavePermission(RightConstants.FinanceExport);
            }
        }

        public bool ShowGoodThroughTime
        {
            get
            {
                return Main.Instance().GetSettingValue.GSCCCAShowGoodThroughTime;
            }
        }

        public bool DontShowGoodThroughTime
        {
            get
            {
                return !ShowGoodThroughTime;
            }
        }
    }
}
