/*
 * Shows the shared administration grid for the fields of one document type. The grid's title
 * depends on a global client mode, and the view model gets the parent type and a close callback.
 * The duplicate button is then wired and shown.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class DocumentTypeFieldsView : UserControl, IAdministrationView, IAdministrationChildView
    {
        public DocumentTypeFieldsView(DocumentType parent, Action closeWindow)
        {
            AdministrationBase admin = new AdministrationBase();
            // With InChronicleMode true the grid is titled "Project Fields", otherwise "Document
            // Type Fields". Both branches pass the same parent and closeWindow.
            if (Client.Main.InChronicleMode)
                admin.SetContext<DocumentTypeField>(this, new ViewModelDocumentTypeFields("Project Fields", parent, closeWindow));
            else
                admin.SetContext<DocumentTypeField>(this, new ViewModelDocumentTypeFields("Document Type Fields", parent, closeWindow));

            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelDocumentTypeFields).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }
    }
}
