/*
 * Loads user metrics for a date range on a background task, both at construction and through
 * `RefreshCommand`. The filter is built from `StartDate`, `EndDate` and `ShowLocation`, with one
 * day added to the end date. `IsBusy` is set before the task starts and cleared in its finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelUserMetrics : ViewModelBase
    {
        private ICommand _refreshCommand;
        private bool _isBusy;
        private string _title = "User Metrics Dashboard";
        /// <summary>
        /// Both dates default to today's midnight, so the first load covers the current day.
        /// </summary>
        private DateTime _startDate = DateTime.Now.Date;
        private DateTime _endDate = DateTime.Now.Date;
        private bool _showLocation = true;

        public ViewModelUserMetrics()
            : base(false)
        {
            Refresh();
        }

        /// <summary>
        /// Created once on first access and reused afterwards.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                if (_refreshCommand == null)
                    _refreshCommand = new SimpleDelegateCommand(Refresh);
                return _refreshCommand;
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
                this.RaisePropertyChanged(() => Title);
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }

            set
            {
                _startDate = value;
                this.RaisePropertyChanged(() => StartDate);
            }
        }

        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }

            set
            {
                _endDate = value;
                this.RaisePropertyChanged(() => EndDate);
            }
        }

        public bool ShowLocation
        {
            get
            {
                return _showLocation;
            }

            set
            {
                _showLocation = value;
                this.RaisePropertyChanged(() => ShowLocation);
            }
        }

        /// <summary>
        /// Has no change notification of its own; `Refresh` raises it after assigning a new list.
        /// </summary>
        public List<UserMetric> UserMetrics { get; set; }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            set
            {
                _isBusy = value;
                this.RaisePropertyChanged(() => IsBusy);
            }
        }

        private void Refresh()
        {
            IsBusy = true;
            // The work runs off the calling thread; any exception from the service skips the
            // notification, while the finally block still clears `IsBusy`.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Adding a day to `EndDate` moves the bound to the next midnight, so with both
                    // dates set to today the filter spans today's midnight to tomorrow's.
                    UserMetrics = Main.Instance().OrderService.GetUserMetrics(new UserMetricFilter
                    {
                        StartDate = StartDate,
                        EndDate = EndDate.AddDays(1),
                        ShowLocation = ShowLocation
                    });
                this.RaisePropertyChanged(() => UserMetrics);
                }
                finally
                {
                    IsBusy = false;
                }

            });
        }
    }
}
