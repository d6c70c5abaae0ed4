/*
 * Drives a search screen over an offline database: the user picks a database file, chooses a
 * search type and value, and SearchCommand queries SearchService into SearchResults. Assigning
 * SearchResults selects its first row, and setting SelectedSearchResult runs a second,
 * Instrument-type query whose rows are split by PartyType into DirectNames and ReverseNames.
 * ShowImageCommand looks for the selected row's image file under RootDataPath in several folders
 * and opens it. The database location lives in Singleton and is also saved to user settings.
 * Search needs MainWindow to have been constructed, because it clears that window's grid filters
 * through MainWindow.GetInstance.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;

namespace OfflineViewer
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        private bool _isBusy = false;
        private string _processingMessage = "Searching...";
        private List<string> _searchTypes;
        private string _searchType = "Name";
        private string _searchValue = "";
        private ObservableCollection<SearchResult> _searchResults;
        private SearchResult _selectedSearchResult;
        private ObservableCollection<SearchResult> _directNames;
        private ObservableCollection<SearchResult> _reverseNames;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                // Every assignment, true or false, resets ProcessingMessage to "Searching..." and
                // raises that change before IsBusy's own.
                ProcessingMessage = "Searching...";
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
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
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }

        private void DisplayMessage(string message)
        {
            this.ProcessingMessage = message;
            this.IsBusy = true;
            DoEvents();
        }

        /// <summary>
        /// Invokes an empty delegate at Background priority and blocks until it runs, so work
        /// queued at higher priorities, such as layout and rendering, is processed first; this lets
        /// the busy message appear before the synchronous search starts.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                  new System.Threading.ThreadStart(delegate { }));
        }

        public string DatabaseLocation
        {
            get
            {
                return Singleton.Instance().RootDatabaseLocation;
            }
            // The new path goes to Singleton, where queries read it, and into the user-scoped
            // DatabasePath setting, which is saved to disk immediately.
            set
            {
                Singleton.Instance().RootDatabaseLocation = value;
                Properties.Settings.Default.DatabasePath = value;
                Properties.Settings.Default.Save();
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DatabaseLocation"));
                }
            }
        }

        public ICommand ChangeDatabaseLocationCommand
        {
            get
            {
                // Each read of the property builds a new DelegateCommand around the private
                // method.
                return new DelegateCommand(() => this.ChangeDatabaseLocation());
            }
        }

        private void ChangeDatabaseLocation()
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "Access Database (*.mdb)|*.mdb";
            if (openFileDialog.ShowDialog()==true)
            {
                this.DatabaseLocation = openFileDialog.FileName;
                // Clearing the results also clears the selection and both name lists, through the
                // SearchResults and SelectedSearchResult setters.
                this.SearchResults = null;
            }
        }

        public ICommand SearchCommand
        {
            get
            {
                return new DelegateCommand(() => this.Search());
            }
        }

        private void Search()
        {
            // A null or empty location stops the search with a message; SearchValue is trimmed
            // before its blank check below, but the location is not.
            if ((Singleton.Instance().RootDatabaseLocation ?? "")=="")
            {
                MessageBoxService.Show("Please set the database location", "Database Location Not Set");
                return;
            }
            if ((SearchValue??"").Trim() == "")
            {
                MessageBoxService.Show("Search criteria cannot be blank", "Missing Search Criteria");
                return;
            }
            // Sorts and filters left on the grid from a previous result set are removed before new
            // rows arrive.
            MainWindow.GetInstance().ClearGridFilters(MainWindow.GetInstance().SearchGrid);
            SearchFilter searchFilter = new SearchFilter();
            searchFilter.SearchType = this.SearchType;
            searchFilter.SearchValue = this.SearchValue;
            // The busy flag is raised and the dispatcher is pumped so the busy indicator renders;
            // the finally block lowers it on every exit path, including the return and the rethrow
            // in the catch.
            this.DisplayMessage("Searching...");
            try
            {
                // A null list and an empty list both lead to SearchResults being null, so the grid
                // and the name lists are cleared.
                List<SearchResult> results = SearchService.GetSearchResults(searchFilter);
                if (results == null || results.Count == 0)
                {
                    this.SearchResults = null;
                    MessageBoxService.Show("No results found", "No Records Found");
                }
                else
                {
                    this.SearchResults = new ObservableCollection<SearchResult>(results);
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text, which includes inner exceptions and the stack trace, is
                // lowercased and searched for "not registered" to decide that the driver prompt
                // applies; any other exception is rethrown to the caller.
                if (ex.ToString().ToLower().Contains("not registered"))
                {
                    if (MessageBoxService.Show("You need to install a driver to connect to the offline database, would you like to do that now?", "Offline Database Driver Needed", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.Yes)
                    {
                        string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        // The executable is looked up in the folder of the executing assembly, and
                        // a trailing backslash is added so the file name can be appended; for
                        // example C:\App becomes C:\App\AccessDatabaseEngine.exe.
                        if (!path.EndsWith("\\")) path = path + "\\";
                        System.Diagnostics.Process.Start(path + "AccessDatabaseEngine.exe");
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        public ICommand ShowImageCommand
        {
            get
            {
                return new DelegateCommand(() => this.ShowImage());
            }
        }

        private void ShowImage()
        {
            if (this.SelectedSearchResult == null)
            {
                MessageBoxService.Show("No Document Selected", "Nothing Selected");
                return;
            }

            string path;
            // Candidate locations are tried in order: a top-level .tif, then Images\ with .tif and
            // .pdf, then a folder named by BookPart with .tif and .pdf; the first existing file
            // leaves its relative path in path.
            if (ImageExists(this.SelectedSearchResult, "", ".tif", out path))
            {
            }
            else if (ImageExists(this.SelectedSearchResult, "", ".tif", out path))
            {
            }
            else if (ImageExists(this.SelectedSearchResult, "Images\\", ".tif", out path))
            {
            }
            else if (ImageExists(this.SelectedSearchResult, "Images\\", ".pdf", out path))
            {
            }
            else if (ImageExists(this.SelectedSearchResult, this.SelectedSearchResult.BookPart + "\\", ".tif", out path))
            {
            }
            else if (ImageExists(this.SelectedSearchResult, this.SelectedSearchResult.BookPart + "\\", ".pdf", out path))
            {
            }
            else
            {
                MessageBoxService.Show("Cound Not find image in folder: " + Singleton.Instance().RootDataPath + " for ClerkFilerNumber: " + this.SelectedSearchResult.ClerkFileNumber, "Image Not Found");
                return;
            }

            // Any relative path containing ".pdf" is opened by starting a PDF viewer program with
            // the quoted full path, which keeps spaces from splitting the argument; other files
            // are started directly, so the shell opens them with their associated program.
            if (path.Contains(".pdf"))
            {
                System.Diagnostics.Process.Start("AcroRd32", "\"" + Singleton.Instance().RootDataPath + path + "\"");
            }
            else
            {
               System.Diagnostics.Process.Start(Singleton.Instance().RootDataPath + path);
            }
        }

        /// <summary>
        /// Builds the path relative to RootDataPath and checks the full path, both by plain
        /// concatenation with no separator added; for folder "Images\", ClerkFileNumber "123" and
        /// ".pdf", path is "Images\123.pdf".
        /// </summary>
        bool ImageExists(SearchResult searchResult, string folder, string ext, out string path)
        {
            path = folder + searchResult.ClerkFileNumber + ext;
            return System.IO.File.Exists(Singleton.Instance().RootDataPath + path);
        }

        public List<string> SearchTypes
        {
            get
            {
                // Built once on first read; the default SearchType "Name" matches the first entry.
                if (this._searchTypes == null)
                {
                    this._searchTypes = new List<string>();
                    _searchTypes.Add("Name");
                    _searchTypes.Add("Book/Page");
                    _searchTypes.Add("Instrument");
                    _searchTypes.Add("DocType");
                }
                return this._searchTypes;
            }
        }

        public string SearchType
        {
            get
            {
                return _searchType;
            }
            set
            {
                _searchType = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SearchType"));
                }
            }
        }


        public string SearchValue
        {
            get
            {
                return _searchValue;
            }
            set
            {
                _searchValue = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SearchValue"));
                }
            }
        }

        public ObservableCollection<SearchResult> SearchResults
        {
            get
            {
                return _searchResults;
            }
            set
            {
                _searchResults = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SearchResults"));
                }

                // The first row becomes selected whenever the new collection has any rows, which
                // in turn triggers the party lookup in GetNames.
                if (_searchResults == null || _searchResults.Count == 0)
                    this.SelectedSearchResult = null;
                else
                    this.SelectedSearchResult = _searchResults[0];
            }
        }

        public SearchResult SelectedSearchResult
        {
            get
            {
                return _selectedSearchResult;
            }
            set
            {
                _selectedSearchResult = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedSearchResult"));
                }
                // Every assignment, including setting the same row again, runs another database
                // query through GetNames on the calling thread.
                GetNames();
            }
        }

        private void GetNames()
        {
            // With no selection both lists become null rather than empty.
            if (this.SelectedSearchResult == null)
            {
                this.DirectNames = null;
                this.ReverseNames = null;
                return;
            }

            SearchFilter searchFilter = new SearchFilter();
            // The names are fetched by an Instrument search on the selected row's ClerkFileNumber,
            // regardless of the current SearchType.
            searchFilter.SearchType = "Instrument";
            searchFilter.SearchValue = this.SelectedSearchResult.ClerkFileNumber;
            List<SearchResult> searchResult = SearchService.GetSearchResults(searchFilter);
            List<SearchResult> theFromParties = new List<SearchResult>();
            List<SearchResult> theToParties = new List<SearchResult>();
            if (searchResult != null)
            {
                foreach (var item in searchResult)
                {
                    // Only the exact string "From" goes to DirectNames; every other PartyType,
                    // including null, goes to ReverseNames. A null service result still yields two
                    // empty collections.
                    if (item.PartyType == "From")
                        theFromParties.Add(item);
                    else
                        theToParties.Add(item);
                }
            }

            this.DirectNames = new ObservableCollection<SearchResult>(theFromParties);
            this.ReverseNames = new ObservableCollection<SearchResult>(theToParties);
        }

        public ObservableCollection<SearchResult> DirectNames
        {
            get
            {
                return _directNames;
            }
            set
            {
                _directNames = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DirectNames"));
                }
            }
        }

        public ObservableCollection<SearchResult> ReverseNames
        {
            get
            {
                return _reverseNames;
            }
            set
            {
                _reverseNames = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ReverseNames"));
                }
            }
        }
    }
}
