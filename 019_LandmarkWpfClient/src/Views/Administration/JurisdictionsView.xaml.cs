/*
 * Builds the jurisdictions administration screen from a shared AdministrationBase and a
 * ViewModelJurisdictions titled "Jurisdictions". After the base becomes this control's content,
 * its Duplicate button is bound to the view model's DuplicateCommand and made visible, and then
 * the XAML is loaded.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for JurisdictionsView.xaml
    /// </summary>
    public partial class JurisdictionsView : UserControl, IAdministrationView
    {
        public JurisdictionsView()
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<Jurisdiction>(this, new ViewModelJurisdictions("Jurisdictions"));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelJurisdictions).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
