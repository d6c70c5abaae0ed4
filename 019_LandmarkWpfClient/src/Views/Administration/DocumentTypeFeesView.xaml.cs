/*
 * Shows the shared administration grid for the fees of one document type. The parent type and a
 * close callback go to the fee view model. Besides the duplicate button, the grid's fee
 * maintenance button is wired to that view model's ShowFeeMaintenanceCommand and shown.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class DocumentTypeFeesView : UserControl, IAdministrationView, IAdministrationChildView
    {
        public DocumentTypeFeesView(DocumentType parent, Action closeWindow)
        {
            AdministrationBase admin = new AdministrationBase();
            // The parent document type and closeWindow pass straight to the view model. This view
            // keeps no reference to either.
            admin.SetContext<DocumentTypeFee>(this, new ViewModelDocumentTypeFees("Document Type Fees", parent, closeWindow));


            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for these 2 buttons
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelDocumentTypeFees).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;
            // This button and the duplicate button share one view model instance, read from the
            // same DataContext.
            admin.FeeMaintenance.Command = (admin.DataContext as ViewModelDocumentTypeFees).ShowFeeMaintenanceCommand;
            admin.FeeMaintenance.Visibility = Visibility.Visible;

            InitializeComponent();
        }
    }
}
