/*
 * Shows the shared administration grid for books, backed by a books view model. It wires and shows
 * the grid's duplicate button, then applies the default active filter once the control has loaded.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class BooksView : IAdministrationView
    {
        AdministrationBase _base;

        public BooksView()
        {
            _base = new AdministrationBase();
            _base.SetContext<Book>(this, new ViewModelBooks("Books"));
            this.AddChild(_base);

            _base.DuplicateButton.Command = (_base.DataContext as ViewModelBooks).DuplicateCommand;
            _base.DuplicateButton.Visibility = Visibility.Visible;
            InitializeComponent();
        }
        /// <summary>
        /// Calling FilterActiveIfDefault here, not in the constructor, waits until the control is
        /// loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _base.FilterActiveIfDefault();
        }
    }
}
