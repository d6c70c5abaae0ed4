/*
 * Shows the shared administration grid for all agents, backed by an agents view model. The grid's
 * duplicate button is wired to that view model's command and shown, and the default active filter
 * is applied when the control loads.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class AgentsView : UserControl, IAdministrationView
    {
        AdministrationBase _base;

        public AgentsView()
        {
            _base = new AdministrationBase();
            _base.SetContext<Agent>(this, new ViewModelAgents("Agents"));
            this.AddChild(_base);

            // The as-cast gives null unless SetContext stored a ViewModelAgents, and reading
            // DuplicateCommand would then throw a NullReferenceException.
            _base.DuplicateButton.Command = (_base.DataContext as ViewModelAgents).DuplicateCommand;
            _base.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _base.FilterActiveIfDefault();
        }
    }
}
