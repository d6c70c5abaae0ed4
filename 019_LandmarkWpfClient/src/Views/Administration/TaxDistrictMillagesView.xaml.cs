/*
 * Hosts a shared AdministrationBase control bound to a view model for the millages of one tax
 * district and shows its duplicate button, bound to the view model's DuplicateCommand.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System;
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for TaxDistrictMillagesView.xaml
    /// </summary>
    public partial class TaxDistrictMillagesView : UserControl, IAdministrationView, IAdministrationChildView
    {
        /// <summary>
        /// The parent district and the close callback go straight to the view model; this view
        /// keeps neither of them.
        /// </summary>
        public TaxDistrictMillagesView(TaxDistrict parent, Action closeWindow)
        {
            AdministrationBase ab = new AdministrationBase();
            ab.SetContext<TaxDistrictMillage>(this, new ViewModelTaxDistrictMillages("TaxDistrict Millages", parent, closeWindow));
            this.AddChild(ab);
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelTaxDistrictMillages).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            InitializeComponent();
        }
    }
}
