/*
 * Drives an alpha index search and its inline editing. The user picks a search type (Addition,
 * Lands or Book), an index type and the matching criteria. Search then loads page directories and,
 * through SearchAlphas, the pages for the same criteria. Selecting a directory while
 * FilterAlphaPages is on narrows the pages to that directory. Directories and pages are added,
 * saved and deleted through Main<T>. Every service call is wrapped in IsBusy with DoEvents so the
 * busy indicator can render before the blocking call runs.
 */
using Landmark.Wpf.Client.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using System.Collections.ObjectModel;
using Landmark.Wpf.Client.Events;
using FENRIZA.Domain.Core.Entities;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using Landmark.Wpf.Client.Views.Search;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    using Application = System.Windows.Application;
    public class ViewModelAlphaSearch : ViewModelBase
    {
        public ViewModelAlphaSearch()
            : base(false)
        {
        }

        #region Find

        private AlphaSearchType _alphaSearchType = AlphaSearchType.Addition;

        public AlphaSearchType AlphaSearchType
        {
            get { return _alphaSearchType; }
            set
            {
                _alphaSearchType = value;
                // Every visibility flag depends on the search type, so each one is raised here;
                // otherwise bound controls would keep showing the previous type's fields.
                base.RaisePropertyChanged(() => this.AlphaSearchType);
                base.RaisePropertyChanged(() => this.IsAdditionSearch);
                base.RaisePropertyChanged(() => this.IsLandsSearch);
                base.RaisePropertyChanged(() => this.IsBookSearch);
                base.RaisePropertyChanged(() => this.ShowAdditionInGrid);
                base.RaisePropertyChanged(() => this.ShowLandInGrid);
            }
        }

        private AlphaIndexType _alphaIndexType = AlphaIndexType.Deed;

        public AlphaIndexType AlphaIndexType
        {
            get { return _alphaIndexType; }
            set
            {
                _alphaIndexType = value;
                base.RaisePropertyChanged(() => this.AlphaIndexType);
            }
        }

        private int? _section;

        public int? Section
        {
            get { return _section; }
            set
            {
                _section = value;
                base.RaisePropertyChanged(() => this.Section);
            }
        }

        private int? _townShip;

        public int? TownShip
        {
            get { return _townShip; }
            set
            {
                _townShip = value;
                base.RaisePropertyChanged(() => this.TownShip);
            }
        }

        private int? _range;

        public int? Range
        {
            get { return _range; }
            set
            {
                _range = value;
                base.RaisePropertyChanged(() => this.Range);
            }
        }

        private string _addition;

        public string Addition
        {
            get { return _addition; }
            set
            {
                // The old value is kept so that setting the same text again does not repeat the
                // suggestion query.
                var oldValue = _addition;

                _addition = value;
                base.RaisePropertyChanged(() => this.Addition);

                // Empty text drops the suggestion list. For other text, the list is reloaded only
                // when it changed. For example, going from "OA" to "OAK" queries with "OAK", and
                // setting "OAK" again does nothing.
                if (_addition.IsEmpty())
                    Additions = null;
                else
                    if (oldValue != _addition)
                        LoadAdditions();
            }
        }

        private string _book;

        public string Book
        {
            get { return _book; }
            set
            {
                _book = value;
                base.RaisePropertyChanged(() => this.Book);
            }
        }

        private string _page;

        public string Page
        {
            get { return _page; }
            set
            {
                _page = value;
                base.RaisePropertyChanged(() => this.Page);
            }
        }

        #endregion

        #region Visibility of Controls

        public bool IsAdditionSearch { get { return AlphaSearchType == AlphaSearchType.Addition; } }

        public bool IsLandsSearch { get { return AlphaSearchType == AlphaSearchType.Lands; } }

        public bool IsBookSearch { get { return AlphaSearchType == AlphaSearchType.Book; } }

        /// <summary>
        /// Book search results carry both addition and land columns, so this is true for Book as
        /// well as Addition.
        /// </summary>
        public bool ShowAdditionInGrid { get { return IsAdditionSearch || IsBookSearch; } }

        public bool ShowLandInGrid { get { return IsLandsSearch || IsBookSearch; } }

        #endregion

        #region Commands

        /// <summary>
        /// A new command object is created on every read of the property.
        /// </summary>
        public ICommand SearchCommand { get { return new DelegateCommand(this.Search); } }

        private List<string> _additions;

        public List<string> Additions
        {
            get
            {
                return _additions;
            }
            set
            {
                _additions = value;
                base.RaisePropertyChanged(() => this.Additions);
            }
        }

        public ICommand LoadAdditionsCommand
        {
            get
            {
                return new DelegateCommand(LoadAdditions);
            }
        }

        /// <summary>
        /// Fills Additions from the service, using the enum names as strings and the current
        /// Addition text. IsBusy is cleared in finally even if the call throws.
        /// </summary>
        private void LoadAdditions()
        {
            try
            {
                IsBusy = true;

                this.Additions = Main.Instance().AlphaIndexService.GetAlphaIndexAdditionNames(this.AlphaSearchType.ToString(), this.AlphaIndexType.ToString(), this.Addition);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Each search type uses its own service call to replace SearchResults. SearchAlphas then
        /// reloads AlphaPages with the same criteria, so both grids reflect one search. Any other
        /// enum value leaves SearchResults unchanged but still reloads the pages.
        /// </summary>
        public void Search()
        {
            try
            {
                IsBusy = true;

                // DoEvents gives the dispatcher a chance to render the busy state before the
                // synchronous service call blocks the UI thread.
                DoEvents();

                switch (AlphaSearchType)
                {
                    case AlphaSearchType.Addition:
                        this.SearchResults = new ObservableCollection<AlphaPageDirectory>(Main.Instance().AlphaIndexService.GetAlphaPageAdditionsFromAlphaPageDirectory(this.AlphaSearchType.ToString(), this.AlphaIndexType.ToString(), this.Addition));
                        break;
                    case AlphaSearchType.Lands:
                        // Empty nullable criteria become 0 before conversion to a string. For
                        // example, a null Section is sent as "0".
                        this.SearchResults = new ObservableCollection<AlphaPageDirectory>(Main.Instance().AlphaIndexService.GetAlphaPageLandsFromAlphaPageDirectory(this.AlphaSearchType.ToString(), this.AlphaIndexType.ToString(), this.Section.GetValueOrDefault().ToString(), this.TownShip.GetValueOrDefault().ToString(), this.Range.GetValueOrDefault().ToString()));
                        break;
                    case AlphaSearchType.Book:
                        AlphaSearchFilter filter = new AlphaSearchFilter(this.AlphaSearchType, this.AlphaIndexType, Book, Page);
                        this.SearchResults = new ObservableCollection<AlphaPageDirectory>(Main.Instance().AlphaIndexService.GetAlphaPageDirectories(filter));
                        break;
                    default:
                        break;
                }

                // This runs after the switch, so the page grid is refreshed even when the
                // directory query returned nothing.
                SearchAlphas();
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The directory search results bound to the grid. The property is null before the first
        /// search and after Clear.
        /// </summary>
        private ObservableCollection<AlphaPageDirectory> _searchResults;

        public ObservableCollection<AlphaPageDirectory> SearchResults
        {
            get { return _searchResults; }
            set
            {
                _searchResults = value;
                base.RaisePropertyChanged(() => this.SearchResults);
            }
        }

        private AlphaPageDirectory _selectedSearchResult;

        public AlphaPageDirectory SelectedSearchResult
        {
            get { return _selectedSearchResult; }
            set
            {
                // Change is measured by reference and captured before the field is overwritten.
                // Reassigning the same object still calls StartTracking but does not reload pages.
                bool change = !ReferenceEquals(_selectedSearchResult, value);

                _selectedSearchResult = value;
                base.RaisePropertyChanged(() => this.SelectedSearchResult);

                if (_selectedSearchResult == null)
                    return;

                // Tracking starts on every non-null assignment, so edits made in the inline editor
                // are recorded on the selected directory.
                _selectedSearchResult.StartTracking();

                if (change)
                    LoadAlphas();
            }
        }

        public ICommand SearchAlphasCommand
        {
            get
            {
                return new DelegateCommand(SearchAlphas);
            }
        }

        /// <summary>
        /// Builds a criteria filter for the current search type; the Lands filter takes ints here,
        /// not strings. It then replaces AlphaPages with every page that matches those criteria,
        /// not only the pages of the selected directory.
        /// </summary>
        private void SearchAlphas()
        {
            try
            {
                IsBusy = true;

                DoEvents();

                AlphaSearchFilter searchFilter = null;
                switch (AlphaSearchType)
                {
                    case AlphaSearchType.Addition:
                        searchFilter = new AlphaSearchFilter(this.AlphaSearchType, this.AlphaIndexType, this.Addition);
                        break;
                    case AlphaSearchType.Lands:
                        searchFilter = new AlphaSearchFilter(this.AlphaSearchType, this.AlphaIndexType, this.Section.GetValueOrDefault(), this.TownShip.GetValueOrDefault(), this.Range.GetValueOrDefault());
                        break;
                    case AlphaSearchType.Book:
                        searchFilter = new AlphaSearchFilter(this.AlphaSearchType, this.AlphaIndexType, Book, Page);
                        break;
                }
                
                this.AlphaPages = new ObservableCollection<AlphaPage>(Main.Instance().AlphaIndexService.GetAlphaPages(searchFilter));
            }
            finally
            {
                IsBusy = false;
            }
        }

        #region AlphaPages

        public ICommand LoadAlphasCommand
        {
            get
            {
                return new DelegateCommand(LoadAlphas);
            }
        }

        /// <summary>
        /// This method does nothing unless FilterAlphaPages is on. When it runs, the filter carries
        /// only the selected directory, so the page list shrinks to that directory's pages.
        /// </summary>
        private void LoadAlphas()
        {
            if (!FilterAlphaPages)
                return;

            try
            {
                IsBusy = true;

                DoEvents();

                //So Alpha gets added to the correct DoC
                var searchFilter = new AlphaSearchFilter()
                {
                    AlphaPageDirectory = this.SelectedSearchResult,
                };

                this.AlphaPages = new ObservableCollection<AlphaPage>(Main.Instance().AlphaIndexService.GetAlphaPages(searchFilter));
            }
            finally
            {
                IsBusy = false;
            }
        }

        private bool _filterAlphaPages = false;

        /// <summary>
        /// Turning the flag on narrows the pages to the selected directory. Turning it off reloads
        /// them from the search criteria, so both states re-query the service.
        /// </summary>
        public bool FilterAlphaPages
        {
            get { return _filterAlphaPages; }
            set
            {
                this._filterAlphaPages = value;
                base.RaisePropertyChanged(() => this.FilterAlphaPages);

                if (_filterAlphaPages)
                    LoadAlphas();
                else
                    SearchAlphas();
            }
        }

        private ObservableCollection<AlphaPage> _alphaPages;

        public ObservableCollection<AlphaPage> AlphaPages
        {
            get { return _alphaPages; }
            set
            {
                _alphaPages = value;
                base.RaisePropertyChanged(() => this.AlphaPages);
            }
        }

        private AlphaPage _selectedAlpha;

        public AlphaPage SelectedAlpha
        {
            get { return _selectedAlpha; }
            set
            {
                // As with the selected directory, tracking starts on each non-null assignment so
                // inline edits are recorded.
                _selectedAlpha = value;
                base.RaisePropertyChanged(() => this.SelectedAlpha);

                if (_selectedAlpha != null)
                    _selectedAlpha.StartTracking();
            }
        }

        #endregion

        #endregion

        #region Busy Indicator

        private bool _isBusy = false;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Pushes an empty delegate synchronously at Background priority. Invoke returns only after
        /// the dispatcher has worked through pending items of higher priority, such as rendering
        /// and layout.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(
                    DispatcherPriority.Background,
                    new ThreadStart(delegate { }));
        }

        /// <summary>
        /// The default text is "Searching...". The save methods switch it to "Saving..." and put
        /// the default back in their finally blocks.
        /// </summary>
        private string _processingMessage = "Searching...";

        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                base.RaisePropertyChanged(() => ProcessingMessage);
            }

        }
        #endregion

        #region InlineEdit

        private List<string> _searchTypes;

        /// <summary>
        /// Built on first read. Setting it to null makes the next read rebuild these two defaults.
        /// Book is not listed, matching the rule applied in AddAlphaDoc.
        /// </summary>
        public List<string> SearchTypes
        {
            get
            {
                if (_searchTypes == null)
                {
                    _searchTypes = new List<string>();
                    _searchTypes.Add("ADDITION");
                    _searchTypes.Add("LANDS");
                }

                return _searchTypes;
            }
            set
            {
                _searchTypes = value;
                base.RaisePropertyChanged(() => this.SearchTypes);
            }
        }

        private List<string> _indexTypes;

        public List<string> IndexTypes
        {
            get
            {
                if (_indexTypes == null)
                {
                    _indexTypes = new List<string>();
                    _indexTypes.Add("DEED");
                    _indexTypes.Add("MORTGAGE");
                }

                return _indexTypes;
            }
            set
            {
                _indexTypes = value;
                base.RaisePropertyChanged(() => this.IndexTypes);
            }
        }

        #region DOC


        public ICommand ShowAlphaDocCommand
        {
            get
            {
                return new DelegateCommand(this.ShowAlphaDoc);
            }
        }

        /// <summary>
        /// Opens the directory editor and asks the view to focus either the addition field or the
        /// section field, depending on the selected directory's kind.
        /// </summary>
        private void ShowAlphaDoc()
        {
            DocumentVisible = true;

            if (SelectedSearchResult.IsAddition)
                GetEvent<FocusControl>().Publish("alphasearch.txtDocAddition");
            else
                GetEvent<FocusControl>().Publish("alphasearch.txtDocSection");
        }

        public ICommand BackAlphaDocCommand
        {
            get
            {
                return new DelegateCommand(this.BackAlphaDoc);
            }
        }
        private bool _documentVisible = false;

        /// <summary>
        /// Changing this also raises the combined child flags, which depend on both editor flags.
        /// </summary>
        public bool DocumentVisible
        {
            get { return _documentVisible; }
            set
            {
                _documentVisible = value;
                base.RaisePropertyChanged(() => this.DocumentVisible);
                base.RaisePropertyChanged(() => this.ChildVisible);
                base.RaisePropertyChanged(() => this.ChildNotVisible);
            }
        }

        /// <summary>
        /// An Id of 0 marks a directory not yet stored, so it is added; any other Id is updated.
        /// The editor closes only after the save returns, so a failing save leaves it open, while
        /// the finally block still clears the busy state and restores the message.
        /// </summary>
        private void BackAlphaDoc()
        {
            try
            {
                this.ProcessingMessage = "Saving...";
                IsBusy = true;
                DoEvents();

                if (SelectedSearchResult.Id == 0)
                    Main<AlphaPageDirectory>.Add(this.SelectedSearchResult);
                else
                    Main<AlphaPageDirectory>.Change(this.SelectedSearchResult);

                DocumentVisible = false;
            }
            finally
            {
                IsBusy = false;
                this.ProcessingMessage = "Searching...";
            }
        }

        #endregion

        #region PAGE

        public ICommand BackAlphaPageCommand
        {
            get
            {
                return new DelegateCommand(this.BackAlphaPage);
            }
        }


        /// <summary>
        /// Follows the same save rule as BackAlphaDoc, but for the selected page, and closes the
        /// page editor afterwards.
        /// </summary>
        private void BackAlphaPage()
        {

            try
            {
                this.ProcessingMessage = "Saving...";
                IsBusy = true;
                DoEvents();

                if (SelectedAlpha.Id == 0)
                    Main<AlphaPage>.Add(SelectedAlpha);
                else
                    Main<AlphaPage>.Change(this.SelectedAlpha);

                PageVisible = false;

            }
            finally
            {
                IsBusy = false;
                this.ProcessingMessage = "Searching...";
            }
        }
        private bool _pageVisible = false;

        public bool PageVisible
        {
            get { return _pageVisible; }
            set
            {
                _pageVisible = value;
                base.RaisePropertyChanged(() => this.PageVisible);
                base.RaisePropertyChanged(() => this.ChildVisible);
                base.RaisePropertyChanged(() => this.ChildNotVisible);
            }



        }

        #region NEW CODE childvisible

        /// <summary>
        /// True while either the directory editor or the page editor is open. ChildNotVisible is
        /// its inverse, for bindings.
        /// </summary>
        public bool ChildVisible
        {
            get
            {
                return DocumentVisible || PageVisible;
            }
        }

        public bool ChildNotVisible
        {
            get
            {
                return !ChildVisible;
            }
        }

        #endregion

        public ICommand ShowAlphaPageCommand
        {
            get
            {
                return new DelegateCommand(this.ShowAlphaPage);
            }
        }

        /// <summary>
        /// This always focuses the addition field of the page editor, regardless of the page's
        /// kind.
        /// </summary>
        private void ShowAlphaPage()
        {
            PageVisible = true;
            GetEvent<FocusControl>().Publish("alphasearch.txtPageAddition");
        }

        #endregion

        #region Update Commands

        public ICommand UpdateSearchTypeCommand
        {
            get
            {
                return new DelegateCommand(UpdateSearchType);
            }
        }

        /// <summary>
        /// Re-derives the selected directory's land or addition code and book type after its search
        /// type is edited. Nothing happens when no directory is selected.
        /// </summary>
        private void UpdateSearchType()
        {
            if (SelectedSearchResult != null)
            {
                UpdateAlphaDoc(SelectedSearchResult);
            }
        }

        public ICommand UpdatePageSearchTypeCommand
        {
            get
            {
                return new DelegateCommand(UpdatePageSearchType);
            }
        }

        private void UpdatePageSearchType()
        {
            if (SelectedAlpha != null)
            {
                UpdateAlphaPage(SelectedAlpha);
            }
        }

        #endregion

        #region In Line Edit

        #region DOC

        public ICommand AddAlphaDocCommand
        {
            get
            {
                return new DelegateCommand(this.AddAlphaDoc);
            }
        }

        /// <summary>
        /// Creates a directory for the current index type, stores its derived fields, and appends
        /// it to the results. Selecting it starts tracking and may load its pages; the editor then
        /// opens with focus on the first field for its kind.
        /// </summary>
        private void AddAlphaDoc()
        {
            AlphaPageDirectory newItem = new AlphaPageDirectory();

            //db constraint we can only use addition or lands 
            if (AlphaSearchType == AlphaSearchType.Book)
                newItem.NbSearchType = AlphaSearchType.Addition.ToString();
            else
                newItem.NbSearchType = AlphaSearchType.ToString();

            // The index type must be set before UpdateAlphaDoc, which reads the item's kind to
            // pick a book.
            newItem.NbIndexType = AlphaIndexType.ToString();

            UpdateAlphaDoc(newItem);

            // SearchResults is null after Clear or before the first search, so a new list is started then.
            if (SearchResults == null)
                SearchResults = new ObservableCollection<AlphaPageDirectory>();
            SearchResults.Add(newItem);

            // This assignment goes through the setter, so it starts tracking and, when
            // FilterAlphaPages is on, reloads pages for the new directory.
            this.SelectedSearchResult = newItem;

            DocumentVisible = true;

            if (newItem.IsAddition)
                GetEvent<FocusControl>().Publish("alphasearch.txtDocAddition");
            else
                GetEvent<FocusControl>().Publish("alphasearch.txtDocSection");

        }

        /// <summary>
        /// Sets LandOrAddition to "A" or "L" and picks the book whose trimmed, upper-cased code is
        /// "DEED" for additions or "MTG" for lands. For example, a Lands item with no "MTG" book
        /// gets BookTypeId 2.
        /// </summary>
        private void UpdateAlphaDoc(AlphaPageDirectory item)
        {
            item.LandOrAddition = item.IsAddition ? "A" : "L";

            Book book = null;
            //DEED book for Addition, MTG book for Lands
            if (item.IsAddition)
                book = Main.Books.FirstOrDefault(t => t.Code.NullSafeTrimToUpper() == "DEED");
            else
                book = Main.Books.FirstOrDefault(t => t.Code.NullSafeTrimToUpper() == "MTG");

            if (book == null)
                item.BookTypeId = item.IsAddition ? 1 : 2; //Deed or Mortgage
            else
                item.BookTypeId = book.Id;

            //validation of the two keys 
            item.OnSearchTypeChanged();
        }

        private void UpdateAlphaPage(AlphaPage item)
        {
            //validation of the two keys
            item.OnSearchTypeChanged();
        }

        public ICommand DeleteAlphaDocCommand
        {
            get
            {
                return new DelegateCommand(this.DeleteAlphaDoc);
            }
        }

        private void DeleteAlphaDoc()
        {
            // Answering No leaves everything unchanged. Otherwise the record is deleted through
            // Main, removed from the grid, and the selection is cleared.
            if (GenericMessageBox.Show("Are you sure you want to delete " + SelectedSearchResult.Book + "/" + SelectedSearchResult.Page + "?", "Confirm Delete", GenericMessageBoxButton.YesNo, AlphaSearchView.GetInstance()) == GenericMessageBoxResult.No)
                return;

            Main<AlphaPageDirectory>.Delete(this.SelectedSearchResult);
            this.SearchResults.Remove(this.SelectedSearchResult);
            this.SelectedSearchResult = null;
        }
        #endregion

        #region PAGE

        public ICommand AddAlphaPageCommand
        {
            get
            {
                return new DelegateCommand(this.AddAlphaPage);
            }
        }

        /// <summary>
        /// Creates a page in the same way AddAlphaDoc creates a directory. Its search type is
        /// limited to Addition or Lands, and it is appended, selected, and opened in the page
        /// editor.
        /// </summary>
        private void AddAlphaPage()
        {

            AlphaPage newItem = new AlphaPage();

            //db constraint we can only use addition or lands 
            if (AlphaSearchType == AlphaSearchType.Book)
                newItem.NbSearchType = AlphaSearchType.Addition.ToString();
            else
                newItem.NbSearchType = AlphaSearchType.ToString();

            newItem.NbIndexType = AlphaIndexType.ToString();

            UpdateAlphaPage(newItem);

            // AlphaPages is null after Clear or before a page list is loaded, so a new list is started then.
            if (AlphaPages == null)
                AlphaPages = new ObservableCollection<AlphaPage>();
            AlphaPages.Add(newItem);

            // Going through the setter starts change tracking on the new page.
            this.SelectedAlpha = newItem;

            PageVisible = true;

            if (newItem.IsAddition)
                GetEvent<FocusControl>().Publish("alphasearch.txtPageAddition");
            else
                GetEvent<FocusControl>().Publish("alphasearch.txtPageSection");

        }

        public ICommand DeleteAlphaPageCommand
        {
            get
            {
                return new DelegateCommand(this.DeletePage);
            }
        }

        /// <summary>
        /// The confirmation shows the page's book and page. The record is deleted through Main
        /// before it is removed from the list, and then the selection is cleared.
        /// </summary>
        private void DeletePage()
        {
            if (GenericMessageBox.Show("Are you sure you want to delete " + SelectedAlpha.NbBook + "/" + SelectedAlpha.NbPage + "?", "Confirm Delete", GenericMessageBoxButton.YesNo, AlphaSearchView.GetInstance()) == GenericMessageBoxResult.No)
                return;

            Main<AlphaPage>.Delete(this.SelectedAlpha);
            this.AlphaPages.Remove(this.SelectedAlpha);
            this.SelectedAlpha = null;
        }

        #endregion

        #endregion

        #region clear

        public ICommand ClearCommand
        {
            get
            {
                return new DelegateCommand(this.Clear);
            }
        }

        /// <summary>
        /// Resets the results, selections and criteria. Setting Addition to an empty string also
        /// clears the Additions suggestion list through its setter.
        /// </summary>
        private void Clear()
        {
            this.SearchResults = null;
            this.SelectedSearchResult = null;
            this.AlphaPages = null;
            this.SelectedAlpha = null;

            this.Addition = "";
            this.Book = "";
            this.Section = null;
            this.TownShip = null;
            this.Range = null;
        }


        #endregion

        #endregion
    }
}
