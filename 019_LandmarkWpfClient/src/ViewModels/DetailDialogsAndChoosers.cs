/*
 * Supports check lists and printable grids. Two bindable row classes and a bool-to-ToggleState
 * converter serve the check lists, and static helpers turn a Telerik grid into paged output.
 * PrintPreview and Print share one path: ToPrintFriendlyGrid builds a new RadGridView from the
 * source's items, columns and descriptors, ToFixedDocument lays that grid out at full size and
 * cuts it into page tiles with VisualBrush viewboxes, and Zoom sets the viewer's initial fit.
 * ExportToExcel works on the source grid itself, hiding narrow columns only while it exports, and
 * then opens the file it wrote. A further converter shows an element only for search results that
 * carry an order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel;
using System.Windows.Automation;
using System.Printing;
using System.ServiceModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using PrintDialog = System.Windows.Controls.PrintDialog;
using DocumentViewer = System.Windows.Controls.DocumentViewer;

namespace Landmark.Wpf.Client.ViewModels
{
    #region Name Selection
    /// <summary>
    /// A row for name lists. Selected and IsChecked are separate flags, and only these two raise
    /// PropertyChanged, so changing Id or FullName after binding does not refresh the view.
    /// </summary>
    public class NameSelection : INotifyPropertyChanged
    {
        private bool _selected;
        private bool _checked;

        public event PropertyChangedEventHandler PropertyChanged;
        public string Id { get; set; }
        public string FullName { get; set; }
        public bool Selected {
            get { return _selected; }
            set {
                _selected = value;
                // PropertyChanged fires on every set, even when the new value equals the old one;
                // the null check covers the case where nothing has subscribed.
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        public bool IsChecked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
            }
        }
    }

    
    #endregion

    #region DocTypeSelection
    /// <summary>
    /// Follows the NameSelection pattern but has a numeric Id and a combined display text. Expanded
    /// is a plain property that raises no notification.
    /// </summary>
    public class DocTypeSelection : INotifyPropertyChanged
    {
        private bool _selected;
        private bool _checked;
        public long Id { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Computed on each read: Code "INV" and Description "Invoice" give "INV-Invoice", and a
        /// null part concatenates as empty, giving "-Invoice". Changing Code or Description raises
        /// no notification for CodeDesc.
        /// </summary>
        public string CodeDesc { get { return this.Code + "-" + this.Description; } }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        public bool IsChecked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
            }
        }

        public bool Expanded { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
    #endregion

    #region CheckStateConverter
    public class CheckStateConverter : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be a boxed bool: null makes the unboxing throw and any other type fails
            // the cast, so neither maps to Off.
            return (bool)value ? ToggleState.On : ToggleState.Off;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var state = (ToggleState)value;
            // Only On maps back to true; Off and any other state, such as Indeterminate, become
            // false.
            return state == ToggleState.On ? true : false;
        }
    }
    #endregion

    #region Print
    public static class PrintExtensions
    {
        public enum ZoomType
        {
            Full,
            Width,
            Height,
            TwoWide
        }

        /// <summary>
        /// Measures the element with infinite space and arranges it at its desired size, so the
        /// whole grid is laid out unscrolled. It then cuts the result into tiles the size of the
        /// printer's imageable area, one FixedPage per tile, and sizes each page to the dialog's
        /// printable area.
        /// </summary>
        private static FixedDocument ToFixedDocument(FrameworkElement element, PrintDialog dialog, PageOrientation orientation = PageOrientation.Landscape, List<string> headers=null)
        {
            // The orientation goes on the ticket before capabilities and sizes are read, so every
            // size below reflects it.
            dialog.PrintTicket.PageOrientation = orientation;
            var capabilities = dialog.PrintQueue.GetPrintCapabilities(dialog.PrintTicket);
            Size pageSize = new Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight);
            Size imageableArea = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);
            FixedDocument document = new FixedDocument();
            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            element.Arrange(new Rect(new Point(0, 0), element.DesiredSize));
            int headerHeight = 0;
            if (headers!=null)
                headerHeight = 30 * -headers.Count;


            // Pages run band by band from top to bottom, and left to right within a band. Without
            // headers, a 2500 x 1200 grid on a 1000 x 700 imageable area gives x of 0, 1000 and
            // 2000 and y of 0 and 700, so six pages.
            for (double y = 0; y < element.DesiredSize.Height; y += imageableArea.Height + headerHeight)
            {
                for (double x = 0; x < element.DesiredSize.Width; x += imageableArea.Width)
                {
                    // Each tile has its own VisualBrush on the same element. The absolute Viewbox
                    // selects the tile's rectangle, and Stretch None with top-left alignment
                    // paints it at 1:1 scale.
                    VisualBrush brush = new VisualBrush(element);
                    brush.Stretch = Stretch.None;
                    brush.AlignmentX = AlignmentX.Left;
                    brush.AlignmentY = AlignmentY.Top;
                    brush.ViewboxUnits = BrushMappingMode.Absolute;
                    brush.TileMode = TileMode.None;
                    brush.Viewbox = new Rect(x, y+headerHeight, imageableArea.Width, imageableArea.Height);
                    var page = new PageContent();
                    var fixedPage = new FixedPage();
                    ((System.Windows.Markup.IAddChild)page).AddChild(fixedPage);
                    document.Pages.Add(page);
                    fixedPage.Width = pageSize.Width;
                    fixedPage.Height = pageSize.Height;
                    var panel = new System.Windows.Controls.Canvas();
                    // The tile canvas sits at the imageable area's origin on the page, so the
                    // brush content starts where the printer's imageable area begins.
                    FixedPage.SetLeft(panel, capabilities.PageImageableArea.OriginWidth);
                    FixedPage.SetTop(panel, capabilities.PageImageableArea.OriginHeight);
                    panel.Width = imageableArea.Width;
                    panel.Height = imageableArea.Height;
                    panel.Background = brush;
                    if (headers != null)
                    {
                        // The header strings are joined into one Label text, with a newline before
                        // each string once IsEmpty reports txt as non-empty. The label sits at the
                        // canvas's top-left, over the brush.
                        string txt = "";
                        foreach (var header in headers)
                        {
                            if (!txt.IsEmpty())
                                txt += "\n";
                            txt += header;
                        }
                        var lbl = new System.Windows.Controls.Label();
                        lbl.Content = txt;
                        panel.Children.Add(lbl);
                    }


                    fixedPage.Children.Add(panel);

                }
            }
            return document;
        }

        /// <summary>
        /// Builds a new RadGridView that shares the source's ItemsSource. Columns are rebuilt or
        /// copied in DisplayIndex order instead of being moved from the source, and the interactive
        /// chrome is turned off.
        /// </summary>
        public static GridViewDataControl ToPrintFriendlyGrid(GridViewDataControl source)
        {
           

            var output = new RadGridView();

            // 1.1 Set all properties
            output.ItemsSource = source.ItemsSource;

            // 1.2 hide the interactive parts of the grid
            output.RowIndicatorVisibility = System.Windows.Visibility.Collapsed;
            output.ShowGroupPanel = false;
            output.CanUserFreezeColumns = false;
            output.IsFilteringAllowed = false;
            output.AutoExpandGroups = true;
            output.AutoGenerateColumns = false;

            // 2 iterate over the columns, you also need to think about styles if your columns are using styles. use template column visibility if you wish to hide columns.


            var columns = source.Columns.OfType<GridViewColumn>().OrderBy(t => t.DisplayIndex);
            foreach (var column in columns)
            {
                GridViewDataColumn dataColumn = null;
                if (column is GridViewDataColumn)
                {
                    dataColumn = ((GridViewDataColumn)column);

                    var col = new GridViewDataColumn();

                    // Data Members
                    col.Width = dataColumn.ActualWidth;
                    col.DisplayIndex = dataColumn.DisplayIndex;
                    col.DataMemberBinding = dataColumn.DataMemberBinding;
                    col.DataFormatString = dataColumn.DataFormatString;
                    col.TextAlignment = dataColumn.TextAlignment;

                    // Header / Footer
                    col.Header = dataColumn.Header;
                    col.Footer = dataColumn.Footer;

                    // Visibility
                    col.IsVisible = dataColumn.IsVisible;

                    // Columns headed "V" are left off the printout.
                    if (dataColumn.Header?.ToString() == "V")
                        col.IsVisible = false;

                    // Columns under 30 wide are also left out; ExportToExcel uses the same
                    // threshold of 30.
                    if (dataColumn.ActualWidth < 30)
                        col.IsVisible = false;

                    output.Columns.Add(col);
                }
                else
                {
                    // A non-data column is copied, since one column cannot belong to two grids
                    // at once.
                    var copy = (GridViewColumn)Activator.CreateInstance(column.GetType());
                    copy.CopyPropertiesFrom(column);
                    output.Columns.Add(copy);
                }
            }

            //3 optional: set a global print style theme
            StyleManager.SetTheme(output, StyleManager.GetTheme(output));

            //4 somethimes users wish to print with the grouping / sorting currently applied, this clones the definitions and adds them in
            output.SortDescriptors.AddRange(source.SortDescriptors);
            // The same descriptor objects are added, so the printout is sorted, grouped and
            // filtered as the source is at this moment, with groups expanded.
            output.GroupDescriptors.AddRange(source.GroupDescriptors);
            output.FilterDescriptors.AddRange(source.FilterDescriptors);

            return output;
        }

        /// <summary>
        /// Extension method that shows a modal preview window with a DocumentViewer over the paged
        /// copy of the grid. Headers, when given, are drawn on every page.
        /// </summary>
        public static void PrintPreview(this GridViewDataControl source, PageOrientation orientation = PageOrientation.Landscape, ZoomType zoom = ZoomType.TwoWide, List<string> headers=null)
        {
            Window win = new Window();
            win.Title = "Print Preview";
            // The tooltip is appended only when it is a non-blank string; a tooltip holding any
            // other object is ignored.
            if (!string.IsNullOrWhiteSpace(source.ToolTip as string))
                win.Title = win.Title + " of " + source.ToolTip?.ToString();
            win.Width = SystemParameters.PrimaryScreenWidth * 0.92;
            win.Height = SystemParameters.WorkArea.Height;
            // Left is the virtual screen width minus the primary width, clamped to [0, virtual
            // width - 11]. One 1920 monitor gives 0, and two side by side give 1920. These values
            // also serve as restore bounds once the window leaves the maximized state.
            win.Left = constrain(SystemParameters.VirtualScreenWidth - SystemParameters.PrimaryScreenWidth, 0, SystemParameters.VirtualScreenWidth - 11);
            win.Top = constrain(0, 0, SystemParameters.VirtualScreenHeight - 25);
            win.WindowState = WindowState.Maximized;

            // The PrintDialog passed below is never shown; its default queue and ticket set the
            // page sizes of the preview.
            var preview = new DocumentViewer();

            // 1 - create a print friendly grid
            GridViewDataControl grid = ToPrintFriendlyGrid(source);


            // 2 - convert it to a fixed document
            preview.Document = ToFixedDocument(grid, new PrintDialog(), orientation, headers);



            // 3 - Use our zoom extensions to fit the page to the available width * height
            Zoom(preview, zoom);



            win.Content = preview;
            win.ShowDialog();


        }

        /// <summary>
        /// Clamps val into [val_min, val_max], testing the minimum first.
        /// </summary>
        static double constrain(double val, double val_min, double val_max)
        {
            if (val < val_min) return val_min;
            else if (val > val_max) return val_max;
            else return val;
        }

    /// <summary>
    /// Uses the same grid copy and paging as PrintPreview, but without headers. With showDialog
    /// false no dialog appears, and the dialog's default queue and ticket are used.
    /// </summary>
    public static void Print(GridViewDataControl source, bool showDialog=true, PageOrientation orientation = PageOrientation.Landscape, ZoomType zoom = ZoomType.TwoWide)
        {
            // 1 - get a print dialog from the user
            var dialog = new PrintDialog();
            // ShowDialog returns bool?, so a cancel (false) and a null result both skip printing.
            var result = showDialog ? dialog.ShowDialog() : true;
            if (result == true)
            {
                // 2 - get a print friendly grid
                GridViewDataControl output = ToPrintFriendlyGrid(source);

                // 3 - transform it to a fixed document
                DocumentViewer viewer = new DocumentViewer();
                viewer.Document = ToFixedDocument(output, dialog, orientation, null);

                // <4 - optional call for zoom
                Zoom(viewer, zoom);

                // 5 - invoke print
                dialog.PrintDocument(viewer.Document.DocumentPaginator, "");
            }
        }

        /// <summary>
        /// Sets the viewer's initial fit; TwoWide fits at most two pages across.
        /// </summary>
        public static void Zoom(DocumentViewer viewer, ZoomType zoom)
        {
            switch (zoom)
            {
                case ZoomType.Height:
                    viewer.FitToHeight();
                    break;

                case ZoomType.Width:
                    viewer.FitToWidth();
                    break;

                case ZoomType.TwoWide:
                    viewer.FitToMaxPagesAcross(2);
                    break;

                case ZoomType.Full:
                    // this is the default state of viewer
                    break;
            }
        }

        /// <summary>
        /// Exports the live grid, not a copy, to a temporary .xlsx file, then hands that file path
        /// to Process.Start.
        /// </summary>
        public static void ExportToExcel(GridViewDataControl gv)
        {
            GridViewDocumentExportOptions options = new GridViewDocumentExportOptions
            {
                ShowColumnFooters = true,
                ShowColumnHeaders = true,
                ShowGroupFooters = true,
            };

            try
            {
                var count = 0;
                var filename = string.Empty;
                // Tries Search_1.xlsx, Search_2.xlsx and so on in the temp folder. An existing
                // file is deleted; if deletion throws, for example while the file is open
                // elsewhere, the name is cleared and the next number is tried.
                do
                {
                    var name = string.Format("{0}_{1}.xlsx", "Search", ++count).Replace(" ", string.Empty);
                    filename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
                    try
                    {
                        if (System.IO.File.Exists(filename))
                        {
                            System.IO.File.Delete(filename);
                        }
                    }
                    catch
                    {
                        filename = string.Empty;
                    }
                } while (filename == string.Empty);

                // Visible columns narrower than 30 are hidden only for the export and shown again
                // afterwards. Columns that were already hidden never enter the list, so they stay
                // hidden.
                var hidden = new List<GridViewColumn>();
                foreach(GridViewColumn col in gv.Columns)
                {
                    if (col.ActualWidth<30 && col.IsVisible)
                    {
                        hidden.Add(col);
                        col.IsVisible = false;
                    }
                }

                // The stream is closed before the file is started, so the workbook is fully
                // written first.
                using (System.IO.FileStream fs = System.IO.File.Create(filename))
                {
                    gv.ExportToXlsx(fs, options);
                }
                foreach(var col in hidden)
                {
                    col.IsVisible = true;
                }
                if (System.IO.File.Exists(filename))
                {
                    var processInfo = new System.Diagnostics.ProcessStartInfo(filename);
                    var process = new System.Diagnostics.Process();
                    process.StartInfo = processInfo;
                    if (!process.Start())
                    {
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
    #endregion

    #region Available Order Visibility
    /// <summary>
    /// Returns Visible only for a SearchResult whose OrderId is above 0. Null, any other type, or
    /// an OrderId of 0 or less all give Collapsed.
    /// </summary>
    public class AvailableOrderVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var si = value as SearchResult;
            if (si != null && si.OrderId > 0)
                return Visibility.Visible;

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Display-only; converting back is not supported.
            throw new NotSupportedException();
        }
    }
    #endregion
}
