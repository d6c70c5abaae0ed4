using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Orders;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// Payments of the order: check requests posted through the receipt service, the teller's
    /// payment acknowledgement, the payment step of the wizard and orders opened from the ledger.
    /// </summary>
    public partial class ViewModelOrder
    {
        public void PostCheckRequest(CheckRequest checkRequest) => SaveCheckRequest(checkRequest, ReceiptGLOperation.PostCheckRequest);

        public void ReviseCheckRequest(CheckRequest checkRequest) => SaveCheckRequest(checkRequest, ReceiptGLOperation.ReviseCheckRequest);

        public void VoidCheckRequest(CheckRequest checkRequest) => SaveCheckRequest(checkRequest, ReceiptGLOperation.VoidCheckRequest);

        public void UnVoidCheckRequest(CheckRequest checkRequest) => SaveCheckRequest(checkRequest, ReceiptGLOperation.UnvoidCheckRequest);

        /// <summary>
        /// Runs the check request's GL operation with the order and its receipt, then shows the order
        /// as saved, with its ledger brought up to date.
        /// </summary>
        private void SaveCheckRequest(CheckRequest checkRequest, ReceiptGLOperation operation)
        {
            if (CurrentItem == null || checkRequest == null) return;
            var postParams = NewPostParams(operation);
            postParams.CheckRequest = checkRequest;
            ShowPosted(Main.PostandRetryAsNeeded(postParams));
        }

        private ReceiptPostParams NewPostParams(ReceiptGLOperation operation)
        {
            var postParams = new ReceiptPostParams();
            postParams.Orders = new List<Order> { CurrentItem };
            postParams.Receipt = CurrentReceipt;
            postParams.GLOperation = operation;
            postParams.Location = Main.GetUserLocationPreference();
            postParams.LoggedInUser = Main.Instance().CurrentLoggedInUserID();
            return postParams;
        }

        /// <summary>
        /// Shows the order and receipt as the post left them (read again from the order service),
        /// with the ledger brought up to date and the post's error, if any, as the message.
        /// </summary>
        private void ShowPosted(ReceiptPostParams postParams)
        {
            var order = postParams.Orders?.FirstOrDefault() ?? CurrentItem;
            CurrentItem = Main.Instance().OrderService.GetOrder(order.Id, false) ?? order;
            CurrentItem.UpdateLedgers(true, CurrentReceipt);
            if (!postParams.PostExceptionMessage.IsEmpty())
            {
                Message = postParams.PostExceptionMessage;
                ShowMessage = Visibility.Visible;
            }
            RaisePaymentsChanged();
            DoValidate();
        }

        #region Receipt payments and posting (the cashier step)
        /// <summary>
        /// The payment types the cashier can take (cash, check, card, ...): the active ones.
        /// </summary>
        public List<PaymentType> PaymentTypes => Main.PaymentTypes.Where(t => t.Active.GetValueOrDefault()).ToList();

        private PaymentType _selectedPaymentType;
        public PaymentType SelectedPaymentType
        {
            get => _selectedPaymentType;
            set
            {
                _selectedPaymentType = value;
                RaisePropertyChanged(() => SelectedPaymentType);
            }
        }

        private decimal _paymentAmount;
        public decimal PaymentAmount
        {
            get => _paymentAmount;
            set
            {
                _paymentAmount = value;
                RaisePropertyChanged(() => PaymentAmount);
            }
        }

        private string _paymentReference = "";
        /// <summary>
        /// The check number or card reference of the payment being entered.
        /// </summary>
        public string PaymentReference
        {
            get => _paymentReference;
            set
            {
                _paymentReference = value;
                RaisePropertyChanged(() => PaymentReference);
            }
        }

        private ReceiptPayment _selectedPayment;
        public ReceiptPayment SelectedPayment
        {
            get => _selectedPayment;
            set
            {
                _selectedPayment = value;
                RaisePropertyChanged(() => SelectedPayment);
            }
        }

        public decimal TotalPayments => CurrentReceipt?.TotalPayments() ?? 0;

        /// <summary>
        /// Fees less payments: positive is still owed, negative is overpaid.
        /// </summary>
        public decimal BalanceDue => TotalFees - TotalPayments;

        private void RaisePaymentsChanged()
        {
            RaisePropertyChanged(() => CurrentReceipt);
            RaisePropertyChanged(() => TotalFees);
            RaisePropertyChanged(() => TotalPayments);
            RaisePropertyChanged(() => BalanceDue);
        }

        public ICommand AddPaymentCommand => new DelegateCommand(AddPayment);

        /// <summary>
        /// Adds the entered payment to the order's receipt; an order not yet stored is saved first,
        /// since its receipt names it. The amount then offers what is still owed.
        /// </summary>
        public void AddPayment()
        {
            if (!CanEditPayments() || SelectedPaymentType == null || PaymentAmount == 0) return;
            NewReceiptAsNeeded();
            Main.DomainServiceCalls.InitFeeCalculationClass(false);
            // a card taken at the counter: the order service's card stage charges the payments
            // that carry card information, through the card provider the settings name
            CurrentReceipt.AddCounterPayment(SelectedPaymentType, PaymentAmount, PaymentReference);
            PaymentReference = "";
            RaisePaymentsChanged();
            PaymentAmount = BalanceDue > 0 ? BalanceDue : 0;
            DoValidate();
        }

        private void NewReceiptAsNeeded()
        {
            if (CurrentReceipt != null) return;
            if (CurrentItem.Id == 0) SaveCurrentItem(true);
            CurrentReceipt = Receipt.CreateNew(CurrentItem);
        }

        public ICommand RemovePaymentCommand => new DelegateCommand(RemovePayment);

        public void RemovePayment()
        {
            if (!CanEditPayments() || SelectedPayment == null || CurrentReceipt == null) return;
            CurrentReceipt.ReceiptPayments.Remove(SelectedPayment);
            SelectedPayment = null;
            RaisePaymentsChanged();
            DoValidate();
        }

        public ICommand PostCommand => new DelegateCommand(Post);

        /// <summary>
        /// Posts the order with its receipt. With the teller integration on, the teller takes the
        /// payment first: the payment request goes to the teller directory, the teller window waits
        /// for the teller's acknowledgement, whose payments go onto the receipt, and after the post
        /// the finalize file tells the teller its outcome.
        /// </summary>
        public void Post()
        {
            if (!CanEditPayments()) return;
            if (!Main.Instance().GetSettingValue.TellerIntegrationActive)
            {
                PostReceipt();
                return;
            }
            NewReceiptAsNeeded();
            TellerPaymentRequest.CreateTellerFile(CurrentItem, CurrentReceipt).SaveToXML(TellerFile("PaymentRequest"));
            _tellerPaymentAcknowledgement = null;
            new TellerView { VMOrder = this, Owner = MainWindow.GetInstance() }.ShowDialog();
            if (_tellerPaymentAcknowledgement == null) return;
            _tellerPaymentAcknowledgement.ApplyPayments(CurrentReceipt, Main.PaymentTypes);
            File.Delete(_tellerPaymentAcknowledgement.FilePath);
            var error = PostReceipt();
            TellerPaymentFinalize.CreateTellerFile(CurrentItem, CurrentReceipt, error).SaveToXML(TellerFile("PaymentFinalize"));
        }

        /// <summary>
        /// The order's teller file of the given kind in the teller directory; an earlier one is
        /// removed, since the file is moved into place.
        /// </summary>
        private string TellerFile(string kind)
        {
            var file = Path.Combine(Main.Instance().GetSettingValue.TellerDirectory, kind + CurrentItem.Id + ".xml");
            File.Delete(file);
            return file;
        }

        /// <summary>
        /// A shortage beyond the allowed one or an overage beyond the limit stops the post;
        /// otherwise the shortage, change and overage lines are added and the order service runs
        /// its stages: the charges (card payments to the card provider, sequence and receipt
        /// numbers), then the post of the order on the receipt, for which Main first charges
        /// external card and check payments through the online portal. Gives the post's (or the
        /// card's) error, if any.
        /// </summary>
        private string PostReceipt()
        {
            if (CurrentReceipt == null) return null;
            var postParams = NewPostParams(ReceiptGLOperation.PostMultipleOrders);
            CurrentReceipt.UpdateReceiptInfoFromOrder(CurrentItem);
            if (Main.DomainServiceCalls.DoesOutofRangeShortageExist(postParams))
            {
                Message = "The payments do not cover the fees: " + BalanceDue.ToString("C") + " still due.";
                ShowMessage = Visibility.Visible;
                return Message;
            }
            if (Main.DomainServiceCalls.OverageAmountExceeded(postParams))
            {
                Message = "The payments exceed the fees by more than the allowed overage.";
                ShowMessage = Visibility.Visible;
                return Message;
            }
            HideMessage();
            Main.DomainServiceCalls.PrePost(postParams);
            postParams.GLOperation = ReceiptGLOperation.PostCharges;
            postParams = Main.PostandRetryAsNeeded(postParams);
            if (postParams.PostExceptionMessage.IsEmpty() && postParams.Receipt.ProcessMessage.IsEmpty())
            {
                postParams.GLOperation = ReceiptGLOperation.PostMultipleOrders;
                postParams = Main.PostandRetryAsNeeded(postParams);
            }
            ShowPosted(postParams);
            return postParams.PostExceptionMessage.IsEmpty() ? postParams.Receipt.ProcessMessage : postParams.PostExceptionMessage;
        }
        #endregion

        /// <summary>
        /// Opens another order (a ledger line's transaction) in the order screen.
        /// </summary>
        public void OpenOrderCommandExec(object parameter, string paramname = "orderid")
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", paramname, parameter);
        }

        /// <summary>
        /// Moves the wizard to the balance (payment) step.
        /// </summary>
        public void ShowCurrentPayment()
        {
            WizStep = 3;
            DoValidate();
        }

        private Visibility _paymentTypeComboVisibility = Visibility.Collapsed;
        public Visibility PaymentTypeComboVisibility
        {
            get => _paymentTypeComboVisibility;
            set
            {
                _paymentTypeComboVisibility = value;
                RaisePropertyChanged(() => PaymentTypeComboVisibility);
            }
        }

        public void TogglePaymentTypeComboVisibility()
        {
            PaymentTypeComboVisibility = PaymentTypeComboVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Set by the teller window once the teller has acknowledged the payment request.
        /// </summary>
        public TellerPaymentAcknowledgement _tellerPaymentAcknowledgement;

        /// <summary>
        /// Looks in the teller directory for the teller's acknowledgement of this order's payment
        /// request; null while there is none (or the teller is still writing it).
        /// </summary>
        public TellerPaymentAcknowledgement ChecktoReceivePaymentAcknowledgementFromTeller()
        {
            var dir = Main.Instance().GetSettingValue.TellerDirectory;
            if (CurrentItem == null || dir.IsEmpty() || !Directory.Exists(dir)) return null;
            var serializer = new XmlSerializer(typeof(TellerPaymentAcknowledgement));
            foreach (var file in new DirectoryInfo(dir).GetFiles("*.xml"))
            {
                if (TellerView.IsFileLocked(file)) continue;
                TellerPaymentAcknowledgement ack;
                try
                {
                    using (var stream = file.OpenRead())
                        ack = serializer.Deserialize(stream) as TellerPaymentAcknowledgement;
                }
                catch (System.InvalidOperationException)
                {
                    // not an acknowledgement (a payment request, for instance)
                    continue;
                }
                if (ack == null || ack.identifier != CurrentItem.Id) continue;
                ack.FileName = file.Name;
                ack.FilePath = file.FullName;
                return ack;
            }
            return null;
        }
    }
}
