/*
 * Hosts a shared AdministrationBase control bound to a suspense-code view model and shows its
 * duplicate button, whose command is read back from the base's DataContext after SetContext.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for SuspenseCodeView.xaml
    /// </summary>
    public partial class SuspenseCodeView : UserControl, IAdministrationView
    {
        public SuspenseCodeView()
        {
            AdministrationBase ab = new AdministrationBase();
            ab.SetContext<SuspenseCode>(this, new ViewModelSuspenseCode("Suspense Codes"));
            this.AddChild(ab);
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelSuspenseCode).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            InitializeComponent();
        }
    }
}
