/*
 * Displays web users in a Telerik grid, prints it through a shared print handler, forwards row
 * double-clicks to the view model's RowDoubleClick command and resets sorting and filters on
 * right-click. The view model comes from the DataContext, and UnSubscribe lets outside code detach
 * it from its events.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.Services.Printing;
    using Landmark.Wpf.Client.ViewModels;
    using Landmark.Wpf.Client.ViewModels.Administration;
    using Landmark.Wpf.Client.ViewModel;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;
    using Telerik.Windows.Data;

    /// <summary>
    /// Interaction logic for WebUsersView.xaml
    /// </summary>
    public partial class WebUsersView : UserControl
    {
        #region Constructors and Destructors

        public WebUsersView()
        {
            this.InitializeComponent();
            this.PrintButton.Click += TelerikPrintExtensions.GetPrintEvent<WebUser>(this.BusyIndication, this.WebUsersGrid, 7d, null).Invoke;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks for null, so calling it with no view model attached does nothing.
        /// </summary>
        public void UnSubscribe()
        {
            ViewModelWebUsers vm = this.GetViewModelInstance();

            if (vm != null) 
                vm.UnSubscribeToEvents();
        }

        /// <summary>
        /// Gives null when the DataContext is missing or of another type.
        /// </summary>
        public ViewModelWebUsers GetViewModelInstance()
        {
            return this.DataContext as ViewModelWebUsers;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Passes the grid's selected item, or null if none, as the command parameter.
        /// </summary>
        private void WebUsersGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.GetViewModelInstance().RowDoubleClick.Execute(this.WebUsersGrid.SelectedItem);
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(this.WebUsersGrid);
        }

        /// <summary>
        /// Clears sort descriptors and resets each column's sort indicator, then clears every
        /// column's filters with filter notifications suspended so they arrive as one change when
        /// resumed; any exception is swallowed.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                grid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.ClearFilters();
                }

                grid.FilterDescriptors.ResumeNotifications();
            }
            catch { }
        }


        #endregion
    }
}
