/*
 * Builds the rates administration screen: an AdministrationBase receives a ViewModelRates titled
 * "Rates" and becomes this control's content. Its Duplicate button is bound to the view model's
 * DuplicateCommand and made visible before the XAML is loaded.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;
    /// <summary>
    /// Interaction logic for RatesView.xaml
    /// </summary>
    public partial class RatesView : UserControl, IAdministrationView
    {
        public RatesView()
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<Rate>(this, new ViewModelRates("Rates"));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelRates).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = System.Windows.Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
