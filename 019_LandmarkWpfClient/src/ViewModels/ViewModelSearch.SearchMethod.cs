/*
 * Runs the search tab's search and its follow-up actions. A fresh search (no newPage) builds a new
 * SearchFilter in _filter from the view-model fields, and may act on command words typed into the
 * name or doc boxes instead of searching. Later page requests reuse that same _filter. Each fetch
 * runs the service call on the thread pool and appends the rows to SearchResult, advancing
 * _fetchPage until a short page sets _endFound. SearchReportsExecute relies on a _filter left by
 * an earlier search, and first fetches any remaining pages before opening the report window.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Collections.ObjectModel;
using Landmark.Domain.MainModule.Entities;
using System.Threading.Tasks;
using Microsoft.Practices.ObjectBuilder2;
using System.IO;
using System.Windows.Threading;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views;
using Telerik.Windows.Controls.Navigation;

#endregion

namespace Landmark.Wpf.Client.ViewModels
{
   public partial class ViewModelSearch : ViewModelBase
    {
        /// <summary>
        /// Performs search
        /// </summary>
        /// <param name="newPage"></param>
        /// <param name="previousPage"></param>
        /// <param name="searchType">the search to run instead of the current tab's (the abstract buttons)</param>
        public async void PerformSearch(int? previousPage = null, int? newPage = null, SearchTypeEnum? searchType = null)
        {
            // nothing to do for back or next page?
            if (_performingSearch) return;
            // This outer try pairs with the finally that clears _performingSearch. Because of it,
            // every early return below, including those made before the busy event is published,
            // releases the guard so the next search can run.
            try
            {
                // PerformSearch is async void and gives up the UI thread at each await. A second
                // call arriving meanwhile, such as a scroll-triggered page request, finds this
                // flag set and returns at once.
                _performingSearch = true;
                // is this a "get next page" scenario and if so, does it make sense
                if (newPage == null || (LastPageVisited < newPage && !_endFound))
                {
                    // for gridview
                    Main.ShowTestMessage(Main.TestModeMessageType.Search); // for manual test suite we need to indicate the wait period for a request to start and the wait period for a request to complete for search only
                    // Only a fresh search builds a new filter. Page requests skip this block and
                    // reuse _filter as it was left, so every setting made here also governs the
                    // later pages of the same search.
                    if (newPage == null)
                    {
                        _filter = new SearchFilter();
                        _filter.ClientPerformingSearch = true;
                        _filter.ExactQuarterSearch = ExactQuarterSearch;
                        _filter.IncludeDefaultSearchExcludedDocTypes = IncludeDefaultSearchExcludedDocTypes;
                        // The mobile-homes restriction takes effect only when the default-excluded
                        // doc types are included; otherwise it is forced to false.
                        _filter.MobileHomesOnly = MobileHomesOnly && IncludeDefaultSearchExcludedDocTypes;

                        _filter.ReturnIndexGroups = ReturnIndexGroups;
                        // FullName values starting with "error:" are consumed here. FullName is
                        // cleared and the method returns without searching.
                        if (FullName.NullSafeTrimToLower().StartsWith("error:"))
                        {
                            var err = FullName.NullSafeTrimToLower();
                            FullName = "";
                            switch (err.Substring(6))
                            {
                                case "null":
                                    Document doc = null;
                                    var x = doc.Id;
                                    break;
                                case "range":
                                    var parts = new[] { "1", "2" };
                                    var x2 = parts[3];
                                    break;
                            }
                            return;
                        }
                        else
                        {
                            // Command words typed in the name or doc box change a view setting
                            // instead of searching. Both boxes are cleared so the word is not run
                            // as a search, and the method returns before the busy indicator or any
                            // service call.
                            if (FullName.NullSafeTrimToLower() == "showsql" || DocSearch.NullSafeTrimToLower() == "showsql")
                            {
                                ShowSQL = true;
                                FullName = "";
                                DocSearch = "";
                                return;
                            }
                            if (FullName.NullSafeTrimToLower() == "hidesql" || DocSearch.NullSafeTrimToLower() == "hidesql")
                            {
                                ShowSQL = false;
                                FullName = "";
                                DocSearch = "";
                                return;
                            }
                            if (FullName.NullSafeTrimToLower() == "showthumbnails" || DocSearch.NullSafeTrimToLower() == "showthumbnails")
                            {
                                AllowThumbnails = true;
                                FullName = "";
                                DocSearch = "";
                                return;
                            }
                            if (FullName.NullSafeTrimToLower() == "hidethumbnails" || DocSearch.NullSafeTrimToLower() == "hidethumbnails")
                            {
                                AllowThumbnails = false;
                                FullName = "";
                                DocSearch = "";
                                return;
                            }
                            // This word is checked only in the name box. Each use flips the flag,
                            // unlike the "!" form below, which always turns it off.
                            if (FullName.NullSafeTrimToLower() == "searchtalnofentables")
                            {
                                SearchTalnofenTables = !SearchTalnofenTables; // toggling is just for test application
                                FullName = "";
                                return;
                            }
                            if (FullName.NullSafeTrimToLower() == "!searchtalnofentables")
                            {
                                SearchTalnofenTables = false;
                                FullName = "";
                                return;
                            }
                            // This calls the service directly on the UI thread and shows the
                            // returned record's Id, or a message when nothing comes back.
                            if (FullName.NullSafeTrimToLower() == "getbelmetroid")
                            {
                                var svc = Main.Instance().Service;
                                var record = svc.GetNextBelmeTroTestCall(); // will throw exception to make sure it can be called
                                if (record == null)
                                    adr.Show("No BelmeTro Returned", "BelmeTro Item Response");
                                else
                                    adr.Show("BelmeTro ID = " + record.Id.ToString(), "BelmeTro Item Response");
                                FullName = "";
                                return;
                            }

                            // SearchTalnofenTables is set on the SearchFilter type itself rather
                            // than on _filter, so the value is shared by every filter instance.
                            Landmark.Domain.MainModule.Entities.SearchFilter.SearchTalnofenTables = SearchTalnofenTables;
                            _filter.ShowSQL = ShowSQL;
                            _filter.SearchWithAndOrAmpersand = Main.Instance().GetSettingValue.SearchWithAndOrAmpersand;
                            _filter.IncludeBookTypeWithInstrumentSearch = Main.Instance().GetSettingValue.ShowBookTypeForCFNSearch;
                            // An explicit searchType, passed by the abstract buttons, overrides
                            // the search type of the tab currently shown.
                            _filter.SearchType = searchType ?? CurrentSearchType;


                            // The search type's name is stored in a static field on the export
                            // view model, so a later export can use it in its name.
                            ViewModelExportGridToFileFormat.ViewModelExportGridToFile._LastSearchTypeForExportName = _filter.SearchType.ToString();
 
                            
                            switch (_filter.SearchType)
                            {
                            // A Bead search with no book asks for confirmation. Answering No
                            // returns, leaving a new but partly filled _filter and the previous
                            // results untouched.
                            case SearchTypeEnum.Bead:
                            {
                                if (Book.IsEmpty())
                                {
                                    if (adr.Show("Searching only the page number will take some time, Do you want to continue?", "Confirm Search",
                                        GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                                        return;
                                }
                                break;
                            }
                            case SearchTypeEnum.Name:
                            {
                                // For Name searches, ShowMatchingNamesBeforeSearch decides whether
                                // the name-selection dialog runs before the search.
                                _filter.NameMatching = ShowMatchingNamesBeforeSearch;
                                // This check only rejects null or empty text; a name made of
                                // spaces passes through to the search.
                                if (FullName == null || FullName == string.Empty)
                                {
                                    adr.Show("Please enter a name to search", "Missing Name");
                                    return;
                                }
                                break;
                            }
                            case SearchTypeEnum.SingleBeadPage:
                            {
                                if (FullName.IsEmpty() && TextField1.IsEmpty() && TextField2.IsEmpty() && TextField6.IsEmpty()) // no book checkbox for single page search
                                {
                                    break;
                                }
                                break;
                            }
                            case SearchTypeEnum.Abstract:
                            {
                                // An abstract search needs a legal chosen in AbstractSearchParms;
                                // otherwise the user is told and nothing is searched.
                                if (AbstractSearchParms == null || !AbstractSearchParms.LegalSelected)
                                {
                                    adr.Show("Please find an abstract to search", "Missing Abstract");
                                    return;
                                }
                                break;
                            }
                        }

                            // For these types, the hand-typed doc type codes are resolved first.
                            // If any codes remain in _docTypesNotFound, they are listed to the
                            // user and the search stops. Marriage and other types skip this step.
                            switch (_filter.SearchType)
                            {
                                case SearchTypeEnum.Name:
                                case SearchTypeEnum.Bead:
                                case SearchTypeEnum.Instrument:
                                case SearchTypeEnum.SinglePage:
                                case SearchTypeEnum.Instrument2:
                                case SearchTypeEnum.SingleBeadPage:
                                case SearchTypeEnum.DocLegal:
                                case SearchTypeEnum.TownshipDocLegal:
                                case SearchTypeEnum.Abstract:
                                    SelectDocTypesByHand(); // select doc types by hand
                                    // special message here for invalid doc type codes
                                    if (!_docTypesNotFound.IsEmpty())
                                    {
                                        adr.Show("Invalid doc type codes:\n" + _docTypesNotFound,
                                            "Invalid DocType Codes");
                                        return;
                                    }
                                    break;
                            }

                            _filter.ShowLocation = GetShowLocationInSearch;


                            // These column flags are set before the Instrument type may be
                            // rewritten to InstrumentWithBook below, so they still see the type
                            // the user chose. DocLegalSearch is ORed with itself, so once true it
                            // stays true here.
                            ShowConsiderationCols1 = _filter.SearchType == SearchTypeEnum.Instrument || Main.Instance().GetSettingValue.AlwaysShowConsiderationOnSearchResult();
                            ShowConsiderationCols2 = _filter.SearchType == SearchTypeEnum.Instrument;
                            ShowMarriageDateCol = _filter.SearchType == SearchTypeEnum.Marriage;
                            IsNameSearch = _filter.SearchType == SearchTypeEnum.Name;
                            DocLegalSearch = _filter.SearchType == SearchTypeEnum.DocLegal || DocLegalSearch;

                            SetOrderByClause(_filter);


                            // The Instrument override must come after SetSearchLikeType, or that
                            // call would replace the match type. With SingleExactCFN, the search
                            // becomes InstrumentWithBook with an Exact match; otherwise the
                            // instrument number is matched as a prefix.
                            SetSearchLikeType(_filter);
                            if (_filter.SearchType == SearchTypeEnum.Instrument)
                            {
                                if (SingleExactCFN)
                                {
                                    _filter.SearchType = SearchTypeEnum.InstrumentWithBook;
                                    _filter.SearchLikeType = SearchLikeTypeEnum.Exact;
                                }
                                else
                                {
                                    _filter.SearchLikeType = SearchLikeTypeEnum.BeginsWith;
                                }
                            }

                            SetSearchPartyType(_filter);

                            // Marriage searches use the marriage-date fields and their own doc
                            // types, and always filter on create date. If neither marriage date is
                            // set, dates are not used at all. If only one is set, the other side
                            // falls back to _oldestDate or to now. For example, StartMDate set
                            // alone gives a range from StartMDate to the current time.
                            if (_filter.SearchType == SearchTypeEnum.Marriage)
                            {
                                _filter.UseMarriageDate = UseMarriageDate;
                                _filter.UseCreateDate = true;  // always use create date for the marriage date search
                                _filter.DocTypeIds = DocTypeIdsM;
                                _filter.DoNotUseDates = (!StartMDate.HasValue && !EndMDate.HasValue);
                                if (!_filter.DoNotUseDates)
                                {
                                    if (StartMDate.HasValue) _filter.StartDate = StartMDate.Value;
                                    else _filter.StartDate = _oldestDate;
                                    if (EndMDate.HasValue) _filter.EndDate = EndMDate.Value;
                                    else _filter.EndDate = DateTime.Now;
                                }
                            }
                            else
                            {
                                _filter.DocTypeIds = DocTypeIds;
                                _filter.StartDate = StartDate;
                                _filter.EndDate = EndDate;
                            }

                            
                            // Quarter is cleared for every search, and only DocLegal searches put
                            // the selected quarter back.
                            _filter.Quarter = "";
                          
                            if (_filter.SearchType == SearchTypeEnum.DocLegal)
                            {
                                _filter.Quarter = SelectedQuarter;
                            }
                            if (_filter.SearchType == SearchTypeEnum.Abstract)
                            {
                                // This second check reads the backing field rather than the
                                // AbstractSearchParms property. If no lookup is attached, the
                                // method returns silently with no message.
                                if (_abstractSearchParms == null || _abstractSearchParms.LegalLookup == null)
                                    return;
                                _filter.DocumentLegalLookupId = _abstractSearchParms.LegalLookup.Id;
                                _filter.DocumentLegalMasterRecordings = _abstractSearchParms.DocumentLegalMasterRecordings;
                                _filter.DocumentLegalLegalCode = _abstractSearchParms.DocumentLegalLegalCode;
                                _filter.DocumentLegalGroup = _abstractSearchParms.DocumentLegalGroup;
                                _filter.DocumentLegalBlock = _abstractSearchParms.DocumentLegalBlock;
                                _filter.DocumentLegalFromLot = _abstractSearchParms.DocumentLegalFromLot;
                                _filter.DocumentLegalToLot = _abstractSearchParms.DocumentLegalToLot;
                                // The field names sent for group, block and lot come from the
                                // on-screen labels. For the lot, the first five characters are cut
                                // off when the label has at least five: an 8-character label keeps
                                // its last 3, and a 5-character label becomes empty.
                                _filter.DocumentLegalGroup_Field = Label1;
                                _filter.DocumentLegalBlock_Field = Label2;
                                _filter.DocumentLegalLot_Field = Label3;
                                if (Label3.Length >= 5)
                                    _filter.DocumentLegalLot_Field = Label3.Substring(5);
                            }

                            SetSearchFilterFieldsFromViewModel(_filter);

                            // The town filter is applied only when the town box is shown;
                            // otherwise City is left as the new filter set it.
                            _filter.AllowTownFilter = ShowTown;
                            if (_filter.AllowTownFilter)
                                _filter.City = SelectedTown.NullSafeTrim();


                            _filter.ShowLegalFields = DocLegalSearch || ShowDocLegalSearch();

                            // The row limit is taken from the dropdown's display text. Any text
                            // not listed here leaves the filter's own MaxResults. When paging is
                            // on, this value is replaced by _fetchPages at fetch time.
                            switch (SelectedMaxResults)
                            {
                                case "Show first 100 records":
                                    _filter.MaxResults = 100;
                                    break;
                                case "Show first 500 records":
                                    _filter.MaxResults = 500;
                                    break;
                                case "Show first 1000 records":
                                    _filter.MaxResults = 1000;
                                    break;
                                case "Show first 2000 records":
                                    _filter.MaxResults = 2000;
                                    break;
                            }

                            RaisePropertyChanged(() => FetchPages);
                            RaisePropertyChanged(() => NotPopupMode);

                            // Paging state restarts for a fresh search: no page visited yet, the
                            // next fetch is page 1, the end is not found, and the grid is emptied.
                            if (newPage == null)
                            {
                                LastPageVisited = 0;
                                _fetchPage = 1;
                                _endFound = false;
                                SearchResult.Clear();
                            }
                            SearchCount = "";
                        }
                    }

                    // The main window is flagged busy here and cleared in the matching finally,
                    // even if the search throws.
                    this.GetEvent<MainWindowBusyEvent>().Publish(true);
                    try
                    {
                        // keep executing service call on a different thread (that way the WPF app does not lose focus in the mouse wheel event and go to the bottom of the list)
                        var abortSearch = false;
                        // Name matching runs once per search. Matching names are fetched on the
                        // thread pool, sorted by name, and offered in a modal dialog; the search
                        // continues only with the names the user ticks.
                        if (_filter.NameMatching)
                        {
                            bool noSelectionOrCancel = false;
                            _nameMatchingActive = true;
                            var nameResults = await Task.Run(() =>
                            {
                                return Main.Instance().SearchService.GetMatchingNames(_filter).OrderBy(x => x.FullName).ToList();
                            });
                            // If the service returns no matching names, the dialog is skipped and
                            // the flag stays false. The search then goes ahead without any
                            // SelectedNames.
                            if (nameResults?.Count > 0)
                            {
                                var names = new ObservableCollection<NameSelection>(nameResults.Select(x => new NameSelection() { Id = x.Ids, FullName = x.FullName, IsChecked = false, Selected = false }));
                                
                                IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.SelectNamesDialog);
                                ViewModels.Search.ViewModelSelectNames vm = new ViewModels.Search.ViewModelSelectNames(names);
                                vm.RequestClose += new Action(() =>
                                {
                                    view.DialogResult = true;
                                    view.Close();
                                });
                                // The callback records a cancel, or an OK with nothing ticked, in
                                // noSelectionOrCancel, which is checked once ShowDialog returns.
                                _modalDialogService.ShowDialog(view, vm, (p) =>
                                {
                                    if (view.DialogResult.GetValueOrDefault() == true)
                                    {
                                        var result = p.Result;
                                        if (result != null)
                                        {
                                            var checkedNames = result
                                                .Where(x => x.IsChecked).ToList();
                                            if (checkedNames?.Count > 0)
                                            {
                                                // Each dialog row's Id can hold several ids joined
                                                // by "|||". They are split and flattened into one
                                                // list, so ticking rows "12|||15" and "20" gives 12,
                                                // 15 and 20, while the display names are kept
                                                // separately.
                                                _filter.SelectedNames = checkedNames
                                                        .SelectMany(x => x.Id
                                                            .Split(new[] { "|||" }, StringSplitOptions.RemoveEmptyEntries))
                                                            .ToList();
                                                _filter.SelectedNamesNames = checkedNames
                                                        .Select(x => x.FullName)
                                                        .ToList();
                                            }
                                            else
                                            {
                                                noSelectionOrCancel = true;
                                            }
                                       }
                                    }
                                    else
                                    {
                                        noSelectionOrCancel = true;
                                    }
                                });
                            }
                            if (noSelectionOrCancel)
                            {
                                adr.Show("No names selected.", "Name Search Results", GenericMessageBoxButton.Ok);
                                abortSearch = true;
                            }
                            // NameMatching is switched off on the shared _filter, so later page
                            // requests reuse the chosen names without showing the dialog again.
                            _filter.NameMatching = false;
                        }

                        if (!abortSearch)
                        {
                            // Async- now start the search
                            List<SearchResult> results = await Task.Run(() =>
                            {
                                // These filter fields are set inside the background task just
                                // before the call. The page size is _fetchPages when paging is on;
                                // otherwise it is the dropdown limit set earlier.
                                _filter.FetchPage = _fetchPage;
                                _filter.MaxResults = (_fetchPages > 0 ? _fetchPages : _filter.MaxResults);
                                _filter.SearchSealedNames = Main.DoesHavePermission(RightConstants.AllowSearchAndViewSealedNames);
                                var c = Search(); // do search here on seperate thread
                                // When any result has OrderId -2, the ReturnSQL of the last result
                                // is written to a .txt file with a random name in the temp folder.
                                // The file is opened with its default program, and that last entry
                                // is removed before the rows reach the grid.
                                if (c.Exists(result => result.OrderId == -2))
                                {
                                    string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".txt";
                                    File.WriteAllText(path, c.Last().ReturnSQL);
                                    Process.Start(path);
                                    c.Remove(c.Last());
                                }

                                UpdateGridFieldVisiblity();
                                return c;
                            });

                            if (results != null)
                            {
                                // Grid sorts are cleared only for a fresh search, so sorting stays
                                // in place while more pages are appended.
                                if (newPage == null)
                                    this.GetEvent<ClearGridSorts>().Publish(true);


                                // A page shorter than _fetchPages marks the end, so no further
                                // page is requested. For example, with _fetchPages 50, 30 rows
                                // sets _endFound, while 50 rows moves on to the next page. When
                                // _fetchPages is 0 the count is never below it, so the page number
                                // always advances.
                                if (results.Count < _fetchPages)
                                    _endFound = true;
                                else
                                    _fetchPage += 1;

                                foreach (var res in results)
                                    SearchResult.Add(res);

                                RaisePropertyChanged(() => SearchGridVisible);
                                RaisePropertyChanged(() => SearchReportsVisible);
                                RaisePropertyChanged(() => DataPagerVisibility);
                                RaisePropertyChanged(() => NotDataPagerVisible);

                                // Paging calls record the highest page reached, so an earlier page
                                // number never lowers LastPageVisited, and the pager index is
                                // moved forward.
                                if (newPage != null)
                                {
                                    LastPageVisited = Math.Max((int)newPage, LastPageVisited);
                                    PageIndex += 1;
                                }

                                UpdateSearchResultCount();
                                IsBusy = false;
                                // The no-results message is checked against the whole grid, not
                                // just this fetch, so an empty later page does not trigger it.
                                if (!SearchResult.Any())
                                    adr.Show(Main.Instance().GetSettingValue.SearchNoResultsMessage, "Search Results", GenericMessageBoxButton.Ok);

                                // focus does not work if we try to focus in the constructor so do it here (instead of waiting for results to be selected)
                                if (SearchResult.Count > 0 && PopupMode) // if in popup mode
                                    UIHelper.SetTimeout(500, () => FocusResults()); // wait until page should be loaded (500 should be way more than enough)
                                else
                                    UIHelper.SetTimeout(500, () => FocusRightControl());

                            }
                        }
                    }
                    finally
                    {
                        // This cleanup runs after every attempt that got this far, successful or
                        // not. The scroll handler is attached only once, after DoEvents lets the
                        // dispatcher finish pending work, and thumbnails are reloaded each time.
                        this.GetEvent<MainWindowBusyEvent>().Publish(false);
                        if (!SearchView.Getinstance()._scrollhandlerSet)
                        {
                            DoEvents();
                            SearchView.Getinstance().CheckToSetScrollhandler();
                        }
                        SearchView.Getinstance().LoadThumbnails();
                    }
                }
            }
            finally { _performingSearch = false; }
        }

        /// <summary>
        /// The count includes the total reported on _filter when it is above zero. For example, 100
        /// loaded of 523 shows "(100 records of 523)", and a total of 0 shows "(100 records)".
        /// </summary>
        private void UpdateSearchResultCount()
        {
            if (SearchResult.Count == 0)
                SearchCount = "";
            else
                SearchCount = "(" + SearchResult.Count.ToString() + " records" + (_filter.TotalCount > 0 ? String.Format(" of {0}", _filter.TotalCount) : "") + ")";
        }
   
        /// <summary>
        /// Does a search
        /// </summary>
        /// <returns>Documents - List of Documents</returns>
        private List<SearchResult> Search()
        {

            // This runs on the thread pool from PerformSearch and SearchReportsExecute, reading
            // the shared _filter as those callers left it. LimitLegal fills each result's LegalMax
            // before the list is returned.
            var res = Main.Instance().SearchService.GetSearchResults(_filter);
            LimitLegal(res);
            return res;
        }
        /// <summary>
        /// This is switched by the showthumbnails and hidethumbnails words handled in
        /// PerformSearch, and raises a change notification so bound views update.
        /// </summary>
        public bool AllowThumbnails
        {
            get
            {
                return _allowthumbnails;
            }
            set {
                _allowthumbnails = value;
                RaisePropertyChanged(() => AllowThumbnails);
            }
        }

        /// <summary>
        /// Invoke is synchronous at Background priority, which is below render and input priority.
        /// It therefore returns only after the dispatcher has worked through the higher-priority
        /// work already queued, letting layout settle before the scroll handler is attached.
        /// </summary>
        public static void DoEvents()
        {
            App.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                                          new ThreadStart(() => { }));
        }

        /// <summary>
        /// Limit the number of legals displayed by MaximumSearchResultLegals.  Default is zero for no limit.
        /// </summary>
        /// <param name="results"></param>
        private static void LimitLegal(List<SearchResult> results)
        {
            // When the setting is zero or less, nothing happens and LegalMax stays as the service
            // returned it.
            var max = Main.Instance().GetSettingValue.MaximumSearchResultLegals();
            if (max > 0)
            {
                foreach (var r in results)
                {
                    // Legal text is split into lines, and each line into comma-separated entries.
                    // Entries are kept in order until max distinct ones are taken, where distinct
                    // means ignoring colons and surrounding spaces. Duplicates are skipped without
                    // counting. For example, with max 3, "Lot 1, Lot 2" then "Lot 2, Lot 3, Lot 4"
                    // keeps Lot 1, Lot 2 and Lot 3 and stops before Lot 4.
                    var set = new HashSet<string>();
                    var sb = new StringBuilder();
                    var lines = r.Legal.Split(new[] { Environment.NewLine, "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    var count = 0; // check 1: assume split each line has same # of entries (first did not address cases when max smaller)
                    foreach (var l in lines)
                    {
                        var count1 = 0; // check 2: but here where we appending each one, we still have to check to see if we should stop
                        foreach (var s in l)
                        {
                            count1++;
                            if (count == max) break;
                            if (!set.Contains(s.Replace(":", "").Trim()))
                            {
                                set.Add(s.Replace(":", "").Trim());
                                sb.Append(s);
                                // A separator is added only when more entries follow on this line
                                // and the limit is not about to be reached, so the text does not
                                // end with a comma once max is hit.
                                if (count1 != l.Length && count + 1 != max)
                                    sb.Append(", ");
                                count++;
                            }
                        }
                        if (count == max) break;
                        if (l.Length > 0)
                            sb.AppendLine();
                    }
                    r.LegalMax = sb.ToString();
                }
            }
        }

        /// <summary>
        /// These labels are read from the client settings on every get, so they follow the current
        /// setting values.
        /// </summary>
        public string DirectNameLabel { get { return Main.Instance().GetSettingValue.PartyType_DirectName; } }

        public string ReverseNameLabel { get { return Main.Instance().GetSettingValue.PartyType_ReverseName; } }

        public string DocLinksLabel { get { return Main.Instance().GetSettingValue.ClientDocLinksLabel; } }


        /// <summary>
        /// Each get builds a new command that wraps ClearResults.
        /// </summary>
        public System.Windows.Input.ICommand ClearResultsCommand
        {
            get
            {
                return new Wpf.Client.ViewModel.SimpleDelegateCommand(ClearResults);
            }
        }

        /// <summary>
        /// Only the grid rows and the count text are cleared; the paging fields and _filter are
        /// left as they are.
        /// </summary>
        private void ClearResults()
        {
            SearchResult.Clear();
            SearchCount = string.Empty;
        }

        public System.Windows.Input.ICommand YesterdayCommand
        {
            get
            {
                return new Wpf.Client.ViewModel.SimpleDelegateCommand(Yesterday);
            }
        }

        /// <summary>
        /// Only the start of the range moves, to this moment one day back; EndDate keeps its
        /// current value.
        /// </summary>
        public void Yesterday()
        {
            StartDate = DateTime.Now.AddDays(-1);
            if (TabIndex == 10)
                StartMDate = DateTime.Now.AddDays(-1); // alt search based on marriage date
        }

        public System.Windows.Input.ICommand SearchReportsCommand
        {
            get
            {
                return new Wpf.Client.ViewModel.DelegateCommand<Domain.MainModule.Entities.Query>(SearchReportsExecute);
            }
        }

        public List<Domain.MainModule.Entities.Query> SearchReports
        {
            get
            {
                return Main.SearchReports;
            }
        }

        /// <summary>
        /// The reports control is collapsed when the main window lists no search reports.
        /// </summary>
        public Visibility SearchReportsVisible
        {
            get
            {
                return Main.SearchReports.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// A report needs a filter from an earlier search. The busy text is saved and restored in
        /// the finally, so the search tab's own busy message comes back afterwards.
        /// </summary>
        private async void SearchReportsExecute(Query query)
        {
            if (_filter == null)
            {
                adr.Show("You must first run a search before a report can be added.", "Search Not Run");
                return;
            }

            var busyContent = BusyContent;
            SearchBusy = true;  // show busy indicator
            try
            {
                // If paging is on and pages remain, every row is fetched again from page 1 with
                // MaxResults set to the total count. The grid's rows are then replaced, so the
                // report covers the whole result, and the end is marked as found.
                if (_fetchPages > 0 && !_endFound) // we have not retrieved all pages so get them now
                {
                    BusyContent = "Searching All Pages...";
                    _filter.FetchPage = 1;
                    _filter.MaxResults = _filter.TotalCount; // replace grid records with all records

                    var res = await Task.Run(() => Search()); // do search here on seperate thread

                    SearchResult.Clear(); // update search result with all records
                    foreach (var r in res)
                        SearchResult.Add(r);
                    UpdateSearchResultCount();  // update count in search titlebar
                    _endFound = true;
                }

                BusyContent = "Loading Search Report...";  // load the search report
                _searchReportsWindow.Owner = MainWindow.GetInstance();
                RadWindowInteropHelper.SetAllowTransparency(_searchReportsWindow, false);
                // Parameters are made optional. DOCUMENTIDS gets the comma-joined ids of the rows
                // the search view currently shows after its own filtering, and FILTER gets a text
                // description of _filter built from the books, doc types, instrument label, town
                // setting and selected subdivision.
                query.QueryParameters.ForEach(t => t.Required = false); // try to let the dropdowns be empty
                query.QueryParameters.FirstOrDefault(x => x.Parameter.Equals("DOCUMENTIDS", StringComparison.CurrentCultureIgnoreCase)).ParamValue = 
                                      string.Join(",", Views.SearchView.Getinstance().GetFilteredResults().Select(x => x.DocumentId.ToString())); // add result ids to query
                query.QueryParameters.FirstOrDefault(x => x.Parameter.Equals("FILTER", StringComparison.CurrentCultureIgnoreCase)).ParamValue =
                                      _filter.GetFilterDescription(Main.Books,Main.DocumentTypes,Main.Instance().GetSettingValue.GetInstrumentNumberLabel(),Main.Instance().GetSettingValue.GetShowTownInSearch(),SelectedLegalDetail?.DocumentLegalLookup?.Subdivision);  // the labels for the form come then the checkbox followed by the subdivision name (if any)
                _searchReportsWindow.ViewModel.SelectedReport = query;
                _searchReportsWindow.ShowDialog();
            }
            finally
            {
                BusyContent = busyContent;
                SearchBusy = false;   // hide busy indicator
            }
        }

        public System.Windows.Input.ICommand SevenDaysCommand
        {
            get
            {
                return new Wpf.Client.ViewModel.SimpleDelegateCommand(SevenDays);
            }
        }

        /// <summary>
        /// The start date is derived from the end date just set, so both carry the current time of
        /// day and are seven days apart. On tab index 10 the marriage-date pair is set the same
        /// way.
        /// </summary>
        public void SevenDays()
        {
            EndDate = DateTime.Now;
            StartDate = EndDate.AddDays(-7);
            if (TabIndex == 10)
            {
                EndMDate = DateTime.Now;
                StartMDate = EndDate.AddDays(-7);
            }
        }

        /// <summary>
        /// Each get builds a new command that wraps ThirtyDays.
        /// </summary>
        public System.Windows.Input.ICommand ThirtyDaysCommand
        {
            get
            {
                return new Wpf.Client.ViewModel.SimpleDelegateCommand(ThirtyDays);
            }
        }


    }
}
