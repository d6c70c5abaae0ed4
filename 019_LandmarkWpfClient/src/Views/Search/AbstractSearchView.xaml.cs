/*
 * Code-behind for a search window whose search inputs and results grid are driven by a
 * ViewModelAbstractSearch data context. Key handlers turn Return and Ctrl/Shift arrow combinations
 * into calls on that view model, such as Search, moving through results, and opening the first,
 * previous, next or last case. The window keeps a static reference to its latest instance. It
 * subscribes to the FocusControl event through the Prism event aggregator, which it resolves from
 * ServiceContainer. It blocks closing, and changing the grid selection, while the view model
 * reports an edit in progress.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.Services;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Wpf.Client.ViewModels.Search;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;


namespace Landmark.Wpf.Client.Views.Search
{
   

    public partial class AbstractSearchView : Window
    {
        /// <summary>
        /// Every constructor call overwrites this, so GetInstance returns the most recently
        /// constructed window, which may not be the one still open.
        /// </summary>
        private static AbstractSearchView _this;

        public AbstractSearchView()
        {
            _this = this;
            InitializeComponent();
            SubscribeToEvents();
            // This must come after InitializeComponent, because gridResults is created there; the
            // custom provider takes over the grid's keyboard command handling.
            this.gridResults.KeyboardCommandProvider = new CustomKeyboardCommandProvider(this.gridResults);
        }

        public static AbstractSearchView GetInstance()
        {
            return _this;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            FocusControl();
        }

        public void FocusControl()
        {
            var dataContext = this.DataContext as ViewModelAbstractSearch;
            // Focus always lands on the subdivision combo box, whether this runs on load, from
            // Ctrl+S in the grid, or from another caller.
            this.cboSubdivision.Focus();
        }
             
        private void Common_KeyUp(object sender, KeyEventArgs e)
        {
            var dataContext = this.DataContext as ViewModelAbstractSearch;
            if (dataContext == null) return;

            // Return runs the search whatever modifiers are held; every other key goes through the
            // modifier checks below, which do not exclude one another.
            if (e.Key == Key.Return)
            {
                dataContext.Search();
            }
            else
            {
                // Any key pressed with Ctrl is marked handled even when it matches no case. Ctrl
                // is tested before Ctrl+Shift, so Ctrl+Shift+Up still reaches Up() and returns
                // here. Ctrl+O only breaks, so the later checks still run.
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    e.Handled = true;
                    switch (e.Key)
                    {
                        case Key.Up:
                            dataContext.Up();
                            return;
                        case Key.Down:
                            dataContext.Down();
                            return;
                        case Key.O:
                            dataContext.OpenChooseCase();
                            break;
                    }
                }

                // Example: Ctrl+Shift+Right finds no match in the Ctrl block, then here calls
                // OpenLastCase and returns, so the Shift-only block below never sees it.
                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == (ModifierKeys.Control | ModifierKeys.Shift))
                {
                    e.Handled = true;
                    switch (e.Key)
                    {
                        case Key.Right:
                            dataContext.OpenLastCase();
                            return;
                        case Key.Left:
                            dataContext.OpenFirstCase();
                            return;
                    }
                }

                // This is reached by Shift+Right or Shift+Left without Ctrl, which step to the
                // next or previous case.
                if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                {
                    e.Handled = true;
                    switch (e.Key)
                    {
                        case Key.Right:
                            dataContext.OpenNextCase();
                            break;
                        case Key.Left:
                            dataContext.OpenPrevCase();
                            break;
                    }
                }
            }
         }

        private void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            var dataContext = this.DataContext as ViewModelAbstractSearch;
            if (dataContext == null) return;

            // Every Ctrl combination in the grid is marked handled, but only Ctrl+S acts, moving
            // focus back to the search inputs.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                if (e.Key == Key.S)
                {
                    FocusControl();
                }
            }
        }

        

        public void FixUpSize()
        {
            
        }

        private void printClick(object sender, RoutedEventArgs e)
        {
            // The print options menu comes from the window resources and is anchored to the
            // clicked button before it opens.
            var menu = this.FindResource("addprintlist") as RadContextMenu;
            menu.PlacementTarget = sender as RadButton;
            menu.IsOpen = true;
        }

        void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        #region Clear Grid Filters and Sorting
        /// <summary>
        /// Resets a grid to an unsorted, unfiltered state; any exception during the reset is caught
        /// and discarded, so callers never see a failure.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try { 
            grid.SortDescriptors.Clear();
            foreach (GridViewColumn c in grid.Columns)
            {
                // Each column's SortingState is also set to None so the header sort indicators
                // agree with the emptied descriptor list.
                c.SortingState = SortingState.None;
            }
            // Notifications are suspended while each column drops its filters, so the grid sees
            // one change on resume rather than one per column.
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

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var dataContext = this.DataContext as ViewModelAbstractSearch;
            if (dataContext == null) return;

            // A view model that is not ReadOnly is in the middle of an edit, so the close is
            // cancelled and the user is told to save or cancel first.
            if (!dataContext.ReadOnly) {
                dataContext.Message.Show("Please Save or Cancel the Edit before closing.", "Cannot Close - Editing", GenericMessageBoxButton.Ok, this);
                e.Cancel = true;
            }
        }

        public void SubscribeToEvents()
        {
            // The event carries a control name, so this binds FocusControl(string), not the
            // parameterless overload; UnSubscribe removes this same handler.
            GetEvent<FocusControl>().Subscribe(FocusControl);
        }

        public void UnSubscribe()
        {
            GetEvent<FocusControl>().Unsubscribe(FocusControl);
        }

        public static Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator
        {
            // The aggregator is resolved from the service container on every access rather than
            // cached.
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
            switch ((control ?? "").ToLower())
            {

            }
        }

        private void KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var dataContext = this.DataContext as ViewModelAbstractSearch;
                if (dataContext != null) dataContext.Search();
            }
            
        }

        private void gridREsults_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            var dataContext = this.DataContext as ViewModelAbstractSearch;
            if (dataContext != null)
            {
                // Selection changes are blocked only while an existing record (Id above zero) is
                // being edited; with a null result or Id 0, the user may move freely.
                if (dataContext.AllowEditing && dataContext.SearchResult != null && dataContext.SearchResult.Id > 0)
                {
                    e.Cancel = true;
                    dataContext.Message.Show("You must Save or Cancel before you can select another item.", "Cannot Change Selection", GenericMessageBoxButton.Ok, this);
                }
            }
        }
    }
}
