/*
 * Shows a DataTable read-only in a themed RadVirtualGrid fed by ReportDataProvider, with order
 * opening, printing and CSV export as a report viewer. The constructor copies each row into a
 * dictionary keyed by column name, leaving out UPDATETABLENAME and UPDATEFIELDNAME columns. It
 * hands the provider these rows with matching column metadata. The provider answers cell requests
 * from its current row list and sorts by replacing that list with an ordered copy, so the
 * double-click handler reads through the provider's indexer to match what is shown. Printing and
 * export read Source instead, in its own order and with every column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Landmark.Wpf.Client.Services.Printing;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.VirtualGrid;

namespace Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service.SearchReportGrid
{
    public class ReportViewer_VirtualGrid : UserControl, IReportViewer
    {
        public ReportViewer_VirtualGrid(DataTable dt)
        {
            try
            {
                Source = dt;

                var itemProperites = new List<ItemPropertyInfo>();

                var listSource = new List<IDictionary<string, object>>();

                // A column is dropped if either marker appears anywhere in its name, case ignored;
                // the same test below keeps dictionary keys and column metadata aligned.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.IndexOf("UPDATETABLENAME", StringComparison.CurrentCultureIgnoreCase) < 0 &&
                        dc.ColumnName.IndexOf("UPDATEFIELDNAME", StringComparison.CurrentCultureIgnoreCase) < 0)
                    {
                        itemProperites.Add(new ItemPropertyInfo(dc.ColumnName, dc.DataType, null));
                    }
                }
                
                // Each row becomes a dictionary keyed by column name, which the provider reads by
                // name for every cell.
                foreach (DataRow dr in dt.Rows)
                {
                    var dic = new Dictionary<string,object>();
                    foreach(DataColumn dc in dt.Columns)
                    {
                         if (dc.ColumnName.IndexOf("UPDATETABLENAME", StringComparison.CurrentCultureIgnoreCase) < 0 &&
                        dc.ColumnName.IndexOf("UPDATEFIELDNAME", StringComparison.CurrentCultureIgnoreCase) < 0)
                        {
                            dic.Add(dc.ColumnName, dr[dc]);
                        }
                    }
                    listSource.Add(dic);
                }

                // Editing, inserting and deleting are all off, so nothing in this grid writes back
                // to data.
                var grid = new RadVirtualGrid()
                {
                    DataProvider = new ReportDataProvider(listSource, itemProperites),
                    CanUserEdit = false,
                    CanUserInsertRows = false,
                    CanUserDeleteRows = false,
                };
                StyleManager.SetTheme(grid, new Expression_DarkTheme());
                Grid = grid;

                this.Grid.MouseDoubleClick += grid_MouseDoubleClick;
            }
            catch (Exception ex)
            {
                this.Error = ex.Message;
                return;
            }
        }

        /// <summary>
        /// Finds the first Source column named orderid or transactionid (case ignored) and reads it
        /// by name, so count plays no part. Unposted belmeTro orders get a message instead of
        /// navigation. Any exception, such as an index of -1 with nothing selected, is swallowed.
        /// </summary>
        public void grid_MouseDoubleClick(object sender, EventArgs e)
        {
            try
            {
                var count = 0;

                foreach (DataColumn dc in Source.Columns)
                {
                    if (dc.ColumnName.Equals("orderid", StringComparison.CurrentCultureIgnoreCase) ||
                        dc.ColumnName.Equals("transactionid", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The row the grid shows at the selected index, in the provider's current order.
                        var orderIdObject = ((ReportDataProvider)Grid.DataProvider)[Grid.SelectedIndex][dc.ColumnName];

                        var orderId = 0;
                        int.TryParse(orderIdObject.ToString(), out orderId);

                        var ord = Main.Instance().OrderService.GetOrder(orderId, false);
                        if (ord != null && !ord.IsPosted() && ord.BelmeTroOrder == true)
                        {
                            var mbs = new MessageBoxService();
                            mbs.Show("This Transaction is from the belmeTro Queue.", "Cannot Open belmeTro Transaction Directly", GenericMessageBoxButton.Ok, null);
                            return;
                        }
                        NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "orderid", orderIdObject);
                        break;
                    }
                    count++;
                }
            }
            catch
            {

            }
        }


        public object Report
        {
            get { return null; }
        }

        public object ReportViewer
        {
            get { return Grid; }
        }

        public Window Window { get; set; }

        public void PopulateReportParameters()
        {

        }

        /// <summary>
        /// Leaves Source and the grid untouched.
        /// </summary>
        public void Dispose()
        {
        }

        public DataTable Source { get; set; }

        public RadVirtualGrid Grid { get; set; }

        public object NotNeeded
        {
            get { return null; }
            set { }
        }

        public Domain.MainModule.Entities.Query ReportQuery { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Reads Source, so printed rows follow the DataTable's order rather than the grid's sort
        /// and include the update columns hidden from the grid.
        /// </summary>
        public void PrintReport(string printername, int copies = 1)
        {

            var columnNames = new List<string>();
            foreach (DataColumn dataColumn in Source.Columns) columnNames.Add(Convert.ToString(dataColumn.ColumnName));

            var records = new List<DataRow>();
            foreach (DataRow row in this.Source.Rows) records.Add(row);
            TelerikPrintExtensions.PrintReportGrid(columnNames, records, printername, 7d);
        }

        public void UpdateDataSource(byte[] reportData)
        {
            throw new NotImplementedException();
        }

        public void UpdateDataSource(DataTable dt)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same CSV rules as the plain grid viewer. Only the single-column case honours noQuotes,
        /// and with several columns any field containing a comma is quoted.
        /// </summary>
        public void ExportReport(string file, bool noQuotes)
        {
            if (this.Source == null) return;

            if (this.Source.Columns.Count == 1)
            {
                var sb = new StringBuilder();

                foreach (DataRow dataRow in this.Source.Rows)
                {
                    var readyString = Convert.ToString(dataRow[0]);
                    if (readyString.Contains(",") && !noQuotes)
                        readyString = "\"" + readyString.Replace("\"", "\"\"") + "\"";
                    sb.AppendLine(string.Join(",", readyString));
                }
                File.WriteAllText(file, sb.ToString());
            }
            else
            {
                var sb = new StringBuilder();

                var columnNames = this.Source.Columns.Cast<DataColumn>().
                    Select(column => column.ColumnName);
                sb.AppendLine(string.Join(",", columnNames));

                foreach (DataRow row in this.Source.Rows)
                {
                    var fields = row.ItemArray.Select(field =>
                         field.ToString().Contains(",") ? "\"" + field.ToString().Replace("\"", "\"\"") + "\"" : field.ToString());
                    sb.AppendLine(string.Join(",", fields));
                }
                File.WriteAllText(file, sb.ToString());
            }
        }

        public void EMailReport(string description, string emailTo)
        {
            MessageBox.Show("Search Grid cannot be emailed");
        }

        public byte[] GetPDF()
        {
            throw new NotImplementedException();
        }

        public bool ShowPrintButton { get { return true; } set { } }
        public bool ShowExportButton { get { return true; } set { } }
    }

    /// <summary>
    /// Keeps rows as dictionaries, returns cell values by row index and column name, and sorts by
    /// swapping in a reordered list.
    /// </summary>
    public class ReportDataProvider : DataProvider
    {
        private readonly IList<IDictionary<string, object>> _olist;
        private readonly IList<ItemPropertyInfo> _columns;
        /// <summary>
        /// _list is the order now shown; _olist is the list first given, which clearing a sort
        /// restores. Both start as the same instance.
        /// </summary>
        private IList<IDictionary<string, object>> _list;

        public ReportDataProvider(IList<IDictionary<string, object>> list, IList<ItemPropertyInfo> columns)
            : base(list)
        {
            _list = list;
            _olist = list;
            _columns = columns;
        }

        /// <summary>
        /// Indexes the current order, so after a descending sort index 0 is the row with the
        /// largest key.
        /// </summary>
        public IDictionary<string, object> this[int rowIndex]
        {
            get { return _list[rowIndex]; }
        }

        /// <summary>
        /// The column index picks a name from _columns, which must match a key in every row
        /// dictionary.
        /// </summary>
        protected override void OnCellValueNeeded(CellValueEventArgs e)
        {
            e.Value = _list[e.RowIndex]
                [_columns[e.ColumnIndex].Name];
        }

        public override IList<ItemPropertyInfo> ItemProperties
        {
            get { return _columns; }
        }

        protected override void DataMemberNeeded(DataMemberEventArgs e)
        {
            ItemPropertyInfo columnInfo = ItemProperties[e.ColumnIndex];
            e.DataType = columnInfo.PropertyType;
            e.MemberName = columnInfo.Name;
            // Sorting is offered on every column, filtering on none.
            e.IsFilterable = false;
            e.IsSortable = true;
        }

        protected override void SortDescriptorPrepared(SortedEventArgs e)
        {
            var name = _columns[e.ColumnIndex].Name;
            // Values keep their column's type, so numbers and dates sort by value; a null sorts
            // first and a value that cannot be compared sorts by its text.
            Func<IDictionary<string, object>, object> key = x => x[name] is DBNull ? null : x[name] is IComparable ? x[name] : Convert.ToString(x[name]);
            // ToList builds a new list, so _olist keeps its first order. Example: keys 3, null, 1
            // sort ascending as null, 1, 3. Any state other than ascending or descending restores
            // _olist.
            if (e.SortDirection == SortingState.Descending)
                _list = _list.OrderByDescending(key).ToList();
            else if (e.SortDirection == SortingState.Ascending)
                _list = _list.OrderBy(key).ToList();
            else
                _list = _olist;
        }

        /// <summary>
        /// Distinct values of the column across all current rows, in ascending order by the default
        /// comparer.
        /// </summary>
        protected override void DistinctValuesLoading(DistinctValuesLoadingEventArgs e)
        {
            var name = ItemProperties[e.ColumnIndex].Name;
            e.ItemsSource = _list.Select(x => x[name]).Distinct().OrderBy(x => x);
        }
    }
}
