/*
 * Code-behind for a search screen: it drives a Telerik RadGridView of SearchResult rows, and its
 * DataContext is a ViewModelSearch that runs the searches. Handlers clear sorts and filters, clear
 * emptied date boxes, search on Enter or page change, export or print the grid, and persist the
 * thumbnail checkbox and slider to user settings. Thumbnails load lazily. Each scroll of the
 * grid's scroll viewer restarts a 500 ms WinForms timer, and on its tick LoadThumbnails queues
 * background fetches for row items that are not yet loaded or loading. Subscribe and UnSubscribe
 * must be paired so the ClearGridSorts handler is detached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Printing;

using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Services.Container;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using MessageBox = Telerik.Windows.Controls.RadWindow;

using Microsoft.Practices.Prism.Events;
using System.Data;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Threading;
using System.Threading.Tasks;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for SearchView.xaml
    /// </summary>
    public partial class SearchView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Holds the most recently constructed view for Getinstance; it is null until a view is
        /// built, and a second view replaces it.
        /// </summary>
        private static SearchView _this;
        /// <summary>
        /// Wait is taken on the calling thread but released by the background task, so a second
        /// LoadThumbnails call blocks its caller until the previous pass has queued its fetches.
        /// </summary>
        private static readonly SemaphoreSlim _thumbnailsSemaphore = new SemaphoreSlim(1); //make sure only 1 pass of getting thumbnails happens at a time
        private static readonly SemaphoreSlim _thumbnailSemaphore = new SemaphoreSlim(3); //able to limit individual thumbnail threads to only 3 at a time
        /// <summary>
        /// Created lazily by the ScrollDelayTimer property; being a WinForms timer, its Tick runs
        /// on the thread that created it.
        /// </summary>
        private System.Windows.Forms.Timer _scrollDelayTimer;

        public void Subscribe()
        {
            GetEvent<ClearGridSorts>().Subscribe(ClearGridSorts);
        }

        public void UnSubscribe()
        {
            GetEvent<ClearGridSorts>().Unsubscribe(ClearGridSorts);
        }

        /// <summary>
        /// Get the list of displayed items
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SearchResult> GetFilteredResults()
        {
            // Returns the collection bound as ItemsSource, so grid-side sorts and filters are not
            // reflected; the cast throws if ItemsSource holds another collection type.
            return (ObservableCollection<SearchResult>)SearchGrid.ItemsSource;
        }


        public static SearchView Getinstance()
        {
            return _this;
        }

        public SearchView()
        {
            // Assigned before InitializeComponent, so Getinstance already returns this view while
            // the XAML loads.
            _this = this;

            this.InitializeComponent();

            checkShowThumbnails.IsChecked = Landmark.Wpf.Client.Properties.Settings.Default.ShowThumbnails;

            // Requires the XAML to supply a ViewModelSearch as DataContext; otherwise vm is null
            // and the next line throws.
            ViewModelSearch vm = DataContext as ViewModelSearch;
            vm.SearchView = this;


            
            // Overrides the restored setting, so a view model that disallows thumbnails always
            // starts unchecked.
            if(vm.AllowThumbnails == false)
                checkShowThumbnails.IsChecked = false;

            slide.Value = Landmark.Wpf.Client.Properties.Settings.Default.ThumbnailSize;

            //hide the index projects tab if in document only mode.
            if(vm.ChronicleMode)
            {
                tiProjects.Visibility = Visibility.Collapsed;
            }

            IndexFieldsView.SetSearchMode();
        }


        /// <summary>
        /// Resolved from the service container on every access rather than cached.
        /// </summary>
        public static IEventAggregator EventAggregator
        {
            get { return GetService<IEventAggregator>(); }
        }

        public static TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            return EventAggregator.GetEvent<TEvent>();
        }

        public static TService GetService<TService>() where TService : class
        {
            return ServiceContainer.Instance.GetService<TService>();
        }

        /// <summary>
        /// Despite the handler's purpose, a right-click clears both sorts and filters.
        /// </summary>
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clear Filters and Sorts
            ClearGridFilters(SearchGrid);
        }

        /// <summary>
        /// Clear Filters
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            // Sorts are cleared first; filter notifications are then suspended so clearing each
            // column's filters causes a single refilter on resume instead of one per column. Any
            // exception is swallowed.
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                grid.FilterDescriptors.SuspendNotifications();

                foreach (var column in grid.Columns)
                {
                    column.ClearFilters();
                }

                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clear Sorts
        /// </summary>
        public void ClearGridSorts(bool value)
        {
            // Same steps as ClearGridFilters but fixed to SearchGrid, as the event aggregator
            // handler; the bool payload is ignored.
            try
            {
                SearchGrid.SortDescriptors.Clear();
                foreach (var column in SearchGrid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                SearchGrid.FilterDescriptors.SuspendNotifications();

                foreach (var column in SearchGrid.Columns)
                {
                    column.ClearFilters();
                }

                SearchGrid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }


        public bool PopupMode
        {
            get { return (bool)GetValue(PopupModeProperty); }
            set
            {
                SetValue(PopupModeProperty, value);
                // Only runs when set through this CLR wrapper; XAML and bindings set the
                // dependency property directly and skip ShowNoImagePreview.
                if (value)
                {
                    ViewModelSearch vm = DataContext as ViewModelSearch;
                    vm.ShowNoImagePreview(true);
                }
            }
        }

        public static readonly DependencyProperty PopupModeProperty = DependencyProperty.Register("PopupMode", typeof(bool), typeof(SearchView), new PropertyMetadata(false));

        private void mstart_lost(object sender, RoutedEventArgs e)
        {
            // A null Text makes the comparison false, so only an empty string clears the control
            // and the view model's start date.
            if (mstart.Text?.Length == 0)
            {
                mstart.SelectedDate = default(DateTime?);
                (this.DataContext as ViewModelSearch).StartMDate = default(DateTime?);
            }
        }
        private void mend_lost(object sender, RoutedEventArgs e)
        {
            // Same rule as mstart_lost, applied to the end date.
            if (mend.Text?.Length == 0)
            {
                mend.SelectedDate = default(DateTime?);
                (this.DataContext as ViewModelSearch).EndMDate = default(DateTime?);
            }
        }
        private void PrintPreviewGrid(object sender, RoutedEventArgs e)
        {
            SearchGrid.PrintPreview(PageOrientation.Landscape, 
                PrintExtensions.ZoomType.TwoWide , null);
        }
        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // The Excel export goes through the CSV exporter with the flag true, while ExportToCSV
            // passes false.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(SearchGrid, true);
        }
        private void ExportToHTML(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToHTML(SearchGrid);
        }
        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(SearchGrid, false);
        }
        
        private void PrintPreviewGridExt(object sender, RoutedEventArgs e)
        {
            // Runs the CSV export rather than a print preview.
            ExportToCSV(sender, e);
        }
        
        
        
        private void Control_Unloaded(object sender, RoutedEventArgs e)
        {
            // Settings are saved on unload so the next view restores the checkbox and slider.
            Landmark.Wpf.Client.Properties.Settings.Default.ShowThumbnails = checkShowThumbnails.IsChecked.GetValueOrDefault();
            Landmark.Wpf.Client.Properties.Settings.Default.ThumbnailSize = slide.Value;
            Landmark.Wpf.Client.Properties.Settings.Default.Save();

            SearchGrid.CloseRadWindow();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Client.Main.InChronicleMode)
                {
                    // Chronicle mode selects the tab at index 13; otherwise focus moves to the
                    // name box after a 900 ms delay. Exceptions from either branch are swallowed.
                    tabControl.SelectedIndex = 13;
                }
                else
                {
                    UIHelper.SetTimeout(900, () => txtname.Focus());
                }
            }
            catch { }
        }

        private void DataPager_PageIndexChanged(object sender, PageIndexChangingEventArgs e)
        {
            // A negative old index triggers no search; otherwise both page indexes are passed to
            // PerformSearch.
            if (e.OldPageIndex > -1)
                (this.DataContext as ViewModelSearch).PerformSearch(e.OldPageIndex, e.NewPageIndex);
        }

        private void Date_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                (this.DataContext as ViewModelSearch).PerformSearch(null, null);
            }
        }
        private void Combo_KeyUpPreview(object sender, KeyEventArgs e)
        {
            // Enter searches only when the dropdown is closed, so Enter in an open list just picks
            // the item.
            if (sender is ComboBox && (sender as ComboBox)?.IsDropDownOpen == false && e.Key == Key.Return)
            {
                e.Handled = true;
                (this.DataContext as ViewModelSearch).PerformSearch(null, null);
            }
        }

        /// <summary>
        /// I moved this from the loaded method because it needs to happen after a search so that the scrollviewer is not replaced.
        /// </summary>
        private void SearchGrid_Loaded(object sender, RoutedEventArgs e)
        {
            CheckToSetScrollhandler();
        }

        public bool _scrollhandlerSet = false;
        /// <summary>
        /// This is called from the loaded, and from the search clicks
        /// </summary>
        public void CheckToSetScrollhandler()
        {
            // Makes the hookup one-time. If the scroll viewer is not yet in the visual tree, the
            // flag stays false so a later call can retry.
            if (_scrollhandlerSet) return;
            GridViewScrollViewer t = System.Linq.Enumerable.FirstOrDefault(SearchGrid.ChildrenOfType<GridViewScrollViewer>());
            if (t != null)
            {
                _scrollhandlerSet = true;
                t.ScrollChanged += new ScrollChangedEventHandler(OnScrollChanged);
            }

        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Restarting the timer means thumbnails load only after scrolling pauses for 500 ms;
            // scroll events every 100 ms keep deferring the tick.
            ScrollDelayTimer.Stop();
            ScrollDelayTimer.Start();
        }

        /// <summary>
        /// Trick for timer to not fire late
        /// </summary>
        public static void DoEvents()
        {
            // Invoking an empty delegate at Background priority blocks until the dispatcher has
            // run higher-priority queued work.
            System.Windows.Application.Current
                       .Dispatcher
                       .Invoke(DispatcherPriority.Background, new ThreadStart(() => { }));
        }

        #region Timer
        public System.Windows.Forms.Timer ScrollDelayTimer
        {
            get
            {
                if (_scrollDelayTimer == null)
                {
                    _scrollDelayTimer = new System.Windows.Forms.Timer();
                    _scrollDelayTimer.Interval = 500;
                    _scrollDelayTimer.Tick += ScrollDelayTimerEvent;
                }
                return _scrollDelayTimer;
            }
        }

        private void ScrollDelayTimerEvent(object sender, EventArgs e)
        {
            // Stopped first so each pause in scrolling gives one load pass.
            ScrollDelayTimer.Stop();
            LoadThumbnails();

        }
        #endregion


        private List<SearchResult> GetAllVisibleRowItems()
        {
            List<SearchResult> list = new List<SearchResult>();

            // Only realized row containers are found, and a row whose Item is not a SearchResult
            // adds null to the list.
            foreach (GridViewRow row in SearchGrid.ChildrenOfType<GridViewRow>())
            {
                list.Add(row.Item as SearchResult);
            }


            return list;
        }


        public void LoadThumbnails()
        {
            // Reads the saved setting, not the checkbox; checkShowThumbnails_Checked saves the
            // setting before calling this.
            if (Landmark.Wpf.Client.Properties.Settings.Default.ShowThumbnails == false) return;

            _thumbnailsSemaphore.Wait();

            try
            {

                ViewModelSearch vm = DataContext as ViewModelSearch;
                if (vm.AllowThumbnails == false)
                {
                    // Released here by hand because this early return lies outside the background
                    // task that normally releases.
                    _thumbnailsSemaphore.Release();
                    return;
                }


                var items = GetAllVisibleRowItems();

                //Exclude ones done already
                items.RemoveAll(t => t != null && (t.ThumbnailLoaded == true || t.ThumbnailLoading == true));




                // The pass semaphore is released once the per-item tasks are queued, not when
                // their images finish.
                Task.Run(() =>
                {
                    try
                    {


                        // The state is checked again on the background thread, since items may
                        // have changed after the list was built.
                        foreach (var t in items.Where(c => (c?.ThumbnailLoaded == false && c?.ThumbnailLoading == false)))
                        {
                            // Called before each fetch task is queued.
                            t.StartLoadingThumbnail();
                            Task.Run(() =>
                            {
                                // At most three LoadThumbnailImage calls run at once; the rest
                                // hold thread-pool threads while they wait.
                                _thumbnailSemaphore.Wait();
                                try
                                {
                                    LoadThumbnailImage(t);
                                }
                                finally
                                {
                                    _thumbnailSemaphore.Release();
                                }
                            });
                        }
                    }
                    finally
                    {
                        _thumbnailsSemaphore.Release();
                    }
                });

                // Returning skips the catch; the task's finally now owns the release, so releasing
                // here as well would release twice.
                return;


            }
            catch
            {

               // Reached when something fails before Task.Run (for example a null view model), so
               // the pass semaphore is not left held.
               _thumbnailsSemaphore.Release();
            }
        }


        private void LoadThumbnailImage(SearchResult sr)
        {
            try
            {
                // Fetches the document, then the image of page 1 for it.
                Document document = Client.Main.Instance().OrderService.GetDocumentById(sr.DocumentId);

                byte[] imageBytes = Client.Main.Instance().OrderService.GetSingleDocumentImagePage(
                    document, 1, 0,
                    ImageRequestLocation.IndexIndexTool,
                    0, 0, "", null);

                //Convert imageBytes to Image BitmapImage thumbnail                
                sr.SetThumbnail(imageBytes);
            }
            catch
            {
                // On any failure the item is marked loaded and not loading, so later passes skip
                // it instead of retrying.
                sr.ThumbnailLoaded = true;
                sr.ThumbnailLoading = false;
            }

        }

        private void checkShowThumbnails_Checked(object sender, RoutedEventArgs e)
        {
            Landmark.Wpf.Client.Properties.Settings.Default.ShowThumbnails = checkShowThumbnails.IsChecked.GetValueOrDefault();
            Landmark.Wpf.Client.Properties.Settings.Default.ThumbnailSize = slide.Value;
            Landmark.Wpf.Client.Properties.Settings.Default.Save();


            // Unchecking only saves the settings; checking also starts a load pass for the current
            // rows.
            if (Landmark.Wpf.Client.Properties.Settings.Default.ShowThumbnails)
                LoadThumbnails();
        }
    }
}
