/*
 * Backs the bin dashboard. It loads bin metrics from the order service on a background task as
 * soon as it is constructed and again whenever RefreshCommand runs. IsBusy is true for the
 * duration of each load so the view can show progress.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels
{
    /// <summary>
    /// This viewmodel represents the 'bin' dashboard
    /// This dashboard allows the user to see who's working where
    ///  and how long it's taking.
    /// </summary>
    public class ViewModelBin : ViewModelBase
    {
        private bool _isBusy;
        private ICommand _refreshCommand;
        private string _title = "Bin Dashboard";
        private bool _showLocation = true;

        /// <summary>
        /// Calls Refresh from the constructor, so loading begins as soon as the view model is
        /// created.
        /// </summary>
        public ViewModelBin() : base(false)
        {
            Refresh();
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

        public String Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        /// Created lazily on first read and then reused, so every binding shares one command
        /// instance.
        /// </summary>
        public ICommand RefreshCommand => _refreshCommand ?? (_refreshCommand = new SimpleDelegateCommand(Refresh));

        public bool ShowLocation
        {
            get => _showLocation;
            set
            {
                _showLocation = value;
                RaisePropertyChanged(() => ShowLocation);
            }
        }

        /// <summary>
        /// A plain auto-property. Refresh raises its change notification manually after replacing
        /// the list.
        /// </summary>
        public List<BinMetric> BinMetrics { get; set; }

        private void Refresh()
        {
            // Set on the calling thread before the task starts, so the view shows busy
            // immediately.
            IsBusy = true;
            var refreshTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    // The QC position setting is read once per refresh and stamped onto every
                    // metric returned.
                    QCProcessPositionType qcPosition = Main.Instance().GetSettingValue.QCPosition;
                    BinMetrics = Main.Instance().OrderService.GetBinMetrics(new BinFilter());
                    BinMetrics.ForEach(x => x.QCPosition = qcPosition);
                    // This notification, and the IsBusy reset below, are raised from the
                    // background task's thread.
                    RaisePropertyChanged(() => BinMetrics);
                }
                finally
                {
                    // Runs even if loading throws, so the busy state is always cleared.
                    IsBusy = false;
                }
            });
        }
    }
}
