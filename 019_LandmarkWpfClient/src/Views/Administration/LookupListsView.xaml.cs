/*
 * Builds the lookup-list administration screen around an AdministrationBase with a
 * ViewModelLookupLists, and enables its Duplicate button. The base is also kept in a field so the
 * Loaded handler can ask it to apply its default active filter once the control is displayed.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

    /// <summary>
    /// Interaction logic for LookupListsView.xaml
    /// </summary>
    public partial class LookupListsView : UserControl, IAdministrationView
    {
        /// <summary>
        /// Same instance as the local administrationBase, stored so that UserControl_Loaded can
        /// reach it after construction.
        /// </summary>
        AdministrationBase _base;
        public LookupListsView()
        {
            var administrationBase = new AdministrationBase();
            this._base = administrationBase;
            administrationBase.SetContext<LookupList>(this, new ViewModelLookupLists("LookupLists"));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelLookupLists).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // _base is assigned in the constructor, so it is non-null whenever this handler runs.
            _base.FilterActiveIfDefault();
        }
    }
}
