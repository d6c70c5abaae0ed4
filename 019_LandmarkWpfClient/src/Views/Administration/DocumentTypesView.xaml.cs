/*
 * Hosts a shared administration control bound to a document-types view model, captioned "Projects"
 * in chronicle mode and "Document Types" otherwise. It shows the control's duplicate button and
 * applies the control's default active filter on load.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Administration
{
	/// <summary>
	/// Interaction logic view for DocumentTypesView.xaml
	/// </summary>
	public partial class DocumentTypesView : UserControl, IAdministrationView
	{
		private AdministrationBase _base;

		public DocumentTypesView()
		{
			_base = new AdministrationBase();
			if (Client.Main.InChronicleMode)
				_base.SetContext<DocumentType>(this, new ViewModelDocumentTypes("Projects"));
			else
				_base.SetContext<DocumentType>(this, new ViewModelDocumentTypes("Document Types"));
			AddChild(_base);
			// Relies on SetContext having made the view model the control's DataContext; otherwise
			// the cast yields null.
			_base.DuplicateButton.Command = (_base.DataContext as ViewModelDocumentTypes).DuplicateCommand;
			_base.DuplicateButton.Visibility = Visibility.Visible;
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			_base.FilterActiveIfDefault();
		}
	}
}
