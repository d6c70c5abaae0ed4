/*
 * Hosts jurisdiction-rate administration inside a shared AdministrationBase backed by
 * ViewModelJurisdictionRates. The constructor sets the context, adds the base as content, and
 * binds and shows the Duplicate button before loading the XAML.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for JurisdictionRatesView.xaml
    /// </summary>
    public partial class JurisdictionRatesView : UserControl, IAdministrationView
    {
        public JurisdictionRatesView()
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<JurisdictionRate>(this, new ViewModelJurisdictionRates("JurisdictionRates"));
            this.AddChild(administrationBase);
            // Reads the command from the base's DataContext, so this must run after SetContext.
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelJurisdictionRates).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = System.Windows.Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
