/*
 * Prints tabular data by building a WPF FlowDocument table and sending it to a print dialog,
 * either from DataRows with named columns or from the items of a Telerik grid read through
 * FastMember. Both paths share one layout: a bold header row one point larger, a narrow spacer
 * column after every data column, widths grown to the widest measured text, and oversized columns
 * switched to Auto when the table overflows the page. MeasureString supplies all text widths, and
 * GetPrintEvent wraps grid printing in a busy indicator toggle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Landmark.Wpf.Client.Services.Printing
{
    public static class TelerikPrintExtensions
    {
        /// <summary>
        /// Opens the dialog preset to printerName, and nothing is printed if the user cancels.
        /// Every name in columns must be a column of each row, since cells are read as obj[name].
        /// </summary>
        public static void PrintReportGrid(List<string> columns, List<DataRow> rows, string printerName, double fontSize = 7.0)
        {
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            try
            {
                // First tries the name as a queue on the local print server. If that throws, the
                // name is split into a server and a queue below.
                printDialog.PrintQueue = new PrintQueue(new System.Printing.PrintServer(), printerName);
            }
            catch (Exception)
            {
                string serverName = "";
                string queueName = "";
                int lastIndxSlash = -1;
                if (!string.IsNullOrEmpty(printerName))
                {
                    // Splits at the last backslash, so "\\srv\P1" gives server "\\srv" and queue
                    // "P1". A name without a backslash leaves the server empty and uses the whole
                    // name as the queue. An empty name keeps the dialog's default queue.
                    lastIndxSlash = printerName.LastIndexOf('\\');
                    if (lastIndxSlash > -1)
                    {
                        serverName = printerName.Substring(0, lastIndxSlash);
                    }
                    if (lastIndxSlash + 1 < printerName.Length)
                    {
                        queueName = printerName.Substring(lastIndxSlash + 1);
                    }

                    printDialog.PrintQueue = new PrintQueue(new System.Printing.PrintServer(serverName), queueName);
                }
            }

            FlowDocument doc = new FlowDocument();

            if ((bool)printDialog.ShowDialog())
            {
                var height = printDialog.PrintableAreaHeight;
                var width = printDialog.PrintableAreaWidth;
                doc.PageHeight = height;
                doc.PageWidth = width;
                doc.PagePadding = new Thickness(25);
                doc.ColumnGap = 5;
                // Usable column width is the page minus the gap and both paddings, so an 816-wide
                // page gives 816 - 5 - 25 - 25 = 761.
                doc.ColumnWidth = doc.PageWidth - doc.ColumnGap - doc.PagePadding.Left - doc.PagePadding.Right;

                System.Windows.Documents.Table table = new System.Windows.Documents.Table();
                doc.Blocks.Add(table);
                TableRowGroup rGroup = new TableRowGroup();

                TableRow row = new TableRow();

                row.FontSize = fontSize + 1;
                row.FontWeight = FontWeights.Bold;

                // Add Column Headers
                int i = 0;
                foreach (var item in columns)
                {
                     // Each data column starts at its header's measured width plus one font size
                     // of slack. The spacer after it is 5 wide, or 0 for the last column, so data
                     // column k always sits at index k * 2.
                     table.Columns.Add(new TableColumn() { Width = new GridLength(MeasureString(item,
                               row.FontSize,
                               row.FontFamily,
                               row.FontStyle,
                               row.FontWeight,
                               row.FontStretch).Width + row.FontSize) });
                    table.Columns.Add(new TableColumn() { Width = new GridLength(i != columns.Count - 1 ? 5 : 0) }); // Space
                    row.Cells.Add(new TableCell(new Paragraph(new Run(item))));
                    row.Cells.Add(new TableCell()); // Space
                    i++;
                }

                rGroup.Rows.Add(row);

                var index = 1;
                foreach (var obj in rows)
                {
                    row = new TableRow();

                    row.FontSize = fontSize;
                    row.FontWeight = FontWeights.Normal;

                    i = 0;
                    foreach (var item in columns)
                    {
                        var text = Convert.ToString(obj[item]);
                        // Widens column i * 2 to the longest text seen so far, header included. A
                        // null field converts to an empty string.
                        table.Columns[i * 2].Width = new GridLength(
                         Math.Max(MeasureString(text,
                               row.FontSize,
                               row.FontFamily,
                               row.FontStyle,
                               row.FontWeight,
                               row.FontStretch).Width + row.FontSize, table.Columns[i * 2].Width.Value)); 

                        row.Cells.Add(new TableCell(new Paragraph(new Run(text))));
                        row.Cells.Add(new TableCell()); // Space
                        i++;
                    }

                    rGroup.Rows.Add(row);

                    index++;
                }

                // The sum includes the spacer columns. When it exceeds the usable width, every
                // data column wider than an even share (for example 761 / 4 = 190.25 for four
                // columns) is switched to Auto. Columns at or under the share keep their fixed
                // widths.
                var sumW = table.Columns.Sum(x => x.Width.Value);
                var colWd = doc.ColumnWidth / columns.Count; 

                if (sumW > doc.ColumnWidth)
                {
                    for (var k = 0; k < columns.Count; k++)
                    {
                        if (table.Columns[k * 2].Width.Value > colWd)
                            table.Columns[k * 2].Width = GridLength.Auto; 
                    }
                }

                table.RowGroups.Add(rGroup);
                // The document is sent through its paginator, with Landmark as the job
                // description.
                printDialog.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, "Landmark");
            }
        }

        /// <summary>
        /// Prints through the dialog's default queue. Column names come from each column's binding
        /// path and are read as members of T through FastMember. All grid columns must therefore be
        /// bound columns, or the foreach cast throws, and every path must name a member of T. When
        /// getItem is given, it maps each grid item to the object that is read.
        /// </summary>
        public static void PrintGrid<T>(this GridViewDataControl radGrid, double fontSize = 7, Func<object, object> getItem = null)
        {
            var items = radGrid.Items;
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            FlowDocument doc = new FlowDocument();

            if ((bool)printDialog.ShowDialog())
            {
                var height = printDialog.PrintableAreaHeight;
                var width = printDialog.PrintableAreaWidth;
                List<string> columns = new List<string>();

                foreach (GridViewBoundColumnBase col in radGrid.Columns)
                {
                    columns.Add(col.DataMemberBinding.Path.Path);
                }

                doc.PageHeight = height;
                doc.PageWidth = width;
                doc.PagePadding = new Thickness(25);
                doc.ColumnGap = 5;
                doc.ColumnWidth = doc.PageWidth - doc.ColumnGap - doc.PagePadding.Left - doc.PagePadding.Right;

                System.Windows.Documents.Table table = new System.Windows.Documents.Table();
                doc.Blocks.Add(table);
                TableRowGroup rGroup = new TableRowGroup();

                TableRow row = new TableRow();

                row.FontSize = fontSize + 1;
                row.FontWeight = FontWeights.Bold;

                // Add Column Headers
                int i = 0;
                foreach (var item in columns)
                {
                    table.Columns.Add(new TableColumn() { Width = new GridLength(MeasureString(item,
                              row.FontSize,
                              row.FontFamily,
                              row.FontStyle,
                              row.FontWeight,
                              row.FontStretch).Width + row.FontSize) });
                    table.Columns.Add(new TableColumn() { Width = new GridLength(i != columns.Count - 1 ? 5 : 0) }); // Space
                    row.Cells.Add(new TableCell(new Paragraph(new Run(item))));
                    row.Cells.Add(new TableCell()); // Space
                    i++;
                }

                rGroup.Rows.Add(row);

                var index = 1;
                var accessor = FastMember.TypeAccessor.Create(typeof(T));

                foreach (var obj in items)
                {
                    // Without getItem, the grid item itself must be a T.
                    var tempObj = obj;

                    if (getItem != null)
                        tempObj = getItem(obj);

                    row = new TableRow();

                    row.FontSize = fontSize;
                    row.FontWeight = FontWeights.Normal;

                    i = 0;
                    foreach (var item in columns)
                    {
                         // Same widening rule as in PrintReportGrid, with each value fetched by
                         // member name through the accessor.
                         var text = Convert.ToString(accessor[tempObj, item]);
                        table.Columns[i * 2].Width = new GridLength(
                         Math.Max(MeasureString(text,
                               row.FontSize,
                               row.FontFamily,
                               row.FontStyle,
                               row.FontWeight,
                               row.FontStretch).Width + row.FontSize, table.Columns[i * 2].Width.Value));

                        row.Cells.Add(new TableCell(new Paragraph(new Run(text))));
                        row.Cells.Add(new TableCell()); // Space
                        i++;
                    }

                    rGroup.Rows.Add(row);

                    index++;
                }

                var sumW = table.Columns.Sum(x => x.Width.Value);
                var colWd = doc.ColumnWidth / columns.Count;

                if (sumW > doc.ColumnWidth)
                {
                    for (var k = 0; k < columns.Count; k++)
                    {
                        if (table.Columns[k * 2].Width.Value > colWd)
                            table.Columns[k * 2].Width = GridLength.Auto;
                    }
                }

                table.RowGroups.Add(rGroup);
                printDialog.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, "Landmark");
            }
        }


        /// <summary>
        /// Measures the text laid out left-to-right in the current UI culture with the row's
        /// typeface. The printing code uses only the width.
        /// </summary>
        private static Size MeasureString(string candidate, double fontSize, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, FontStretch fontStretch)
        {
            var formattedText = new FormattedText(
                candidate,
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(fontFamily, fontStyle, fontWeight, fontStretch),
                fontSize,
                Brushes.Black);

            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Builds an event handler that shows the busy indicator, prints synchronously on the
        /// calling thread, and then clears the indicator. The whole dialog and print run between
        /// the two IsBusy assignments.
        /// </summary>
        public static Action<object, RoutedEventArgs> GetPrintEvent<T>(RadBusyIndicator busy, RadGridView grid, double fontSize = 7, Func<object, object> getItem = null)
        {
            return (sender, e) =>
            {
                busy.IsBusy = true;
                grid.PrintGrid<T>(fontSize, getItem);
                busy.IsBusy = false;
            };
        }
    }
}
