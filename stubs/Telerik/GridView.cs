// Stand-in for Telerik UI for WPF's RadGridView (Telerik.Windows.Controls and
// Telerik.Windows.Controls.GridView), which is not served here. The grid is a WPF MultiSelector
// (an ItemsControl with single and multiple selection) whose item containers are GridViewRows;
// it carries Telerik's column, sort, group and filter collections and switches as data, draws
// each row as one content item (not as cells) and does not apply the descriptors. Export writes
// the items' column values as CSV or an HTML table, ExportToXlsx as a workbook (ClosedXML).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using ClosedXML.Excel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public enum SortingState
    {
        None,
        Ascending,
        Descending
    }

    public enum ExportFormat
    {
        Csv,
        Html
    }

    public class GridViewExportOptions
    {
        public ExportFormat Format { get; set; }
        public bool ShowColumnHeaders { get; set; }
        public bool ShowColumnFooters { get; set; }
        public bool ShowGroupFooters { get; set; }
    }

    public class GridViewCsvExportOptions : GridViewExportOptions
    {
        public string ColumnDelimiter { get; set; } = ",";
        public string RowDelimiter { get; set; } = Environment.NewLine;
    }

    public class GridViewDocumentExportOptions
    {
        public bool ShowColumnHeaders { get; set; }
        public bool ShowColumnFooters { get; set; }
        public bool ShowGroupFooters { get; set; }
    }

    public class GridViewColumn : FrameworkContentElement
    {
        public GridViewColumn() => ColumnFilterDescriptor = new MemberColumnFilterDescriptor(this);

        public string UniqueName { get; set; }
        public object Header { get; set; }
        public object Footer { get; set; }
        public double Width { get; set; } = double.NaN;
        public double ActualWidth => double.IsNaN(Width) ? 0 : Width;
        public int DisplayIndex { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsReadOnly { get; set; }
        public GridViewDataControl DataControl { get; internal set; }
        public string FilterMemberPath { get; set; }
        public SortingState SortingState { get; set; }
        public IColumnFilterDescriptor ColumnFilterDescriptor { get; }

        public void ClearFilters() => ((MemberColumnFilterDescriptor)ColumnFilterDescriptor).Clear();

        public virtual void CopyPropertiesFrom(GridViewColumn source)
        {
            UniqueName = source.UniqueName;
            Header = source.Header;
            Footer = source.Footer;
            Width = source.Width;
            DisplayIndex = source.DisplayIndex;
            IsVisible = source.IsVisible;
            FilterMemberPath = source.FilterMemberPath;
        }

        public virtual FrameworkElement CreateCellElement(GridViewCell cell, object dataItem) => new TextBlock { Text = Convert.ToString(ValueOf(dataItem), CultureInfo.CurrentCulture) };

        public virtual FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem) => null;

        internal virtual object ValueOf(object dataItem) => null;
    }

    public class GridViewBoundColumnBase : GridViewColumn
    {
        public Binding DataMemberBinding { get; set; }
        public string DataFormatString { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public DependencyProperty BindingTarget { get; set; }

        public override void CopyPropertiesFrom(GridViewColumn source)
        {
            base.CopyPropertiesFrom(source);
            if (source is GridViewBoundColumnBase bound)
            {
                DataMemberBinding = bound.DataMemberBinding;
                DataFormatString = bound.DataFormatString;
                TextAlignment = bound.TextAlignment;
            }
        }

        public virtual IList<string> UpdateSourceWithEditorValue(GridViewCell gridViewCell)
        {
            var editor = gridViewCell.GetEditingElement();
            if (editor != null && BindingTarget != null) BindingOperations.GetBindingExpression(editor, BindingTarget)?.UpdateSource();
            return new List<string>();
        }

        // The value at DataMemberBinding's path (dotted property names), formatted by DataFormatString.
        internal override object ValueOf(object dataItem)
        {
            object value = dataItem;
            foreach (var name in (DataMemberBinding?.Path?.Path ?? string.Empty).Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                value = value?.GetType().GetProperty(name)?.GetValue(value);
            return string.IsNullOrEmpty(DataFormatString) || value == null ? value : string.Format(CultureInfo.CurrentCulture, DataFormatString, value);
        }
    }

    public class GridViewDataColumn : GridViewBoundColumnBase { }

    public class GridViewColumnCollection : ObservableCollection<GridViewColumn>
    {
        private readonly GridViewDataControl owner;

        public GridViewColumnCollection() { }

        internal GridViewColumnCollection(GridViewDataControl owner) => this.owner = owner;

        public GridViewColumn this[string uniqueName] => this.FirstOrDefault(c => c.UniqueName == uniqueName);

        // a column added to a grid's Columns knows its grid (DataControl)
        protected override void InsertItem(int index, GridViewColumn item)
        {
            if (owner != null) item.DataControl = owner;
            base.InsertItem(index, item);
        }
    }

    // Telerik's grid Items: the grid's items with a public CollectionChanged
    public partial class DataItemCollection : IEnumerable
    {
        private readonly ItemCollection items;

        internal DataItemCollection(ItemCollection items) => this.items = items;

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add => ((INotifyCollectionChanged)items).CollectionChanged += value;
            remove => ((INotifyCollectionChanged)items).CollectionChanged -= value;
        }

        public int Count => items.Count;
        public object this[int index] => items[index];
        public int IndexOf(object item) => items.IndexOf(item);
        public IEnumerator GetEnumerator() => ((IEnumerable)items).GetEnumerator();
    }

    public class GridViewGroupedEventArgs : EventArgs { }

    public class RadGridView : GridViewDataControl { }

    public class RadRowItem : ContentControl
    {
        public object Item { get; set; }
    }

    public class ColumnGroupDescriptor : IGroupDescriptor
    {
        public GridViewColumn Column { get; set; }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public partial class GridViewDataControl : MultiSelector
    {
        public GridViewColumnCollection Columns { get; }
        public new DataItemCollection Items { get; }

        public GridViewDataControl()
        {
            Columns = new GridViewColumnCollection(this);
            Items = new DataItemCollection(base.Items);
        }

        // Telerik's ItemsSource takes any object: a list source (a DataTable) shows its list (the table's DefaultView)
        // and is read back as itself.
        public new object ItemsSource
        {
            get
            {
                var listSource = itemsSourceGiven as System.ComponentModel.IListSource;
                return listSource != null && ReferenceEquals(base.ItemsSource, listSource.GetList()) ? itemsSourceGiven : base.ItemsSource;
            }
            set
            {
                itemsSourceGiven = value;
                base.ItemsSource = value as System.Collections.IEnumerable ?? (value as System.ComponentModel.IListSource)?.GetList();
            }
        }
        private object itemsSourceGiven;
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public GroupDescriptorCollection GroupDescriptors { get; } = new GroupDescriptorCollection();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public IKeyboardCommandProvider KeyboardCommandProvider { get; set; }
        public GridViewCell CurrentCell { get; set; }
        public bool AutoGenerateColumns { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public Visibility RowIndicatorVisibility { get; set; }
        public bool IsFilteringAllowed { get; set; } = true;
        public bool CanUserFreezeColumns { get; set; } = true;
        public bool AutoExpandGroups { get; set; }
        public SelectionMode SelectionMode
        {
            get => CanSelectMultipleItems ? SelectionMode.Extended : SelectionMode.Single;
            set => CanSelectMultipleItems = value != SelectionMode.Single;
        }

        public event EventHandler<GridViewCellEditEndedEventArgs> CellEditEnded;
        public event EventHandler<GridViewFilteredEventArgs> Filtered;
        public event EventHandler<GridViewGroupedEventArgs> Grouped;

        // Nothing is edited in place, so there is never a pending edit to commit.
        public bool CommitEdit() => true;

        public void ScrollIntoView(object dataItem) => (ItemContainerGenerator.ContainerFromItem(dataItem) as FrameworkElement)?.BringIntoView();

        public void Export(Stream stream, GridViewExportOptions options)
        {
            var writer = new StreamWriter(stream, Encoding.UTF8);
            if (options.Format == ExportFormat.Html)
            {
                writer.WriteLine("<table>");
                bool header = options.ShowColumnHeaders;
                foreach (var values in ExportRows(options.ShowColumnHeaders, options.ShowColumnFooters))
                {
                    string tag = header ? "th" : "td";
                    header = false;
                    writer.WriteLine("<tr>" + string.Concat(values.Select(v => "<" + tag + ">" + WebUtility.HtmlEncode(Text(v)) + "</" + tag + ">")) + "</tr>");
                }
                writer.WriteLine("</table>");
            }
            else
            {
                var csv = options as GridViewCsvExportOptions ?? new GridViewCsvExportOptions();
                foreach (var values in ExportRows(options.ShowColumnHeaders, options.ShowColumnFooters))
                    writer.Write(string.Join(csv.ColumnDelimiter, values.Select(v => "\"" + Text(v).Replace("\"", "\"\"") + "\"")) + csv.RowDelimiter);
            }
            writer.Flush();
        }

        // Written with ClosedXML: one worksheet, one row per exported row.
        public void ExportToXlsx(Stream stream, GridViewDocumentExportOptions options)
        {
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add("Sheet1");
                int row = 1;
                foreach (var values in ExportRows(options.ShowColumnHeaders, options.ShowColumnFooters))
                {
                    for (int i = 0; i < values.Length; i++) sheet.Cell(row, i + 1).Value = XLCellValue.FromObject(values[i]);
                    row++;
                }
                workbook.SaveAs(stream);
            }
        }

        private IEnumerable<object[]> ExportRows(bool headers, bool footers)
        {
            var columns = Columns.Where(c => c.IsVisible).ToList();
            if (headers) yield return columns.Select(c => c.Header).ToArray();
            foreach (var item in Items) yield return columns.Select(c => c.ValueOf(item)).ToArray();
            if (footers) yield return columns.Select(c => c.Footer).ToArray();
        }

        private static string Text(object value) => Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;

        protected override DependencyObject GetContainerForItemOverride() => new GridViewRow();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is GridViewRow;

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            ((GridViewRow)element).Item = item;
        }
    }

    public interface IKeyboardCommandProvider
    {
        IEnumerable<ICommand> ProvideCommandsForKey(Key key);
    }

    // The stand-in grid binds no keys to commands, so the default list is empty.
    public class DefaultKeyboardCommandProvider : IKeyboardCommandProvider
    {
        public DefaultKeyboardCommandProvider(GridViewDataControl grid) => Grid = grid;

        protected GridViewDataControl Grid { get; }

        public virtual IEnumerable<ICommand> ProvideCommandsForKey(Key key) => new List<ICommand>();
    }

    public static class RadGridViewCommands
    {
        public static RoutedUICommand MoveRight { get; } = new RoutedUICommand("Move Right", nameof(MoveRight), typeof(RadGridViewCommands));
    }

    public class GridViewCellBase : ContentControl
    {
        public GridViewColumn Column { get; set; }
    }

    public class GridViewCell : GridViewCellBase
    {
        public bool IsInEditMode { get; set; }
        public FrameworkElement EditingElement { get; set; }

        public FrameworkElement GetEditingElement() => EditingElement;
    }

    public class GridViewRow : RadRowItem
    {
        public IList<GridViewCellBase> Cells { get; } = new List<GridViewCellBase>();
    }

    public class GridViewNewRow : GridViewRow { }

    public class GridViewScrollViewer : ScrollViewer { }

    public class GridViewCellEditEndedEventArgs : EventArgs
    {
        public GridViewCell Cell { get; set; }
        public object OldData { get; set; }
        public object NewData { get; set; }
    }

    public class GridViewFilteredEventArgs : EventArgs
    {
        public IEnumerable<IFilterDescriptor> Added { get; set; } = new IFilterDescriptor[0];
        public IEnumerable<IFilterDescriptor> Removed { get; set; } = new IFilterDescriptor[0];
    }

    public interface IColumnFilterDescriptor : IFilterDescriptor
    {
        void SuspendNotifications();
        void ResumeNotifications();
        FieldFilterDescriptor FieldFilter { get; }
    }

    public class MemberColumnFilterDescriptor : IColumnFilterDescriptor
    {
        private readonly GridViewColumn column;
        private int suspended;

        public MemberColumnFilterDescriptor(GridViewColumn column) => this.column = column;

        public string Member => column.FilterMemberPath ?? (column as GridViewBoundColumnBase)?.DataMemberBinding?.Path?.Path ?? column.UniqueName;
        public FieldFilterDescriptor FieldFilter { get; } = new FieldFilterDescriptor();

        public void SuspendNotifications() => suspended++;

        public void ResumeNotifications() { if (suspended > 0) suspended--; }

        internal void Clear()
        {
            FieldFilter.Filter1.Value = null;
            FieldFilter.Filter2.Value = null;
        }
    }

    public class FieldFilterDescriptor
    {
        public FilterDescriptor Filter1 { get; } = new FilterDescriptor();
        public FilterDescriptor Filter2 { get; } = new FilterDescriptor();
    }
}
