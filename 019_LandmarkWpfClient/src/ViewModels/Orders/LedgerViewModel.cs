/*
 * Backs a ledger view for the order held by a ViewModelOrder. CurrentItem forwards to that object
 * instead of a field of its own. OpenOrderCommand acts on the selected ledger row: a summary row
 * refreshes the current order's ledgers, and any other row asks for confirmation, then has
 * ViewModelOrder open that transaction. The lookup lists are copied from Main into
 * ObservableCollections on first read and kept for the life of the instance.
 */
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using System.Collections.ObjectModel;
using System.Windows.Input;
namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class LedgerViewModel : ViewModelBase
    {

        /// <summary>
        /// Fixed at false and never raises a change.
        /// </summary>
        public bool ShowSurplusFields { get => false; }
        private Order _currentItem;
        /// <summary>
        /// The getter uses ?., so it returns null while ViewModelOrder is unset. The setter
        /// dereferences ViewModelOrder and needs it to be assigned first.
        /// </summary>
        public Order CurrentItem
        {
            get
            {
                return ViewModelOrder?.CurrentItem;
            }
            set
            {
                ViewModelOrder.CurrentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        private ViewModelOrder _viewModelOrder;
        public ViewModelOrder ViewModelOrder
        {
            get
            {
                return _viewModelOrder;
            }
            set
            {
                _viewModelOrder = value;
                RaisePropertyChanged(() => ViewModelOrder);
                // CurrentItem is derived from ViewModelOrder, so replacing ViewModelOrder must
                // also refresh bindings on CurrentItem.
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        private Ledger _selectedLedger;
        public Ledger SelectedLedger
        {
            get
            {
                return _selectedLedger;
            }
            set
            {
                _selectedLedger = value;
                RaisePropertyChanged(() => SelectedLedger);
            }
        }

        public ICommand OpenOrderCommand
        {
            get
            {
                return new DelegateCommand(OpenOrder);
            }
        }

        /// <summary>
        /// Returns early when no row is selected, or when the row's TransactionID equals the
        /// current order's Id, meaning that transaction is already open. CurrentItem must be
        /// non-null for this comparison.
        /// </summary>
        private void OpenOrder()
        {
            if (SelectedLedger == null || SelectedLedger.TransactionID == CurrentItem.Id)
                return;

            // A summary row stands for no single transaction, so it reloads the current order's
            // ledgers, passing true and the current receipt, instead of opening anything.
            if (SelectedLedger.SummaryRow)
            {
                CurrentItem.UpdateLedgers(true, ViewModelOrder.CurrentReceipt);
            }
            else
            {
                // Answering No leaves the current order as it is. Any other answer goes on to open
                // the selected transaction.
                if (adr.Show("Do you want to open Transaction #: " + SelectedLedger.TransactionID.ToString(), "Confirm Open", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.No)
                    return;

                ViewModelOrder.OpenOrderCommandExec(SelectedLedger.TransactionID);
            }
        }

        private ObservableCollection<Fee> _fees;
        public ObservableCollection<Fee> Fees
        {
            get
            {
                // The ObservableCollection constructor copies the items from Main.Fees once, so
                // this list is separate from the source list after the first read.
                if (_fees == null) _fees = new ObservableCollection<Fee>(Main.Fees);
                return _fees;
            }
        }

        private ObservableCollection<User> _users;
        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null) _users = new ObservableCollection<User>(Main.Users);
                return _users;
            }
        }

        private ObservableCollection<Agent> _agents;
        public ObservableCollection<Agent> Agents
        {
            get
            {
                if (_agents == null) _agents = new ObservableCollection<Agent>(Main.Agents);
                return _agents;
            }
        }

        private ObservableCollection<PaymentType> _paymentTypes;
        public ObservableCollection<PaymentType> PaymentTypes
        {
            get
            {
                if (_paymentTypes == null) _paymentTypes = new ObservableCollection<PaymentType>(Main.PaymentTypes);
                return _paymentTypes;
            }
        }

        private ObservableCollection<GLNumber> _gLNumbers;
        public ObservableCollection<GLNumber> GLNumbers
        {
            get
            {
                // Unlike the lists above, GL numbers come from the generic Main<GLNumber>.GetAll()
                // call instead of a list held on Main.
                if (_gLNumbers == null) _gLNumbers = new ObservableCollection<GLNumber>(Main<GLNumber>.GetAll());
                return _gLNumbers;
            }
        }

        public LedgerViewModel()
            : base(false)
        {
        }
    }
}
