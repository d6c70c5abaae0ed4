/*
 * Search form for Torren certificates. The bound criteria are copied into a TorrenSearchFilter and
 * passed to the search service, which fills SearchResults or, when nothing comes back, clears them
 * and shows a message. Viewing a result, or adding a new certificate after a confirmation, opens a
 * modal TorrenView through a shared TorrenParams object. After the dialog closes, its Print flag
 * decides whether to print. A new certificate gets its number from AssignTorrenNumbers, which
 * keeps retrying the save with a delay until it succeeds or runs out of retries.
 */
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Orders;
using Landmark.Wpf.Client.ViewModels.Orders;
using TimeDelay = Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    using Application = System.Windows.Application;
    public class ViewModelTorrenSearch : Client.ViewModel.ViewModelBase
    {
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
        /// Synchronously invokes an empty delegate at Background priority on the application
        /// dispatcher. The call returns only after the dispatcher has worked through queued work of
        /// higher priority, such as layout and render, so a just-set IsBusy can show before
        /// blocking work starts. It must be called on the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        /// <summary>
        /// Starts as "Searching..." and is not changed anywhere in this class.
        /// </summary>
        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                RaisePropertyChanged(() => ProcessingMessage);
            }
        }

        public string OwnerName
        {
            get
            {
                return _ownerName;
            }
            set
            {
                _ownerName = value;
                RaisePropertyChanged(() => OwnerName);
            }

        }

        private DateTime? _dateFrom;
        public DateTime? DateFrom
        {
            get
            {
                return _dateFrom;
            }
            set
            {
                _dateFrom = value;
                RaisePropertyChanged(() => DateFrom);
            }
        }

        private DateTime? _dateTo;
        public DateTime? DateTo
        {
            get
            {
                return _dateTo;
            }
            set
            {
                _dateTo = value;
                RaisePropertyChanged(() => DateTo);
            }
        }

        private long? _certNumFrom;
        public long? CertNumFrom
        {
            get
            {
                return _certNumFrom;
            }
            set
            {
                _certNumFrom = value;
                RaisePropertyChanged(() => CertNumFrom);
            }
        }

        private long? _certNumTo;
        public long? CertNumTo
        {
            get
            {
                return _certNumTo;
            }
            set
            {
                _certNumTo = value;
                RaisePropertyChanged(() => CertNumTo);
            }
        }

        private long? _volume;
        public long? Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                _volume = value;
                RaisePropertyChanged(() => Volume);
            }
        }
        private long? _page;
        public long? Page
        {
            get
            {
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged(() => Page);
            }
        }

        private string _aFN;
        public string AFN
        {
            get
            {
                return _aFN;
            }
            set
            {
                _aFN = value;
                RaisePropertyChanged(() => AFN);
            }
        }

        private string _additions;
        public string Additions
        {
            get
            {
                return _additions;
            }
            set
            {
                _additions = value;
                RaisePropertyChanged(() => Additions);
            }
        }

        private string _lots;
        public string Lots
        {
            get
            {
                return _lots;
            }
            set
            {
                _lots = value;
                RaisePropertyChanged(() => Lots);
            }
        }

        private string _block;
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

        private string _section;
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

        private string _township;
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
        private string _range;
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

        private string _legal;
        public string Legal
        {
            get
            {
                return _legal;
            }
            set
            {
                _legal = value;
                RaisePropertyChanged(() => Legal);
            }
        }



        #region SearchCommand 
        public ICommand SearchCommand
        {
            get
            {
                return new DelegateCommand(Search);
            }
        }

        /// <summary>
        /// Runs the search synchronously on the calling thread. The finally block clears IsBusy
        /// even when the service throws, and the exception still reaches the caller.
        /// </summary>
        public void Search()
        {
            try
            {
                // Raising IsBusy and then pumping the dispatcher lets the busy indicator paint
                // before the blocking service call.
                IsBusy = true;
                DoEvents();

                // Every criterion is copied, including empty strings and nulls. How blank criteria
                // are treated is left to the search service.
                TorrenSearchFilter filter = new TorrenSearchFilter();

                filter.OwnerName = OwnerName;
                filter.CertNumFrom = CertNumFrom;
                filter.CertNumTo = CertNumTo;
                filter.DateFrom = DateFrom;
                filter.DateTo = DateTo;
                filter.Volume = Volume;
                filter.Page = Page;
                filter.AFN = AFN;
                filter.Additions = Additions;
                filter.Lots = Lots;
                filter.Block = Block;
                filter.Section = Section;
                filter.Township = Township;
                filter.Range = Range;
                filter.Legal = Legal;
                var results = Main.Instance().SearchService.GetTorrenResults(filter);

                // A null result and an empty result are treated the same way: results are set to
                // null, which clears the grid, and a message is shown.
                if (results != null && results.Count > 0)
                {
                    SearchResults = new ObservableCollection<TorrenSearchResult>(results);
                }
                else
                {
                    SearchResults = null;
                    adr.Show("No Results Found.", "Nothing Found", null);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Clears first, so no earlier criteria narrow a search on the legal description alone. The
        /// Clear call also empties any previous results.
        /// </summary>
        public void PerformLegalSearch(string legal)
        {
            Clear();
            Legal = legal;
            Search();
        }


        #region ClearCommand 
        public ICommand ClearCommand
        {
            get
            {
                return new DelegateCommand(Clear);
            }
        }
        /// <summary>
        /// Strings are reset to empty text and nullable numbers and dates to null, the same values
        /// the form uses before any input.
        /// </summary>
        public void Clear()
        {
            OwnerName = "";
            CertNumFrom = null;
            CertNumTo = null;
            DateFrom = null;
            DateTo = null;
            Volume = null;
            Page = null;
            AFN = "";
            Additions = "";
            Lots = "";
            Block = "";
            Section = "";
            Township = "";
            Range = "";
            Legal = "";
            SearchResults = null;
        }

        #endregion

        #region ShowTorrenCommand 
        public ICommand ShowTorrenCommand
        {
            get
            {
                return new DelegateCommand(ShowTorren);
            }
        }

        /// <summary>
        /// The parms object is shared with the dialog's view model, so Print can only be read after
        /// ShowDialog returns. The window's DataContext must be a ViewModelTorren, or the cast
        /// throws.
        /// </summary>
        private void ShowTorren()
        {
            if (SelectedSearchResult == null)
                return;

            var wind = new TorrenView();
            var parms = new TorrenParams() { TorrenId = SelectedSearchResult.TorrenId };
            ((ViewModelTorren)wind.DataContext).Parms = parms;
            wind.ShowDialog();
            if (parms.Print)
                PrintTorren(parms.TorrenId);
        }
        #endregion

        #region AddTorrenCommand 
        public ICommand AddTorrenCommand
        {
            get
            {
                return new DelegateCommand(AddTorren);
            }
        }

        /// <summary>
        /// If the user declines, nothing is created. Otherwise the new Torren is saved through
        /// AssignTorrenNumbers before the dialog opens, so the dialog receives the Id of the saved
        /// object.
        /// </summary>
        private void AddTorren()
        {
            if (adr.Show("Are you sure you want to add a new Torren Certificate?", "Confirm Add", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.No)
                return;

            var torren = Torren.CreateNew();
            torren = AssignTorrenNumbers(torren);

            var wind = new TorrenView();
            var parms = new TorrenParams() { TorrenId = torren.Id };
            ((ViewModelTorren)wind.DataContext).Parms = parms;
            wind.ShowDialog();
            if (parms.Print)
                PrintTorren(parms.TorrenId);
        }

        /// <summary>
        /// Returns at once when CurrentCertificateNumber is above zero; a null number counts as
        /// zero. Otherwise it sets AssignCertNumber and saves. Each failed save is logged and
        /// retried after ProcessTimeDelay with the retry count, so a limit of N gives N + 1
        /// attempts in all. The last failure is wrapped in a new Exception that keeps the original
        /// as its inner exception.
        /// </summary>
        public static Torren AssignTorrenNumbers(Torren torren)
        {
            int iNumRetrysPerformed;
            /* Exit immediate - already Assigned */
            if ((torren.CurrentCertificateNumber ?? 0) > 0)
                return torren;

            torren.AssignCertNumber = true;

            // Reset the NumRetrys Performed to zero, so we can keep track of the num retrys performed
            iNumRetrysPerformed = 0;

            //loop while we try to save and the select error is raised
            while (true)
            {
                try
                {

                    // Replaced with the object the service returns, so the number and Id from the
                    // save go back to the caller.
                    torren = Main.Instance().OrderService.SaveFullTorren(torren);

                }
                catch (Exception e)
                {
                    if (iNumRetrysPerformed < TimeDelay.TimeDelay.DefaultNumberofRetries)
                    {
                        TraceLogging.LogInfo("CreateAndAssignTorrenNumbers - Retry iNumRetrysPerformed=" + iNumRetrysPerformed.ToString() + " Exception=" + e.ToString());

                        // Track the amount of retrys performed
                        iNumRetrysPerformed += 1;

                        TimeDelay.TimeDelay.ProcessTimeDelay(iNumRetrysPerformed);

                        // Try Again
                        continue;
                    }
                    else
                    {
                        throw new Exception("CreateAndAssignTorrenNumbers Failed Due To: " + e.Message, e);
                    }

                }


                // Only reached when the save did not throw, because every failure path either
                // continues or throws.
                break;
            }

            // Cleared on the saved object that is returned, once a number has been assigned.
            torren.AssignCertNumber = false;

            return torren;
        }

        #endregion

        /// <summary>
        /// Printing is passed to Main by Id, after the view dialog has closed.
        /// </summary>
        private void PrintTorren(long id)
        {
            Main.Instance().PrintTorren(id);
        }


        #endregion

        /// <summary>
        /// Set to null both by Clear and when a search finds nothing.
        /// </summary>
        public ObservableCollection<TorrenSearchResult> SearchResults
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
        public TorrenSearchResult SelectedSearchResult
        {
            get
            {
                return _selectedSearchResult;
            }
            set
            {
                _selectedSearchResult = value;
                RaisePropertyChanged(() => SelectedSearchResult);
            }
        }

        private ObservableCollection<TorrenSearchResult> _searchResults;
        private TorrenSearchResult _selectedSearchResult;

        private bool _isBusy = false;
        /// <summary>
        /// Initial text for ProcessingMessage.
        /// </summary>
        private string _processingMessage = "Searching...";
        /// <summary>
        /// Starts empty instead of null, matching what Clear puts back.
        /// </summary>
        private string _ownerName = "";

        public ViewModelTorrenSearch()
            : base(false)
        {
        }
    }
}
