/*
 * Hosts a shared AdministrationBase control bound to a source-code view model and shows its
 * duplicate button, whose command is read back from the base's DataContext after SetContext.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for SourceCodesView.xaml
    /// </summary>
    public partial class SourceCodesView : UserControl, IAdministrationView
    {
        public SourceCodesView()
        {
            AdministrationBase ab = new AdministrationBase();
            ab.SetContext<SourceCode>(this, new ViewModelSourceCodes("Source Codes"));
            this.AddChild(ab);
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelSourceCodes).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            InitializeComponent();
        }
    }
}
