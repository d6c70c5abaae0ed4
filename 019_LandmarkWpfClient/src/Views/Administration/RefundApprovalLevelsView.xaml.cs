using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class RefundApprovalLevelsView : IAdministrationView
    {
        public RefundApprovalLevelsView()
        {
            // Local host for the grid. Nothing uses it after the constructor.
            AdministrationBase admin = new AdministrationBase();
            // Must run first, because the Duplicate binding below casts the host's DataContext to
            // this view model.
            admin.SetContext<RefundApprovalLevel>(this, new ViewModelRefundApprovalLevels("Refund Approval Levels"));

            this.AddChild(admin);

            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelRefundApprovalLevels).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }
    }
}
