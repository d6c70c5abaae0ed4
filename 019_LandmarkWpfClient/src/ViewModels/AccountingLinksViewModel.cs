/*
 * Holds the accounting links for either a check request or a refund, so one view can bind to
 * whichever is set. `Parms` tells listeners through the event declared here, and
 * `AccountLinkParms.AccountingLinks` picks the check request's links first and falls back to the
 * refund's.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels
{
    public class AccountingLinksViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private AccountLinkParms _parms;

        /// <summary>
        /// Declared with new, so it hides the base event. Because this class lists
        /// `INotifyPropertyChanged` again, the interface maps to this event, and `Parms` raises
        /// only this one.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public AccountingLinksViewModel()
            : base(false)
        {
        }

        public AccountLinkParms Parms
        {
            get => this._parms;
            set
            {
                this._parms = value;

                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Parms)));
            }
        }
    }

    public class AccountLinkParms
    {
        public CheckRequest CheckRequest { get; set; }
        public Refund Refund { get; set; }

        /// <summary>
        /// `CheckRequest` takes priority; when it is null, `Refund` must be set or the getter
        /// throws a `NullReferenceException`.
        /// </summary>
        public ObservableCollection<AccountingLink> AccountingLinks =>
            this.CheckRequest != null ? this.CheckRequest.AccountingLinks : this.Refund.AccountingLinks;
    }
}
