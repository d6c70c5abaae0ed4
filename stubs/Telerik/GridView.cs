// Stand-in for Telerik UI for WPF's RadGridView (Telerik.Windows.Controls and
// Telerik.Windows.Controls.GridView), which is not served here. The grid is WPF's DataGrid (rows
// as GridViewRows, cells, scrolling, selection by click and key, cell editing) with Telerik's
// defaults: single selection, generated columns, no new-row placeholder. Each Telerik column in
// Columns is shown by a DataGrid column of its own (a text column over DataMemberBinding, or a
// template column over CellTemplate) that follows its Header and IsVisible; a generated DataGrid
// column joins Columns as a GridViewDataColumn (none for [Display(AutoGenerateField = false)]).
// The columns' filters and the FilterDescriptors narrow the grid's view to the matching items (a
// view that cannot filter keeps every item and collapses the rows that fail). The sort and group
// descriptors are kept as data and not applied; a header sort shows in the columns' SortingState,
// clearing the sort descriptors clears it, changing the filter or group descriptors raises
// Filtered or Grouped. A committed cell edit raises CellEditEnded with its cell and new value. A
// KeyboardCommandProvider decides which keys the DataGrid handles. Export writes the items'
// column values (with no column, their properties) as CSV or an HTML table, ExportToXlsx as a
// workbook (ClosedXML). Its template is WPF's default DataGrid one with a GridViewScrollViewer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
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
using System.Windows.Markup;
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

        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(nameof(Header), typeof(object), typeof(GridViewColumn));
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register(nameof(IsVisible), typeof(bool), typeof(GridViewColumn), new PropertyMetadata(true));

        public string UniqueName { get; set; }
        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public object Footer { get; set; }
        public double Width { get; set; } = double.NaN;
        // the width and place the grid shows the column at
        public double ActualWidth => DataControl?.Shown(this)?.ActualWidth ?? (double.IsNaN(Width) ? 0 : Width);
        public int DisplayIndex { get => DataControl?.Shown(this)?.DisplayIndex ?? displayIndex; set => displayIndex = value; }
        private int displayIndex;
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsReadOnly { get; set; }
        public DataTemplate CellTemplate { get; set; }
        public GridViewDataControl DataControl { get; internal set; }
        public string FilterMemberPath { get; set; }
        public SortingState SortingState { get; set; }
        public IColumnFilterDescriptor ColumnFilterDescriptor { get; }

        // clears the column's filters; a grid that had them applies its filters again
        public void ClearFilters() { if (((MemberColumnFilterDescriptor)ColumnFilterDescriptor).Clear()) DataControl?.ApplyFilters(); }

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

        // The value at DataMemberBinding's path (dotted property names, a table row's columns too), formatted by DataFormatString.
        internal override object ValueOf(object dataItem)
        {
            var value = FilterDescriptor.ValueAt(dataItem, DataMemberBinding?.Path?.Path);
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

    public class RadRowItem : DataGridRow { }

    public class ColumnGroupDescriptor : IGroupDescriptor
    {
        public GridViewColumn Column { get; set; }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public partial class GridViewDataControl : DataGrid
    {
        public new GridViewColumnCollection Columns { get; }
        public new DataItemCollection Items { get; }
        // each Telerik column and the DataGrid column that shows it
        private readonly Dictionary<GridViewColumn, DataGridColumn> shown = new Dictionary<GridViewColumn, DataGridColumn>();

        static GridViewDataControl() => CommandManager.RegisterClassCommandBinding(typeof(GridViewDataControl),
            new CommandBinding(RadGridViewCommands.MoveRight, (s, e) => ((GridViewDataControl)s).MoveRight()));

        // WPF's default DataGrid template with Telerik's GridViewScrollViewer as DG_ScrollViewer
        private static readonly ControlTemplate template = (ControlTemplate)XamlReader.Parse(@"
<ControlTemplate TargetType='DataGrid' xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:t='clr-namespace:Telerik.Windows.Controls.GridView;assembly=Telerik.Windows.Controls'>
  <Border Background='{TemplateBinding Background}' BorderBrush='{TemplateBinding BorderBrush}' BorderThickness='{TemplateBinding BorderThickness}'
      Padding='{TemplateBinding Padding}' SnapsToDevicePixels='True'>
    <t:GridViewScrollViewer x:Name='DG_ScrollViewer' Focusable='False'>
      <t:GridViewScrollViewer.Template>
        <ControlTemplate TargetType='ScrollViewer'>
          <Grid>
            <Grid.ColumnDefinitions><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/></Grid.ColumnDefinitions>
            <Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='*'/><RowDefinition Height='Auto'/></Grid.RowDefinitions>
            <Button Command='{x:Static DataGrid.SelectAllCommand}' Focusable='False'
                Style='{DynamicResource {ComponentResourceKey ResourceId=DataGridSelectAllButtonStyle, TypeInTargetAssembly={x:Type DataGrid}}}'
                Visibility='{Binding HeadersVisibility, ConverterParameter={x:Static DataGridHeadersVisibility.All}, Converter={x:Static DataGrid.HeadersVisibilityConverter}, RelativeSource={RelativeSource AncestorType=DataGrid}}'
                Width='{Binding CellsPanelHorizontalOffset, RelativeSource={RelativeSource AncestorType=DataGrid}}'/>
            <DataGridColumnHeadersPresenter x:Name='PART_ColumnHeadersPresenter' Grid.Column='1'
                Visibility='{Binding HeadersVisibility, ConverterParameter={x:Static DataGridHeadersVisibility.Column}, Converter={x:Static DataGrid.HeadersVisibilityConverter}, RelativeSource={RelativeSource AncestorType=DataGrid}}'/>
            <ScrollContentPresenter x:Name='PART_ScrollContentPresenter' Grid.Row='1' Grid.ColumnSpan='2' CanContentScroll='{TemplateBinding CanContentScroll}'/>
            <ScrollBar x:Name='PART_VerticalScrollBar' Grid.Row='1' Grid.Column='2' Orientation='Vertical' Maximum='{TemplateBinding ScrollableHeight}'
                ViewportSize='{TemplateBinding ViewportHeight}' Visibility='{TemplateBinding ComputedVerticalScrollBarVisibility}'
                Value='{Binding VerticalOffset, Mode=OneWay, RelativeSource={RelativeSource TemplatedParent}}'/>
            <Grid Grid.Row='2' Grid.Column='1'>
              <Grid.ColumnDefinitions>
                <ColumnDefinition Width='{Binding NonFrozenColumnsViewportHorizontalOffset, RelativeSource={RelativeSource AncestorType=DataGrid}}'/>
                <ColumnDefinition Width='*'/>
              </Grid.ColumnDefinitions>
              <ScrollBar x:Name='PART_HorizontalScrollBar' Grid.Column='1' Orientation='Horizontal' Maximum='{TemplateBinding ScrollableWidth}'
                  ViewportSize='{TemplateBinding ViewportWidth}' Visibility='{TemplateBinding ComputedHorizontalScrollBarVisibility}'
                  Value='{Binding HorizontalOffset, Mode=OneWay, RelativeSource={RelativeSource TemplatedParent}}'/>
            </Grid>
          </Grid>
        </ControlTemplate>
      </t:GridViewScrollViewer.Template>
      <ItemsPresenter SnapsToDevicePixels='{TemplateBinding SnapsToDevicePixels}'/>
    </t:GridViewScrollViewer>
  </Border>
</ControlTemplate>");

        public GridViewDataControl()
        {
            Columns = new GridViewColumnCollection(this);
            Items = new DataItemCollection(base.Items);
            Template = template;
            SelectionMode = DataGridSelectionMode.Single;
            CanUserAddRows = false;
            ColumnWidth = DataGridLength.Auto;
            Columns.CollectionChanged += (s, e) =>
            {
                foreach (var gone in shown.Keys.Except(Columns).ToList())
                {
                    var column = shown[gone];
                    shown.Remove(gone);
                    base.Columns.Remove(column);
                }
                foreach (var added in Columns.Where(c => !shown.ContainsKey(c)).ToList())
                    base.Columns.Add(shown[added] = Show(added));
            };
            // a generated column the DataGrid drops (new ItemsSource) leaves Columns too
            base.Columns.CollectionChanged += (s, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add) return;
                foreach (var gone in shown.Where(p => !base.Columns.Contains(p.Value)).Select(p => p.Key).ToList())
                {
                    shown.Remove(gone);
                    Columns.Remove(gone);
                }
            };
            FilterDescriptors.CollectionChanged += (s, e) =>
            {
                ApplyFilters();
                Filtered?.Invoke(this, new GridViewFilteredEventArgs
                {
                    Added = (e.NewItems ?? new IFilterDescriptor[0]).Cast<IFilterDescriptor>().ToList(),
                    Removed = (e.OldItems ?? new IFilterDescriptor[0]).Cast<IFilterDescriptor>().ToList()
                });
            };
            GroupDescriptors.CollectionChanged += (s, e) => Grouped?.Invoke(this, new GridViewGroupedEventArgs());
            SortDescriptors.CollectionChanged += (s, e) =>
            {
                if (SortDescriptors.Count > 0) return;
                base.Items.SortDescriptions.Clear();
                foreach (var column in base.Columns) column.SortDirection = null;
                foreach (var column in Columns) column.SortingState = SortingState.None;
            };
        }

        // The filters in force (each column's set filters and the FilterDescriptors) narrow the view: ItemCollection.Filter sets
        // the source view's Filter, after any edit is committed (a view refuses a filter during one). A view that cannot filter
        // (a BindingList's or a DataTable's, CanFilter false) keeps its items and the rows of those that fail are collapsed.
        internal void ApplyFilters()
        {
            var filters = Columns.Select(c => (MemberColumnFilterDescriptor)c.ColumnFilterDescriptor).Where(d => d.IsSet).Cast<IFilterDescriptor>().Concat(FilterDescriptors).ToList();
            filter = filters.Count == 0 ? null : (Predicate<object>)(item => filters.All(f => Passes(f, item)));
            CommitEdit(DataGridEditingUnit.Row, true);
            if (base.Items.CanFilter) base.Items.Filter = filter;
            else for (int i = 0; i < base.Items.Count; i++) ShowRow(ItemContainerGenerator.ContainerFromIndex(i), base.Items[i]);
        }
        private Predicate<object> filter;

        // Whether the item passes a column's filters, a FilterDescriptor, or all (And) or any (Or) of a composite's.
        private static bool Passes(IFilterDescriptor descriptor, object item) =>
            descriptor is MemberColumnFilterDescriptor column ? column.Passes(item)
            : descriptor is CompositeFilterDescriptor composite ? (composite.LogicalOperator == FilterCompositionLogicalOperator.And
                ? composite.FilterDescriptors.All(d => Passes(d, item)) : composite.FilterDescriptors.Any(d => Passes(d, item)))
            : !(descriptor is FilterDescriptor f) || f.Passes(item);

        // a row shows when its item passes the filters
        private void ShowRow(DependencyObject row, object item)
        {
            if (filter == null) row?.ClearValue(VisibilityProperty);
            else row?.SetValue(VisibilityProperty, filter(item) ? Visibility.Visible : Visibility.Collapsed);
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (!base.Items.CanFilter) ShowRow(element, item);
        }

        // a new source is filtered as the old one was (by the columns it now has)
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            if (filter != null) ApplyFilters();
        }

        // A header sort shows in each column's SortingState (a plain click leaves the other columns unsorted).
        protected override void OnSorting(DataGridSortingEventArgs e)
        {
            base.OnSorting(e);
            foreach (var p in shown) p.Key.SortingState = SortingStateOf(p.Value.SortDirection);
        }

        // a DataGrid column's sort direction as Telerik's sorting state
        internal static SortingState SortingStateOf(ListSortDirection? direction) =>
            direction == null ? SortingState.None : direction == ListSortDirection.Ascending ? SortingState.Ascending : SortingState.Descending;

        internal DataGridColumn Shown(GridViewColumn column) => shown.TryGetValue(column, out var c) ? c : null;

        private GridViewColumn TelerikColumn(DataGridColumn column) => shown.FirstOrDefault(p => p.Value == column).Key;

        // A text column over DataMemberBinding (formatted by DataFormatString), or a template column over CellTemplate.
        private static DataGridColumn Show(GridViewColumn column)
        {
            var bound = column as GridViewBoundColumnBase;
            var binding = bound?.DataMemberBinding;
            DataGridColumn shown = column.CellTemplate == null && binding != null
                ? new DataGridTextColumn { Binding = string.IsNullOrEmpty(bound.DataFormatString) ? binding : new Binding(binding.Path.Path) { StringFormat = bound.DataFormatString } }
                : (DataGridColumn)new DataGridTemplateColumn { CellTemplate = column.CellTemplate, SortMemberPath = binding?.Path?.Path };
            shown.IsReadOnly = column.IsReadOnly;
            if (!double.IsNaN(column.Width)) shown.Width = column.Width;
            Follow(column, shown);
            return shown;
        }

        private static void Follow(GridViewColumn column, DataGridColumn shown)
        {
            BindingOperations.SetBinding(shown, DataGridColumn.HeaderProperty, new Binding(nameof(column.Header)) { Source = column });
            BindingOperations.SetBinding(shown, DataGridColumn.VisibilityProperty, new Binding(nameof(column.IsVisible)) { Source = column, Converter = new BooleanToVisibilityConverter() });
        }

        // Telerik's generated column for an item property: none for [Display(AutoGenerateField = false)], headed by the Display name.
        private static GridViewDataColumn Generated(string name, DisplayAttribute display, Binding binding) =>
            display?.GetAutoGenerateField() == false ? null : new GridViewDataColumn { UniqueName = name, Header = display?.GetName() ?? name, DataMemberBinding = binding };

        protected override void OnAutoGeneratingColumn(DataGridAutoGeneratingColumnEventArgs e)
        {
            base.OnAutoGeneratingColumn(e);
            // a table's column (the items are its rows) is read through the row's indexer
            if (e.PropertyDescriptor is System.Data.DataColumn && e.Column is DataGridBoundColumn bound) bound.Binding = new Binding("[" + e.PropertyName + "]");
            var column = Generated(e.PropertyName, (e.PropertyDescriptor as PropertyDescriptor)?.Attributes[typeof(DisplayAttribute)] as DisplayAttribute,
                (e.Column as DataGridBoundColumn)?.Binding as Binding ?? new Binding(e.PropertyName));
            if (column == null) e.Cancel = true;
            if (e.Cancel) return;
            shown[column] = e.Column;
            Follow(column, e.Column);
            Columns.Add(column);
        }

        // The current cell's Telerik column, item and edit state; with no current column, a cell of the current row not in edit.
        public new GridViewCell CurrentCell => base.CurrentCell.Column == null ? new GridViewCell { DataContext = CurrentItem } : new GridViewCell
        {
            Column = TelerikColumn(base.CurrentCell.Column),
            DataContext = base.CurrentCell.Item,
            IsInEditMode = (base.CurrentCell.Column.GetCellContent(base.CurrentCell.Item)?.Parent as DataGridCell)?.IsEditing == true
        };

        // A committed cell edit raises CellEditEnded once the value is in the item, with that value as NewData.
        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            base.OnCellEditEnding(e);
            if (e.Cancel || e.EditAction != DataGridEditAction.Commit) return;
            var cell = new GridViewCell { Column = TelerikColumn(e.Column), DataContext = e.Row.Item, EditingElement = e.EditingElement };
            Dispatcher.BeginInvoke(new Action(() =>
            {
                var member = (cell.Column as GridViewBoundColumnBase)?.DataMemberBinding?.Path?.Path;
                if (e.EditingElement == null || !Validation.GetHasError(e.EditingElement)) CellEditEnded?.Invoke(this, new GridViewCellEditEndedEventArgs { Cell = cell, NewData = member == null ? null : TypeDescriptor.GetProperties(cell.DataContext)[member]?.GetValue(cell.DataContext) });
            }));
        }

        // A key runs the KeyboardCommandProvider's commands; the DataGrid handles it while the provider keeps its default.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            var commands = KeyboardCommandProvider?.ProvideCommandsForKey(e.Key).ToList() ?? new List<ICommand> { DefaultKeyboardCommandProvider.GridKeys };
            foreach (var command in commands.OfType<RoutedCommand>().Where(c => c != DefaultKeyboardCommandProvider.GridKeys))
            {
                command.Execute(null, this);
                e.Handled = true;
            }
            if (!commands.Contains(DefaultKeyboardCommandProvider.GridKeys)) return;
            if (CancelsSelecting(RowAfter(e.Key))) e.Handled = true;
            else base.OnKeyDown(e);
        }

        private void MoveRight()
        {
            CommitEdit(DataGridEditingUnit.Cell, true);
            var next = base.Columns.Where(c => c.Visibility == Visibility.Visible && c.DisplayIndex > (base.CurrentColumn?.DisplayIndex ?? -1)).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            if (next != null) base.CurrentCell = new DataGridCellInfo(CurrentItem, next);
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
        public bool ShowGroupPanel { get; set; } = true;
        public Visibility RowIndicatorVisibility { get; set; }
        public bool IsFilteringAllowed { get; set; } = true;
        public bool CanUserFreezeColumns { get; set; } = true;
        public bool AutoExpandGroups { get; set; }

        public event EventHandler<GridViewCellEditEndedEventArgs> CellEditEnded;
        public event EventHandler<GridViewFilteredEventArgs> Filtered;
        public event EventHandler<GridViewGroupedEventArgs> Grouped;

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
            if (Columns.Count == 0 && Items.Count > 0)
                columns = TypeDescriptor.GetProperties(Items[0]).Cast<PropertyDescriptor>()
                    .Select(p => (GridViewColumn)Generated(p.Name, p.Attributes[typeof(DisplayAttribute)] as DisplayAttribute, new Binding(p.Name))).Where(c => c != null).ToList();
            if (headers) yield return columns.Select(c => c.Header).ToArray();
            foreach (var item in Items) yield return columns.Select(c => c.ValueOf(item)).ToArray();
            if (footers) yield return columns.Select(c => c.Footer).ToArray();
        }

        private static string Text(object value) => Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;

        protected override DependencyObject GetContainerForItemOverride() => new GridViewRow();
    }

    public interface IKeyboardCommandProvider
    {
        IEnumerable<ICommand> ProvideCommandsForKey(Key key);
    }

    // The default list holds the DataGrid's own handling of the key; a provider that drops it keeps the key from the grid.
    public class DefaultKeyboardCommandProvider : IKeyboardCommandProvider
    {
        internal static readonly RoutedCommand GridKeys = new RoutedCommand();

        public DefaultKeyboardCommandProvider(GridViewDataControl grid) => Grid = grid;

        protected GridViewDataControl Grid { get; }

        public virtual IEnumerable<ICommand> ProvideCommandsForKey(Key key) => new List<ICommand> { GridKeys };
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

        // the grid applies the filters once they are resumed
        public void ResumeNotifications() { if (suspended > 0 && --suspended == 0) column.DataControl?.ApplyFilters(); }

        // Clears both filters; true when one was set.
        internal bool Clear()
        {
            bool wasSet = IsSet;
            FieldFilter.Filter1.Value = null;
            FieldFilter.Filter2.Value = null;
            return wasSet;
        }

        // the filters with a Value (Telerik joins Filter1 and Filter2 with And)
        private IEnumerable<FilterDescriptor> Set => new[] { FieldFilter.Filter1, FieldFilter.Filter2 }.Where(f => f.Value != null);
        internal bool IsSet => Set.Any();
        internal bool Passes(object item) => Set.All(f => f.Passes(item, Member));

        // "(Member Operator Value)" per set filter, joined by AND; empty text when none is set.
        public override string ToString() => string.Join(" AND ", Set.Select(f => "(" + Member + " " + f.Operator + " " + f.Value + ")"));
    }

    public class FieldFilterDescriptor
    {
        public FilterDescriptor Filter1 { get; } = new FilterDescriptor();
        public FilterDescriptor Filter2 { get; } = new FilterDescriptor();
    }
}
