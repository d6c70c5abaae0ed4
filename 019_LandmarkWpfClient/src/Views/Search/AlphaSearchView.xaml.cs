/*
 * Code-behind for an alpha search window backed by ViewModelAlphaSearch. It runs a search on
 * Return, and it moves focus to input fields on button clicks or when the FocusControl event asks
 * for it. Like the other search windows, it stores its latest instance statically and resolves the
 * Prism event aggregator from ServiceContainer on each event lookup. Closing is turned into hiding
 * unless the main window is itself closing, so the instance returned by GetInstance stays usable.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.Services;
using Landmark.Wpf.Client.Services.Container;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Landmark.Wpf.Client.ViewModels.Search;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.Views.Search
{
    public partial class AlphaSearchView : Window
    {
        /// <summary>
        /// Each new instance replaces this; because closing only hides the window, the reference
        /// keeps pointing at the hidden window.
        /// </summary>
        private static AlphaSearchView _this;
      

        public AlphaSearchView()
        {
            _this = this;
            InitializeComponent();
          
            // The subscription is made after InitializeComponent has created the text boxes that
            // the handler focuses.
            SubscribeToEvents();
        }

       
        public static AlphaSearchView GetInstance()
        {
            return _this;
        }
       
        public void SubscribeToEvents()
        {
            GetEvent<FocusControl>().Subscribe(FocusControl);
        }

        public void UnSubscribe()
        {
            GetEvent<FocusControl>().Unsubscribe(FocusControl);
        }

        public static Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator
        {
            get { return GetService<Microsoft.Practices.Prism.Events.IEventAggregator>(); }
        }

        public static T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        public static T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        public void FocusControl(string control)
        {
            // Names are compared in lowercase, and null becomes empty, which matches no case.
            // Example: "AlphaSearch.TxtDocSection" becomes "alphasearch.txtdocsection" and focuses
            // txtDocSection after a 200 ms delay rather than at once.
            switch ((control ?? "").ToLower())
            {
                case "alphasearch.txtdocaddition":
                    Landmark.Wpf.Client.ViewModel.UIHelper.SetTimeout(200, () => txtDocAddition.Focus());
                    break;

                case "alphasearch.txtdocsection":
                    Landmark.Wpf.Client.ViewModel.UIHelper.SetTimeout(200, () => txtDocSection.Focus());
                    break;

                case "alphasearch.txtpageaddition":
                    Landmark.Wpf.Client.ViewModel.UIHelper.SetTimeout(200, () => txtPageAddition.Focus());
                    break;

                case "alphasearch.txtpagesection":
                    Landmark.Wpf.Client.ViewModel.UIHelper.SetTimeout(200, () => txtPageSection.Focus());
                    break;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
          
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While the main window is still open the close is cancelled; the window is hidden
            // either way, so it can be shown again later.
            if (MainWindow.GetInstance().IsClosing == false)
                e.Cancel = true;
            this.Hide();
        }

        void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        #region Clear Grid Filters and Sorting
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (GridViewColumn c in grid.Columns)
                {
                    c.SortingState = SortingState.None;
                }
                // Filter change notifications are held back until every column has cleared its
                // filters; exceptions anywhere in the reset are caught and ignored.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (GridViewColumn c in grid.Columns)
                {
                    c.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {

            }
        }
        #endregion

        private void KeyUp(object sender, KeyEventArgs e)
        {
            // Only Return acts here, running the view model's search when the data context is a
            // ViewModelAlphaSearch.
            if (e.Key == Key.Return)
            {
                var dataContext = this.DataContext as ViewModelAlphaSearch;
                if (dataContext != null) dataContext.Search();
            }
            
        }

        /// <summary>
        /// Each click moves keyboard focus to its matching input: the addition combo box here, the
        /// section combo box and the book text box below.
        /// </summary>
        private void AdditionClick(object sender, RoutedEventArgs e)
        {
            cboAddition.Focus();
        }

        private void LandsClick(object sender, RoutedEventArgs e)
        {
            cboSection.Focus();
        }

        private void BooksClick(object sender, RoutedEventArgs e)
        {
            txtBook.Focus();
        }
      
        
    }
}
