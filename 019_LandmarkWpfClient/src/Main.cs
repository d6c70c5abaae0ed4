/*
 * Acts as the client's central hub: a lazily created singleton plus many static caches of
 * reference data such as document types, books, users, agents, fees and settings. Each cache is
 * fetched from the service layer on first read and is reset by nulling its backing field through
 * ClearCacheData, ClearDocTypes or ClearLookups. Every typed service property returns the one
 * proxy from ProxyLocator. Helpers built on that proxy cover logon and workstation tracking,
 * receipt posting with reload and retry, printer lookup, report viewers, chat sessions, prompts
 * and logging. Test mode and chronicle mode are each read from a text file beside the executable
 * and then cached. DomainServiceCalls feeds the fee calculator from these same caches before every
 * call it forwards.
 */
#define Release
using CefSharp.Wpf;
using FastMember;
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.FeeManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Chat;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.EMail;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;
using Landmark.Infrastructure.CrossCutting.Utility.Printing;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.Models.Payments;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModels.Administration;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ViewModels.Processes;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.Views.Orders;
using Landmark.Wpf.Client.Views.Search;
using Microsoft.Practices.Prism.Events;
using Newtonsoft.Json;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.RibbonView;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModels.Search;

namespace Landmark.Wpf.Client
{
    /// <summary>
    /// Mixes static members with instance members reached through Instance(). Many of the static
    /// caches still call Instance() for the service proxy or the settings, so both halves share the
    /// one singleton.
    /// </summary>
    class Main
    {
        #region Static
        /// <summary>
        /// Set once the file check in TestMode has run, so test.txt is read at most once per
        /// process.
        /// </summary>
        static bool _initTest = false;
        /// <summary>
        /// Cached answer of the file check. It is only meaningful once _initTest is true.
        /// </summary>
        static bool _testMode = false;
        public static bool TestMode
        {
            get
            {
                    // The debugger check runs on every read and comes before the cache. A debugged
                    // session therefore reports false even after a cached true, and it never fills
                    // the cache or TestWords.
                    if (Debugger.IsAttached == true)
                    {
                        return false;
                    }
                if (_initTest == false)
                {
                    // test.txt beside the executable decides the mode: a missing file means test
                    // mode.
                    string exefolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    string testfile = exefolder + "\\test.txt";
                    if (!File.Exists(testfile))
                    {
                        _testMode = true;
                        InitTestWords();
                    }
                    else
                    {
                        // With the file present, test mode is off only if the file text contains
                        // every test word as a substring, ignoring case. For example, text "coin
                        // popeye travel quilt fish" turns it off, while the same text without
                        // "fish" leaves it on. Word order and extra text do not matter.
                        string x = File.ReadAllText(testfile).NullSafeTrim().ToLower();
                        _testMode = false;
                        InitTestWords();
                        foreach (var s in TestWords)
                        {
                            if (x.IndexOf(s.NullSafeTrim().ToLower()) == -1)
                            {
                                _testMode = true;
                                break;
                            }
                        }
                    }
                    // Marked done only after TestWords is filled, so later reads return the cached
                    // flag without touching the file.
                    _initTest = true;
                }
                return _testMode;
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call. The order matters because ShowTestMessage
        /// indexes into it by message type.
        /// </summary>
        public static void InitTestWords()
        {
            TestWords = new List<string>();
            TestWords.Add("coin");
            TestWords.Add("popeye");
            TestWords.Add("travel");
            TestWords.Add("quilt");
            TestWords.Add("fish");
        }

        /// <summary>
        /// Null until InitTestWords runs, which TestMode does on its first read without a debugger
        /// attached.
        /// </summary>
        public static List<string> TestWords { get; set; }

        /// <summary>
        /// Values after Main index TestWords by value minus one, so the five non-Main values map
        /// one to one onto the five words in InitTestWords.
        /// </summary>
        public enum TestModeMessageType
        {
            Main = 0,
            Post = 1,
            Export = 2,
            Export2 = 3,
            Search = 4,
            BelmeTro = 5
        }

        /// <summary>
        /// Does nothing outside test mode. The Main type shows a fixed banner. Every other type
        /// picks a word by (int)typ - 1, so Post uses entry 0 and BelmeTro uses entry 4. A new enum
        /// value needs a matching extra word.
        /// </summary>
        public static void ShowTestMessage(TestModeMessageType typ)
        {
            if (TestMode == false) return;
            string msg = "";
            switch (typ)
            {
                case TestModeMessageType.Main:
                    msg = "This is a Test Build and should not be used for Production";
                    break;
                default:
                    msg = "Regression Test Area Discovered.\n\nPlease write down the following word:\n\n" + TestWords[(int)typ - 1];
                    break;
            }
            // Uses the shared static message box service declared in the chronicle region, not a
            // new instance.
            _messageBoxService.Show(msg, "Test Build", null);
        }
        #endregion

        #region Recent Queue Items
        /// <summary>
        /// Maps the queue type to the queue item type of the same name and delegates to the picker
        /// overload. An unmapped type shows a message and returns null without opening the picker.
        /// </summary>
        public static Queue GetRecentQueueItem(QueueType qtype, Queue exclude = null)
        {
            QueueItemType itemType;
            switch (qtype)
            {
                case QueueType.BackPostIndex:
                    itemType = QueueItemType.BackPostIndex;
                    break;
                case QueueType.BackPostVerify:
                    itemType = QueueItemType.BackPostVerify;
                    break;
                case QueueType.DocPrep:
                    itemType = QueueItemType.DocPrep;
                    break;
                case QueueType.electronicRequest:
                    itemType = QueueItemType.electronicRequest;
                    break;
                case QueueType.BelmeTro:
                    itemType = QueueItemType.BelmeTro;
                    break;
                case QueueType.ImageQC:
                    itemType = QueueItemType.ImageQC;
                    break;
                case QueueType.Index:
                    itemType = QueueItemType.Index;
                    break;
                case QueueType.paperRequest:
                    itemType = QueueItemType.paperRequest;
                    break;
                case QueueType.Verify:
                    itemType = QueueItemType.Verify;
                    break;
                case QueueType.FTPSubscription:
                    itemType = QueueItemType.FTPSubscription;
                    break;
                case QueueType.ServiceRequest:
                    itemType = QueueItemType.ServiceRequest;
                    break;
                case QueueType.ServiceRequestPosted:
                    itemType = QueueItemType.ServiceRequestPosted;
                    break;
                case QueueType.IndexingMode1:
                    itemType = QueueItemType.IndexingMode1;
                    break;
                case QueueType.IndexingMode2:
                    itemType = QueueItemType.IndexingMode2;
                    break;
                case QueueType.IndexingMode3:
                    itemType = QueueItemType.IndexingMode3;
                    break;
                case QueueType.OldVerify:
                    itemType = QueueItemType.OldVerify;
                    break;
                default:
                    new MessageBoxService().Show("Unknown Queue Type:" + qtype.ToString(), "Unknown Queue Type", null);
                    return null;
            }
            // Calls the QueueItemType overload; the optional exclude item is passed through
            // unchanged.
            return GetRecentQueueItem(itemType, exclude);
        }

        /// <summary>
        /// A most-recent-first list shared by every queue type, capped at 11 entries by
        /// AddRecentQueueItem. Whichever method touches it first creates it.
        /// </summary>
        private static List<Queue> _recentQueueItems { get; set; }

        /// <summary>
        /// Records a queue item at the front of the recent list, with a display text chosen by its
        /// item type. Null items are ignored. An item whose Id is already listed is left where it
        /// is: it is not moved to the front or described again.
        /// </summary>
        public static void AddRecentQueueItem(Queue q)
        {
            if (_recentQueueItems == null) _recentQueueItems = new List<Queue>();
            if (q == null) return;
            var exists = _recentQueueItems.Any(t => t.Id == q.Id);
            if (!exists)
            {
                // Starts from the stored description. Index-mode and back-post types keep it.
                // Order-based types replace it with the order id and contact name. Document-based
                // types replace it with transaction and instrument numbers unless
                // HideClerkFileNumber is on.
                q.InMemoryQueueDescription = q.Description;
                switch (q.QueueItemType)
                {
                    case QueueItemType.BackPostIndex:
                    case QueueItemType.BackPostVerify:
                    case QueueItemType.IndexingMode1:
                    case QueueItemType.IndexingMode2:
                    case QueueItemType.IndexingMode3:
                        break;
                    case QueueItemType.DocPrep:
                    case QueueItemType.ImageQC:
                    case QueueItemType.BelmeTro:
                    case QueueItemType.electronicRequest:
                    case QueueItemType.paperRequest:
                    case QueueItemType.FTPSubscription:
                    case QueueItemType.ServiceRequest:
                    case QueueItemType.ServiceRequestPosted:
                        // For example, order 5012 with contact name "X" gives "5012  X". A missing
                        // order id prints 0, and a missing order leaves only the two spaces.
                        q.InMemoryQueueDescription = q.OrderId.GetValueOrDefault().ToString() + "  " + q?.Order?.ContactName;
                        break;
                    case QueueItemType.Index:
                    case QueueItemType.Verify:
                    case QueueItemType.Redaction:
                    case QueueItemType.OldVerify:
                        // When the setting hides clerk file numbers, the description stays as the
                        // stored description copied above.
                        if (!Instance().GetSettingValue.HideClerkFileNumber)
                            q.InMemoryQueueDescription = "Trans #" + (q?.Document?.OrderId).ToString() + "     Instr #" + q?.Document.ClerkFileNumber;
                        break;
                    default:
                        // An unknown type is still added to the list after the message, with the
                        // stored description.
                        new MessageBoxService().Show("Unknown Queue Type:" + q.QueueItemType.ToString(), "Unknown Queue Type", null);
                        break;
                }
                // Newest first. Removing at index 11 until the count is 11 keeps the first 11, so
                // the oldest entries drop off.
                _recentQueueItems.Insert(0, q);
                while (_recentQueueItems.Count > 11) _recentQueueItems.RemoveAt(11);
            }
        }

        /// <summary>
        /// Shows a modal single-select list of recent items of one queue item type. Returns the
        /// chosen Queue, or null when the dialog is dismissed or nothing is left to pick.
        /// </summary>
        public static Queue GetRecentQueueItem(QueueItemType qtype, Queue exclude = null)
        {
            var view = new SelectItemsView();
            var parms = new SelectItemParmas();
            // Lazily creates the shared list, because this may run before any item has been added.
            if (_recentQueueItems == null) _recentQueueItems = new List<Queue>();
            parms.view = view;
            // Filters on the numeric QueueType stored on each item, compared with the enum's
            // integer value. ToList builds a new list, so the removals below leave the shared
            // recent list intact.
            parms.Items = _recentQueueItems.Where(t => t != null && t.QueueType.GetValueOrDefault() == (int)qtype).ToList<Publisher>();
            // The excluded item is removed only when an entry with its Id is listed.
            if (exclude != null && parms.Items != null && parms.Items.Any(t => t.MyId() == exclude.Id))
            {
                parms.Items.Remove(exclude);
            }
            while (parms.Items.Count > 10) parms.Items.RemoveAt(10);
            parms.DisplayMember = "Recent Items";
            parms.SelectOne = true;
            ((ViewModelSelectItems)view.DataContext).Parms = parms;
            view.ShowDialog();
            // The as-cast yields null if the chosen item is not a Queue, so callers get null
            // either way.
            if (parms.Selected && parms.Items.Count > 0)
            {
                var selected = parms.SelectedItem as Queue;
                return selected;
            }
            return null;
        }
        #endregion

        #region Singleton
        /// <summary>
        /// The single shared instance, created by Instance() on first call.
        /// </summary>
        private static Main instance;

        /// <summary>
        /// Each search window is created on its first show and reused after that. It is owned by
        /// the main window and centred on it.
        /// </summary>
        private Views.Search.SearchMiscView _miscSearchView;
        public GSCCCALogSearchView _gSCCCALogSearchView;
        private TorrenSearchView _torrenSearchView;
        public static bool HomeTabSelected { get; set; }

        private static bool _orderTablSelected = false;
        public static bool OrderTabSelected 
        {
            get { return _orderTablSelected; }
            set 
            {
                if (value)
                {
                    _orderTablSelected = value;
                }
                else
                {
                    _orderTablSelected = value;
                }
            } 
        }
        public static bool SearchTabSelected { get; set; }
        public static bool AdminTabSelected { get; set; }
        public static bool FinanceTabSelected { get; set; }
        public static bool ReportsTabSelected { get; set; }
        public static bool PreferencesTabSelected { get; set; }
        public static bool ExportTabSelected { get; set; }
        public static bool LoadTestsTabSelected { get; set; }

        /// <summary>
        /// Every connection-related property reads through the global connection singleton on each
        /// access, so it reflects whichever connection is active at that moment.
        /// </summary>
        public LandmarkConnection ServiceAgentActiveConnection
        {
            get { return Landmark.ServiceAgents.GlobalConnectionSingleton.GetInstance().ActiveConnection; }
        }

        /// <summary>
        /// True when the active connection's business layer is named "distributedserviceslayer",
        /// compared trimmed and lowercase. Report loading and the post-failure recovery both pick
        /// their path from this.
        /// </summary>
        public bool WCFConnection()
        {
            return ServiceAgentActiveConnection.BusinessLayerConnection.NullSafeTrim().ToLower() == "distributedserviceslayer";
        }

        public string CurrentConnectionInfo
        {
            get { return "Connected To :  " + CurrentConnectionName + "   Connected As :  " + CurrentLoggedInUser; }
        }

        public string CurrentConnectionName
        {
            get { return ServiceAgentActiveConnection.FriendlyConnectionName; }
        }

        public string CurrentLoggedInUser
        {
            get { return ServiceAgentActiveConnection.UserName; }
        }

        public DocumentType DTPI
        {
            get
            {
                // Caches the document type whose code matches the default payment document code
                // setting, compared trimmed and case-insensitively. A miss stays null, so the
                // search runs again on the next read.
                if (_dtPI == null) _dtPI = DocumentTypes.FirstOrDefault(t => t.Code.NullSafeTrim().ToLower() == Instance().GetSettingValue.GetDefaultPaymentDocumentCode().NullSafeTrim().ToLower());
                return _dtPI;
            }
        }

        /// <summary>
        /// Resets the cached settings. The last line reads GetSettingValue straight away, so the
        /// settings are refetched here and the receipt number format is refreshed from them.
        /// </summary>
        public void ClearSettings()
        {
            _dtPI = null;
            _retriever = null;
            Receipt.ReceiptNumberDisplayFormat = Instance().GetSettingValue.ReceiptNumberDisplayFormatEnum;
        }

        /// <summary>
        /// Drops the document-type caches so each is refetched on its next read. Book, fee and
        /// lookup caches are not touched.
        /// </summary>
        public void ClearDocTypes()
        {
            _documentTypes = null;
            _documentTypesDictionary = null;
            _accessableDocumentTypes = null;
            _documentTypeFields = null;
            _documentTypeFees = null;
            _documentGroups = null;
        }

        public List<EmailType> EmailTypes
        {
            get
            {
                // Loaded once. No clear method in this class resets it.
                if (_emailTypes == null) _emailTypes = Main<EmailType>.GetAll();
                return _emailTypes;
            }
        }

        public Setting.Retriever GetSettingValue
        {
            get
            {
                if (_retriever == null)
                {
                    // The settings come from Main<Setting>.GetAll(). Clearing _retriever through
                    // ClearSettings, ClearCacheData or InitFeeCalculationClass makes the next read
                    // fetch them again.
                    var prefs = Main<Setting>.GetAll();
                    _retriever = new Setting.Retriever(prefs);
                }
                return _retriever;
            }
            set { _retriever = value; }
        }

        public UserPreference.Retriever GetUserPreferenceValue
        {
            get
            {
                if (_userPrefRetriever == null)
                {
                    // Holds the logged-in user's preferences. SaveUserPreference updates its Prefs
                    // list in place after saving, so reads stay current without a refetch.
                    _userPrefRetriever = new UserPreference.Retriever(Instance().RightService.GetLoggedInUserPreferences());
                }
                return _userPrefRetriever;
            }
        }

        public List<long> LastScanOrders
        {
            get
            {
                if (_lastScanOrders == null)
                {
                    // Index 0 is passed to GetLastScanOrders. The result is kept until the setter
                    // replaces it, and ClearCacheData does not reset it.
                    _lastScanOrders = GetUserPreferenceValue.GetLastScanOrders(0);
                }
                return _lastScanOrders;
            }
            set { _lastScanOrders = value; }
        }

        /// <summary>
        /// Protected, so callers outside derived types must go through Instance().
        /// </summary>
        protected Main()
        {
        }

        /// <summary>
        /// Creates the one instance on its first call and returns the same object after that.
        /// </summary>
        public static Main Instance()
        {
            if (instance == null)
            {
                instance = new Main();
            }
            return instance;
        }

        public void ShowMiscSearch()
        {
            if (_miscSearchView == null)
            {
                _miscSearchView = new SearchMiscView();
                // The owner is the main window returned by MainWindow.GetInstance(), so the search
                // window stays above it.
                _miscSearchView.Owner = MainWindow.GetInstance();
                _miscSearchView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            _miscSearchView.Show();
            // Restores a minimized window after Show, so the reused window comes back into view.
            if (_miscSearchView.WindowState == WindowState.Minimized) _miscSearchView.WindowState = WindowState.Normal;
        }

        /// <summary>
        /// Options are set before Show and the search runs after it, so each call reruns the search
        /// on the single reused window with the new cross-reference or package-error choice.
        /// </summary>
        public void ShowGSCCCALogSearch(string crossref = "",bool showPackageErrors = false)
        {
            if (_gSCCCALogSearchView == null)
            {
                _gSCCCALogSearchView = new GSCCCALogSearchView();
                _gSCCCALogSearchView.Owner = MainWindow.GetInstance();
                _gSCCCALogSearchView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            _gSCCCALogSearchView.ShowPackageErrors = showPackageErrors;
            _gSCCCALogSearchView.CrossRefnum = crossref;
            _gSCCCALogSearchView.Show();
            _gSCCCALogSearchView.ShowCrossRefOrPackageErrorsSearch();
            if (_gSCCCALogSearchView.WindowState == WindowState.Minimized) _gSCCCALogSearchView.WindowState = WindowState.Normal;
        }

        /// <summary>
        /// A non-empty legal text starts a legal search once the window is visible. An empty
        /// argument only shows or restores the window.
        /// </summary>
        public void ShowTorrenSearch(string legalSearch="")
        {
            if (_torrenSearchView == null)
            {
                _torrenSearchView = new TorrenSearchView();
                _torrenSearchView.Owner = MainWindow.GetInstance();
                _torrenSearchView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            _torrenSearchView.Show();
            if (_torrenSearchView.WindowState == WindowState.Minimized) _torrenSearchView.WindowState = WindowState.Normal;
            if(!legalSearch.IsEmpty()) _torrenSearchView.PerformLegalSearch(legalSearch);
        }

        /// <summary>
        /// Uses _torrenSearchView directly, so ShowTorrenSearch must have created it first. Loads
        /// the full record by id, fills parameters on every report query tagged "torren", and opens
        /// them in the reports workspace for preview.
        /// </summary>
        public void PrintTorren(long Id)
        {
            _torrenSearchView.Hide();
            var torren = OrderService.GetFullTorren(Id);
            var reportQueryList = new List<Query>();
            // Matches ProgramControl trimmed and lowercase, so "Torren " and "torren" both
            // qualify.
            reportQueryList = Main.Instance().QueryService.GetAllQueries().Where(x => x.ProgramControl.NullSafeTrim().ToLower() == "torren").ToList();
            foreach (var reportQuery in reportQueryList)
            {
                foreach (var queryParameter in reportQuery.QueryParameters)
                {
                    var parm = queryParameter.Parameter ?? "";
                    var parameterProperty = parm.NullSafeTrim().ToLower();
                    // Parameter names are traced before the switch. Names other than torrenid and
                    // certnumber keep their current values.
                    LogInfo("Report Param Name:" + parameterProperty);
                    switch (parameterProperty)
                    {
                        case "torrenid":
                            queryParameter.ParamValue = torren.Id.ToString();
                            break;

                        case "certnumber":
                            // A null certificate number becomes "0".
                            queryParameter.ParamValue = torren.CurrentCertificateNumber.GetValueOrDefault().ToString();
                            break;
                    }
                }
            }
            // Hands the filled query list to the reports view through the navigation controller by
            // view name and method name.
            NavigationController.NavigateToView(NavigationController.Workspace.Reports, "Landmark.Wpf.Client.Views.ReportsView", "SelectTheseReportsAndPresentInPreviewTab", reportQueryList);
        }

        private IInputElement _focusedElement;
        /// <summary>
        /// Only TextBox values are stored. Setting any other element, including null, is ignored,
        /// so the last focused TextBox is kept.
        /// </summary>
        public IInputElement FocusedElement { get { return _focusedElement; } set { if (value is TextBox) _focusedElement = value; } }

        //DocTypeLink changes
        public static void SetDocTypeDescriptionInDoclinks(IndexField docIndex)
        {
            // Applies the per-link update to every doc link, passing the field's verify mode.
            foreach (var doclink in docIndex.DocLinks)
                SetDocTypeDescriptionInDoclinks(doclink, docIndex.IsVerifyMode);
        }

        public static void SetDocTypeDescriptionInDoclinks(IndexDocLinkField doclink, bool verifymode = false)
        {
            // Verify mode only matters when some document-type field named doclinks has
            // BlindKeyVerify set. Otherwise links are treated as outside verify mode and always
            // get their display text rebuilt.
            if (!DocumentTypeFields.Any(t => (t.BlindKeyVerify == true) && t.FieldName.NullSafeTrimToLower() == "doclinks"))
            {
                verifymode = false;
            }

            // The referenced type text is refreshed even in verify mode; only the display text
            // below is held back.
            doclink.DocumentTypeReferenced = GetDocTypeText(doclink);
            // In verify mode the display text stays as it is until the link has a verifier. Parts
            // are joined with one space for comments and two otherwise, skipping blank parts. For
            // example, "Book 12 Page 4" and "DEED" give "Book 12 Page 4  DEED"; with no type
            // found, the result is just "Book 12 Page 4".
            if (verifymode == false || doclink.VerifiedByUserId != null)
                doclink.DisplayText = string.Join((doclink.IsComment ? " " : "  "), (new[] { doclink.DisplayTextLessDocType, doclink.DocumentTypeReferenced }).Where(x => !String.IsNullOrWhiteSpace(x)));
        }

        /// <summary>
        /// Returns the description of the referenced document's type. It returns an empty string
        /// wherever the reference, the document or the type cannot be resolved.
        /// </summary>
        public static string GetDocTypeText(IndexDocLinkField docRef)
        {
            if (docRef == null)
                return "";

            var refDocId = docRef.RefDocId.GetValueOrDefault();
            if (refDocId == 0)
            {
                // A comment link with no stored reference is parsed and validated through the
                // order service. Its resolved document id is used only when it is positive and no
                // receipt keypunch id came back.
                if (docRef.IsComment)
                {
                    var temp = docRef.GetParsedIndexDocLinkField();
                    temp = Instance().OrderService.ValidateDocLink(temp);
                    if (temp != null && string.IsNullOrEmpty(temp.ReceiptIdKeyPunch) && temp.RefDocId != null && temp.RefDocId > 0)
                        refDocId = temp.RefDocId.GetValueOrDefault();
                }
                if (refDocId == 0)
                    return "";
            }

            var doctypedesc = "";
            // The document is fetched by id on every call, while the type itself comes from the
            // cached dictionary.
            var doc = Main<Document>.GetById(refDocId);
            if (doc == null || doc.DocumentTypeId == 0)
                return "";

            // A type missing from the cache, or one with Id 0, yields an empty description.
            var doctyperef = GetDocumentTypeByID(doc.DocumentTypeId);
            if (doctyperef != null && doctyperef.Id > 0)
                doctypedesc = doctyperef.Description;
            return doctypedesc;
        }
        //DocTypeLink changes

        public void DaysNotClosedOutCheck()
        {
            // The setting works as a switch. An empty or unparsable value leaves dt at MinValue
            // and skips the check entirely. Any parsable date enables it, and the date's value is
            // not used further here.
            var str = Instance().GetSettingValue.UnreconciledCheckoutDateCheck;
            var dt = DateTime.MinValue;
            DateTime.TryParse(str, out dt);
            if (dt != DateTime.MinValue)
            {
                // Asks the order service for the accounting days still open for the logged-in
                // user.
                var dates = Instance().OrderService.GetDaysNotClosedOutCheck(Main.Instance().ServiceAgentActiveConnection.UserID);
                if (dates.Any())
                {
                    var message = new StringBuilder("You have not closed out for the following accounting days:");
                    foreach (var d in dates)
                    {
                        // Dates print in short date format. Entries without a closeout date show
                        // "invalid date".
                        message.Append(" " + (d.CloseoutDate.HasValue ? d.CloseoutDate.Value.ToString("d") : "invalid date"));
                    }
                    new MessageBoxService().Show(message.ToString(), "Accounting Days Not Closed Out", null);
                }
            }
        }

        public void InitDocumentFields()
        {
            // Stores column metadata for the Document and DocumentLegal tables on IndexField. The
            // two names go over as one string of quoted, comma-separated names.
            IndexField.ColumnInfo = Instance().OrderService.GetColumnInfo(@"'Document','DocumentLegal'");
        }
        #endregion

        #region Persistent Class member variables

        public Setting.Retriever _retriever = null;
        private UserPreference.Retriever _userPrefRetriever = null;
        private List<long> _lastScanOrders = null;
        private DocumentType _dtPI = null;
        private List<EmailType> _emailTypes;
        #endregion

        #region Localized class member variables
        #endregion

        #region Helper

        #region Chat
        /// <summary>
        /// Guards adds and removals on _chats. Reads outside the lock only decide whether to take
        /// it.
        /// </summary>
        private object _chatLock = new object();
        /// <summary>
        /// Keyed by the other user's id, with one backend per user.
        /// </summary>
        private Dictionary<long, IChatBackend> _chats = new Dictionary<long, IChatBackend>();

        public Dictionary<long, IChatBackend> Chats
        {
            get
            {
                return _chats;
            }
        }

        public void CreateChat(long userId)
        {
            // Check, lock, check again. The second test stops two callers that both passed the
            // first from adding the same key, which Dictionary.Add would reject with an exception.
            if (!Chats.ContainsKey(userId))
            {
                lock (_chatLock)
                {
                    if (!Chats.ContainsKey(userId))
                        Chats.Add(userId, new ChatBackend(ChatEvent, userId,
                                ServiceAgentActiveConnection.UserName, ServiceAgentActiveConnection.UserID));
                }
            }
        }

        public void SendMessage(long userId, string message)
        {
            // Creates the session on demand, so sending to a new user opens it.
            CreateChat(userId);
            lock (_chatLock)
            {
                Chats[userId].SendMessage(message);
            }
        }

        /// <summary>
        /// Callback given to each backend. Incoming chat data is published to subscribers of
        /// Events.ChatEvent through the Prism event aggregator.
        /// </summary>
        void ChatEvent(ChatData data)
        {
            ServiceContainer.Instance.GetService<IEventAggregator>().GetEvent<Events.ChatEvent>().Publish(data);

        }

        public void CloseChat(long userId)
        {
            if (Chats.ContainsKey(userId))
            {
                lock (_chatLock)
                {
                    if (Chats.ContainsKey(userId))
                    {
                        // The backend is stopped before it leaves the dictionary. An unknown id is
                        // a no-op.
                        Chats[userId].StopService();
                        Chats.Remove(userId);
                    }
                }
            }
        }
        #endregion

        #region Logging
        public void WriteToLandmarkLog(string message)
        {
            bool addtolog = false;
            // Only the logging type "all", compared ignoring case, enables this log. Any other
            // value, or none, writes nothing.
            var logtype = GetSettingValue.GetLoggingType();
            if (!string.IsNullOrEmpty(logtype))
            {
                if (string.Compare(logtype, "all", true) == 0)
                    addtolog = true;
            }

            if (addtolog)
            {
                try
                {
                    var memusage = OSVersionInfo.ProgramMemoryUsage();
                    // The message gets the process memory usage appended before it is sent to the
                    // server. Any failure is swallowed.
                    var logInfo = Domain.MainModule.Entities.LogInfo.CreateNew(message + " " + memusage, "");
                    Main<Domain.MainModule.Entities.LogInfo>.Add(logInfo);
                }
                catch
                {
                }
            }
        }
        #endregion

        #region WCF Service Info
        /// <summary>
        /// Plain storage that starts empty and is filled by whoever sets it.
        /// </summary>
        private string _wcfServiceVersion = "";
        public string WCFServiceVersion
        {
            get { return _wcfServiceVersion; }
            set { _wcfServiceVersion = value; }
        }
        #endregion

        public void LogOff()
        {
            try
            {
                var workstation = Main<WorkStation>.GetAll();
                // Picks this PC's record out of all workstation records. An Id of 0 means no saved
                // record matched, so nothing is written. Errors are swallowed.
                var currWorkStation = Domain.MainModule.Entities.WorkStation.GetCurrentUpdatedWorkStation(workstation);
                if (currWorkStation.Id == 0) return;
                currWorkStation.LastLogoff = DateTime.Now;
                currWorkStation.LoggedOn = false;
                currWorkStation = Main<WorkStation>.Change(currWorkStation);
            }
            catch (Exception)
            {
            }
        }

        public static bool DoesHavePermission(RightConstants permission)
        {
            // Both overloads check against the active connection's user id through the
            // string-and-id overload.
            return DoesHavePermission(permission.ToString(), Landmark.ServiceAgents.GlobalConnectionSingleton.GetInstance().ActiveConnection.UserID);
        }

        public static bool DoesHavePermission(string permission)
        {
            return DoesHavePermission(permission, Landmark.ServiceAgents.GlobalConnectionSingleton.GetInstance().ActiveConnection.UserID);
        }

        public long CurrentLoggedInUserID()
        {
            return Landmark.ServiceAgents.GlobalConnectionSingleton.GetInstance().ActiveConnection.UserID;
        }

        /// <summary>
        /// Logs on through the connection singleton. On success it updates this PC's workstation
        /// record with the user, version and logon times. It then applies two client-side gates
        /// that can turn a successful logon into a failure: a minimum client version and an
        /// operating-system check.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Business.LandmarkConnection Logon(Landmark.Domain.MainModule.Entities.Business.LandmarkConnection connection)
        {
            Main.LogInfo("Client Logon - Begin");

            // Status text for the login screen goes through connection.UpdateStatusMessage at each
            // stage.
            connection.UpdateStatusMessage("Checking Security...");

            LandmarkConnection connectionResult = Landmark.ServiceAgents.GlobalConnectionSingleton.GetInstance().Logon(connection, false);
            Main.LogInfo("Client Logon - Middle");
            if (connectionResult.LoginAttempResult)
            {
                connection.UpdateStatusMessage("Loading Workstation...");
                var wslist = Main<WorkStation>.GetAll();
                var currWorkStation = Domain.MainModule.Entities.WorkStation.GetCurrentUpdatedWorkStation(wslist);
                connection.UpdateStatusMessage("Finalizing...");
                currWorkStation.LandmarkLoginID = connectionResult.UserID;
                currWorkStation.LandmarkLoginUser = connectionResult.UserName;
                var loggedonuser = GetUserByID(connectionResult.UserID);
                if (loggedonuser != null)
                    currWorkStation.LandmarkLoginFullName = loggedonuser.FirstName + " " + loggedonuser.LastName;
                // The running assembly's four-part version is stored on the workstation and reused
                // for the minimum-version check below.
                currWorkStation.LandmarkVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                currWorkStation.LastLogon = DateTime.Now;
                currWorkStation.LoggedOn = true;
                // First logon and last logoff are seeded from this logon only when they are still
                // null, so a new record never carries empty timestamps.
                if (currWorkStation.FirstLogon == null) currWorkStation.FirstLogon = currWorkStation.LastLogon;
                if (currWorkStation.LastLogoff == null) currWorkStation.LastLogoff = currWorkStation.LastLogon;
                currWorkStation = Main<WorkStation>.Change(currWorkStation);

                Main.LogInfo("Logged On: " + currWorkStation.LandmarkLoginUser + " (" + currWorkStation.LandmarkLoginID.ToString() + ") PC=" + currWorkStation.WorkstationName);
                try
                {
                    var landmarkMinWinVersion = connectionResult.MinWinVersion.NullSafeTrim();
                    var minVersionParts = landmarkMinWinVersion.Split('.');
                    if (minVersionParts.Length == 4)
                    {
                        var clientVersionParts = currWorkStation.LandmarkVersion.NullSafeTrim().Split('.');
                        if (clientVersionParts.Length == 4)
                        {
                            int minVersionPart = 0;
                            int clientVersionPart = 0;
                            for (int i = 0; i < 4; i++)
                            {
                                minVersionPart = 0;
                                clientVersionPart = 0;
                                int.TryParse(minVersionParts[i], out minVersionPart);
                                int.TryParse(clientVersionParts[i], out clientVersionPart);
                                // A lower part does not stop the loop. A later higher part only
                                // ends the loop and does not clear a failure that was already set.
                                if (clientVersionPart < minVersionPart)
                                {
                                    connectionResult.LoginAttempResult = false;
                                    connectionResult.LoginFailureReason = "Minimum Required Version is " + landmarkMinWinVersion;
                                }
                                if (clientVersionPart > minVersionPart)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch { }

                // Windows XP workstations are refused unless the oscheck app setting equals
                // today's day of the month, for example "7" on the seventh. A missing setting
                // becomes "" and never matches.
                var xpAllowedDay = System.Configuration.ConfigurationManager.AppSettings["oscheck"] ?? "";
                if ((currWorkStation.OSVersion.NullSafeTrim().ToLower().IndexOf("windows xp") > -1) && (xpAllowedDay.NullSafeTrim() != DateTime.Now.Day.ToString()))
                {
                    connectionResult.LoginAttempResult = false;
                    connectionResult.LoginFailureReason = currWorkStation.OSVersion + " is not supported";
                }
            }
            Main.LogInfo("Client Logon - End");
            return connectionResult;
        }

        /// <summary>
        /// Sets the active connection.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public void SetActiveConnection(string connection)
        {
            Landmark.ServiceAgents.GlobalConnectionSingleton.GetInstance().SetActiveConnectionFromXML(connection);
        }

        /// <summary>
        /// Serializes the active connection to XML, the counterpart of SetActiveConnection, which
        /// reads XML.
        /// </summary>
        public string GetActiveConnection()
        {
            return Landmark.ServiceAgents.GlobalConnectionSingleton.GetInstance().ActiveConnection.ToXML();
        }

        public DataTable GetReportDataTableAsDT(Query reportQuery, Order order = null, bool forceRefresh = false)
        {
            if (Instance().WCFConnection())
            {
                // Over WCF the report data travels as bytes cached on the query. They are fetched
                // only when forced or not yet loaded, then converted to a DataTable on each call.
                if (forceRefresh || reportQuery.ReportData == null)
                    reportQuery.ReportData = Instance().QueryService.GetReportDataTable(reportQuery, null);
                return DataTableConverter.ConvertByteArrayToDataTable(reportQuery.ReportData);
            }
            else
            {
                // Outside WCF the service object is cast to the application-layer class, which
                // returns a DataTable directly.
                return ((LandmarkPresentationServicesViaApplicationLayer)Instance().QueryService).GetReportDataTableAsDT(reportQuery, null);
            }
        }
        #endregion

        #region Application Service Class Objects (These represent the connections into the application services)
        /// <summary>
        /// Each typed service property below returns this same proxy object, viewed through a
        /// different interface.
        /// </summary>
        public ILandmarkPresentationServices Service { get { return ProxyLocator.Service(); } }
        public IAbbreviationApplicationService AbbreviationService { get { return Service; } }
        public IAuditApplicationService AuditService { get { return Service; } }
        public IBookTypeManagementService BookTypeService { get { return Service; } }
        public IBackPostManagementService BackPostService { get { return Service; } }
        public IDocumentTypeManagementService DocTypeService { get { return Service; } }
        public IFeeManagementService FeeService { get { return Service; } }
        public IOrderService OrderService { get { return Service; } }
        public IQueryManagementservice QueryService { get { return Service; } }
        public IRoleManagementService RoleService { get { return Service; } }
        public ISearchService SearchService { get { return Service; } }
        public IExportService ExportService { get { return Service; } }
        public IRightsManagementService RightService { get { return Service; } }
        public IGlobalService GlobalService { get { return Service; } }
        public IWorkerService WorkerService { get { return Service; } }
        public IAlphaIndexService AlphaIndexService { get { return Service; } }

        public IAssessorService AssessorService { get { return Service; } }

        public IBelmeTroService BelmeTroService { get { return Service; } }
        #endregion

        public static BelmeTroProcess GetBelmeTroProcess()
        {
            // Uses a fresh document-type list from the service, not the cached DocumentTypes,
            // together with the current settings and all agents.
            return BelmeTroProcess.CreateNew(Instance().GetSettingValue, Instance().DocTypeService.GetDocumentTypes(), Instance().RightService.GetAllAgents());
        }

        public static string GetUserLocationPreference()
        {
            if (!_userLocationPreference.IsEmpty()) return _userLocationPreference;
            // Location is stored per computer under "<computer name>|Location". A cached non-empty
            // value returns before this lookup.
            var location = Instance().GetUserPreferenceValue.GetPreference(OSVersionInfo.ComputerName() + "|" + "Location");
            if (location.IsEmpty())
            {
                if (Instance().GetSettingValue.Locations().Count == 1)
                {
                    location = Instance().GetSettingValue.Locations()[0];
                    // With nothing saved and exactly one configured location, that location is
                    // saved and cached. With none or several, an empty result comes back and
                    // nothing is cached, so the next call asks again.
                    SaveUserLocationPreference(location);
                }
            }
            else _userLocationPreference = location;
            return location;
        }

        /// <summary>
        /// Finds the saved printer for this user and printer type, falling back to the Windows
        /// default printer when no preference exists, then confirms the printer can be reached.
        /// Returns "" when no user is logged in, the saved value is empty, or every lookup fails.
        /// </summary>
        public static string GetPrinterName(PrinterTypes type)
        {
            string printer = string.Empty;
            long logInID = Main.Instance().CurrentLoggedInUserID();
            // The computer name becomes part of the key only when the UseComputerNamePreferences
            // setting is on.
            string pcStr = Main.Instance().GetSettingValue.GetBoolPreference("UseComputerNamePreferences") ? OSVersionInfo.ComputerName() : string.Empty;
            string prefKey = string.Empty;

            if (logInID > 0)
            {
                // The key is user id, optional computer name and type. For example, user 42 with
                // computer-name preferences off and type Receipt gives "42||receipt" after
                // lowercasing.
                prefKey = string.Format("{0}|{1}|{2}", logInID, pcStr.NullSafeTrim(), type.ToString());
                printer = Main.Instance().GetUserPreferenceValue.GetPreference(prefKey.ToLower().Trim());
                // Only null means there is no preference. A saved empty string is returned as ""
                // below, which makes GetPrintersName prompt.
                if (printer == null)
                {
                    PrinterSettings settings = new PrinterSettings();
                    printer = settings.PrinterName; // use default windows printer
                }
            }
            // Also covers logInID <= 0, where printer keeps its initial empty value.
            if (printer.IsEmpty()) return "";
            LocalPrintServer printServer = null;
            PrintServer server = null;
            PrintQueue printQueue = null;
            LogInfo("GetPrinterName: " + type.ToString() + " printer=" + printer);
            try
            {
                // First probe is the local print server. Success skips every fallback.
                printServer = new LocalPrintServer();
                printQueue = printServer.GetPrintQueue(printer);
                LogInfo("GetPrinterName: " + type.ToString() + " printer=" + printer + " Local Found");
            }
            catch
            {
                try
                {
                    // The fallbacks run in order, each only if the previous ones found nothing:
                    // the installed printer names, then every queue on the local print server by
                    // full or short name, then the default PrintServer. Any exception among them
                    // returns "".
                    bool foundit = false;
                    #region " orig installed printers - time is telling us this is faster than using 'default' below:  foreach (var x in printServer.GetPrintQueues()) " "

                    if (foundit == false)
                    {
                        var installedPrinters = OSVersionInfo.InstalledPrinters();
                        foreach (var installedPrinter in installedPrinters)
                            if (installedPrinter == printer)
                            {
                                // A match on the installed printer names is enough; no queue
                                // object is opened for it.
                                foundit = true;
                                LogInfo("GetPrinterName: " + type.ToString() + " printer=" + printer + " Installed Printer Found");
                                foundit = true;
                            }
                    }
                    #endregion    
                    #region " Putting this in because Server might come really slow "
                    if (foundit == false)
                    {
                        // Compares both FullName and Name, so a printer saved as a network path or
                        // as a bare queue name can match.
                        foreach (var queue in printServer.GetPrintQueues())
                        {
                            if (queue.FullName == printer || queue.Name == printer)
                            {
                                foundit = true;
                                LogInfo("GetPrinterName: " + type.ToString() + " printer=" + printer + " PrintQueue Found");
                            }
                        }
                    }
                    #endregion
                    //This might take a long time
                    if (foundit == false)
                    {
                        // This last probe throws when the queue is unknown, which lands in the
                        // catch below.
                        server = new PrintServer();
                        printQueue = server.GetPrintQueue(printer);
                        LogInfo("GetPrinterName: " + type.ToString() + " printer=" + printer + " Server Found");
                        foundit = true;
                    }
                }
                catch (Exception ex)
                {
                    LogInfo("GetPrinterName: " + type.ToString() + " printer=" + printer + " Nothing Found: " + ex.Message);
                    return "";
                }
            }
            finally
            {
                // Queues and servers are disposed on every path, including the early return in the
                // catch.
                if (printQueue != null) printQueue.Dispose();
                printQueue = null;
                if (printServer != null) printServer.Dispose();
                printServer = null;
                if (server != null) server.Dispose();
                server = null;
            }
            return printer;
        }

        /// <summary>
        /// Per-process cache of this computer's location. It is filled by GetUserLocationPreference
        /// or SaveUserLocationPreference.
        /// </summary>
        public static string _userLocationPreference = "";
        public static void SaveUserLocationPreference(string value)
        {
            // Saves to the server and then updates the cache, so GetUserLocationPreference returns
            // the value without another fetch.
            Main.Instance().RightService.SaveUserPreference(OSVersionInfo.ComputerName() + "|" + "Location", value);
            _userLocationPreference = value;
        }

        /// <summary>
        /// Saves on the server, then mirrors the change into the cached preference list, matching
        /// on the exact key, so later reads see it without reloading.
        /// </summary>
        public static void SaveUserPreference(string key, string value)
        {
            Main.Instance().RightService.SaveUserPreference(key, value);
            var exists = Main.Instance().GetUserPreferenceValue.Prefs.FirstOrDefault(pref => pref.SettingKey == key);
            if (exists != null)
            {
                exists.SettingValue = value;
            }
            else
            {
                var pref = new UserPreference { SettingKey = key, SettingValue = value };
                Main.Instance().GetUserPreferenceValue.Prefs.Add(pref);
            }
        }

        /// <summary>
        /// Same as the two-argument overload, but also stores the category on the server and in the
        /// cached entry.
        /// </summary>
        public static void SaveUserPreference(string key, string value, string category)
        {
            Main.Instance().RightService.SaveUserPreference(key, value, category);
            var exists = Main.Instance().GetUserPreferenceValue.Prefs.FirstOrDefault(pref => pref.SettingKey == key);
            if (exists != null)
            {
                exists.SettingValue = value;
                exists.Category = category;
            }
            else
            {
                var pref = new UserPreference { SettingKey = key, SettingValue = value, Category = category };
                Main.Instance().GetUserPreferenceValue.Prefs.Add(pref);
            }
        }

        private static List<UserPreference> _userImagePreferences;
        public static List<UserPreference> UserImagePreferences
        {
            get
            {
                if (_userImagePreferences == null)
                {
                    // Loaded once through Main<UserPreference>.GetAll(). ClearCacheData does not
                    // reset it.
                    _userImagePreferences = Main<UserPreference>.GetAll();
                }
                return _userImagePreferences;
            }
        }

        public long LastOrderOpenedId { get; set; }

        public IReportViewer ReceiptReportViewer
        {
            get
            {
                // On first read the viewer is built with the order id parameter set to the literal
                // text "0 and 1=0".
                if (_viewer == null) SetReceiptReportViewer("0 and 1=0");
                return _viewer;
            }
        }

        private IReportViewer _viewer = null;
        /// <summary>
        /// Points the query whose ProgramControl is "receipt" at the given order. It sets the
        /// orderid parameter, and transactionid too when the query has one, to the same value.
        /// </summary>
        public void SetReceiptReportViewer(string orderid)
        {
            var reportQuery = Queries.Find(x => (x.ProgramControl ?? string.Empty).ToLower().Trim() == "receipt");
            // This changes the shared cached query in Queries, so later users of that query see
            // these values.
            reportQuery.QueryParameters.FirstOrDefault(x => x.Parameter.ToLower().Trim() == "orderid").ParamValue = orderid;
            if(reportQuery.QueryParameters.Any(t => t.Parameter.ToLower().Trim() == "transactionid")) 
                reportQuery.QueryParameters.FirstOrDefault(x => x.Parameter.ToLower().Trim() == "transactionid").ParamValue = orderid;
            ReportViewerGenerator gen = new ReportViewerGenerator();
            // Each call builds a new viewer. On a reported error it throws with the viewer's text,
            // and _viewer is already set to that viewer.
            _viewer = gen.GetReportView(reportQuery);
            if (!String.IsNullOrWhiteSpace(_viewer.Error))
                throw new Exception(_viewer.Error);
        }
        
        #region Trace Logging
        public static bool IsLoggingOn()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Logging.TraceLogging.IsLoggingOn();
        }

        public static void LogInfo(string info, Order order, Document doc, DocumentImage docimg)
        {
            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo(info, order, doc, docimg);
        }

        /// <summary>
        /// LogServiceInfoCall and LogServiceInfoReturn differ only in the word placed before the
        /// type.
        /// </summary>
        public static void LogServiceInfoCall(string type, object input)
        {
            LogServiceInfo(type, "Call", input);
        }

        public static void LogServiceInfoReturn(string type, object input)
        {
            LogServiceInfo(type, "Return", input);
        }

        /// <summary>
        /// Writes two trace lines: "Call - &lt;type&gt;" or "Return - &lt;type&gt;", then the input
        /// serialized to JSON with Json.NET.
        /// </summary>
        public static void LogServiceInfo(string type, string method, object input)
        {
            LogInfo(method + " - " + type);
            LogInfo(JsonConvert.SerializeObject(input));
        }

        public static void LogInfo(string info)
        {
            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo(info);
        }
        #endregion

        /// <summary>
        /// Writes the exception to the trace log, then saves it as XML under the local application
        /// data folder in Landmark\Local Exceptions UnSent. Once the server add succeeds, a copy
        /// goes to Local Exceptions Sent and the unsent file is deleted. A failed server add leaves
        /// the unsent file in place. Every file and server error is swallowed.
        /// </summary>
        public void LogException(Exception ex)
        {
            try
            {
                LogInfo("!!!!!!! Exception !!!!!!!!");
                LogInfo(ex.ToString());
                LogInfo("!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }
            catch { }
            // The log entity carries the logged-in user id and is built outside any try, before
            // anything is written.
            var log = Domain.MainModule.Entities.LogInfo.CreateNew(ex, Main.Instance().CurrentLoggedInUserID());
            var exceptionsFolder = "";
            exceptionsFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var exceptionsFolderLocal = exceptionsFolder + "\\Landmark\\Local Exceptions UnSent\\";
            var exceptionsFolderLocalSent = exceptionsFolder + "\\Landmark\\Local Exceptions Sent\\";
            var fileName = "";
            fileName = log.LogTime.Value.ToString("yyyyMMdd hhmmss") + " " + (new Random().Next() * 10000).ToString("0000") + ".xml";
            var serializer = LogInfoDTO.GetDTOFromDomainEntity(log);
            try
            {
                // The folder is created on demand, and the local write happens before the server
                // add.
                if (!Directory.Exists(exceptionsFolderLocal)) Directory.CreateDirectory(exceptionsFolderLocal);
                serializer.SaveToXML(exceptionsFolderLocal + fileName);
            }
            catch (Exception)
            {
            }

            //try write it to server
            //sometimes Main tries to write to the server but the server is not available
            //putting this after the File.WriteAllText so that we know for sure that an exception is at least written locally
            try
            {

                Main<Domain.MainModule.Entities.LogInfo>.Add(log);
                // The DTO is rebuilt after the add, so the Sent copy reflects the log entity as it
                // stands after Main<LogInfo>.Add.
                serializer = LogInfoDTO.GetDTOFromDomainEntity(log);

                try
                {
                    if (!Directory.Exists(exceptionsFolderLocalSent)) Directory.CreateDirectory(exceptionsFolderLocalSent);
                    serializer.SaveToXML(exceptionsFolderLocalSent + fileName);
                    // The unsent file is deleted only after its Sent copy was written. If that
                    // write fails, the unsent file stays.
                    File.Delete(exceptionsFolderLocal + fileName);
                }
                catch (Exception)
                {
                }


            }
            catch (Exception)
            {
            }
        }

        public static void ShowWhatsNew()
        {
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var file = path + "\\whatsnew.txt";
            // Opens whatsnew.txt from the executable's folder with the shell's default handler for
            // .txt files.
            System.Diagnostics.Process.Start(file);
        }

        public static void ShowBaseDashboardQuery()
        {
            // The redaction setting key is inserted with nameof, so the SQL reads the setting row
            // named after the Retriever property; renaming that property changes the key the
            // script looks for. The queue counts only cover open items, where CompleteDate is
            // null.
            var query = $@"

--This is a basic starter Dashboard Query
--You can copy and paste from the sections below into your existing dashboard query to update the counts

SELECT

[Recordings today:] = (
  SELECT Count(1)
  FROM Document d WITH (NOLOCK)
  WHERE IsNull(d.[Status], '') <> ''
   AND RecordDate >= DateAdd(dd, DateDiff(dd, 0, GetDate()), 0)
  )

,[Index queue:] = (
 Select  count(q.id)

FROM            [Queue] q (NOLOCK)
     INNER JOIN [Document] d (NOLOCK)    ON q.DocumentId = d.Id
left outer join DocumentType (nolock) dt on dt.Id= d.DocumentTypeId

WHERE      q.CompleteDate IS NULL
       and q.DocumentId is not null 
	   and q.DocumentId > 0
       AND d.RecordDate IS NOT NULL
       AND d.Security <> 5
       AND q.QueueType =1	  
	   and NOT (isnull(dt.AutoIndex,0) = 1 and isnull(d.IndexStatus,0)=1)
  )


   ,[Verify queue:] = (
   SELECT count(q.id)

FROM            [Queue] q (NOLOCK)
     INNER JOIN [Document] d (NOLOCK)    ON q.DocumentId = d.Id
left outer join DocumentType (nolock) dt on dt.Id= d.DocumentTypeId

WHERE      q.CompleteDate IS NULL
       and q.DocumentId is not null 
	   and q.DocumentId > 0
       AND d.RecordDate IS NOT NULL
       AND d.Security <> 5
       AND q.QueueType =2	  	   
       and (
	        not exists(select id from setting where settingkey='{nameof(Setting.Retriever.SuppressIncompleteRedactionsFromVerifyQueue)}')
			OR
	        (select lower(ltrim(rtrim(settingvalue))) from setting where settingkey='{nameof(Setting.Retriever.SuppressIncompleteRedactionsFromVerifyQueue)}')<>'true'
			OR
			(
			(select lower(ltrim(rtrim(settingvalue))) from setting where settingkey='{nameof(Setting.Retriever.SuppressIncompleteRedactionsFromVerifyQueue)}')='true'
			and NOT (isnull(dt.Redaction,0) = 1 and isnull(d.RedactStatus,0)<>2)
			)
           )
   )

   ,[belmeTroing queue:] = (
   SELECT count(q.id)
FROM                 [Queue] q (NOLOCK)
          INNER JOIN [Order] o (NOLOCK)   ON q.OrderId = o.Id
	 left outer join Suspense s (nolock)  on s.OrderId = o.Id

WHERE      q.CompleteDate IS NULL
       and q.OrderId is not null 
	   and q.OrderId > 0              
       AND q.QueueType = 7	
 	   and NOT exists(select id from Suspense s (nolock) where s.OrderId = o.Id and isnull(UnsuspendByUserId,0)=0)	  
   )

   ,[electronic request]=(
   SELECT count(q.id)
FROM            [Queue] q (NOLOCK)
     INNER JOIN [Order] o (NOLOCK)    ON q.OrderId = o.Id

WHERE      q.CompleteDate IS NULL
       and q.OrderId is not null 
	   and q.OrderId > 0              
       AND q.QueueType = 8	
   )

     ,[paper request]=(
   SELECT count(q.id)
FROM            [Queue] q (NOLOCK)
     INNER JOIN [Order] o (NOLOCK)    ON q.OrderId = o.Id

WHERE      q.CompleteDate IS NULL
       and q.OrderId is not null 
	   and q.OrderId > 0              
       AND q.QueueType = 9	
   )

   ,[backpost index]=(
   SELECT count(q.id)

FROM            [Queue] q (NOLOCK)
     INNER JOIN [Document] d (NOLOCK)    ON q.DocumentId = d.Id

WHERE      q.CompleteDate IS NULL
       and q.DocumentId is not null 
	   and q.DocumentId > 0       
       AND d.Security <> 5
       AND q.QueueType = 3
   )

     ,[backpost verify]=(
   SELECT count(q.id)

FROM            [Queue] q (NOLOCK)
     INNER JOIN [Document] d (NOLOCK)    ON q.DocumentId = d.Id

WHERE      q.CompleteDate IS NULL
       and q.DocumentId is not null 
	   and q.DocumentId > 0       
       AND d.Security <> 5
       AND q.QueueType = 4
   )

    ,[Suspense queue:] = (    
   SELECT Count(1)    
   FROM [Order] o (NOLOCK)    
    INNER JOIN Suspense s ON o.Id = s.OrderId    
    INNER JOIN [User] u ON s.SuspendByUserId = u.Id    
   WHERE firstname <> 'FENRIZA'     
    AND firstname IS NOT NULL    )  

 ,[Verified thru date:] = (    
   SELECT CONVERT(VARCHAR, CONVERT(DATETIME, SettingValue, 101), 101)  
   FROM Setting (NOLOCK)    
   WHERE SettingKey = 'VerifiedThruDate'    ) 
     
 ,[Verified thru CFN:] = (    
   SELECT SettingValue    
   FROM Setting (NOLOCK)    
   WHERE SettingKey = 'VerifiedThruCFN'    )   

 ,[belmeTro thru date:] = (    
   SELECT Convert(VARCHAR, max(RecordDate), 101)    
   FROM document    
    JOIN [order] ON [order].id = orderid     
    AND isnull(BelmeTroOrder, 0) = 1     
    AND isnull([order].[status], '') <> ''   
   WHERE 
   (      
      SELECT count(*)      
      FROM BelmeTro      
      WHERE BelmeTro.OrderId = Document.OrderId      
   ) > 0    
 )
";
            // Writes the script to a randomly named .txt in the temp folder and opens it. Nothing
            // is run against the database here.
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()) + ".txt";
            File.WriteAllText(file, query);
            System.Diagnostics.Process.Start(file);
        }

        public static void HandleExternalCreditCard(string url)
        {
            // Shows a modal browser window at the given address, owned by the main window.
            // PostandRetryAsNeeded hands this method to the order service as the external credit
            // card action.
            var browserWindow = new WebBrowserWindow();
            browserWindow.Owner = MainWindow.GetInstance();
            browserWindow.Browser.Address = url;
            browserWindow.ShowDialog();
        }

        /// <summary>
        /// Posts a receipt through the order service with retries. It returns the same params
        /// object with RetriesPerformed and PostExceptionMessage set; an empty message means
        /// success. Control loops through the Retry label. A failure that is not a credit-card
        /// message and still has retries left waits through TimeDelay and starts over, and so does
        /// a fee fix-up after a save.
        /// </summary>
        public static ReceiptPostParams PostandRetryAsNeeded(ReceiptPostParams entity, bool allowUserRetry=false)
        {
            // The outer counter counts whole post attempts. The inner one counts reload attempts
            // during bad-state recovery and is reset before each reload loop.
            int iNumRetrysPerformed = 0;
            int iParamNumRetrysPerformed = 0;

            // Set when the service returns a process message. It marks the failure as credit-card
            // related, so the catch returns at once instead of retrying. It is not reset at Retry.
            var possibleCCIssue = false;
            // Logged once before the first attempt, while the counter is still 0.
            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Calling SaveOrderReceipt  iNumRetrysPerformed = " + iNumRetrysPerformed.ToString() + " ********");
            Retry:
            Receipt beforeSaveReceipt = null;
            try
            {
                if (entity.GLOperation == ReceiptGLOperation.postReceiptGL)
                {
                    entity.ExternalCreditCardAction = HandleExternalCreditCard;
                    // For a GL post, this first save runs with the external card callback
                    // attached, so the service can open the card page through
                    // HandleExternalCreditCard. The callback is detached afterwards.
                    Main.Instance().OrderService.SaveOrderReceipt(entity);
                    entity.ExternalCreditCardAction = null;

                    // A non-empty process message is turned into an exception, so the catch below
                    // handles it as a credit-card failure.
                    if (!entity.Receipt.ProcessMessage.IsEmpty())
                    {
                        possibleCCIssue = true;
                        Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("CreditCardException: " + entity.Receipt.ProcessMessage );
                        throw new Exception(entity.Receipt.ProcessMessage);
                    }
                }

                // For any GL operation, the receipt as stored in the database is read back to
                // compare with the one held in memory.
                if (entity.GLOperation != ReceiptGLOperation.none)
                    beforeSaveReceipt = Main.Instance().OrderService.GetReceiptForOrder(entity.Order == null ? 0 : entity.Order.Id, true);

                // A difference in status (trimmed, ignoring case), cashier date or GL line count
                // means the stored receipt differs. Nothing is saved: DataReloaded is set, both
                // versions are traced as XML and the user is told. For example, status "open" in
                // memory against "Posted" in the database takes this path.
                if (beforeSaveReceipt != null &&
                    (beforeSaveReceipt.Status.NullSafeTrim().ToLower() != entity.Receipt.Status.NullSafeTrim().ToLower() ||
                    beforeSaveReceipt.CashierDate != entity.Receipt.CashierDate ||
                    beforeSaveReceipt.ReceiptGLs.Count != entity.Receipt.ReceiptGLs.Count))
                {
                    entity.DataReloaded = true;
                    var user = Main.GetUserByID(entity.Receipt.CashierByUserId.GetValueOrDefault());
                    var modifiedBy = "";
                    if (user != null) 
                        modifiedBy = user.UserName + " (" + user.FirstName + " " + user.LastName + ")";
                    modifiedBy += " \non " + (entity.Receipt.CashierDate ?? DateTime.Now).ToString("MM/dd/yyyy hh:mm:ss tt");
                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Receipt was modified by: " + modifiedBy + ", reloading Order");
                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Orig Receipt = " + ReceiptDTO.GetDTOFromDomainEntity(beforeSaveReceipt).ToXML());
                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Current DB Receipt = " + ReceiptDTO.GetDTOFromDomainEntity(entity.Receipt).ToXML());
                    _messageBoxService.Show("Receipt was modified by: " + modifiedBy + ", reloading Order", "Receipt Modified By Someone Else", null);
                }
                else
                {
                    // The actual save. Its returned params replace entity, so the checks below
                    // read the saved order.
                    entity = Instance().OrderService.SaveOrderReceipt(entity);

                    var forcereload = false;
                    // Fees that carry a legal cross-reference GUID but no legal id are linked to
                    // the first matching legal on their document. If any were linked, the whole
                    // flow runs again from Retry with the updated fees.
                    foreach (var doc in entity.Order.Documents)
                        foreach (var df in doc.DocumentFees)
                        {
                            //if p/y is not the same then try to reload
                            if ((df.DocLegalCrossRefLookup != Guid.Empty) && (df.DocumentLegalId.GetValueOrDefault() == 0))
                            {
                                var legal = doc.DocumentLegals.FirstOrDefault(t => df.MatchLegal(t));
                                if (legal != null)
                                {
                                    df.DocumentLegalId = legal.Id;
                                    forcereload = true;
                                }
                            }
                        }
                    if (forcereload)
                        goto Retry;
                    if (!entity.Receipt.ProcessMessage.IsEmpty())
                    {
                        possibleCCIssue = true;
                        Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("CreditCardException: " + entity.Receipt.ProcessMessage);
                        throw new Exception(entity.Receipt.ProcessMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Recovery runs only for GL operations that passed the first save before the
                // transaction, or over any WCF connection. The order is reloaded, then the
                // receipt, each retried up to TimeDelay.DefaultNumberofRetries times with no delay
                // between tries.
                if (entity.GLOperation != ReceiptGLOperation.none && (entity.PassedFirstSaveBeforeTransBegins || Main.Instance().WCFConnection()))
                {
                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Data In Bad State Exception=" + ex.ToString());
                    try
                    {
                        iParamNumRetrysPerformed = 0;
                        while(true)
                        { 
                            try
                            {
                                // Replaces the first order in the params with a fresh copy from
                                // the database.
                                entity.Orders[0] = Main.Instance().OrderService.GetOrder(entity.Order.Id, true);

                                entity.DataReloaded = true;
                                Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Data In Bad State - Reloaded Order");
                                break;
                            }
                            catch(Exception loadOrder)
                            {
                                // Reload failures retry immediately. Past the budget, the last
                                // error is rethrown wrapped, and the outer catch turns it into a
                                // BadStateError return.
                                if (iParamNumRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                                {
                                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Data In Bad State - Retry Load Order #" + iParamNumRetrysPerformed.ToString() + " Exception=" + loadOrder.ToString());
                                    iParamNumRetrysPerformed++;
                                }
                                else
                                {
                                    throw new Exception(loadOrder.Message, loadOrder);
                                }
                            }
                        }
                        iParamNumRetrysPerformed = 0;
                        while (true)
                        {
                            try
                            {
                                // Payment details held on the client are captured by payment id
                                // before the receipt is reloaded. They are then copied back onto
                                // the reloaded payments that have the same id.
                                var receiptPayments = new Dictionary<long, PaymentInformation>();
                                if (entity.Receipt != null && entity.Receipt.ReceiptPayments != null)
                                {
                                    foreach (var rp in entity.Receipt.ReceiptPayments)
                                    {
                                        receiptPayments.Add(rp.Id, new PaymentInformation { NSF = rp.NSF, ProcessNSFOrUnNSFCheck = rp.ProcessNSFOrUnNSFCheck, CreditInfo = rp.CreditInfo?.Clone(), ReferenceNumber = rp.ReferenceNumber, AuthorizationCode = rp.AuthorizationCode });
                                    }
                                }

                                // The reloaded receipt replaces entity.Receipt, including its
                                // payment list.
                                entity.Receipt = Instance().OrderService.GetReceiptForOrder(entity.Order == null ? 0 : entity.Order.Id, true);

                                // FastMember copies each property declared on PaymentInformation
                                // by name onto ReceiptPayment. Every PaymentInformation property
                                // therefore needs a same-named, assignable property on
                                // ReceiptPayment. Payments that are new in the reloaded receipt
                                // keep their database values.
                                var paymentInfoAccessor = TypeAccessor.Create(typeof(Landmark.Wpf.Client.Models.Payments.PaymentInformation));
                                var receiptPaymentAccessor = TypeAccessor.Create(typeof(Landmark.Domain.MainModule.Entities.ReceiptPayment));

                                var paymentInfoProperties = typeof(Landmark.Wpf.Client.Models.Payments.PaymentInformation).GetProperties();

                                foreach (var rp in entity.Receipt.ReceiptPayments)
                                {
                                    if (receiptPayments.ContainsKey(rp.Id))
                                    {
                                        var paymentInfo = receiptPayments[rp.Id];
                                        foreach (var paymentProperty in paymentInfoProperties)
                                            receiptPaymentAccessor[rp, paymentProperty.Name] = paymentInfoAccessor[paymentInfo, paymentProperty.Name];
                                    }
                                }

                                entity.DataReloaded = true;
                                Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Data In Bad State - Reloaded Everything");
                                break;
                            }
                            catch (Exception loadReceipts)
                            {
                                if (iParamNumRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                                {
                                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Data In Bad State - Retry Load Receipt #" + iParamNumRetrysPerformed.ToString() + " Exception=" + loadReceipts.ToString());
                                    iParamNumRetrysPerformed++;
                                }
                                else
                                {
                                    throw new Exception(loadReceipts.Message, loadReceipts);
                                }
                            }
                        }
                    }
                    catch (Exception ex2)
                    {
                        Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Failure Due To Failure To Reload Order  Exception=" + ex2.ToString());
                        // A reload failure ends the post with BadStateError set. No further
                        // posting is tried.
                        entity.RetriesPerformed = iNumRetrysPerformed;
                        entity.PostExceptionMessage = "Failure To Reload Exception=" + ex2.ToString();
                        entity.BadStateError = true;
                        return entity;
                    }
                }
                if (possibleCCIssue)
                {
                    // A credit-card process message ends here, with the message on the receipt,
                    // whether or not the reload above ran.
                    entity.Receipt.ProcessMessage = ex.Message;
                    return entity;
                }
                // Within the retry budget, the attempt is counted, TimeDelay.ProcessTimeDelay
                // waits using the attempt number, and control falls through to goto Retry.
                if (iNumRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                {
                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("PerformLoadTest - Retry iNumRetrysPerformed=" + iNumRetrysPerformed.ToString() + " Exception=" + ex.ToString());
                    iNumRetrysPerformed++;
                    TimeDelay.ProcessTimeDelay(iNumRetrysPerformed);
                }
                else
                {
                    // Past the budget, a user retry is offered only when allowed and the exception
                    // text mentions a deadlock or a timeout. Answering Yes resets the counter for
                    // a full new round of retries.
                    if (allowUserRetry && 
                        (ex.ToString().ToLower().IndexOf("deadlock") > -1 ||
                         ex.ToString().ToLower().IndexOf("timeout expired") > -1 ||
                        ex.ToString().ToLower().IndexOf("transaction timeout") > -1) &&
                        new MessageBoxService().Show("The Transaction could not finish saving to the database, would you like to try to saving again?", "Retry Saving", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.Yes)
                    {
                        iNumRetrysPerformed = 0;
                        goto Retry;
                    }
                    else
                    {
                        // Otherwise the failure is returned in PostExceptionMessage, with the
                        // attempt count in RetriesPerformed.
                        Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Test Skipped Due To Exceed Retrys  Exception=" + ex.ToString());
                        entity.RetriesPerformed = iNumRetrysPerformed;
                        entity.PostExceptionMessage = "Exceed Retrys Exception=" + ex.ToString();
                        return entity;
                    }
                }
                goto Retry;
            }
            // Reached only when the try block finishes without an exception.
            entity.RetriesPerformed = iNumRetrysPerformed;
            entity.PostExceptionMessage = "";
            return entity;
        }


        public static void PrintDoumentDetails(Document doc)
        {
            // Prints the document's field listing as plain text on the Index printer, prompting
            // for a printer when none is saved. A null document prints nothing.
            if (doc == null) return;
            string documentData = GetDocumentData(doc);
            string printer = GetPrintersName(PrinterTypes.Index);
            // The PrintItem is disposed once printing returns.
            using (PrintItem printItem = new PrintItem(new List<string>(), printer))
            {
                printItem.SetParameters(CreatePrintSettings(documentData));
                printItem.PrintToPrinter();
            }
        }


        public static string GetPrintersName(PrinterTypes type = PrinterTypes.Receipt)
        {
            // Returns the saved printer if it can be reached, or asks the user. The dialog saves
            // its choice, so the next call finds it. A cancelled dialog returns "".
            string printer = GetPrinterName(type);
            if (printer == null || printer.Trim().Length == 0)
            {
                printer = ShowPrinterSelectDialog(type);
            }
            return printer;
        }

        public static string ShowPrinterSelectDialog(PrinterTypes type)
        {
            string answer = string.Empty;

            // The dialog view comes from the service locator under the select-printer key, so its
            // type is decided by whatever is registered there.
            var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.SelectPrinterDialog);

            var viewModel = new ViewModelSelectPrinter(type);
            // The view model's RequestClose sets a true dialog result. Only then does the callback
            // below take p.Result.
            viewModel.RequestClose += () => { view.DialogResult = true; view.Close(); };

            var modalDialog = new ModalDialogService();
            modalDialog.ShowDialog(view, viewModel, (p) =>
            {
                if (view.DialogResult.HasValue && view.DialogResult.Value)
                {
                    answer = p.Result;
                }
            });
            // A non-empty answer is saved as this type's printer.
            if (answer.Length > 0)
                SavePrinterName(type, answer);
            return answer;
        }

        /// <summary>
        /// Saves the printer of a printer type in the "Printer" group under the key GetPrinterName reads.
        /// </summary>
        public static void SavePrinterName(PrinterTypes type, string printer)
        {
            // Builds the key from the same three parts GetPrinterName uses: user id, optional
            // computer name and printer type.
            var key = string.Format("{0}|{1}|{2}", Main.Instance().CurrentLoggedInUserID(), Main.Instance().GetSettingValue.GetBoolPreference("UseComputerNamePreferences") ? OSVersionInfo.ComputerName() : string.Empty, type.ToString());
            Main.SaveUserPreference(key, printer, "Printer");
        }

        /// <summary>
        /// Every value is stored as a string, including numbers and booleans, in a list sorted by
        /// key. The text is drawn from the top-left corner in 10-point Consolas, a fixed-width
        /// font, which keeps GetDocumentData's padded columns aligned.
        /// </summary>
        public static SortedList<string, string> CreatePrintSettings(string Text)
        {
            System.Collections.Generic.SortedList<string, string> printSettings = new System.Collections.Generic.SortedList<string, string>();
            printSettings.Add("Text", Text);
            printSettings.Add("XLoc", 0.ToString());
            printSettings.Add("YLoc", 0.ToString());
            printSettings.Add("FontSize", 10.ToString());
            printSettings.Add("FontName", "Consolas");
            printSettings.Add("TextColor", "Black");
            printSettings.Add("AddWhiteSpace", true.ToString());
            printSettings.Add("PreserveOriginalImageDimensions", true.ToString());
            printSettings.Add("PageSideToApplyAnnotation", "TOP");
            printSettings.Add("AnnotationTextDirection", "LEFT_TO_RIGHT");

            return printSettings;
        }

        /// <summary>
        /// Builds a two-column text listing: a label padded to 50 characters, then a value padded
        /// to 100. A "SEP" key adds an empty line.
        /// </summary>
        public static string GetDocumentData(Document doc)
        {
            var sb = new StringBuilder();
            var valueLineFormat = "{0, -50} {1, -100}" + Environment.NewLine;
            var lastValueLineFormat = valueLineFormat + Environment.NewLine;

            sb.AppendLine("Document Information:" + Environment.NewLine);

            // The document type is filled from the cache when it is missing or has no fields, so
            // GetData has field definitions to work with.
            if (doc.DocumentTypeId > 0 && (doc.DocumentType == null || doc.DocumentType.DocumentTypeFields.Count == 0))
                doc.DocumentType = GetDocumentTypeByID(doc.DocumentTypeId);
            foreach (var dl in doc.DocumentLegals)
            {
                // Each legal's template type is filled from the cache when it is missing or does
                // not match TemplateId.
                if (dl.TemplateId.GetValueOrDefault() > 0 && (dl.TemplateDocType == null || dl.TemplateDocType.Id != dl.TemplateId.GetValueOrDefault()))
                {
                    dl.TemplateDocType = GetDocumentTypeByID(dl.TemplateId.GetValueOrDefault());
                }
            }
            var documentData = doc.GetData(false, null, true, ",", "", -1, true, false, false, false, null, null, null, false);
            foreach (var kvp in documentData)
            {
                if (kvp.Key == "SEP")
                {
                    sb.AppendLine();
                }
                else
                {
                    var lbl = kvp.Key;
                    for (int i = 0; i < kvp.Value.Count; i++)
                    {
                        // A multi-value field prints its label only on the first line, and its
                        // last value, or its only value, gets an extra empty line. For example,
                        // "Grantor" with values A and B prints "Grantor" padded to 50, a space and
                        // A, then a blank label line with B, then an empty line.
                        sb.AppendFormat(((kvp.Value.Count > 1) && (i < kvp.Value.Count - 1)) ? valueLineFormat : lastValueLineFormat, lbl, kvp.Value[i]);
                        lbl = " ";
                    }
                }
            }

            return sb.ToString();
        }

        public static string SpaceText(string text)
        {
            // Pads to 20 characters. Longer text is returned unchanged, which pushes the following
            // column right.
            return text.PadRight(20, ' ');
        }

        /// <summary>
        /// Lays out lines split on \n under a 20-wide header column, ending each line with "||" and
        /// the whole with " ||". For example, header "Name" and "a\nb" give "Name" plus 16 spaces,
        /// "a||", 20 spaces, "b||", then " ||". A \r before a \n stays at the end of its line.
        /// </summary>
        public static string SpaceMultiLines(string header, string lines)
        {
            string[] arLines;
            string text = "";
            arLines = lines.Split('\n');
            int lineno = 0;
            if (arLines == null || arLines.Count() == 0) return SpaceText(header);
            foreach (var line in arLines)
            {
                if (lineno == 0)
                    text += SpaceText(header) + line + "||";
                else
                    text += SpaceText(" ") + line + "||";
                lineno++;
            }
            return text + " ||";
        }

        public static void SendEMail(string toEMailAddress, string toName, string subject, string body)
        {
            var prefs = Instance().GetSettingValue.Prefs;
            var retriever = new Setting.Retriever(prefs);
            // Builds a fresh retriever over the cached settings list to read the SMTP settings,
            // then sends through EmailClient.
            var settings = retriever.GetSMTPSettings();
            EmailClient.SendEmail(toEMailAddress, toName, subject, body, settings, false, null, "");

        }

        /// <summary>
        /// Nulls the reference-data caches so each reloads lazily on its next read, and asks the
        /// order, rights and search services to clear theirs. Several caches are left as they are,
        /// among them queries, rates, jurisdictions, the lookup retriever, document groups, email
        /// types, project accounts, agent contacts, receipts and the payment document type.
        /// </summary>
        public void ClearCacheData()
        {
            _retriever = null;
            _userPrefRetriever = null;

            _abbreviations = null;
            _endorsements = null;

            _documentTypes = null;
            _documentTypesDictionary = null;

            _books = null;
            _booksDictionary = null;
            _documentTypeFields = null;
            _documentTypeFees = null;
            _lookupLists = null;
            _paymentTypes = null;
            _PaymentTypesDictionary = null;
            _suspenseCodes = null;
            _users = null;
            _usersDictionary = null;
            _sourceCodes = null;

            _fees = null;
            _agents = null;
            _agentsDictionary = null;
            _rights = null;
            _roles = null;

            _streets = null;
            _accessableBooks = null;
            _accessableDocumentTypes = null;

            // The three service calls go through the same proxy, so they reach whichever
            // connection is active.
            OrderService.ClearOrderCache();
            RightService.ClearRightsCache();
            SearchService.ClearSearchCache();
        }

        /// <summary>
        /// Eagerly loads, in one pass, the same caches that ClearCacheData empties. Duplicate ids
        /// in any list make Dictionary.Add throw and stop the load partway. The accessible-book and
        /// accessible-type lists are not built here; they fill on their next read.
        /// </summary>
        public void CacheData()
        {
            var prefs = Main<Setting>.GetAll();
            _retriever = new Landmark.Domain.MainModule.Entities.Setting.Retriever(prefs);
            _userPrefRetriever = new UserPreference.Retriever(Instance().RightService.GetLoggedInUserPreferences());
            _lastScanOrders = GetUserPreferenceValue.GetLastScanOrders(0);

            _abbreviations = Main<Abbreviation>.GetAll();
            _endorsements = Main<Endorsement>.GetAll();

            _documentTypes = Instance().DocTypeService.GetDocumentTypes();
            _documentTypesDictionary = new Dictionary<long, DocumentType>();
            // The dictionary is built from the DocumentTypes property, which now returns the list
            // just loaded.
            foreach (var dt in DocumentTypes) _documentTypesDictionary.Add(dt.Id, dt);

            _books = Main<Book>.GetAll();
            _booksDictionary = new Dictionary<long, Book>();
            foreach (var cc in Books) _booksDictionary.Add(cc.Id, cc);
            _documentTypeFields = Main<DocumentTypeField>.GetAll();
            _documentTypeFees = Main<DocumentTypeFee>.GetAll();
            _lookupLists = Main<LookupList>.GetAll();
            _paymentTypes = Main<PaymentType>.GetAll();
            _PaymentTypesDictionary = new Dictionary<long, PaymentType>();
            foreach (var cc in PaymentTypes) _PaymentTypesDictionary.Add(cc.Id, cc);
            _suspenseCodes = Main<SuspenseCode>.GetAll();
            _users = Instance().RightService.GetAllUsers();
            _usersDictionary = new Dictionary<long, User>();
            foreach (var cc in Users) _usersDictionary.Add(cc.Id, cc);
            _sourceCodes = Main<SourceCode>.GetAll();

            _fees = Instance().FeeService.GetAllFees();
            _agents = Main<Agent>.GetAll();
            _agentsDictionary = new Dictionary<long, Agent>();
            foreach (var agent in Agents) _agentsDictionary.Add(agent.Id, agent);
            _rights = Main<Right>.GetAll();
            _roles = Instance().RoleService.GetAllRoles();

            _streets = Main<Street>.GetAll();
        }


        /// <summary>
        /// Each static list below follows one pattern: null means not loaded, the first read
        /// fetches, and setting the field back to null forces a refetch.
        /// </summary>
        private static List<Street> _streets = null;
        public static List<Street> Streets
        {
            get
            {
                if (_streets == null) _streets = Main<Street>.GetAll();
                return _streets;
            }
        }

        private static List<Jurisdiction> _jurisdictions = null;
        public static List<Jurisdiction> Jurisdictions
        {
            get
            {
                if (_jurisdictions == null) _jurisdictions = Main<Jurisdiction>.GetAll();
                return _jurisdictions;
            }
        }

        private static List<JurisdictionRate> _jurisdictionRates = null;
        public static List<JurisdictionRate> JurisdictionRates
        {
            get
            {
                if (_jurisdictionRates == null) _jurisdictionRates = Main<JurisdictionRate>.GetAll();
                return _jurisdictionRates;
            }
        }

        private static List<Abbreviation> _abbreviations = null;
        public static List<Abbreviation> Abbreviations
        {
            get
            {
                if (_abbreviations == null) _abbreviations = Main<Abbreviation>.GetAll();
                return _abbreviations;
            }
        }

        private static List<Endorsement> _endorsements = null;
        public static List<Endorsement> Endorsements
        {
            get
            {
                if (_endorsements == null) _endorsements = Main<Endorsement>.GetAll();
                return _endorsements;
            }
        }


        private static List<DocumentType> _accessableDocumentTypes = null;
        public static bool IsDocTypeAccessable(DocumentType dt)
        {
            // Types with no book, or whose book is missing from Books, count as accessible.
            if (dt == null || dt.BookId.GetValueOrDefault() == 0) return true;
            var book = Books.FirstOrDefault(t => t.Id == dt.BookId.GetValueOrDefault());
            if (book != null)
            {
                if (book.HideBook.GetValueOrDefault())
                {
                    // A type in a hidden book needs the right "AccessBook_" plus the book code.
                    // For example, book code "OR" needs "AccessBook_OR".
                    if (!DoesHavePermission("AccessBook_" + book.Code))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Computed once from DocumentTypes and the user's rights at that moment. The result is
        /// kept until ClearDocTypes or ClearCacheData resets it, even if rights change.
        /// </summary>
        public static List<DocumentType> AccessableDocumentTypes
        {
            get
            {
                if (_accessableDocumentTypes == null)
                {
                    _accessableDocumentTypes = new List<DocumentType>();
                    foreach (var dt in DocumentTypes)
                    {
                        if (IsDocTypeAccessable(dt))
                        {
                            _accessableDocumentTypes.Add(dt);
                        }
                    }
                }
                return _accessableDocumentTypes;
            }
        }

        private static List<DocumentType> _documentTypes = null;
        public static List<DocumentType> DocumentTypes
        {
            get
            {
                // Fetched through the document-type service rather than Main<T>.GetAll.
                if (_documentTypes == null) _documentTypes = Instance().DocTypeService.GetDocumentTypes();
                return _documentTypes;
            }
        }

        static List<DocumentGroup> _documentGroups = null;
        public static List<DocumentGroup> DocumentGroups
        {
            get
            {
                // Sorted by description once, on load.
                if (_documentGroups == null) _documentGroups = Main<DocumentGroup>.GetAll().OrderBy(t => t.Description).ToList();
                return _documentGroups;
            }
        }

        private static Dictionary<long, DocumentType> _documentTypesDictionary = null;
        public static Dictionary<long, DocumentType> DocumentTypesDictionary
        {
            get
            {
                if (_documentTypesDictionary == null)
                {
                    _documentTypesDictionary = new Dictionary<long, DocumentType>();
                    // Keyed by Id. ClearDocTypes and ClearCacheData reset the list and the
                    // dictionary together.
                    foreach (var dt in DocumentTypes) _documentTypesDictionary.Add(dt.Id, dt);
                }
                return _documentTypesDictionary;
            }
        }

        public static DocumentType GetDocumentTypeByID(long id)
        {
            // Unknown ids return null instead of throwing.
            if (DocumentTypesDictionary.ContainsKey(id))
                return DocumentTypesDictionary[id];
            return null;
        }

        private static List<Book> _accessableBooks = null;
        public static List<Book> AccessableBooks
        {
            get
            {
                if (_accessableBooks == null)
                {
                    _accessableBooks = new List<Book>();
                    foreach (var book in Books)
                    {
                        // Same rule as IsDocTypeAccessable: a hidden book is skipped unless the
                        // user has its AccessBook_ right.
                        if (book.HideBook.GetValueOrDefault())
                        {
                            if (!DoesHavePermission("AccessBook_" + book.Code))
                            {
                                continue;
                            }
                        }
                        _accessableBooks.Add(book);
                    }
                }
                return _accessableBooks;
            }
        }

        private static List<Book> _books = null;
        public static List<Book> Books
        {
            get
            {
                // BooksDictionary and AccessableBooks both build on this list.
                if (_books == null) _books = Main<Book>.GetAll();
                return _books;
            }
        }

        private static Dictionary<long, Book> _booksDictionary = null;
        public static Dictionary<long, Book> BooksDictionary
        {
            get
            {
                if (_booksDictionary == null)
                {
                    _booksDictionary = new Dictionary<long, Book>();
                    foreach (var book in Books) _booksDictionary.Add(book.Id, book);
                }
                return _booksDictionary;
            }
        }

        public static Book GetBookByID(long id)
        {
            if (BooksDictionary.ContainsKey(id))
                return BooksDictionary[id];
            return null;
        }

        private static List<DocumentTypeField> _documentTypeFields = null;
        public static List<DocumentTypeField> DocumentTypeFields
        {
            get
            {
                if (_documentTypeFields == null) _documentTypeFields = Main<DocumentTypeField>.GetAll();
                return _documentTypeFields;
            }
        }

        public static bool ContainsDirectOrReverseNames(long docTypeID)
        {
            var dt = Main.GetDocumentTypeByID(docTypeID);
            var foundit = false;
            if (dt != null && dt.DocumentTypeFields != null)
                foundit = dt.DocumentTypeFields.Any(t => t.FieldName.NullSafeTrimToLower().Contains("directname") || t.FieldName.NullSafeTrimToLower().Contains("reversename"));
            return foundit;
        }

        private static List<DocumentTypeFee> _documentTypeFees = null;
        public static List<DocumentTypeFee> DocumentTypeFees
        {
            get
            {
                if (_documentTypeFees == null) _documentTypeFees = Main<DocumentTypeFee>.GetAll();
                return _documentTypeFees;
            }
        }

        static LookupListRetriever _lookupRetriever = null;
        public static LookupListRetriever LookupRetriever
        {
            get
            {
                // Wraps the LookupLists content at the time of first read. ClearLookups resets
                // both, while ClearCacheData resets only the list, so this retriever keeps the
                // older data.
                if (_lookupRetriever == null) _lookupRetriever = new LookupListRetriever(LookupLists);
                return _lookupRetriever;
            }
        }

        private static List<LookupList> _lookupLists = null;
        public static List<LookupList> LookupLists
        {
            get
            {
                if (_lookupLists == null) _lookupLists = Main<LookupList>.GetAll();
                return _lookupLists;
            }
        }

        public static void ClearLookups()
        {
            _lookupRetriever = null;
            _lookupLists = null;
        }

        private static List<PaymentType> _paymentTypes = null;
        public static List<PaymentType> PaymentTypes
        {
            get
            {
                if (_paymentTypes == null) _paymentTypes = Main<PaymentType>.GetAll();
                return _paymentTypes;
            }
        }

        private static List<ProjectAccount> _projectAccounts = null;
        public static List<ProjectAccount> ProjectAccounts
        {
            get
            {
                if (_projectAccounts == null) _projectAccounts = Main<ProjectAccount>.GetAll();
                return _projectAccounts;
            }
        }

        private static List<Rate> _rates = null;
        public static List<Rate> Rates
        {
            get
            {
                if (_rates == null) _rates = Main<Rate>.GetAll();
                return _rates;
            }
        }

        private static Dictionary<long, PaymentType> _PaymentTypesDictionary = null;
        public static Dictionary<long, PaymentType> PaymentTypesDictionary
        {
            get
            {
                if (_PaymentTypesDictionary == null)
                {
                    _PaymentTypesDictionary = new Dictionary<long, PaymentType>();
                    // Keyed by payment type Id; GetPaymentTypeByID returns null for ids not
                    // present.
                    foreach (var cc in PaymentTypes) _PaymentTypesDictionary.Add(cc.Id, cc);
                }
                return _PaymentTypesDictionary;
            }
        }

        public static PaymentType GetPaymentTypeByID(long id)
        {
            if (PaymentTypesDictionary.ContainsKey(id))
                return PaymentTypesDictionary[id];
            return null;
        }

        private static List<SuspenseCode> _suspenseCodes = null;
        public static List<SuspenseCode> SuspenseCodes
        {
            get
            {
                if (_suspenseCodes == null) _suspenseCodes = Main<SuspenseCode>.GetAll();
                return _suspenseCodes;
            }
        }

        private static List<User> _users = null;
        public static List<User> Users
        {
            get
            {
                if (_users == null) _users = Instance().RightService.GetAllUsers();
                return _users;
            }
        }

        private static Dictionary<long, User> _usersDictionary = null;
        public static Dictionary<long, User> UsersDictionary
        {
            get
            {
                if (_usersDictionary == null)
                {
                    _usersDictionary = new Dictionary<long, User>();
                    foreach (var cc in Users) _usersDictionary.Add(cc.Id, cc);
                }
                return _usersDictionary;
            }
        }

        public static User GetUserByID(long id)
        {
            if (UsersDictionary.ContainsKey(id))
                return UsersDictionary[id];
            return null;
        }


        private static List<SourceCode> _sourceCodes = null;
        public static List<SourceCode> SourceCodes
        {
            get
            {
                if (_sourceCodes == null) _sourceCodes = Main<SourceCode>.GetAll();
                return _sourceCodes;
            }
        }

        private static List<Fee> _fees = null;
        public static List<Fee> Fees
        {
            get
            {
                if (_fees == null) _fees = Instance().FeeService.GetAllFees();
                return _fees;
            }
        }

        #region " Agents "

        /// <summary>
        /// Filters agents by the user's location when FilterAgentsByLocation is on, comparing
        /// trimmed and case-insensitively. It reads through Agents, so the cache loads on first use.
        /// </summary>
        public static List<Landmark.Domain.MainModule.Entities.Agent> LocationFilteredAgents
        {
            get
            {
                // When filtering, a new list is returned. Otherwise the shared Agents list itself
                // comes back, so changes a caller makes to it change the cache.
                if (Main.Instance().GetSettingValue.GetBoolPreference("FilterAgentsByLocation"))
                    return new List<Landmark.Domain.MainModule.Entities.Agent>(Agents.Where(x => (x.Location ?? "").Trim().ToLower() == (GetUserLocationPreference() ?? "").Trim().ToLower()));
                else
                    return Agents;
            }
        }
         
        private static List<Agent> _agents = null;
        public static List<Agent> Agents
        {
            get
            {
                if (_agents == null) _agents = Main<Agent>.GetAll();
                return _agents;
            }
        }

        private static List<AgentContact> _agentContacts = null;
        public static List<AgentContact> AgentContacts
        {
            get
            {
                if (_agentContacts == null) _agentContacts = Main<AgentContact>.GetAll();
                return _agentContacts;
            }
        }

        private static Dictionary<long, Agent> _agentsDictionary = null;
        public static Dictionary<long, Agent> AgentsDictionary
        {
            get
            {
                if (_agentsDictionary == null)
                {
                    _agentsDictionary = new Dictionary<long, Agent>();
                    // Built from Agents keyed by Id; ClearCacheData resets both.
                    foreach (var agent in Agents) _agentsDictionary.Add(agent.Id, agent);
                }
                return _agentsDictionary;
            }
        }

        public static Agent GetAgentByID(long id)
        {
            if (AgentsDictionary.ContainsKey(id))
                return AgentsDictionary[id];
            return null;
        }
        #endregion

        private static List<Right> _rights = null;
        public static List<Right> Rights
        {
            get
            {
                if (_rights == null) _rights = Main<Right>.GetAll();
                return _rights;
            }
        }


        private static List<Role> _roles = null;
        public static List<Role> Roles
        {
            get
            {
                if (_roles == null) _roles = Instance().RoleService.GetAllRoles();
                return _roles;
            }
        }

        private static List<Receipt> _receipts = new List<Receipt>();
        public static Landmark.Domain.MainModule.Entities.Receipt GetReceiptById(long id)
        {
            // Caches each receipt fetched by id. Ids with no receipt are not cached and are
            // fetched again on every call.
            if (_receipts.Any(receipt => receipt.Id == id))
            {
                return _receipts.FirstOrDefault(rcpt => rcpt.Id == id);
            }
            else
            {
                Receipt receipt = Main<Receipt>.GetById(id);
                if (receipt != null) _receipts.Add(receipt);
                return receipt;
            }
        }

        public static void RefreshReceipts()
        {
            // Empties the receipt cache, so the next lookups fetch from the server.
            _receipts.Clear();
        }

        public Order LastOrderOpened { get; internal set; }

        public static bool LoggedOn { get; set; }

        private static List<Query> _queries = null;
        public static List<Query> Queries
        {
            get
            {
                // Loaded once. SearchReports and the receipt viewer read from this list, and
                // SetReceiptReportViewer changes parameter values on its items in place.
                if (_queries == null) _queries = Instance().QueryService.GetAllQueries();
                return _queries;
            }
        }
        private static List<Query> _searchReports = null;
        public static List<Query> SearchReports
        {
            get
            {
                if (_searchReports == null)
                {
                    // Filtered from Queries by ProgramControl "SEARCHREPORT", ignoring case.
                    // ClearCacheData resets neither this list nor Queries.
                    _searchReports = Queries.Where(x => "SEARCHREPORT".Equals(x.ProgramControl, StringComparison.CurrentCultureIgnoreCase)).ToList();
                }
                return _searchReports;
            }
        }
        public static bool DoesHavePermission(string permission, long Login)
        {
            // Every permission check in this class ends up here, one rights-service call per
            // check, with no caching in this class.
            return Instance().RightService.DoesHavePermission(permission, Login);
        }

        public static void InitDocumentQ()
        {
            // Gives DocumentQ the cached document types and the ignore-name-count setting, but
            // only while its type list is empty. Once it is filled, later setting changes are not
            // picked up.
            if (DocumentQ.DocumentTypes == null || DocumentQ.DocumentTypes.Count == 0)
            {
                DocumentQ.DocumentTypes = Main.DocumentTypes;
                DocumentQ.IgnoreNameCountCheck = Main.Instance().GetSettingValue.GetIgnoreNameCountCheckDuringIndexVerify();
            }
        }

        public static IEnumerable<string> GetVerifyFields(Document doc)
        {
            InitDocumentQ();
            return DocumentQ.GetVerifyFields(doc);
        }

        public static IEnumerable<string> GetIndexFields(Document doc)
        {
            InitDocumentQ();
            return DocumentQ.GetIndexFields(doc);
        }

        #region Telerik Prompt Wrapper
        /// <summary>
        /// Shared result slot for every input box. Each call clears it, and OnPromptClosed fills it
        /// only when a non-blank value is confirmed.
        /// </summary>
        private static string _inputResult = "";

        public static string InputBox(string title, string message, string defaultValue = "", ContentControl owner = null)
        {
            // Cleared first so a cancelled prompt returns "" rather than an earlier answer.
            _inputResult = "";
            var promptParameters = new DialogParameters();
            promptParameters.Content = message;
            promptParameters.Header = title;
            promptParameters.DefaultPromptResultValue = defaultValue;
            // The result is read right after RadWindow.Prompt returns, which relies on this closed
            // callback having run by then.
            promptParameters.Closed = OnPromptClosed;
            if (owner == null)
                promptParameters.Owner = System.Windows.Application.Current.MainWindow;
            else
                promptParameters.Owner = owner;
            // Every input box uses the dark Expression theme. The owner defaults to the
            // application's main window.
            promptParameters.Theme = new Telerik.Windows.Controls.Expression_DarkTheme();
            RadWindow.Prompt(promptParameters);
            return _inputResult;
        }

        public static double InputBoxAsDouble(string title, string message, string defaultValue = "", ContentControl owner = null)
        {
            _inputResult = "";
            var promptParameters = new DialogParameters();
            promptParameters.Content = message;
            promptParameters.Header = title;
            promptParameters.DefaultPromptResultValue = defaultValue;
            promptParameters.Closed = OnPromptClosed;
            if (owner == null)
                promptParameters.Owner = System.Windows.Application.Current.MainWindow;
            else
                promptParameters.Owner = owner;
            promptParameters.Theme = new Telerik.Windows.Controls.Expression_DarkTheme();
            RadWindow.Prompt(promptParameters);
            double temp = 0;
            // Non-numeric or empty input returns 0, the same as an entered zero. The parse uses
            // the current culture.
            double.TryParse(_inputResult, out temp);
            return temp;
        }

        public static long InputBoxAsLong(string title, string message, string defaultValue = "", ContentControl owner = null)
        {
            _inputResult = "";
            var promptParameters = new DialogParameters();
            promptParameters.Content = message;
            promptParameters.Header = title;
            promptParameters.DefaultPromptResultValue = defaultValue;
            promptParameters.Closed = OnPromptClosed;
            if (owner == null)
                promptParameters.Owner = System.Windows.Application.Current.MainWindow;
            else
                promptParameters.Owner = owner;
            promptParameters.Theme = new Telerik.Windows.Controls.Expression_DarkTheme();
            RadWindow.Prompt(promptParameters);
            long temp = 0;
            // Non-numeric, empty or out-of-range input returns 0.
            long.TryParse(_inputResult, out temp);
            return temp;
        }

        public static int InputBoxAsInt(string title, string message, string defaultValue = "", ContentControl owner = null)
        {
            _inputResult = "";
            var promptParameters = new DialogParameters();
            promptParameters.Content = message;
            promptParameters.Header = title;
            promptParameters.DefaultPromptResultValue = defaultValue;
            promptParameters.Closed = OnPromptClosed;
            if (owner == null)
                promptParameters.Owner = System.Windows.Application.Current.MainWindow;
            else
                promptParameters.Owner = owner;
            promptParameters.Theme = new Telerik.Windows.Controls.Expression_DarkTheme();
            RadWindow.Prompt(promptParameters);
            int temp = 0;
            // Non-numeric, empty or out-of-range input returns 0. The overload below tells a typed
            // zero apart from these.
            int.TryParse(_inputResult, out temp);
            return temp;
        }

        /// <summary>
        /// zeroEntered is true only when the parsed value is 0 and the text consists of zeros
        /// alone, for example "0" or "000". Inputs such as "", "abc", "0a" or "-0" leave it false.
        /// </summary>
        public static int InputBoxAsInt(string title, string message, out bool zeroEntered, string defaultValue = "", ContentControl owner = null)
        {
            _inputResult = "";
            var promptParameters = new DialogParameters();
            promptParameters.Content = message;
            promptParameters.Header = title;
            promptParameters.DefaultPromptResultValue = defaultValue;
            promptParameters.Closed = OnPromptClosed;
            if (owner == null)
                promptParameters.Owner = System.Windows.Application.Current.MainWindow;
            else
                promptParameters.Owner = owner;
            promptParameters.Theme = new Telerik.Windows.Controls.Expression_DarkTheme();
            RadWindow.Prompt(promptParameters);
            int temp = 0;
            int.TryParse(_inputResult, out temp);
            zeroEntered = false;
            if (temp == 0)
            {
                if (!_inputResult.IsEmpty() && _inputResult.Contains("0"))
                {
                    if(_inputResult.Replace("0","").IsEmpty())
                    {
                        zeroEntered = true;
                    }
                }
            }
            return temp;
        }

        #region private methods
        private static void OnPromptClosed(object sender, WindowClosedEventArgs e)
        {
            if (e.PromptResult == null || e.PromptResult.NullSafeTrim() == string.Empty)
            {
                // prompt was canceled.
            }
            else
            {
                // Blank or whitespace answers are treated like a cancel and leave the result as
                // the caller cleared it. Other answers are stored trimmed.
                _inputResult = e.PromptResult.NullSafeTrim();
            }
        }
        #endregion
        #endregion

        #region per server realtime chronicle

        /// <summary>
        /// Shared by the static helpers in this class; some other methods create their own
        /// MessageBoxService instead.
        /// </summary>
        protected static IMessageBoxService _messageBoxService = new MessageBoxService();
        static bool? _chronicleMode;
        /// <summary>
        /// Read once per process. chronicle.txt beside the executable must contain, after trimming,
        /// the fixed code compared here; anything else, or no file, means normal mode.
        /// </summary>
        static bool ChronicleMode
        {
            get
            {
                if (!_chronicleMode.HasValue)
                {
                    string exefolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    if (!exefolder.EndsWith("\\")) exefolder += "\\";
                    string filename = "";
                    if (System.IO.File.Exists(exefolder + "chronicle.txt"))
                        filename = System.IO.File.ReadAllText(exefolder + "chronicle.txt");
                    if (filename.NullSafeTrim().ToLower() == "8675309")
                        _chronicleMode = true;
                    else
                        _chronicleMode = false;
                    // The result is also pushed to Document.ChronicleMode, so domain code sees the
                    // same flag.
                    Domain.MainModule.Entities.Document.ChronicleMode = _chronicleMode.GetValueOrDefault();
                }
                return _chronicleMode.GetValueOrDefault();
            }
        }

        public static bool InChronicleMode
        {
            get
            {
                return ChronicleMode;
            }
        }

        public static string AppName
        {
            get
            {
                // The application name shown to users follows the chronicle flag.
                if (InChronicleMode)
                    return "Chronicle";
                else
                    return "Landmark";
            }
        }
        #endregion

        public static void CheckImageIntegrity(DocumentImage documentImage)
        {
            // The check runs only when the CheckImageIntegrity setting is on and an image is
            // given.
            if (Instance().GetSettingValue.CheckImageIntegrity)
            {
                if (documentImage != null && !documentImage.IsImageValidAgainstHash())
                {
                    System.Text.StringBuilder msg = new System.Text.StringBuilder();
                    // The message lists the order, the document and image sequences and the image
                    // id. It is both traced and shown.
                    msg.AppendLine($"Image does not match integrity checks.");
                    msg.AppendLine("Please contact your system administrator for assistance." + Environment.NewLine);
                    msg.AppendLine(string.Format("Order: {0}", documentImage.Document.OrderId));
                    msg.AppendLine(string.Format("Document Sequence: {0}", documentImage.Document.DocumentSequence));
                    msg.AppendLine(string.Format("Image Sequence: {0}", documentImage.ImageSequence));
                    msg.AppendLine(string.Format("Image Id: {0}", documentImage.Id));
                    var str = msg.ToString();
                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo(str);
                    _messageBoxService.Show(str, "Image Integrity Check", GenericMessageBoxButton.Ok, null);
                }
            }
        }

        /// <summary>
        /// Reads FeeCalculation.Fees directly, so InitFeeCalculationClass must have loaded them. It
        /// starts from the fee whose ProgramControl matches the MultiParcelExciseFeePC setting.
        /// </summary>
        public Fee GetExciseFee(DateTime? documentDate)
        {
            Fee waExciseFee = FeeCalculation.Fees.FirstOrDefault(t => t.ProgramControl.NullSafeTrimToLower() == Main.Instance().GetSettingValue.MultiParcelExciseFeePC.NullSafeTrimToLower());
            var feelist = LookupRetriever.GetLookups("ExciseTaxFee");
            // Sorted by date, the first ExciseTaxFee entry dated on or after the document date
            // wins. A null document date compares as the earliest date, so the earliest entry
            // applies. For example, entries dated D1 < D2 and a document dated between them pick
            // D2's fee.
            var exciseFeeEntry = feelist.OrderBy(t => t.DateValue.GetValueOrDefault()).FirstOrDefault(x => x.DateValue.GetValueOrDefault().Date >= documentDate.GetValueOrDefault().Date);
            if (exciseFeeEntry != null && exciseFeeEntry.Id > 0)
            {
                // The entry's ListValue is a fee code. A match replaces the default fee; a miss
                // shows a configuration message and keeps the default.
                var feeToUse = FeeCalculation.Fees.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == exciseFeeEntry.ListValue.NullSafeTrimToLower());
                if (feeToUse == null || feeToUse.Id == 0)
                {
                    _messageBoxService.Show("Invalid Fee Config: LookupList points to a Fee Code (" + exciseFeeEntry.ListValue + ") that does not exists. LookupList ID = " + exciseFeeEntry.Id, "Invalid Fee Config", null);
                }
                else
                {
                    waExciseFee = feeToUse;
                }
            }
            return waExciseFee;
        }

        #region Domain Service Calls
        /// <summary>
        /// Each member first makes sure FeeCalculation has its reference data, then forwards to the
        /// FeeCalculation member of the same name. Every call here passes reload=false, so data
        /// already loaded is kept.
        /// </summary>
        public static class DomainServiceCalls
        {
            public static void ChangeDocType(Order order, Document doc, long newDocTypeId)
            {
                // Skipped entirely in chronicle mode, which leaves the document type unchanged.
                if (Main.InChronicleMode) return;
                Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo(string.Format("Main.ChangeDocType - newDocTypeId = {0}", newDocTypeId), order, doc, null);
                InitFeeCalculationClass(false);
                // The old id is captured before the document is changed, so the fee calculator
                // receives both the old and the new id.
                var oldDocTypeId = doc.DocumentTypeId;
                doc.DocumentTypeId = newDocTypeId;
                FeeCalculation.DocumentTypeChanged(order, doc, oldDocTypeId, doc.DocumentTypeId);
            }

            public static void ChangeDocType(Order order, Document doc, DocumentType newDocType)
            {
                // Forwards the new type's Id, so a null newDocType throws here.
                ChangeDocType(order, doc, newDocType.Id);
            }

            public static void DocTypeChanged(Order order, Document doc, long oldDocTypeId)
            {
                // For callers that have already set the new type on the document. It has the same
                // chronicle-mode skip.
                if (Main.InChronicleMode) return;
                Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo(string.Format("Main.ChangeDocType - oldDocTypeId = {0}", oldDocTypeId), order, doc, null);
                InitFeeCalculationClass(false);
                FeeCalculation.DocumentTypeChanged(order, doc, oldDocTypeId, doc.DocumentTypeId);
            }

            public static void CheckDocumentFee(DocumentFee fee)
            {
                InitFeeCalculationClass(false);
                FeeCalculation.CheckDocumentFee(fee);
            }

            public static void PrePost(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                FeeCalculation.PrePost(entity);
            }

            public static decimal AutoRefundAmount()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.AutoRefundAmount();
            }

            public static bool IsOverage(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsOverage(entity);
            }

            public static bool IsCheckRefund(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsCheckRefund(entity);
            }

            public static bool IsEscrowRefund(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsEscrowRefund(entity);
            }

            public static bool OverageAmountExceeded(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.OverageAmountExceeded(entity);
            }

            public static bool DoesOutofRangeShortageExist(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.DoesOutofRangeShortageExist(entity);
            }

            public static bool AreShortagesAllowed()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.AreShortagesAllowed();
            }

            public static bool AreMinShortagesAllowed()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.AreMinShortagesAllowed();
            }

            public static bool IsShortagePaymentMissing()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsShortagePaymentMissing();
            }

            public static bool IsCashRefundPaymentMissing()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsCashRefundPaymentMissing();
            }

            public static bool IsCheckRefundFeeMissing()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsCheckRefundFeeMissing();
            }

            public static bool IsCheckRefundWritingFeeMissing()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsCheckRefundWritingFeeMissing();
            }

            public static bool IsOverPaymentFeeMissing()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsOverPaymentFeeMissing();
            }

            public static bool IsCashRefundFeeMissing()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsCashRefundFeeMissing();
            }

            public static decimal MaxCashRefundFromCheck()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.MaxCashRefundFromCheck();
            }

            public static decimal EscrowRefund()
            {
                InitFeeCalculationClass(false);
                return (decimal)FeeCalculation.EscrowRefund();
            }

            public static decimal MinAllowedShortage()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.MinAllowedShortage();
            }

            public static decimal MaxAllowedShortage()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.MaxAllowedShortage();
            }

            public static decimal MaxOverageAmount()
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.MaxOverageAmount();
            }

            public static bool IsCashRefund(ReceiptPostParams entity, bool fullCheck)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.IsCashRefund(entity, fullCheck);
            }

            public static bool DoesCashTenderedNeedAdjusting(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.DoesCashTenderedNeedAdjusting(entity);
            }

            public static void AdjustCashTenderedAmount(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                FeeCalculation.AdjustCashTenderedAmount(entity);
            }

            public static void AdjustEscrowAmount(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                FeeCalculation.AdjustEscrowAmount(entity);
            }

            public static decimal TotalReceiptEscrowPayments(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.TotalReceiptEscrowPayments(entity);
            }

            public static decimal TotalReceiptEscrowFees(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.TotalReceiptEscrowFees(entity);
            }

            public static decimal TotalReceiptEscrowAll(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.TotalReceiptEscrowAll(entity);
            }

            public static decimal TotalReceiptDeferredPayments(ReceiptPostParams entity)
            {
                InitFeeCalculationClass(false);
                return FeeCalculation.TotalReceiptDeferredPayments(entity);
            }

            public static void AddAndCalculateFeeToDocument(OverageShortage programControl, Document doc)
            {
                InitFeeCalculationClass(false);
                FeeCalculation.AddAndCalculateFeeToDocument(programControl, doc);
            }

            public static void AddAndCalculateFeeToDocument(string code, Document doc)
            {
                InitFeeCalculationClass(false);
                FeeCalculation.AddAndCalculateFeeToDocument(code, doc);
            }

            public static void AddAndCalculateFeeToDocument(Fee fee, Document doc)
            {
                InitFeeCalculationClass(false);
                FeeCalculation.AddAndCalculateFeeToDocument(fee, doc);
            }

            /// <summary>
            /// Each of the seven data sets is handed to FeeCalculation when its copy is null or
            /// empty, or when reload is true.
            /// </summary>
            public static void InitFeeCalculationClass(bool reload = false)
            {
                if (FeeCalculation.Fees == null || FeeCalculation.Fees.Count == 0 || reload)
                {
                    // The matching cache here is nulled first, so the data handed over is fetched
                    // fresh rather than reused. For example, with reload false and Fees empty,
                    // Main.Fees refetches and only Fees is replaced.
                    Main._fees = null;
                    FeeCalculation.Fees = Main.Fees;
                }
                if (FeeCalculation.DocTypeFees == null || FeeCalculation.DocTypeFees.Count == 0 || reload)
                {
                    Main._documentTypeFees = null;
                    FeeCalculation.DocTypeFees = Main.DocumentTypeFees;
                }
                if (FeeCalculation.PaymentTypes == null || FeeCalculation.PaymentTypes.Count == 0 || reload)
                {
                    Main._paymentTypes = null;
                    FeeCalculation.PaymentTypes = Main.PaymentTypes;
                }
                if (FeeCalculation.Settings == null || FeeCalculation.Settings.Count == 0 || reload)
                {
                    // Clearing _retriever also refreshes GetSettingValue for the whole client, not
                    // just for the fee calculator.
                    Main.Instance()._retriever = null;
                    var prefs = Main.Instance().GetSettingValue.Prefs;
                    FeeCalculation.Settings = prefs;
                }
                if (FeeCalculation.Rates == null || FeeCalculation.Rates.Count == 0 || reload)
                {
                    Main._rates = null;
                    FeeCalculation.Rates = Main.Rates;
                }
                if (FeeCalculation.Jurisdictions == null || FeeCalculation.Jurisdictions.Count == 0 || reload)
                {
                    Main._jurisdictions = null;
                    FeeCalculation.Jurisdictions = Main.Jurisdictions;
                }
                if (FeeCalculation.JurisdictionRates == null || FeeCalculation.JurisdictionRates.Count == 0 || reload)
                {
                    Main._jurisdictionRates = null;
                    FeeCalculation.JurisdictionRates = Main.JurisdictionRates;
                }
            }
        }
        #endregion
    }
}
