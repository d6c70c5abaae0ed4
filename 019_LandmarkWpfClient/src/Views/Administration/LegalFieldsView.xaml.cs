/*
 * Shows the shared administration grid for the legal fields of one document type. It passes the
 * parent type and a close callback to the legal fields view model, then wires and shows the
 * duplicate button.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class LegalFieldsView : IAdministrationView
    {
        public LegalFieldsView(DocumentType parent, Action closeWindow)
        {
            AdministrationBase admin = new AdministrationBase();

            // The entity type is DocumentTypeField, as in the document type fields view, but the
            // view model here is ViewModelLegalFields.
            admin.SetContext<DocumentTypeField>(this, new ViewModelLegalFields("Legal Fields", parent, closeWindow));
            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelLegalFields).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }
    }
}
