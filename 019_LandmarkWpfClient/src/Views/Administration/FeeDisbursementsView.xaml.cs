/*
 * Builds the fee-disbursement administration screen by wrapping a shared AdministrationBase around
 * a ViewModelFeeDisbursements that is given the parent Fee and the closeWindow callback. The
 * constructor wires the view model's DuplicateCommand to the base's Duplicate button, shows that
 * button, and only then loads the XAML.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;
    /// <summary>
    /// Interaction logic for FeeDisbursementsView.xaml
    /// </summary>
    public partial class FeeDisbursementsView : UserControl, IAdministrationView, IAdministrationChildView
    {
        public FeeDisbursementsView(Fee parent, Action closeWindow)
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<FeeDisbursement>(this, new ViewModelFeeDisbursements("Fee Disbursements", parent, closeWindow));
            this.AddChild(administrationBase);
            // The as-cast expects the base's DataContext to hold the view model passed to
            // SetContext; any other value yields null and reading DuplicateCommand throws.
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelFeeDisbursements).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
