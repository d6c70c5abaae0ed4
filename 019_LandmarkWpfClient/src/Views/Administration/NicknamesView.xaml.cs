/*
 * Builds the nicknames administration screen: an AdministrationBase receives a ViewModelNicknames
 * titled "Nicknames" and becomes this control's content. Its Duplicate button is then bound to the
 * view model's DuplicateCommand and shown, and the XAML is loaded last.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for NickNamesView.xaml
    /// </summary>
    public partial class NickNamesView : UserControl, IAdministrationView
    {
        public NickNamesView()
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<Nickname>(this, new ViewModelNicknames("Nicknames"));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelNicknames).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
