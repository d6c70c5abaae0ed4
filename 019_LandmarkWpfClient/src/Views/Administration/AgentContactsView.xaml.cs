/*
 * Shows the shared administration grid for one agent's contacts. The grid gets a contacts view
 * model built from the parent agent and a close callback. Its duplicate button is then wired to
 * that view model's command and shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class AgentContactsView : UserControl, IAdministrationView, IAdministrationChildView
    {
        AdministrationBase _base;

        public AgentContactsView(Agent parent, Action closeWindow)
        {
            _base = new AdministrationBase();
            _base.SetContext<AgentContact>(this, new ViewModelAgentContacts("Agent Contacts", parent, closeWindow));
            this.AddChild(_base);

            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            _base.DuplicateButton.Command = (_base.DataContext as ViewModelAgentContacts).DuplicateCommand;
            _base.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // WPF can raise Loaded more than once if the control leaves and re-enters the visual
            // tree, so this filter call can repeat.
            _base.FilterActiveIfDefault();
        }
    }
}
