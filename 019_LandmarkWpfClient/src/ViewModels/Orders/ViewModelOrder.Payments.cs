using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Landmark.Domain.MainModule.Entities;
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
            var postParams = new ReceiptPostParams();
            postParams.Orders = new List<Order> { CurrentItem };
            postParams.Receipt = CurrentReceipt;
            postParams.CheckRequest = checkRequest;
            postParams.GLOperation = operation;
            postParams.Location = Main.GetUserLocationPreference();
            postParams.LoggedInUser = Main.Instance().CurrentLoggedInUserID();
            postParams = Main.PostandRetryAsNeeded(postParams);
            var order = postParams.Orders?.FirstOrDefault() ?? CurrentItem;
            CurrentItem = Main.Instance().OrderService.GetOrder(order.Id, false) ?? order;
            CurrentItem.UpdateLedgers(true, CurrentReceipt);
        }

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
