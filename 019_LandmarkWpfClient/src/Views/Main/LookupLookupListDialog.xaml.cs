/*
 * Shows a modal dialog that lists LookupListComboItem entries through ViewModelLookupLookupList
 * and lets the user filter and pick one. The constructor builds the view model before
 * InitializeComponent, hooks its RequestClose to an accepted close, and shows or hides grid
 * columns 1 and 2 according to showExtraColumns. Typing in the search box replaces the grid's
 * filter with an OR of case-insensitive Contains checks, which covers only the first column unless
 * extra columns are shown. Enter, Escape and the two buttons close the dialog with DialogResult
 * true or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Orders;
using Telerik.Windows.Controls;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for LookupLookupListDialog.xaml
    /// </summary>
    public partial class LookupLookupListDialog : Window
    {
        /// <summary>
        /// Remembered so the search filter knows whether to look past the first column.
        /// </summary>
        private bool _showExtraColumns = false;

        public LookupLookupListDialog(List<LookupListComboItem> items, bool showExtraColumns=false)
        {
            // DataContext is set before InitializeComponent, so the view model exists when the
            // markup loads.
            this.DataContext = new ViewModelLookupLookupList(items);
            // Lets the view model close the dialog as accepted, the same way the accept button
            // does.
            this.ViewModel.RequestClose = () =>
            {
                DialogResult = true;
                Close();
            };
            InitializeComponent();

            this.Grid.KeyboardCommandProvider = new MyCustomKeyboardCommandProvider(Grid);
            // Columns 1 and 2 are the extra columns; column 0 stays visible in both modes.
            this.Grid.Columns[1].IsVisible = showExtraColumns;
            this.Grid.Columns[2].IsVisible = showExtraColumns;
            _showExtraColumns = showExtraColumns;
        }

        public ViewModelLookupLookupList ViewModel
        {
            get
            {
                return (ViewModelLookupLookupList)this.DataContext;
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Enter accepts and Escape cancels, each marked handled.
        /// </summary>
        private void win_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                DialogResult = true;
                Close();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                DialogResult = false;
                Close();
            }
        }
        /// <summary>
        /// Only Enter is handled in the grid, so it accepts the current row.
        /// </summary>
        private void grid_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Tab and Shift releases leave the filter unchanged.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab || e.Key == Key.LeftShift
                || e.Key == Key.RightShift) return;

            this.Grid.FilterDescriptors.SuspendNotifications();
            // Clears the grid-level descriptors, which removes the composite filter left by the
            // previous key release.
            this.Grid.FilterDescriptors.Clear();
            this.Grid.FilterDescriptors.ResumeNotifications();

            // Whitespace-only text counts as blank and leaves every row visible.
            if (!string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                this.Grid.FilterDescriptors.SuspendNotifications();
                CompositeFilterDescriptor compositeFilterDescriptor = new CompositeFilterDescriptor();
                compositeFilterDescriptor.LogicalOperator = FilterCompositionLogicalOperator.Or;

                // With showExtraColumns false, the loop adds a filter for the first column and
                // breaks. With it true, it adds one filter for every column, so "ab" keeps a row
                // if any column contains "ab".
                foreach (GridViewColumn column in this.Grid.Columns)
                {
                    // The final false argument makes the match ignore case.
                    compositeFilterDescriptor.FilterDescriptors.Add(
                        new FilterDescriptor(column.FilterMemberPath,
                            FilterOperator.Contains, txtSearch.Text, false));

                    if (!_showExtraColumns)
                    {
                        break;
                    }
                }

                // The whole OR group is added as one descriptor and applied once on
                // ResumeNotifications.
                this.Grid.FilterDescriptors.Add(compositeFilterDescriptor);
                this.Grid.FilterDescriptors.ResumeNotifications();
                SetFocusToFirstRow();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtSearch.Focus();
        }

        private void SetFocusToFirstRow()
        {
            // The view model moves focus to the first row left after filtering.
            this.ViewModel.SetFocusToFirstItem();

        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {

        }

    }
}
