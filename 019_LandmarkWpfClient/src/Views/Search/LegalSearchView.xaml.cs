/*
 * Drives the legal search window. It restores the last used search type from application settings
 * and moves focus to the input that matches the selected type. It routes keyboard shortcuts to
 * search, result movement and case navigation on ViewModelLegalSearch. It also resets grid sorting
 * and filtering on right-click, and it blocks closing while an edit is still open.
 */
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.ViewModels.Search;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for LegalSearchView.xaml
    /// </summary>
    public partial class LegalSearchView : Window
    {
        /// <summary>
        /// Holds the most recently constructed window, and GetInstance returns it.
        /// </summary>
        static LegalSearchView _this;
        public LegalSearchView()
        {
            _this = this;
            InitializeComponent();
        }

        public static LegalSearchView GetInstance()
        {
            return _this;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModelLegalSearch vm = this.DataContext as ViewModelLegalSearch;
            // A blank or null saved type leaves the view model's own default in place.
            if (vm != null && (Landmark.Wpf.Client.Properties.Settings.Default.LastLegalSearchType??"").Trim() != "")
                vm.SelectedSearchType = Landmark.Wpf.Client.Properties.Settings.Default.LastLegalSearchType;
            FocusControl();
        }

        /// <summary>
        /// Search types that match no case leave focus unchanged. With no view model, focus goes to
        /// the parcel ID box.
        /// </summary>
        public void FocusControl()
        {
            ViewModelLegalSearch vm = this.DataContext as ViewModelLegalSearch;
            if (vm != null)
            {
                switch (vm.SelectedSearchType)
                {
                    case "Parcel ID":
                        txtParcelID.Focus();
                        break;
                    case "Address":
                        txtAddress.Focus();
                        break;
                    case "Subdivision (Exact)":
                    case "Subdivision":
                        cboSubdivision.Focus();
                        break;
                    case "Section":
                        txtSection.Focus();
                        break;
                    default:
                        break;
                }
            }
            else
                txtParcelID.Focus();
        }

        /// <summary>
        /// Return always runs the search. With Control held, Up and Down return at once, while
        /// Ctrl+O falls through to the later checks. With Ctrl+Shift, Left or Right opens the first
        /// or last case and returns, so the Shift block never sees them. For example, Shift+Right
        /// misses both Control checks and opens the next case. Ctrl+Shift+Up is caught by the first
        /// block and moves up.
        /// </summary>
        private void Common_KeyUp(object sender, KeyEventArgs e)
        {
            ViewModelLegalSearch vm = this.DataContext as ViewModelLegalSearch;
            if (vm == null) return;
            if (e.Key == Key.Return)
            {
                vm.Search();
            }
            else
            {
                if ((Keyboard.Modifiers & (ModifierKeys.Control)) == ModifierKeys.Control)
                {
                    // Any key pressed with Control held is marked handled here, even when no
                    // shortcut matches it.
                    e.Handled = true;
                    switch (e.Key)
                    {
                        case Key.Up: vm.Up(); return;
                        case Key.Down: vm.Down(); return;
                        case Key.O: vm.OpenChooseCase(); break;
                    }
                }
                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == (ModifierKeys.Control | ModifierKeys.Shift))
                {
                    e.Handled = true;
                    switch (e.Key)
                    {
                        case Key.Right: vm.OpenLastCase(); return;
                        case Key.Left: vm.OpenFirstCase(); return;
                    }
                }
                if ((Keyboard.Modifiers & (ModifierKeys.Shift)) == (ModifierKeys.Shift))
                {
                    e.Handled = true;
                    switch (e.Key)
                    {
                        case Key.Right: vm.OpenNextCase(); break;
                        case Key.Left: vm.OpenPrevCase(); break;
                    }
                }
            }
        }

        private void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            ViewModelLegalSearch vm = this.DataContext as ViewModelLegalSearch;
            if (vm == null) return;

            // Ctrl+S in the grid sends focus back to the search input for the current search type.
            // Other Control keys are marked handled and ignored.
            if ((Keyboard.Modifiers & (ModifierKeys.Control)) == ModifierKeys.Control)
            {
                e.Handled = true;
                if (e.Key == Key.S)
                {
                    this.FocusControl();
                }
            }
        }

        public void FixUpSize()
        {
        }
        
        private void printClick(object sender, RoutedEventArgs e)
        {
            // Opens the "addprintlist" context menu from the window resources, anchored on the
            // clicked button.
            RadContextMenu menu = this.FindResource("addprintlist") as RadContextMenu;
            menu.PlacementTarget = sender as RadButton;
            menu.IsOpen = true;
        }

        private void MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ClearGridFilters(gridResults);
        }

        /// <summary>
        /// Sorts are reset first, then the filters are cleared while notifications are suspended.
        /// Exceptions are swallowed.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                }
                grid.FilterDescriptors.SuspendNotifications();
                foreach (var col in grid.Columns)
                {
                    col.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ViewModelLegalSearch vm = this.DataContext as ViewModelLegalSearch;
            if (vm == null) return;
            // While the view model is not ReadOnly, an edit is in progress. The user is told to
            // save or cancel, and the close is stopped.
            if (!vm.ReadOnly)
            {
                vm.Message.Show("Please Save or Cancel the Edit before closing.", "Cannot Close - Editing", GenericMessageBoxButton.Ok, this);
                e.Cancel = true;
            }
        }

    }
}
