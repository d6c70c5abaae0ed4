/*
 * Hosts a shared AdministrationBase control bound to a tax-district view model and shows its
 * duplicate button, whose command is read back from the base's DataContext after SetContext.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for TaxDistrictsView.xaml
    /// </summary>
    public partial class TaxDistrictsView : UserControl, IAdministrationView
    {
        public TaxDistrictsView()
        {
            AdministrationBase ab = new AdministrationBase();
            ab.SetContext<TaxDistrict>(this, new ViewModelTaxDistricts("TaxDistricts"));
            this.AddChild(ab);
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelTaxDistricts).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            InitializeComponent();
        }
    }
}
