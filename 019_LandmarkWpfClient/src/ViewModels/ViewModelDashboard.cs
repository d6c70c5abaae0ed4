/*
 * Drives a queue dashboard that polls order metrics and sizes its gauges to fit the window. A
 * DispatcherTimer fires about one second after construction. RefreshData then fetches metrics for
 * the user's pickup and return approval rights, rebuilds the recordings list, stamps the title and
 * restarts the timer on a five-minute interval. GaugeSize and GridHeight are computed from the
 * number of metrics and whether the layout counts as wide, so changes to window size or metrics
 * raise their notifications for bindings to re-read. In design mode the constructor skips both the
 * metrics and the timer.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Main;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelDashboard : ViewModelBase
    {
        /// <summary>
        /// Created on the constructing thread's dispatcher, so Tick runs on the UI thread and can
        /// set bound properties directly.
        /// </summary>
        DispatcherTimer dispatcherTimer = new DispatcherTimer();

        private double _windowWidth;
        private Metrics _metrics;
        private bool _refreshing = false;
        private string _title = "Queue Dashboard";
        private ObservableCollection<Recording> _recordings;
        private bool _isBusy = false;
        private int _size = 160;
        private double _windowHeight = 720;
        private int _height = 300;

        public ViewModelDashboard() : base(false)
        {
            // In design mode Metrics stays null and no timer starts.
            if (NavigationController.IsInDesignMode) return;
            Metrics = new Metrics();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            // The first tick comes after one second; RefreshData then switches the interval to
            // five minutes.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void RefreshData()
        {
            // Keeps a manual refresh from overlapping a timer tick.
            if (_refreshing) return;
            _refreshing = true;
            IsBusy = true;
            // The timer is stopped here and restarted in finally, so the five minutes count from
            // the end of each refresh, including a manual one.
            dispatcherTimer.Stop();
            dispatcherTimer.Interval = new TimeSpan(0, 5, 0);
            try
            {
                // Metrics and Recordings are reset first, so if GetMetrics throws, the view keeps
                // empty data rather than the previous results.
                Metrics = new Metrics();
                Recordings = new ObservableCollection<Recording>();
                // Only these two permissions are sent as the metrics filter.
                var rights = new Dictionary<RightConstants, bool>()
                {
                    {RightConstants.ApprovedPickup,Main.DoesHavePermission( RightConstants.ApprovedPickup)},
                    {RightConstants.ApprovedReturn,Main.DoesHavePermission(RightConstants.ApprovedReturn)}
                };
                Metrics = Main.Instance().OrderService.GetMetrics(new FilterMetrics() { Rights = rights });
                Recordings = new ObservableCollection<Recording>(_metrics.Recordings);
                Title = "Queue Dashboard - Last Updated: " + System.DateTime.Now.ToString("M/d/yyy h:mm:ss tt");
            }
            finally
            {
                _refreshing = false;
                IsBusy = false;
                dispatcherTimer.Start();
            }
            // Raised after the fetch because both values depend on Metrics.List.Count; an
            // exception skips them.
            RaisePropertyChanged(() => GridHeight);
            RaisePropertyChanged(() => GaugeSize);
        }


        /// <summary>
        /// Each get builds a new command over the same RefreshData, whose _refreshing flag keeps it
        /// from overlapping the timer.
        /// </summary>
        public ICommand RefreshDataCommand { get => new DelegateCommand(RefreshData); }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public int GaugeMargin
        {
            get
            {
                return 20;
            }
        }
        public int Size
        {
            get => _size;
            set
            {
                _size = value;
                RaisePropertyChanged(() => Size);
                RaisePropertyChanged(() => GaugeSize);
            }
        }


        public int GaugeSize
        {
            get
            {
                // The layout is wide when the window is at least 1270 wide, or when the dashboard
                // is maximized on a primary screen at least 1270 wide. For example, 5 metrics give
                // 175 in either layout; 8 give 170 wide and 125 narrow; 12 give 150 wide and 80
                // narrow.
                if (WindowWidth >= 1270 ||
                    (DashBoardView.GetInstance().WindowState == WindowState.Maximized && SystemParameters.PrimaryScreenWidth >= 1270))
                {
                    if (Metrics.List.Count <= 3)
                        return 280;
                    else if (Metrics.List.Count == 4)
                        return 220;
                    else if (Metrics.List.Count > 4 && Metrics.List.Count < 7)
                        return 175;
                    else if (Metrics.List.Count > 6 && Metrics.List.Count < 10)
                        return 170;
                    else
                        return 150;
                }
                else
                {
                    if (Metrics.List.Count <= 3)
                        return 220;
                    else if (Metrics.List.Count == 4)
                        return 165;
                    else if (Metrics.List.Count > 4 && Metrics.List.Count < 7)
                        return 175;
                    else if (Metrics.List.Count > 6 && Metrics.List.Count < 10)
                        return 125;
                    else
                        return 80;
                }
            }
        }
        public int GaugeFontSize
        {
            get
            {
                return 20;
            }
        }
        public double WindowWidth
        {
            get
            {
                return _windowWidth;
            }
            set
            {
                _windowWidth = value;
                RaisePropertyChanged(() => WindowWidth);
                RaisePropertyChanged(() => GaugeSize);
                RaisePropertyChanged(() => GridHeight);
            }
        }
        public double WindowHeight
        {
            get
            {
                return _windowHeight;
            }
            set
            {
                _windowHeight = value;
                RaisePropertyChanged(() => WindowHeight);
                RaisePropertyChanged(() => GaugeSize);
                RaisePropertyChanged(() => GridHeight);
            }
        }

        /// <summary>
        /// The dashboard view's WindowState raises no notification through this model, so this
        /// forces GaugeSize and GridHeight to be re-read after a maximize or restore.
        /// </summary>
        public void RefreshSize()
        {
            RaisePropertyChanged(() => WindowHeight);
            RaisePropertyChanged(() => GaugeSize);
            RaisePropertyChanged(() => GridHeight);
        }

        public int GridHeight
        {
            get
            {
                // Uses the same wide test as GaugeSize. Up to 4 metrics give 300, and 5 or 6 give
                // 240 in both layouts; 7 or more give 240 wide but 300 narrow.
                if (WindowWidth >= 1270 ||
                    (DashBoardView.GetInstance().WindowState == WindowState.Maximized && SystemParameters.PrimaryScreenWidth >= 1270))
                {
                    if (Metrics.List.Count <= 4)
                        return 300;
                    else if (Metrics.List.Count == 5 || Metrics.List.Count == 6)
                        return 240;
                    else
                        return 240;
                }
                else
                {
                    if (Metrics.List.Count <= 4)
                        return 300;
                    else if (Metrics.List.Count == 5 || Metrics.List.Count == 6)
                        return 240;
                    else
                        return 300;
                }
            }
        }
        public int Height
        {
            get => _height;
            set
            {
                _height = value;
                RaisePropertyChanged(() => Height);
                RaisePropertyChanged(() => GridHeight);
            }
        }
        public Metrics Metrics
        {
            get { return _metrics; }
            set
            {
                _metrics = value;
                RaisePropertyChanged(() => Metrics);
            }
        }

        public ObservableCollection<Recording> Recordings
        {
            get { return _recordings; }

            set
            {
                // Assigning the same instance raises no notification.
                if (_recordings != value)
                {
                    _recordings = value;
                    RaisePropertyChanged(() => Recordings);
                }
            }
        }

    }
}
