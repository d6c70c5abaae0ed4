/*
 * Shows a DataTable in a themed RadGridView as a report viewer that can open orders, save some
 * cell edits back to entities, print and export CSV. AddEditTriggers hides columns whose headers
 * start with UPDATETABLENAME or UPDATEFIELDNAME. It pairs each UPDATETABLENAME<X> column with
 * UPDATEFIELDNAME<X> and makes column X editable. When an edit in X ends, grid_CellEditEnded reads
 * the row's hidden "type|id" and property-name cells and, through reflection on Main<T>, loads the
 * entity, sets that property and saves it. A double-click opens the selected row's order in the
 * order view, except for unposted belmeTro orders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO;
using System.Linq;
using System.Printing;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Services.Printing;
using Newtonsoft.Json;
using Telerik.Windows.Controls;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.VirtualGrid;
using Telerik.Windows.Data;

namespace Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service.SearchReportGrid
{
    public class ReportViewer_Grid : UserControl, IReportViewer
    {
        /// <summary>
        /// Maps each editable column to two hidden columns: index 0 is its UPDATETABLENAME column,
        /// whose cells hold "type|id", and index 1 is its UPDATEFIELDNAME column, whose cells hold
        /// the property name to set.
        /// </summary>
        private Dictionary<GridViewColumn, List<GridViewColumn>> _editableColumns = new Dictionary<GridViewColumn, List<GridViewColumn>>();
        private QueryableCollectionView _searchResultsCollection;

        public ReportViewer_Grid(DataTable dt)
        {
            // An exception here is stored in Error rather than thrown, so a caller has to check
            // Error to learn the grid may be incomplete.
            try
            {
                Source = dt;
                this.Grid = new RadGridView();
                
                this.Grid.AutoGenerateColumns = true;
                StyleManager.SetTheme(this.Grid, new Expression_DarkTheme());

                this.Grid.ItemsSource = dt;

                AddEditTriggers(this.Grid);
                
                this.Grid.MouseDoubleClick += grid_MouseDoubleClick;
                this.Grid.CellEditEnded += grid_CellEditEnded;
            }
            catch (Exception ex)
            {
                this.Error = ex.Message;
                return;
            }
        }

        public void grid_MouseDoubleClick(object sender, EventArgs e)
        {
            // Any exception, such as a null SelectedItem when no row is selected, is swallowed and
            // the double-click does nothing.
            try
            {
                var count = 0;

                // Stops at the first column named orderid or transactionid (trimmed, case
                // ignored); count is that column's index, so dr[count] reads the same column in
                // the selected row.
                foreach (DataColumn dc in Source.Columns)
                {
                    if (dc.ColumnName.NullSafeTrim().ToLower() == "orderid" ||
                        dc.ColumnName.NullSafeTrim().ToLower() == "transactionid")
                    {
                        var dr = ((DataRowView)this.Grid.SelectedItem).Row;
                        var orderIdObject = dr[count];
                        
                        var orderId = 0;
                        // A value that doesn't parse leaves orderId at 0 for the lookup, while
                        // navigation below still gets the raw cell value.
                        int.TryParse(orderIdObject.ToString(), out orderId);

                        var ord = Main.Instance().OrderService.GetOrder(orderId, false);
                        // Only unposted belmeTro orders are refused. Posted ones open normally.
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

        /// <summary>
        /// Only columns registered by AddEditTriggers are written back; other edits stay in the
        /// grid. Example: a row whose hidden cells hold "Invoice|42" and "Total" loads entity 42 of
        /// that type, sets its Total property to the new value and saves it through Change.
        /// </summary>
        private void grid_CellEditEnded(object sender, GridViewCellEditEndedEventArgs e)
        {
            if (_editableColumns.ContainsKey(e.Cell.Column))
            {
                // Get the reference columns
                var dateReferenceColumn = _editableColumns[e.Cell.Column][0];
                var fieldReferenceColumn = _editableColumns[e.Cell.Column][1];
                // The edited item's own row, whatever the grid's sort or filter.
                var row = ((DataRowView)e.Cell.DataContext).Row;

                // A generated column's UniqueName is its DataTable column name, which holds wherever
                // the user has moved the columns.
                var columnName = Convert.ToString(row[fieldReferenceColumn.UniqueName]);
                // A value without '|' or with a non-numeric id makes the next lines throw.
                var data = Convert.ToString(row[dateReferenceColumn.UniqueName]).Split('|');
                var context = data[0];
                var entityID = Convert.ToInt64(data[1]);

                // Get the type of the Target Domain Class
                var type = Type.GetType(typeof(Document).AssemblyQualifiedName.Replace("Document", context), false, true);

                // Create the Generic Type of Main<DOMAIN CLASS>
                var mainGenericType = typeof(Main<>).MakeGenericType(type);
                var miGetById = mainGenericType.GetMethod("GetById");
                var miUpdate = mainGenericType.GetMethod("Change");

                // Fetch the T entity from its respective entity manager
                var obj = miGetById.Invoke(mainGenericType, new object[] { entityID });

                // Create the ObjectAccessor for the entity to set the property using the field name
                var accessor = FastMember.ObjectAccessor.Create(obj);

                // Update the underlying entity to reflect the new value
                accessor[columnName] = e.NewData;

                // Call the updated method on the entityManager to update that entity.
                miUpdate.Invoke(mainGenericType, new object[] { obj });
            }
        }

        /// <summary>
        /// Example: headers Amount, UPDATETABLENAMEAmount and UPDATEFIELDNAMEAmount hide the last
        /// two, make Amount editable and map it to both. Header matching ignores case, and a marker
        /// counts only at the start of a header.
        /// </summary>
        void AddEditTriggers(RadGridView grid)
        {
            var columns = new List<GridViewColumn>(grid.Columns);

            foreach (GridViewColumn col in grid.Columns)
            {
                const string updateColumname = "UPDATETABLENAME";
                const string updateField = "UPDATEFIELDNAME";

                var header = Convert.ToString(col.Header);
                var isUpdateColumn = (header.IndexOf(updateColumname, StringComparison.CurrentCultureIgnoreCase) == 0);
                var isUpdateField = (header.IndexOf(updateField, StringComparison.CurrentCultureIgnoreCase) == 0);

                var toggleVisibility = isUpdateColumn || isUpdateField;

                col.IsVisible = !toggleVisibility;

                if (isUpdateColumn)
                {
                    // Removes the marker wherever it occurs in the header, leaving the name of the
                    // column it controls.
                    var actualColumn = header.Replace(updateColumname, "", StringComparison.CurrentCultureIgnoreCase);

                    var fieldReferenceColumn = columns.FirstOrDefault(x => string.Equals(Convert.ToString(x.Header), updateField + actualColumn, StringComparison.CurrentCultureIgnoreCase));
                    var actualColumnReferece = columns.FirstOrDefault(x => string.Equals(Convert.ToString(x.Header), actualColumn, StringComparison.CurrentCultureIgnoreCase));
                    actualColumnReferece.IsReadOnly = false;
                    // A second UPDATETABLENAME column naming the same X makes Add throw a
                    // duplicate-key exception, which reaches the constructor's catch.
                    _editableColumns.Add(actualColumnReferece, new List<GridViewColumn> { col, fieldReferenceColumn });
                }
            }
        }

        public DataTable Source { get; set; }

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

        public void Dispose()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes the DataTable the grid shows whatever disposing says; when built by the
        /// constructor, Source is that same table.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (this.Grid != null)
            {
                var dt = this.Grid.ItemsSource as DataTable;
                if (dt != null) dt.Dispose();
            }
        }

        public RadGridView Grid { get; set; }

        public object NotNeeded
        {
            get { return null; }
            set { }
        }

        public Query ReportQuery { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Headers come from every grid column, hidden ones included; rows come in the order the
        /// grid's Items collection holds them.
        /// </summary>
        public void PrintReport(string printername, int copies = 1)
        {
            var columnNames = new List<string>();
            foreach (var column in Grid.Columns) columnNames.Add(Convert.ToString(column.Header));

            var records = new List<DataRow>();
            foreach (DataRowView row in this.Grid.Items) records.Add(row.Row);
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

        public QueryableCollectionView SearchResultsCollection
        {
            get
            {
                // The view is built once and then returned from the cache, so a later change to
                // ItemsSource is not reflected.
                if (_searchResultsCollection == null && Grid != null && Grid.ItemsSource != null)
                {
                    var dt = Grid.ItemsSource as DataTable;
                    _searchResultsCollection =
                        new QueryableCollectionView(dt.AsEnumerable());
                }
                return _searchResultsCollection;
            }
        }

        /// <summary>
        /// Reads the DataTable directly, so rows keep the table's order and every column, the
        /// hidden ones too, is written. One column gives no header, and noQuotes can switch quoting
        /// off. Several columns give a header line first and always quote a field containing a
        /// comma. Quoting doubles inner quotes: a,"b becomes "a,""b".
        /// </summary>
        public void ExportReport(string file, bool noQuotes)
        {
            if (Grid == null || Grid.Items == null) return;

            var dt = Grid.ItemsSource as DataTable;

            if (dt.Columns.Count == 1)
            {
                var sb = new StringBuilder();

                foreach (DataRow dataRow in dt.Rows)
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

                var columnNames = dt.Columns.Cast<DataColumn>().
                    Select(column => column.ColumnName);
                sb.AppendLine(string.Join(",", columnNames));

                foreach (DataRow row in dt.Rows)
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

        /// <summary>
        /// Both flags read true; set calls are ignored.
        /// </summary>
        public bool ShowPrintButton { get { return true; } set { } }
        public bool ShowExportButton { get { return true; } set { } }

    }
}
