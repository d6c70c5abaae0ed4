/*
 * Hosts a shared AdministrationBase control bound to a sequence-number view model and shows its
 * duplicate button, bound to the view model's DuplicateCommand. The base is added as a child
 * before InitializeComponent loads the XAML.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for SequenceNumbersView.xaml
    /// </summary>
    public partial class SequenceNumbersView : UserControl, IAdministrationView
    {
        public SequenceNumbersView()
        {
            AdministrationBase ab = new AdministrationBase();
            ab.SetContext<SequenceNumber>(this, new ViewModelSequenceNumbers("Sequence Numbers"));
            this.AddChild(ab);
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelSequenceNumbers).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            InitializeComponent();
        }
    }
}
