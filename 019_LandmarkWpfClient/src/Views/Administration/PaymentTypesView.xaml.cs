/*
 * Builds the payment-type administration screen around an AdministrationBase with a
 * ViewModelPaymentTypes and enables its Duplicate button. FilterActiveIfDefault is called on the
 * base twice: once at the end of the constructor and again each time UserControl_Loaded runs,
 * through the stored _base field.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;
    /// <summary>
    /// Interaction logic for PaymentTypesView.xaml
    /// </summary>
    public partial class PaymentTypesView : UserControl, IAdministrationView
    {
        /// <summary>
        /// Holds the same AdministrationBase that the constructor creates, for later use by
        /// UserControl_Loaded.
        /// </summary>
        private AdministrationBase _base;

        public PaymentTypesView()
        {
            var administrationBase = new AdministrationBase();
            this._base = administrationBase;
            administrationBase.SetContext<PaymentType>(this, new ViewModelPaymentTypes("Payment Types"));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelPaymentTypes).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            this.InitializeComponent();
            // Runs after InitializeComponent, so the XAML content is already loaded when the
            // filter is applied.
            administrationBase.FilterActiveIfDefault();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _base.FilterActiveIfDefault();
        }

    }
}
