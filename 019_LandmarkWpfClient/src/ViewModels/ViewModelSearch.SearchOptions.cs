/*
 * Supplies the search screen's bindable options and UI state on the partial ViewModelSearch: busy
 * and progress reporting, legal-description lookup lists, setting-driven column and option
 * visibility, and the commands that add a document or open results. Much of the state lives
 * outside the view model: popup mode and focus targets sit on the SearchView singleton, flags come
 * from Main.Instance().GetSettingValue, and combo lists come from Main.LookupRetriever or
 * Main.LookupLists. Lookup lists and several setting flags are fetched on first read and then
 * cached in fields for the life of the instance. Setting IsBusy starts a progress timer whose
 * ticks advance ProgressValue to 100 and then clear IsBusy again. ViewDetails either publishes a
 * MultiSearchDocsSelected event in popup mode or navigates to the detail view with the whole
 * result list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views;
using Microsoft.SqlServer.Server;
using System.Windows.Controls.Primitives;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelSearch : ViewModelBase
    {
        /// <summary>
        /// Picks the input box to focus from the selected tab index of the SearchView singleton, so
        /// the order of cases must match the order of the tabs in the view. Each focus call is
        /// handed to UIHelper.SetTimeout with 600 instead of being made at once. An index outside 0
        /// to 10, including -1 when no tab is selected, matches no case and leaves focus alone.
        /// </summary>
        public void FocusRightControl()
        {
            switch (SearchView.Getinstance().tabControl.SelectedIndex)
            {
                case 0:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtname.Focus());
                    break;
                case 1:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtbook.Focus());
                    break;
                case 2:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtlegal.Focus());
                    break;
                case 3:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtcfn.Focus());
                    break;
                case 4:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtdoctype.Focus());
                    break;
                case 5:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtconsideration.Focus());
                    break;
                case 6:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtdate.Focus());
                    break;
                case 7:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtparcel.Focus());
                    break;
                case 8:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtcasenumber.Focus());
                    break;
                case 9:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtlot.Focus());
                    break;
                case 10:
                    UIHelper.SetTimeout(600, () => SearchView.Getinstance().txtmname.Focus());
                    break;
            }
        }

        /// <summary>
        /// Has no backing field here: the flag is read from and written to the SearchView
        /// singleton, so every view model that reaches that instance sees the same value.
        /// </summary>
        public bool PopupMode
        {
            get
            {
                return SearchView.Getinstance().PopupMode;
            }
            set
            {
                SearchView.Getinstance().PopupMode = value;
                // Only switching popup mode on calls ShowNoImagePreview; setting it to false
                // leaves the preview as it was.
                if (value) ShowNoImagePreview(true);
            }
        }

        /// <summary>
        /// Derived from PopupMode on every read; nothing in this file raises a change notification
        /// for it when PopupMode changes.
        /// </summary>
        public bool NotPopupMode
        {
            get
            {
                return !PopupMode;
            }
        }

        /// <summary>
        /// When this changes, BusyContent is re-announced as well, because its getter switches
        /// between the stored text and the percentage on this flag.
        /// </summary>
        public bool IsIndeterminate
        {
            get
            {
                return isIndeterminate;
            }
            set
            {
                if (isIndeterminate != value)
                {
                    isIndeterminate = value;
                    RaisePropertyChanged(() => this.IsIndeterminate);
                    RaisePropertyChanged(() => this.BusyContent);
                }
            }
        }

        /// <summary>
        /// Caches the first entry of DocumentTypes on first read. If DocumentTypes is empty,
        /// FirstOrDefault yields null, nothing is cached, and the next read tries again.
        /// </summary>
        public DocumentType DocLegalDocumentType => _docLegalDocumentType ?? (_docLegalDocumentType = DocumentTypes.FirstOrDefault());

        /// <summary>
        /// A change also re-announces BusyContent, whose determinate text is built from this
        /// number.
        /// </summary>
        public double ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                if (progressValue != value)
                {
                    progressValue = value;
                    RaisePropertyChanged(() => this.ProgressValue);
                    RaisePropertyChanged(() => this.BusyContent);
                }
            }
        }

        /// <summary>
        /// Chronicle mode always collapses the instrument number; otherwise the stored visibility
        /// in _instrumentNumberVisibility decides.
        /// </summary>
        public Visibility InstrumentNumberVisibility
        {
            get
            {
                if (ChronicleMode)
                    return Visibility.Collapsed;
                return _instrumentNumberVisibility.Value;
            }
        }

        /// <summary>
        /// Gated by IsChronicleTypeSearch, whereas InstrumentNumberVisibility checks ChronicleMode;
        /// outside that case it is true only when the stored visibility is Visible.
        /// </summary>
        public bool IntrumentNumberVisible
        {
            get
            {
                if (IsChronicleTypeSearch)
                    return false;
                return ((_instrumentNumberVisibility.Value == Visibility.Visible));
            }
        }

        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
            // The change check means the timer handler is attached once per false-to-true
            // transition and detached once per true-to-false transition, so repeated sets with the
            // same value never stack handlers.
            set
            {
                if (isBusy != value)
                {
                    isBusy = value;
                    RaisePropertyChanged(() => this.IsBusy);
                    RaisePropertyChanged(() => this.BusyVisible);

                    if (isBusy)
                    {
                        progressValueTimer.Tick += OnProgressValueTimerTick;
                        progressValueTimer.Start();
                        // Progress restarts from 0 on every new busy period, even if a previous
                        // run had stopped partway.
                        this.ProgressValue = 0;
                    }
                    else
                    {
                        //Unsubscribe
                        progressValueTimer.Tick -= OnProgressValueTimerTick;
                        // Detaching and stopping together means a stopped timer leaves no handler
                        // behind to fire if the timer is started elsewhere.
                        progressValueTimer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Stored through the base class GetPropertyValue and SetPropertyValue helpers rather than
        /// a field declared here.
        /// </summary>
        public bool SearchBusy
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// In indeterminate mode this returns whatever text was last set; otherwise it ignores that
        /// text and reports the counter, e.g. ProgressValue 42 gives "42% loaded".
        /// </summary>
        public string BusyContent
        {
            get
            {
                return (this.IsIndeterminate) ? _busyContent : this.ProgressValue + "% loaded";
            }

            set
            {
                // The text is kept even while in determinate mode and only appears once
                // IsIndeterminate becomes true.
                _busyContent = value;
                RaisePropertyChanged(() => this.BusyContent);
            }
        }

        /// <summary>
        /// Each tick adds one percent until 100 is reached; the next tick clears IsBusy, which in
        /// turn detaches this handler and stops the timer. Starting at 0, it takes 100 ticks to
        /// reach 100 and the 101st ends the busy state. While indeterminate, ticks change nothing
        /// and the timer keeps running until IsBusy is cleared elsewhere.
        /// </summary>
        private void OnProgressValueTimerTick(object sender, EventArgs e)
        {
            if (IsIndeterminate)
            {
            }
            else if (ProgressValue < 100)
            {
                this.ProgressValue += 1;
            }
            else
            {
                this.IsBusy = false;
            }
        }

        public ICommand AddDocumentCommand
        {
            get
            {
                // Each read wraps AddDocument in a new DelegateCommand instance.
                return new DelegateCommand(AddDocument);
            }
        }

        /// <summary>
        /// Creates and saves a blank document, then shows it as a new editable row in the results.
        /// </summary>
        private void AddDocument()
        {
            var doc = Document.CreateNew();
            // The document type comes from the instance returned by GetInstance, not necessarily
            // this one, and that instance must have a selected type or reading Id throws.
            var viewModelSearch = GetInstance();
            doc.DocumentTypeId = viewModelSearch.SelectedDocumentType.Id;
            Main.Instance().OrderService.SaveDocument(doc);
            var item = new SearchResult();
            item.EditDoc = true;
            // The row is tied to the document by doc.Id, read after SaveDocument has run.
            item.DocumentId = doc.Id;
            SearchResult.Add(item);
            // The new row must become CurrentItem before ViewDetails, which marks only the current
            // row as selected and requires a current item to open anything.
            CurrentItem = item;
            ViewDetails();
        }

        /// <summary>
        /// Opens the current result: in popup mode the viewed rows plus the current one go out as
        /// an event, otherwise the detail view is opened on all results.
        /// </summary>
        public void ViewDetails()
        {
            // Every row's Selected flag is reset so that only CurrentItem stays selected, and each
            // row gets the current DocLegalSearch flag, which is false during a chronicle search.
            foreach (SearchResult searchResult in SearchResult)
            {
                searchResult.Selected = searchResult == CurrentItem;
                searchResult.IsDocLegalSearch = DocLegalSearch;
            }
            if (PopupMode)
            {
                // Gathers rows already marked Viewed, then appends the current row unless a viewed
                // row has the same DocumentId. For example, with A viewed and B current the event
                // carries [A, B]; with A both viewed and current it carries only [A].
                var items = new List<SearchResult>();
                foreach (SearchResult searchResult in SearchResult)
                {
                    if (searchResult.Viewed)
                        items.Add(searchResult);
                }
                bool exists = false;
                foreach (SearchResult searchResult in items)
                {
                    if (CurrentItem != null && searchResult.DocumentId == CurrentItem.DocumentId)
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {

                    // Without a current row, exists stays false and the user is told to choose a
                    // document; nothing is published.
                    if (CurrentItem == null)
                    {
                        adr.Show("Please Select a specific document", "Document Not Selected", null);
                        return;
                    }
                    items.Add(CurrentItem);
                }
                this.GetEvent<MultiSearchDocsSelected>().Publish(items);
            }
            else
            {
                // Outside popup mode, nothing happens without results or without a current row.
                if (this.SearchResult == null || this.SearchResult.Count == 0) return;
                if (CurrentItem == null) return;
                // ToList passes a new list holding the same SearchResult objects, so adding or
                // removing rows here later does not change the list handed to the detail view.
                NavigationController.NavigateToView(NavigationController.Workspace.Search, "Landmark.Wpf.Client.Views.Search.SearchDetailView", "searchresults", this.SearchResult.ToList());
            }
        }

        /// <summary>
        /// Makes the last row with Selected set the current item and scrolls the grid to it; if no
        /// row is selected, CurrentItem becomes null and no scrolling occurs.
        /// </summary>
        public void SynchRow()
        {
            this.CurrentItem = SearchResult.LastOrDefault(t => t.Selected);
            if (CurrentItem == null) return;
            SearchView.Getinstance().SearchGrid.ScrollIntoView(CurrentItem);
        }

        public string SearchCount
        {
            get
            {
                return _searchCount;
            }
            set
            {
                _searchCount = value;
                RaisePropertyChanged(() => this.SearchCount);
            }
        }

        /// <summary>
        /// Always reads false during a chronicle search, while the setter still stores the value so
        /// it comes back once that search type ends.
        /// </summary>
        public bool DocLegalSearch
        {
            get
            {
                if (IsChronicleTypeSearch)
                    return false;
                return _docLegalSearch;
            }
            set
            {
                _docLegalSearch = value;
                RaisePropertyChanged(() => this.DocLegalSearch);
            }
        }

        public bool ShowMatchingNamesBeforeSearch
        {
            get
            {
                return _showMatchingNamesBeforeSearch;
            }
            set
            {
                _showMatchingNamesBeforeSearch = value;
                RaisePropertyChanged(() => this.ShowMatchingNamesBeforeSearch);
            }
        }

        /// <summary>
        /// Follows the ClientShowMatchingNamesSearch setting, which is read again on every get.
        /// </summary>
        public Visibility ShowMatchingNamesBeforeSearchVisibility
        {
            get
            {
                return (Main.Instance().GetSettingValue.ClientShowMatchingNamesSearch) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool IncludeDefaultSearchExcludedDocTypes
        {
            get
            {
                return _includeDefaultSearchExcludedDocTypes;
            }
            set
            {
                // MobileHomeOnlyVisibility is re-announced as well, because the mobile-home option
                // is only shown while this box is ticked.
                _includeDefaultSearchExcludedDocTypes = value;
                RaisePropertyChanged(() => this.IncludeDefaultSearchExcludedDocTypes);
                RaisePropertyChanged(() => this.MobileHomeOnlyVisibility);
            }
        }

        public bool MobileHomesOnly
        {
            get
            {
                return _mobileHomesOnly;
            }
            set
            {
                _mobileHomesOnly = value;
                RaisePropertyChanged(() => this.MobileHomesOnly);
            }
        }

        /// <summary>
        /// The include-excluded option appears only when the settings name at least one excluded
        /// document type ID.
        /// </summary>
        public Visibility IncludeDefaultSearchExcludedDocTypesVisibility
        {
            get
            {
                return Main.Instance().GetSettingValue.SearchExcludedDocTypeIDs.IsEmpty() ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Both this flag and the ShowMobileHomeSearchOption setting must be true for the
        /// mobile-home option to show.
        /// </summary>
        public Visibility MobileHomeOnlyVisibility
        {
            get
            {
                if (!IncludeDefaultSearchExcludedDocTypes) return Visibility.Collapsed;
                return (Main.Instance().GetSettingValue.ShowMobileHomeSearchOption) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public string DefaultSearchExcludedText
        {
            get
            {
                // Builds the check box caption from the setting text, so a setting of "Plats"
                // reads "Include Plats in search".
                return "Include " + Main.Instance().GetSettingValue.SearchExcludedText + " in search";
            }
        }

        public bool ReturnIndexGroups
        {
            get
            {
                return _returnIndexGroups;
            }
            set
            {
                _returnIndexGroups = value;
                RaisePropertyChanged(() => this.ReturnIndexGroups);
            }
        }

        public Visibility ReturnIndexGroupsVisibility
        {
            get
            {
                return (Main.Instance().GetSettingValue.ShowIndexGroupSearchOption) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        #region "Legal"

        /// <summary>
        /// The eight legal fields below (lot, block, unit, building, subdivision, section,
        /// township, range) each come as a complementary pair: a combo when the lookup list has
        /// entries, a free-text box when it is empty.
        /// </summary>
        public Visibility LotsTextVisiblity
        {
            get
            {
                return (Lots.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility LotsComboVisiblity
        {
            get
            {
                return (Lots.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The lookup list is requested once from Main.LookupRetriever and kept in _lots; because
        /// the visibility getters read it, the first binding to either of them triggers the
        /// request.
        /// </summary>
        public List<string> Lots
        {
            get
            {
                if (_lots == null)
                    _lots = Main.LookupRetriever.GetComboItems("Lot");
                return _lots;
            }
        }

        public Visibility BlocksTextVisiblity
        {
            get
            {
                return (Blocks.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility BlocksComboVisiblity
        {
            get
            {
                return (Blocks.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public List<string> Blocks
        {
            get
            {
                if (_blocks == null)
                    _blocks = Main.LookupRetriever.GetComboItems("Block");
                return _blocks;
            }
        }

        public Visibility UnitsTextVisiblity
        {
            get
            {
                return (Units.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility UnitsComboVisiblity
        {
            get
            {
                return (Units.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public List<string> Units
        {
            get
            {
                if (_units == null)
                    _units = Main.LookupRetriever.GetComboItems("Unit");
                return _units;
            }
        }

        public Visibility BuildingsTextVisiblity
        {
            get
            {
                return (Buildings.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility BuildingsComboVisiblity
        {
            get
            {
                return (Buildings.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public List<string> Buildings
        {
            get
            {
                if (_buildings == null)
                    _buildings = Main.LookupRetriever.GetComboItems("Building");
                return _buildings;
            }
        }

        public Visibility SubdivisionsTextVisiblity
        {
            get
            {
                return (Subdivisions.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility SubdivisionsComboVisiblity
        {
            get
            {
                return (Subdivisions.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public List<string> Subdivisions
        {
            get
            {
                if (_subdivisions == null)
                    _subdivisions = Main.LookupRetriever.GetComboItems("Subdivision");
                return _subdivisions;
            }
        }

        public Visibility SectionsTextVisiblity
        {
            get
            {
                return (Sections.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility SectionsComboVisiblity
        {
            get
            {
                return (Sections.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public List<string> Sections
        {
            get
            {
                if (_sections == null)
                    _sections = Main.LookupRetriever.GetComboItems("Section");
                return _sections;
            }
        }

        public Visibility TownshipsTextVisiblity
        {
            get
            {
                return (Townships.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility TownshipsComboVisiblity
        {
            get
            {
                return (Townships.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public List<string> Townships
        {
            get
            {
                if (_townships == null)
                    _townships = Main.LookupRetriever.GetComboItems("Township");
                return _townships;
            }
        }

        public Visibility RangesTextVisiblity
        {
            get
            {
                return (Ranges.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility RangesComboVisiblity
        {
            get
            {
                return (Ranges.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public List<string> Ranges
        {
            get
            {
                if (_ranges == null)
                    _ranges = Main.LookupRetriever.GetComboItems("Range");
                return _ranges;
            }
        }

        /// <summary>
        /// Unlike the legal lookups, towns are not cached and are fetched from the settings on
        /// every read.
        /// </summary>
        public List<string> Towns
        {
            get { return Main.Instance().GetSettingValue.Towns(); }
        }

        public string SelectedTown
        {
            get
            {
                return _selectedTown;
            }
            set
            {
                _selectedTown = value;
                RaisePropertyChanged(() => this.SelectedTown);
            }
        }

        /// <summary>
        /// Built once with exactly three captions, for Both, Direct Name and Reverse Name, each
        /// worded through GetPartyTypeText.
        /// </summary>
        public List<string> PartyTypes
        {
            get
            {
                if (_partyTypes == null)
                {
                    _partyTypes = new List<string>();
                    _partyTypes.Add(Main.Instance().GetSettingValue.GetPartyTypeText("Both"));
                    _partyTypes.Add(Main.Instance().GetSettingValue.GetPartyTypeText("Direct Name"));
                    _partyTypes.Add(Main.Instance().GetSettingValue.GetPartyTypeText("Reverse Name"));
                }
                return _partyTypes;
            }
        }

        public string SelectedPartyType
        {
            get
            {
                return _selectedPartyType;
            }
            set
            {
                _selectedPartyType = value;
                RaisePropertyChanged(() => this.SelectedPartyType);
            }
        }

        /// <summary>
        /// Holds display captions only; nothing in this file turns the selected caption into a
        /// record count.
        /// </summary>
        public List<string> MaxResults
        {
            get
            {
                if (_maxResults == null)
                {
                    _maxResults = new List<string>();
                    _maxResults.Add("Show first 100 records");
                    _maxResults.Add("Show first 500 records");
                    _maxResults.Add("Show first 1000 records");
                    _maxResults.Add("Show first 2000 records");
                }
                return _maxResults;
            }
        }

        public string SelectedMaxResults
        {
            get
            {
                return _selectedMaxResults;
            }
            set
            {
                _selectedMaxResults = value;
                RaisePropertyChanged(() => this.SelectedMaxResults);
            }
        }

        /// <summary>
        /// Defaults to three match modes on first read; assigning a new list replaces them and
        /// notifies the view.
        /// </summary>
        public List<string> LikeTypes
        {
            get
            {
                if (_likeTypes == null)
                {
                    _likeTypes = new List<string>();
                    _likeTypes.Add("Starts With");
                    _likeTypes.Add("Contains");
                    _likeTypes.Add("Equals");
                }
                return _likeTypes;
            }
            set
            {
                _likeTypes = value;
                RaisePropertyChanged(() => this.LikeTypes);
            }
        }

        public string SelectedLikeType
        {
            get
            {
                return _selectedLikeType;
            }
            set
            {
                _selectedLikeType = value;
                RaisePropertyChanged(() => this.SelectedLikeType);
            }
        }

        /// <summary>
        /// Starts with an empty string so the user can leave the quarter blank, followed by every
        /// lookup value whose list name is "quarters" after trimming and lowering case.
        /// </summary>
        public List<string> QuarterTypes
        {
            get
            {
                if (_quarterTypes == null)
                {
                    _quarterTypes = new List<string>();
                    // Rows are sorted on the untrimmed ListValue, and trimming happens only when
                    // each value is added, so surrounding spaces can affect the order.
                    var types = Main.LookupLists.Where(t => t.ListName.NullSafeTrimToLower() == "quarters").OrderBy(t => t.ListValue).ToList();
                    _quarterTypes.Add("");
                    foreach (LookupList type in types)
                    {
                        _quarterTypes.Add(type.ListValue.NullSafeTrim());
                    }
                }

                return _quarterTypes;
            }

            set
            {
                _quarterTypes = value;
                RaisePropertyChanged(() => this.QuarterTypes);
            }
        }

        public string SelectedQuarter
        {
            get
            {
                return _selectedQuarter;
            }
            set
            {
                _selectedQuarter = value;
                RaisePropertyChanged(() => this.SelectedQuarter);
            }
        }

        /// <summary>
        /// Reads the setting once per instance and keeps it in a nullable field; later changes to
        /// the setting are not seen by this view model.
        /// </summary>
        public bool ShowDocLegalSearch()
        {
            if (!_showdocLegalSearch.HasValue)
            {
                _showdocLegalSearch = Main.Instance().GetSettingValue.ShowDocLegalSearch();
            }
            return _showdocLegalSearch.Value;
        }

        /// <summary>
        /// Cached like ShowDocLegalSearch, but read from a property rather than a method on the
        /// settings object.
        /// </summary>
        public bool ShowBasicLegalSearch()
        {
            if (!_showbasicLegalSearch.HasValue)
            {
                _showbasicLegalSearch = Main.Instance().GetSettingValue.ShowBasicLegalSearch;
            }
            return _showbasicLegalSearch.Value;
        }

        public string AdvancedLegalLabel
        {
            get
            {
                // When basic legal search is enabled, the advanced tab is labelled "Doc Legal" to
                // tell the two apart; otherwise it is just "Legal".
                return (ShowBasicLegalSearch()) ? "Doc Legal" : "Legal";
            }
        }

        /// <summary>
        /// Reads ShowMarriageSearchInWindows once and caches it for the life of the instance.
        /// </summary>
        public bool ShowMariageSearch()
        {
            if (!_showmarriageSearch.HasValue)
            {
                _showmarriageSearch = Main.Instance().GetSettingValue.ShowMarriageSearchInWindows;
            }
            return _showmarriageSearch.Value;
        }

        public bool ShowDocLinksInSearchSummary
        {
            get
            {
                // The chronicle check runs before the cache, so the setting is read only the first
                // time this is asked outside a chronicle search.
                if (IsChronicleTypeSearch)
                    return false;
                if (!_showDocLinksInSearchSummary.HasValue)
                {
                    _showDocLinksInSearchSummary = Main.Instance().GetSettingValue.ShowDocLinksInSearchSummary;
                }
                return _showDocLinksInSearchSummary.Value;
            }
        }
        public bool ShowLegalCommentinSeparateColumn
        {
            get
            {
                // Not cached: the setting is read on each get unless a chronicle search forces
                // false.
                if (IsChronicleTypeSearch)
                    return false;
                return Main.Instance().GetSettingValue.ShowLegalCommentinSeparateColumn;
            }
        }

        public bool ExactQuarterSearch
        {
            get
            {
                return _exactQuarterSearch;
            }
            set
            {
                _exactQuarterSearch = value;
                RaisePropertyChanged(() => this.ExactQuarterSearch);
            }
        }

        #endregion

        public ICommand ShowSQLOnCommand
        {
            get
            {
                return new DelegateCommand(ShowSQLOn);
            }
        }

        /// <summary>
        /// Turns on ShowSQL and confirms it with a message box; nothing in this method turns it off
        /// again, so it stays on until the setter is used.
        /// </summary>
        private void ShowSQLOn()
        {
            this.ShowSQL = true;
            adr.Show("Show SQL On",
             "Show SQL On", null
            );
        }

        public bool ShowSQL
        {
            get
            {
                return _showSQL;
            }
            set
            {
                _showSQL = value;
                RaisePropertyChanged(() => this.ShowSQL);
            }
        }

        public bool SearchTalnofenTables
        {
            get
            {
                return _searchTalnofenTables;
            }
            set
            {
                _searchTalnofenTables = value;
                RaisePropertyChanged(() => this.SearchTalnofenTables);
            }
        }

        /// <summary>
        /// Like the other result column flags gated on IsChronicleTypeSearch, a chronicle search
        /// hides the column whatever value was stored.
        /// </summary>
        public bool ShowConsiderationCols1
        {
            get
            {
                if (IsChronicleTypeSearch)
                    return false;
                return _showConsiderationCols1;
            }
            set
            {
                _showConsiderationCols1 = value;
                RaisePropertyChanged(() => this.ShowConsiderationCols1);
            }
        }

        public bool ShowConsiderationCols2
        {
            get
            {
                if (IsChronicleTypeSearch)
                    return false;
                return _showConsiderationCols2;
            }
            set
            {
                _showConsiderationCols2 = value;
                RaisePropertyChanged(() => this.ShowConsiderationCols2);
            }
        }

        public bool ShowMarriageDateCol
        {
            get
            {
                return _showMarriageDateCol;
            }

            set
            {
                _showMarriageDateCol = value;
                RaisePropertyChanged(() => this.ShowMarriageDateCol);
            }
        }

        /// <summary>
        /// Read from the settings on every get, except during a chronicle search, when the column
        /// is always hidden.
        /// </summary>
        public bool ShowAcknowledgementDateCol
        {
            get
            {
                if (IsChronicleTypeSearch)
                    return false;
                return Main.Instance().GetSettingValue.ShowAcknowledgementDateInSearchResults;
            }
        }

        public string AcknowledgementDateSearchLabel
        {
            get
            {
                return Main.Instance().GetSettingValue.AcknowledgementDateSearchLabel;
            }
        }

        /// <summary>
        /// Looks the flag up by the preference name "ShowLocationInSearch" on each read, with no
        /// caching.
        /// </summary>
        public bool GetShowLocationInSearch
        {
            get
            {
                return Main.Instance().GetSettingValue.GetBoolPreference("ShowLocationInSearch");
            }
        }

        public string InstrumentNumber
        {
            get
            {
                return _instrumentnumber;
            }

            set
            {
                _instrumentnumber = value;
                RaisePropertyChanged(() => this.InstrumentNumber);
            }
        }

        public string Book
        {
            get
            {
                return _book;
            }

            set
            {
                _book = value;
                RaisePropertyChanged(() => this.Book);
            }
        }

        public string Page
        {
            get
            {
                return _page;
            }

            set
            {
                _page = value;
                RaisePropertyChanged(() => this.Page);
            }
        }

        /// <summary>
        /// The setter announces NameSearch rather than this private property, since NameSearch is
        /// the public read-only flag that mirrors it.
        /// </summary>
        private bool IsNameSearch
        {
            get
            {
                return _isNameSearch;
            }
            set
            {
                _isNameSearch = value;
                RaisePropertyChanged(() => this.NameSearch);
            }
        }

        public bool NameSearch
        {
            get
            {
                if (IsNameSearch) return true;
                return false;
            }
        }

        /// <summary>
        /// Opens the order view for the current row, but only when that row exists and has an
        /// OrderId above zero; otherwise it does nothing.
        /// </summary>
        private void OpenTransaction()
        {
            if (CurrentItem != null && CurrentItem.OrderId > 0)
            {
                NavigationController.NavigateToView(
                      NavigationController.Workspace.Orders,
                      "Landmark.Wpf.Client.Views.Orders.OrderView1", "orderid", CurrentItem.OrderId);
            }
        }

    }
}
