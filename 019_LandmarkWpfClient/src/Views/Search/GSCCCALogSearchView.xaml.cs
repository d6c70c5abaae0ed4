/*
 * Provides the window for searching the GSCCCA log. It hands the actual search work to a
 * ViewModelGSCCCALog taken from DataContext, and it can start a search in one of two ways: by a
 * cross-reference number, or by today's package errors. It also reads the results grid and turns
 * its sort state into text, and its filters into readable text. Closing the window only hides it
 * unless the main window is shutting down, so one instance is reused and kept in a static field
 * for GetInstance.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Search;
using System;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for GSCCCALogSearchView.xaml
    /// </summary>
    public partial class GSCCCALogSearchView : Window
    {
        /// <summary>
        /// Holds the most recently constructed window, and GetInstance returns it.
        /// </summary>
        static GSCCCALogSearchView _this;
        public GSCCCALogSearchView()
        {
            _this = this;
            InitializeComponent();
            fromdate.Focus();
        }

        public static GSCCCALogSearchView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// Backing field for ShowPackageErrors; it starts false.
        /// </summary>
        private bool _showPackageErrors = false;
        public string CrossRefnum { get; set; }
        public bool ShowPackageErrors
        {
            get { return _showPackageErrors; }
            // Only a true value is passed on to the view model, and only when a ViewModelGSCCCALog
            // is set. Setting false changes just this field.
            set {
                _showPackageErrors = value;
                ViewModelGSCCCALog vm = this.DataContext as ViewModelGSCCCALog;
                if (vm != null && _showPackageErrors)
                {
                    vm.ShowPackageErrors = _showPackageErrors;
                }
            }
        }

        /// <summary>
        /// A cross-reference number takes priority. The package-errors search runs only when
        /// CrossRefnum is empty by IsEmpty and ShowPackageErrors is true. Each branch clears the
        /// view model before setting its criteria, so earlier criteria do not leak into the new
        /// search.
        /// </summary>
        public void ShowCrossRefOrPackageErrorsSearch()
        {
            if (!CrossRefnum.IsEmpty())
            {
                ViewModelGSCCCALog vm = this.DataContext as ViewModelGSCCCALog;
                if (vm != null)
                {
                    vm.Clear();
                    vm.PackageGUID = CrossRefnum;
                    vm.Search();
                }
            }
            else if (ShowPackageErrors)
            {
                ViewModelGSCCCALog vm = this.DataContext as ViewModelGSCCCALog;
                if (vm != null)
                {
                    vm.Clear();
                    vm.ShowPackageErrors = true;
                    // Package errors are searched from midnight of the current day onward.
                    vm.DateFrom = DateTime.Now.Date;
                    vm.Search();
                }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModelGSCCCALog vm = this.DataContext as ViewModelGSCCCALog;
            if (vm != null)
            {
                vm.SetMinDate();
            }
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close is cancelled unless the main window is closing, but the window is hidden
            // in both cases.
            if (!MainWindow.GetInstance().IsClosing) e.Cancel = true;
            this.Hide();
        }

        //======================================================================
        #region GRID COLUMNS RESET
        private void MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ClearGrid();
        }

        public void ClearGrid()
        {
            ClearGridFilters(gridResults);
        }

        /// <summary>
        /// Sorts are reset first, then every column filter is cleared. Notifications are suspended
        /// while the filters are cleared so the changes are grouped. Any exception is swallowed and
        /// leaves the grid partly reset.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                    System.Console.WriteLine(col.Header?.ToString() + col.Width.ToString());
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

        /// <summary>
        /// Returns the header of the first column that has a sort, and adds " (Descending)" when
        /// that sort is descending. It returns "Date" when no column is sorted or when reading the
        /// columns throws.
        /// </summary>
        public string GetSortedColumn()
        {
            try
            {
                foreach (var col in gridResults.Columns)
                {
                    if (col.SortingState != SortingState.None)
                    {
                        if (col.SortingState == SortingState.Ascending)
                            return col.Header?.ToString() ?? "";
                        else
                            return col.Header?.ToString() + " (Descending)";
                    }
                }
            }
            catch { }
            return "Date";
        }

        /// <summary>
        /// Rewrites each column's filter descriptor text into short readable text. It removes unset
        /// placeholder clauses, replaces the member name with the column header, and drops the
        /// parentheses. For example, "(Member IsEqualTo X)" becomes "Header = X". Non-empty pieces
        /// are joined with ", ", and any exception gives "".
        /// </summary>
        public string GetFilters()
        {
            try
            {
                string fil = "";
                foreach (var col in gridResults.Columns)
                {
                    var filCol = (col.ColumnFilterDescriptor as MemberColumnFilterDescriptor);
                    string filter = col.ColumnFilterDescriptor.ToString();
                    string ref_auto = " AND ((" + filCol.Member + " IsEqualTo <Unset>) AND (" + filCol.Member + " IsEqualTo <Unset>))";
                    filter = filter.Replace(ref_auto, "");
                    filter = filter.Replace(" AND (" + filCol.Member + " IsEqualTo <Unset>", "");
                    filter = filter.Replace(filCol.Member ?? "", string.Format("{0}", col.Header));
                    filter = filter.Replace("IsEqualTo  MC", "IsEmpty");
                    filter = filter.Replace("IsEmpty <Unset>", "IsEmpty");
                    filter = filter.Replace("IsNotEmpty <Unset>", "IsNotEmpty");
                    filter = filter.Replace("IsNull <Unset>", "IsNull");
                    filter = filter.Replace("IsNotNull <Unset>", "IsNotNull");
                    filter = filter.Replace("(Empty) AND ", "");
                    filter = filter.Replace("(Empty)", "");
                    filter = filter.Replace(" MC)", "");
                    filter = filter.Replace("(", "");
                    filter = filter.Replace(")", "");
                    filter = filter.Replace("IsEqualTo", "=");
                    if (!filter.IsEmpty())
                    {
                        if (!fil.IsEmpty())
                            fil += ", ";
                        fil += filter;
                    }
                }

                // Pulls the search term out of the grid's overall filter lambda text. For example,
                // from text ending in .Contains("abc".ToLower()), pos + 11 skips ".Contains(" and
                // the quote, which leaves abc".ToLower()). Then cutting one character before
                // ".ToLower()" leaves abc.
                var expression = gridResults.FilterDescriptors.CreateLambdaExpressionAsString();
                int pos = expression.LastIndexOf(".Contains(");
                // Text with no ".Contains(" call adds nothing to the result.
                if (pos < 0) expression = "";
                if (pos > -1) expression = expression.Substring(pos + 11);
                pos = expression.LastIndexOf(".ToLower()");
                if (pos > -1) expression = expression.Substring(0, pos - 1);
                expression = expression.Replace("1==1", "");

                if (!expression.IsEmpty())
                {
                    if (!fil.IsEmpty())
                        fil += ", ";
                    fil += "Any Field Contains " + expression;
                }
                return fil;
            }
            catch
            {
                return "";
            }
        }

        private void gridResults_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click outside any column does nothing.
            if (gridResults.CurrentColumn == null) return;

            ViewModelGSCCCALog vm = this.DataContext as ViewModelGSCCCALog;
            if (vm != null)
            {
                switch (gridResults.CurrentColumn.Header.ToString())
                {
                    // A double-click in the "XML Response" column calls ShowGSCCCALog with true.
                    // Every other column uses the call with no argument.
                    case "XML Response":
                        vm.ShowGSCCCALog(true);
                        break;
                    default:
                        vm.ShowGSCCCALog();
                        break;
                }
            }
        }

        #endregion


        //======================================================================
    }
}
