/*
 * Runs a court case lookup window. It checks the criteria, gets a bearer token from the data
 * endpoint and queries matching cases. Choosing a case loads its parties and dockets in two
 * parallel background tasks. Choosing a docket pulls its document image from a separate image
 * service into the shared viewer, and commands count pages, print, or gather images and close the
 * window. Layout width strings switch between a full-width result grid and a grid/viewer split. A
 * marker file beside the assembly switches service calls to canned local data, and viewer work is
 * sent to the UI dispatcher.
 */
using Flurl;
using Flurl.Http;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.PDFToTif;
using Landmark.Wpf.Client.Helper.ServiceHelper;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Models;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Search;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Color = System.Windows.Media.Color;
using ViewModelBase = Landmark.Wpf.Client.ViewModel.ViewModelBase;
using DelegateCommand = Landmark.Wpf.Client.ViewModel.DelegateCommand;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    using Application = System.Windows.Application;
    public class ViewModelShowCaseSearch : ViewModelBase
    {
        /// <summary>
        /// Shared by image display, page counting and printing; each use in this class runs inside
        /// Application.Current.Dispatcher.Invoke so the control is touched on the UI thread.
        /// </summary>
        readonly ImageViewerView _viewer;
        /// <summary>
        /// Deserialized once in the constructor from a JSON setting; it supplies the data and image
        /// endpoints, token credentials, the court-type lookup key and the document type stamped on
        /// gathered images.
        /// </summary>
        readonly ExternalSearchDocumentSettings _settings;
        /// <summary>
        /// Created on first read by SelectedDockets; Clear sets it to null, so the next read yields
        /// a new empty collection instead of the old checked items.
        /// </summary>
        ObservableCollection<ShowCaseDocketItem> _selectedDockets;
        ElectronicDocumentReply _selectedImage = null;

        /// <summary>
        /// Assigned from outside; SelectDocket closes it once images are gathered, so it must be
        /// set before SelectDocketCommand runs.
        /// </summary>
        public ShowCaseSearchWindow Window { get; set; }

        /// <summary>
        /// Resets results, selections and criteria, then ShowSearchView restores the full-width
        /// grid; SelectedCase is already null by then, so its setter starts no loads.
        /// </summary>
        public void Clear()
        {
            SearchItems = null;
            DocketItems = null;
            SelectedCase = null;
            SelectedDocket = null;
            _selectedDockets = null;
            _selectedImage = null;
            SelectedImages = null;
            Criteria.Clear();
            PartyItems = null;
            ShowSearchView();
        }

        /// <summary>
        /// The three name-matching modes offered for the search criteria, in this display order.
        /// </summary>
        public List<ShowCaseNameMatching> NameMatchingTypes { get; set; } = new List<ShowCaseNameMatching>()
        {
            new ShowCaseNameMatching {Value = ShowCaseSearchType.Exact},
            new ShowCaseNameMatching {Value = ShowCaseSearchType.Soundex},
            new ShowCaseNameMatching {Value = ShowCaseSearchType.StartWith},
        };

        public ShowCaseSearchCriteria Criteria { get; set; } = new ShowCaseSearchCriteria();

        /// <summary>
        /// The settings must be read before SetupCourtTypes, which depends on them, and
        /// ShowSearchView gives the initial full-grid layout.
        /// </summary>
        public ViewModelShowCaseSearch(ImageViewerView viewer) : base(false)
        {
            _settings = JsonConvert.DeserializeObject<ExternalSearchDocumentSettings>(Main.Instance().GetSettingValue.ExternalDocumentSearchSettings);
            SetupCourtTypes();
            _viewer = viewer;
            ShowSearchView();
        }

        /// <summary>
        /// With no lookup key configured, CourtTypes stays null. Otherwise a "NONE" entry is put at
        /// index 0 so the list starts with a no-court choice whose other fields keep their
        /// defaults.
        /// </summary>
        private void SetupCourtTypes()
        {
            if (string.IsNullOrWhiteSpace(_settings.CourtTypes)) return;
            CourtTypes = Main.LookupRetriever.GetActiveLookups(_settings.CourtTypes);
            CourtTypes.Insert(0, new LookupList() { Description = "NONE" });
        }

        /// <summary>
        /// These width strings use WPF grid sizing: "*" takes all space, ".5*" half, "0" hides the
        /// column; only ShowSearchView and ShowDocketView set them.
        /// </summary>
        public string GridWidth { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string ImageWidth { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string SplitterWidth { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public bool IsBusy { get => GetPropertyValue<bool>(); set => SetPropertyValue(value); }

        /// <summary>
        /// SearchVisibility and DocketVisibility are exact opposites driven by SelectedCase: no
        /// case shows the search results, any case shows the docket view.
        /// </summary>
        [NotifiesOn(nameof(SelectedCase))]

        public Visibility SearchVisibility { get { return SelectedCase == null ? Visibility.Visible : Visibility.Collapsed; } }
        [NotifiesOn(nameof(SelectedCase))]
        public Visibility DocketVisibility { get { return SelectedCase == null ? Visibility.Collapsed : Visibility.Visible; } }

        public List<LookupList> CourtTypes { get; set; }

        /// <summary>
        /// Setting null, as ShowSearchView does, starts nothing and leaves PartyItems and
        /// DocketItems holding the previous case's data.
        /// </summary>
        public ShowCaseSearchItem SelectedCase
        {
            get => GetPropertyValue<ShowCaseSearchItem>();
            set
            {
                SetPropertyValue(value);
                if (value != null)
                {
                    // Parties and dockets load at the same time on the thread pool. Both are given
                    // the case chosen here, and drop what they fetched if the case has changed or
                    // been cleared before they finish.
                    _ = Task.Run(async () => await PartyInformation(value).ConfigureAwait(false));
                    _ = Task.Run(async () => await Dockets(value).ConfigureAwait(false));
                }
            }
        }

        public ObservableCollection<ShowCaseDocketItem> SelectedDockets
        {
            get
            {
                if (_selectedDockets == null) _selectedDockets = new ObservableCollection<ShowCaseDocketItem>();
                return _selectedDockets;
            }
        }

        /// <summary>
        /// Every set, even to the same value, starts ViewImage again so the viewer re-fetches with
        /// the new annotation flag; ViewImage returns at once if no docket with images is selected.
        /// </summary>
        public bool ShowRedacted
        {
            get => GetPropertyValue<bool>();
            set
            {
                SetPropertyValue(value);
                _ = Task.Run(async () => await ViewImage().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Text for the toggle, following ShowRedacted: false reads "Showing Original", true
        /// "Showing Redacted".
        /// </summary>
        [NotifiesOn(nameof(ShowRedacted))]
        public string ShowRedactedText { get { return !ShowRedacted ? "Showing Original" : "Showing Redacted"; } }

        public ShowCaseDocketItem SelectedDocket
        {
            get => GetPropertyValue<ShowCaseDocketItem>();
            set
            { 
                // Setting the same docket again changes nothing: the viewer is reloaded only
                // for a different docket.
                bool follow = value == SelectedDocket;
                SetPropertyValue(value);
                if (!follow)
                {
                    // A docket with images is fetched on the thread pool. A null docket or one
                    // without images clears the viewer on the UI thread by loading a null page
                    // array.
                    if (value?.HasImages == true) _ = Task.Run(async () => await ViewImage().ConfigureAwait(false));
                    else Application.Current.Dispatcher.Invoke(() => _viewer.LoadDocument((byte[][])null, SaveFormat.TIFF_LZW));
                }
            }
        }

        /// <summary>
        /// Filled by the three image commands with only entries that have data. GetPageCount and
        /// PrintAll empty it after use; SelectDocket leaves it filled when it closes the window.
        /// </summary>
        public List<ShowCaseImageResult> SelectedImages { get; set; }

        public IList<ShowCaseSearchItem> SearchItems { get => GetPropertyValue<IList<ShowCaseSearchItem>>(); set => SetPropertyValue(value); }

        public IList<ShowCasePartyItem> PartyItems { get => GetPropertyValue<IList<ShowCasePartyItem>>(); set => SetPropertyValue(value); }
        public IList<ShowCaseDocketItem> DocketItems { get => GetPropertyValue<IList<ShowCaseDocketItem>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Each read builds a new DelegateCommand wrapping an async call; the commands hold no
        /// state of their own.
        /// </summary>
        public ICommand PrintAllCommand
        {
            get { return new DelegateCommand(async () => await PrintAll().ConfigureAwait(false)); }
        }
        public ICommand GetPageCountCommand
        {
            get { return new DelegateCommand(async () => await GetPageCount().ConfigureAwait(false)); }
        }
        public ICommand SelectDocketCommand
        {
            get { return new DelegateCommand(async () => await SelectDocket().ConfigureAwait(false)); }
        }
        public ICommand SearchCommand
        {
            get { return new DelegateCommand(async () => await Search().ConfigureAwait(false)); }
        }
        public ICommand BackToSearchCommand
        {
            get { return new DelegateCommand(BackToSearch); }
        }
        public ICommand ClearCommand
        {
            get { return new DelegateCommand(Clear); }
        }
        /// <summary>
        /// Fetches the checked dockets' images concurrently, then loads them one at a time into the
        /// viewer and sums their pages. Two documents of 3 and 2 pages give "Page Count = 5". The
        /// viewer is then put back to the selected docket or cleared.
        /// </summary>
        public async Task GetPageCount()
        {
            IsBusy = true;
            try
            {
                string lastErrorMessage = "";
                // Dockets without images are skipped; if none remain, WhenAll of an empty set
                // gives an empty array and the "No images selected." alert follows.
                var result = await Task.WhenAll(SelectedDockets.Where(x => x.HasImages).Select(async x => 
                {
                    var img = await GetImage(x.DocketID.ToString()).ConfigureAwait(false);
                    // Tasks run concurrently, so with several failing dockets the message kept is
                    // from whichever wrote last.
                    if (!string.IsNullOrWhiteSpace(img.Message)) lastErrorMessage = img.Message;
                    return new ShowCaseImageResult { DocumentData = img.DocumentData, FileFormat = img.FileFormat, DocumentType = _settings.DocumentType }; })).ConfigureAwait(false);
                SelectedImages = result.Where(x => x.DocumentData != null).ToList();
                if (SelectedImages.Count > 0)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        int pageCount = 0;
                        foreach (var i in SelectedImages.Where(t => t.DocumentData != null))
                        {
                            // Closing first leaves only the current document loaded, so PageCount
                            // adds just that document's pages.
                            _viewer.CloseDocument();
                            _viewer.LoadDocument(i.DocumentData, SaveFormat.TIFF_LZW);
                            pageCount += _viewer.PageCount();
                        }
                        RadWindow.Alert(new DialogParameters
                        {
                            Content = $"Page Count = {pageCount}",
                            Theme = new Expression_DarkTheme(),
                        });
                        SelectedImages.Clear();
                        // Counting replaced the viewer's content, so the selected docket is
                        // fetched again; the new task's own dispatcher call runs after this one
                        // returns.
                        if (SelectedDocket?.HasImages == true) _ = Task.Run(async () => await ViewImage().ConfigureAwait(false));
                        else _viewer.LoadDocument((byte[][])null, SaveFormat.TIFF_LZW);
                    });
                }
                else
                {
                    // The service message is appended on a new line only when one was reported;
                    // otherwise the alert shows the plain text.
                    string message = string.IsNullOrWhiteSpace(lastErrorMessage) ? "" : Environment.NewLine + lastErrorMessage;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        RadWindow.Alert(new DialogParameters
                        {
                            Content = "No images selected." + message,
                            Theme = new Expression_DarkTheme(),
                        });
                    });
                }

            }
            finally { IsBusy = false; }
        }
        /// <summary>
        /// Unlike GetPageCount and SelectDocket, this gathers images from every docket of the case
        /// in DocketItems, not only the checked ones. It loads them all into the viewer, prints
        /// once, and then restores the viewer.
        /// </summary>
        public async Task PrintAll()
        {
            IsBusy = true;
            try
            {
                string lastErrorMessage = "";
                var result = await Task.WhenAll(DocketItems.Where(x => x.HasImages).Select(async x => 
                {
                    var img = await GetImage(x.DocketID.ToString()).ConfigureAwait(false);
                    if (!string.IsNullOrWhiteSpace(img.Message)) lastErrorMessage = img.Message;
                    return new ShowCaseImageResult { DocumentData = img.DocumentData, FileFormat = img.FileFormat, DocumentType = _settings.DocumentType };
                })).ConfigureAwait(false);
                SelectedImages = result.Where(x => x.DocumentData != null).ToList();
                if (SelectedImages.Count > 0)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        _viewer.CloseDocument();
                        foreach (var i in SelectedImages.Where(t => t.DocumentData != null))
                        {
                            byte[] docBytes = null;
                            // PDF data is converted to TIFF bytes by PDFConverter before loading;
                            // other formats go to the viewer unchanged.
                            if (i.IsPDF())
                            {
                                docBytes = PDFConverter.GetTifFromPDF(i.DocumentData, 1, 300);
                            }
                            else
                            {
                                docBytes = i.DocumentData;
                            }
                            _viewer.LoadDocument(docBytes, SaveFormat.TIFF_LZW);
                        }
                        // One print call covers everything loaded in the loop above; the viewer is
                        // closed only once, before the loop.
                        _viewer.PrintDocument();
                        SelectedImages.Clear();
                        if (SelectedDocket?.HasImages == true) _ = Task.Run(async () => await ViewImage().ConfigureAwait(false));
                        else _viewer.LoadDocument((byte[][])null, SaveFormat.TIFF_LZW);
                    });
                }
                else
                {
                    string message = string.IsNullOrWhiteSpace(lastErrorMessage) ? "" : Environment.NewLine + lastErrorMessage;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        RadWindow.Alert(new DialogParameters
                        {
                            Content = "Case has no dockets with images." + message,
                            Theme = new Expression_DarkTheme()
                        });
                    });
                }

            }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Gathers images of the checked dockets like GetPageCount, but on success closes the
        /// window and leaves them in SelectedImages; with no data it alerts and keeps the window
        /// open.
        /// </summary>
        public async Task SelectDocket()
        {
            IsBusy = true;
            try
            {
                string lastErrorMessage = "";
                var result = await Task.WhenAll(SelectedDockets.Where(x => x.HasImages).Select(async x => 
                {
                    var img = await GetImage(x.DocketID.ToString()).ConfigureAwait(false);
                    if (!string.IsNullOrWhiteSpace(img.Message)) lastErrorMessage = img.Message;
                    return new ShowCaseImageResult { DocumentData = img.DocumentData, FileFormat = img.FileFormat, DocumentType = _settings.DocumentType };
                })).ConfigureAwait(false);
                SelectedImages = result.Where(x => x.DocumentData != null).ToList();
                if (SelectedImages.Count > 0)
                {
                    Application.Current.Dispatcher.Invoke(() => Window.Close());
                }
                else
                {
                    string message = string.IsNullOrWhiteSpace(lastErrorMessage) ? "" : Environment.NewLine + lastErrorMessage;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        RadWindow.Alert(new DialogParameters
                        {
                            Content = "No images selected." + message,
                            Theme = new Expression_DarkTheme(),
                        });
                    });
                }

            }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Returns to the full result grid and clears SelectedCase; SearchItems is kept, so the
        /// earlier results stay listed.
        /// </summary>
        public void BackToSearch()
        {
            ShowSearchView();
        }

        public async Task Search()
        {
            // The two fields are concatenated, so the search is blocked only when both are null,
            // empty or whitespace. LastName null with CaseNumber "  " gives "  ", which is still
            // blocked.
            if (string.IsNullOrWhiteSpace(Criteria.LastName + Criteria.CaseNumber))
            {
                RadWindow.Alert(new DialogParameters
                {
                    Content = $"Last Name or Case Number must be filled out.",
                    Theme = new Expression_DarkTheme(),
                    Owner = MainWindow.GetInstance()
                });
                return;
            }
            IsBusy = true;
            try
            {
                // A new token is requested for every search; none is cached between calls.
                var token = await GetToken().ConfigureAwait(false);
                var response = await GetSearch(token).ConfigureAwait(false);
                
                // A null response leaves SearchItems null rather than an empty list.
                SearchItems = response?.ToList();

            }
            finally { IsBusy = false; ShowSearchView(); }
        }

        /// <summary>
        /// Splits the space evenly between the docket grid and the image viewer, with a 5-wide
        /// splitter between them.
        /// </summary>
        private void ShowDocketView()
        {
            GridWidth = ".5*";
            ImageWidth = ".5*";
            SplitterWidth = "5";
        }

        /// <summary>
        /// SelectedCase is cleared last, which flips the views back to search results and starts no
        /// loads.
        /// </summary>
        private void ShowSearchView()
        {
            GridWidth = "*";
            ImageWidth = "0";
            SplitterWidth = "0";
            SelectedCase = null;
        }

        /// <summary>
        /// Runs on the thread pool and does not touch IsBusy. Parties whose first, last and middle
        /// names equal the case's, compared exactly, get the case's address copied over their own.
        /// A null response sets PartyItems to null.
        /// </summary>
        public async Task PartyInformation(ShowCaseSearchItem selectedCase)
        {
            var token = await GetToken().ConfigureAwait(false);
            var response = await GetParties(token, selectedCase).ConfigureAwait(false);
            // The case may have changed during the calls; stale parties are dropped so they never
            // overwrite the newer case's list.
            if (selectedCase != SelectedCase) return;
            var parties = response?.ToList();
            if (parties != null)
            {
                foreach (var party in parties)
                {
                    if (party.FirstName == selectedCase.FirstName
                    && party.LastName == selectedCase.LastName
                    && party.MiddleName == selectedCase.MiddleName)
                        party.FullAddress = selectedCase.FullAddress;
                }
            }
            PartyItems = parties;
        }

        private async Task<IEnumerable<ShowCaseSearchItem>> GetSearch(string token)
        {
            if (Mock) return MockGetSearch();
            // The criteria object's properties become query parameters of the search URL, and the
            // same object is handed to ServiceLogWrap along with the request task.
            var result = await ServiceHelper.ServiceLogWrap(Criteria, _settings.DataEndpoint
                .AppendPathSegment("sci/case/search")
                .SetQueryParams(Criteria)
                .WithOAuthBearerToken(token)
                .GetJsonAsync<IEnumerable<ShowCaseSearchItem>>()).ConfigureAwait(false);
            return result;
        }

        private async Task<IEnumerable<ShowCasePartyItem>> GetParties(string token, ShowCaseSearchItem selectedCase)
        {
            if (Mock) return await MockGetParties().ConfigureAwait(false);
            // The case ID is put into the URL path; the anonymous object passed first to
            // ServiceLogWrap carries only that ID.
            var result = await ServiceHelper.ServiceLogWrap(new { CaseID = selectedCase.CaseID }, _settings.DataEndpoint
                .AppendPathSegment($"sci/case/{selectedCase.CaseID}/parties")
                .WithOAuthBearerToken(token)
                .GetJsonAsync<IEnumerable<ShowCasePartyItem>>()).ConfigureAwait(false);
            return result;
        }

        private async Task<IEnumerable<ShowCaseDocketItem>> GetDockets(string token, ShowCaseSearchItem selectedCase)
        {
            if (Mock) return MockGetDockets();
            // Same pattern as GetParties, with the case ID in the docket list path.
            var result = await ServiceHelper.ServiceLogWrap(new { CaseID = selectedCase.CaseID }, _settings.DataEndpoint
                .AppendPathSegment($"sci/docket/{selectedCase.CaseID}/list")
                .WithOAuthBearerToken(token)
                .GetJsonAsync<IEnumerable<ShowCaseDocketItem>>()).ConfigureAwait(false);
            return result;
        }

        public async Task ViewImage()
        {
            // The docket is taken once so the result can later be checked against whatever is
            // selected when the image arrives.
            var docket = SelectedDocket;
            if (docket?.HasImages != true) return;
            IsBusy = true;
            try
            {
                var docketID = docket.DocketID;
                // The image reflects ShowRedacted at the time of the fetch. Toggling it starts
                // another fetch that can overlap this one, and whichever finishes last is shown.
                // An image that arrives after another docket was chosen is not shown.
                var image = await GetImage(docketID.ToString()).ConfigureAwait(false);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (docket != SelectedDocket) return;
                    // A reply without data shows an alert with whatever message the reply carries;
                    // the viewer keeps its current document.
                    if (image.DocumentData == null)
                    {
                        RadWindow.Alert(new DialogParameters
                        {
                            Content = $"Image not available.{Environment.NewLine}{image.Message}",
                            Theme = new Expression_DarkTheme()
                        });
                    }
                    else
                    {
                        // The previous document is closed before the new bytes are loaded.
                        _viewer.CloseDocument();
                        TraceLogging.LogInfo("ViewModelShowCaseSearch.ViewImage() FileFormat= " + image.FileFormat.ToString());
                        _viewer.LoadDocument(image.DocumentData, SaveFormat.TIFF_LZW);
                        TraceLogging.LogInfo("ViewModelShowCaseSearch.ViewImage() LoadDocument Complete");
                    }
                });
            }
            finally { IsBusy = false; }
        }
        /// <summary>
        /// The case number comes from SelectedCase at call time, not from the docket. The request
        /// asks for page 0, sends "Y" when ShowRedacted is true and "N" otherwise, and passes role
        /// value 1. The pull runs synchronously on the calling thread, and the using block disposes
        /// the client afterward. The live reply carries only the returned bytes.
        /// </summary>
        private async Task<ElectronicDocumentReply> GetImage(string docketID)
        {
            if (Mock) return MockGetImage(docketID);
            string url = _settings.ImageEndpoint;
            string ucn = SelectedCase.CaseNumber;
            string documentid = docketID;
            int pageNumber = 0;
            string includeAnnotations = ShowRedacted ? "Y" : "N";
            int caseViewUserRole = 1;
            using (var client = ServiceHelperPushCCIS3.GetCcisService(url))
            {
                var ba = client.PullDocketImage(ucn, documentid, pageNumber, includeAnnotations, caseViewUserRole);
                var ret = new ElectronicDocumentReply();
                ret.DocumentData = ba;
                return ret;
            }
        }
        /// <summary>
        /// Sets IsBusy for the docket load, then drops the result if another case was chosen
        /// meanwhile. It selects the first docket, which starts that docket's image fetch through
        /// the SelectedDocket setter.
        /// </summary>
        public async Task Dockets(ShowCaseSearchItem selectedCase)
        {
            IsBusy = true;
            try
            {
                var token = await GetToken().ConfigureAwait(false);
                var response = await GetDockets(token, selectedCase).ConfigureAwait(false);
                if (selectedCase != SelectedCase) return;
                DocketItems = response?.ToList();
                // Writes ShowRedacted through SetPropertyValue rather than the property setter, so
                // the flag resets to true without starting an extra image fetch.
                SetPropertyValue(true, nameof(ShowRedacted));
                SelectedDocket = DocketItems.FirstOrDefault();
            }
            finally { IsBusy = false; if (selectedCase == SelectedCase) ShowDocketView(); }
        }
        /// <summary>
        /// Posts the user name, password, grant type and client ID as a URL-encoded form to the
        /// token path. The JSON reply comes back dynamic.
        /// </summary>
        public async Task<string> GetToken()
        {
            if (Mock) return MockGetToken();
            var response = await _settings.DataEndpoint
                .AppendPathSegment("token")
                .PostUrlEncodedAsync(new
                {
                    userName = _settings.UserName,
                    password = _settings.Password,
                    grant_type = _settings.grant_type,
                    client_id = _settings.client_id
                })
                .ReceiveJson().ConfigureAwait(false);
            // The reply is cast to a dictionary to test for the key, since reading a missing
            // member of the dynamic reply would throw. An "error" key with a non-null value raises
            // an exception quoting error and error_description.
            if (((IDictionary<string, object>)response).ContainsKey("error") && response.error != null)
                throw new Exception($"Could not get access token: {response.error} - {response.error_description}");
            // A token that is not a string yields null instead of an exception.
            return response.access_token as string;
        }
        /// <summary>
        /// Looks once for mockshowcase.txt in the assembly's directory and caches the answer in
        /// _mock; later changes to the file are not seen until a new instance is made.
        /// </summary>
        public bool Mock
        {
            get
            {
                if (!_mock.HasValue)
                {
                    var raw = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    var file = raw + "\\mockshowcase.txt";

                    _mock = File.Exists(file);
                }
                return _mock.GetValueOrDefault();
            }
        }
        private bool? _mock;
        /// <summary>
        /// Fixed token for mock mode; the mock calls never read it.
        /// </summary>
        public string MockGetToken()
        {
            return "123";
        }
        /// <summary>
        /// One canned case with CaseID 1. Its names equal those of the mock party, so
        /// PartyInformation copies this address onto that party.
        /// </summary>
        public IEnumerable<ShowCaseSearchItem> MockGetSearch()
        {
            List< ShowCaseSearchItem> ret = new List<ShowCaseSearchItem>();
            ShowCaseSearchItem item = null;
            item = new ShowCaseSearchItem();
            item.AKAs = "slippery pete";
            item.CaseID = 1;
            item.CaseNumber = "123";
            item.CaseStatus = "open";
            item.DLNumber = "dl 5";
            item.DOB = new DateTime(1970, 1, 1);
            item.FirstName = "bob";
            item.FullAddress = "123 appl st, orlando, fl, 33948";
            item.IsAbortionCase = false;
            item.IsExpungedCase = false;
            item.IsJimmyRyceCase = false;
            item.IsJuvenileCase = false;
            item.IsNonPublicCase = false;
            item.IsSealedCase = false;
            item.LastName = "smith";
            item.MiddleName = "p";
            item.PartyType = "d";
            item.Race = "w";
            item.Security = "public";
            item.Sex = "m";
            item.SSN = "123456789";
            ret.Add(item);
            return ret;
        }
        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public object ReturnParm(object obj)
        {
            return obj;
        }
        /// <summary>
        /// The list is returned through Task.Run so this mock can be awaited the same way as the
        /// live GetParties call.
        /// </summary>
        public async Task<IEnumerable<ShowCasePartyItem>> MockGetParties()
        {
            List< ShowCasePartyItem> parties =  new List<ShowCasePartyItem>();
            ShowCasePartyItem party = new ShowCasePartyItem();
            party.AKAs = new List<string>() { "slippery pete" };
            party.DLNumber = "dl 5";
            party.DOB = new DateTime(1970, 1, 1);
            party.FirstName = "bob";
            party.FullAddress = "123 apple st, orlando, fl 32222";
            party.LastName = "smith";
            party.MiddleName = "p";
            party.PartyType = "d";
            party.Race = "w";            
            party.Sex = "m";
            party.SSN = "123456789";
            parties.Add(party);

            var result = await Task.Run(() =>
            {
                return parties;
            });
            return result;

        }

        /// <summary>
        /// Three canned dockets with IDs 1 to 3, all flagged as having images, dated at the moment
        /// of the call; MockGetImage picks a file by these IDs.
        /// </summary>
        public IEnumerable<ShowCaseDocketItem> MockGetDockets()
        {
            List< ShowCaseDocketItem> ret = new List<ShowCaseDocketItem>();
            ShowCaseDocketItem item = null;
            item = new ShowCaseDocketItem();
            item.HasImages = true;
            item.Book = "12";
            item.Description = "arrest report";
            item.DocketCount = 1;
            item.DocketID = 1;
            item.DocketNumber = 1;
            item.EffectiveDate = DateTime.Now;
            item.HasImages = true;
            item.Page = "7";
            item.Sealed = false;
            item.SeqPos = 1;
            ret.Add(item);

            item = new ShowCaseDocketItem();
            item.HasImages = true;
            item.Book = "12";
            item.Description = "booking statement";
            item.DocketCount = 1;
            item.DocketID = 2;
            item.DocketNumber = 1;
            item.EffectiveDate = DateTime.Now;
            item.HasImages = true;
            item.Page = "7";
            item.Sealed = false;
            item.SeqPos = 1;
            ret.Add(item);

            item = new ShowCaseDocketItem();
            item.HasImages = true;
            item.Book = "12";
            item.Description = "plea deal";
            item.DocketCount = 1;
            item.DocketID = 3;
            item.DocketNumber = 1;
            item.EffectiveDate = DateTime.Now;
            item.HasImages = true;
            item.Page = "7";
            item.Sealed = false;
            item.SeqPos = 1;
            ret.Add(item);

            return ret;
        }

        /// <summary>
        /// Finds the resource folder by replacing "bin\Debug" in the assembly directory, so the
        /// files resolve only when the assembly runs from such a folder. The ID is normalized by
        /// NullSafeTrimToLower: "3" and "2" read their own files and any other ID reads the default
        /// TIFF. FileFormat is TIFF in every case.
        /// </summary>
        public ElectronicDocumentReply MockGetImage(string docketID)
        {
            ElectronicDocumentReply ret = new ElectronicDocumentReply();
            byte[] res = null;
            var raw = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            raw = raw.Replace("bin\\Debug", "Resources\\");
            ret.FileFormat = FileFormat.TIFF;
            switch(docketID.NullSafeTrimToLower())
            {
                case "3":
                    res = File.ReadAllBytes(raw + "\\2196017.1.tif");
                    break;
                case "2":
                    res = File.ReadAllBytes(raw + "\\pb.pdf");
                    ret.FileFormat = FileFormat.TIFF;
                    break;
                default:
                    res = File.ReadAllBytes(raw + "\\aff.tif");
                    break;
            }
            ret.DocumentData = res;

            return ret;

        }
    }

}
