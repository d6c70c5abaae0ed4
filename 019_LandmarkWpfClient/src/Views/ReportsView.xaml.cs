/*
 * Code-behind for a reports screen that keeps its latest instance in a static field and opens the
 * "printlist" context menu at the clicked print button. UnSubscribe and Subscribe forward event
 * subscription to a ViewModelReports DataContext. UnSubscribe also hands that view model the
 * window hosting ReportPresenter. Right-click handlers reset sorting and filtering on Telerik
 * RadGridView grids. FindVisualChildren walks the visual tree so one handler can clear every grid
 * in the view, while the other clears only CommonParameterGrid.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Landmark.Chat;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.Services;
using Landmark.Wpf.Client.ViewModels;

using Microsoft.Practices.Prism.Events;
using Landmark.Application.MainModule;
using System.Windows.Interop;
using System.Windows.Input;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Domain.MainModule.Entities;
using Landmark.ServiceAgents;



namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for ReportsView.xaml
    /// </summary>
    public partial class ReportsView : UserControl, IUnSubscribe
    {

        /// <summary>
        /// Each constructor call overwrites this field, so Getinstance returns the newest
        /// ReportsView, or null before one is built.
        /// </summary>
        private static ReportsView _this;
        public static ReportsView Getinstance()
        {
            return _this;
        }


        public ReportsView()
        {
            _this = this;

            InitializeComponent();
        }

        private void ReportPrint_Click(object sender, RoutedEventArgs e)
        {

        }

        private void printClick(object sender, RoutedEventArgs e)
        {
            ContextMenu cm = this.FindResource("printlist") as ContextMenu;
            // Setting PlacementTarget to the clicked button before opening the menu places the
            // menu relative to that button rather than the view.
            cm.PlacementTarget = sender as Button;
            cm.IsOpen = true;

        }

        public void UnSubscribe()
        {
            // If DataContext is any other type or null, both UnSubscribe and Subscribe do nothing.
            var viewModelReports = DataContext as ViewModelReports;
            if(viewModelReports != null)
           {
                viewModelReports.UnSubscribeToEvents();
                // Window.GetWindow gives the Window containing ReportPresenter, or null when it is
                // not hosted in one.
                viewModelReports.ReportViewerWindow = Window.GetWindow(ReportPresenter);                
            }
        }
        public void Subscribe()
        {
            var viewModelReports = DataContext as ViewModelReports;
            if (viewModelReports != null) viewModelReports.SubscribeToEvents();
        }

        /// <summary>
        /// Yields matches in pre-order, with each match before its own descendants. Recursion also
        /// continues below non-matching children, so matches at any depth are found. A null root
        /// yields nothing.
        /// </summary>
        public IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clears every RadGridView anywhere under this view, including grids nested inside
            // other elements or other grids.
            foreach (var child in FindVisualChildren<Telerik.Windows.Controls.RadGridView>(this))
            {
                ClearGridFilters(child);
            }
            
        }

        private void MouseRightButtonUp2(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(CommonParameterGrid);
        }

        public void ClearGridFilters(Telerik.Windows.Controls.RadGridView grid)
        {
            // Sorting is reset in two places: the grid's sort descriptors are removed, and each
            // column's SortingState indicator is set back to None.
            try
            {
                ((Collection<Telerik.Windows.Data.ISortDescriptor>)grid.SortDescriptors).Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in ((Collection<Telerik.Windows.Controls.GridViewColumn>)grid.Columns))
                {
                    column.SortingState = Telerik.Windows.Controls.SortingState.None;
                }

            ((Telerik.Windows.Data.RadObservableCollection<Telerik.Windows.Data.IFilterDescriptor>)grid.FilterDescriptors).SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn column in ((Collection<Telerik.Windows.Controls.GridViewColumn>)grid.Columns))
                {
                    column.ClearFilters();
                }

                ((Telerik.Windows.Data.RadObservableCollection<Telerik.Windows.Data.IFilterDescriptor>)grid.FilterDescriptors).ResumeNotifications();
            }
            catch
            {

            }
        }

    }

}
