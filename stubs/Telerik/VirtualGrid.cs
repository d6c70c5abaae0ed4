// Stand-in for Telerik UI for WPF's RadVirtualGrid and its DataProvider
// (Telerik.Windows.Controls.VirtualGrid), which are not served here. The grid is a WPF DataGrid
// showing the provider's Source with one read-only column per ItemProperties entry: headers and
// cells come from the provider's header and cell hooks (by default the property's name and
// value). A header click on a column the provider's DataMemberNeeded calls sortable goes to its
// SortDescriptorPrepared hook (ascending, descending, none in turn) and the rows are drawn again;
// the view itself is not sorted, and the filter hook is not called. The provider wraps its source
// in a QueryableCollectionView and lists the item type's properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls.VirtualGrid;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadVirtualGrid : DataGrid
    {
        private DataProvider dataProvider;

        public RadVirtualGrid() => AutoGenerateColumns = false;

        public DataProvider DataProvider
        {
            get => dataProvider;
            set
            {
                dataProvider = value;
                Columns.Clear();
                var properties = value?.ItemProperties ?? new List<ItemPropertyInfo>();
                for (var i = 0; i < properties.Count; i++)
                {
                    var column = i;
                    var property = properties[i];
                    Columns.Add(new DataGridTextColumn
                    {
                        Header = value.HeaderValue(column, property),
                        IsReadOnly = true,
                        CanUserSort = value.IsSortable(column),
                        Binding = new Binding { Mode = BindingMode.OneWay, Converter = new Cell(item => value.CellValue(item, Items.IndexOf(item), column, property)) }
                    });
                }
                ItemsSource = value?.Source;
            }
        }

        // With a provider a header click sorts through it: the column shows its next direction
        // (ascending, descending, none), no other column shows one, the provider's sort hook gets
        // both, and the rows are generated again so their cells are asked again.
        protected override void OnSorting(DataGridSortingEventArgs e)
        {
            if (dataProvider == null) { base.OnSorting(e); return; }
            var direction = e.Column.SortDirection == null ? ListSortDirection.Ascending
                : e.Column.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : (ListSortDirection?)null;
            foreach (var column in Columns) column.SortDirection = null;
            e.Column.SortDirection = direction;
            dataProvider.Sort(Columns.IndexOf(e.Column), GridView.GridViewDataControl.SortingStateOf(direction));
            e.Handled = true;
            Items.Refresh();
        }

        public bool CanUserEdit { get => !IsReadOnly; set => IsReadOnly = !value; }
        public bool CanUserInsertRows { get => CanUserAddRows; set => CanUserAddRows = value; }

        // A cell's text: the provider's value for the row's index and the column (a converter's
        // value is not converted to the cell's string).
        private class Cell : IValueConverter
        {
            private readonly Func<object, object> value;

            public Cell(Func<object, object> value) => this.value = value;

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
                System.Convert.ToString(this.value(value), culture);

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
        }
    }
}

namespace Telerik.Windows.Controls.VirtualGrid
{
    public enum VirtualGridOrientation
    {
        Horizontal,
        Vertical
    }

    public class DataProvider
    {
        private IList<ItemPropertyInfo> itemProperties;

        public DataProvider(IEnumerable source) => Source = new QueryableCollectionView(source);

        public QueryableCollectionView Source { get; }

        // The public properties of the first item's type.
        public virtual IList<ItemPropertyInfo> ItemProperties => itemProperties ?? (itemProperties =
            (Source.SourceCollection.Cast<object>().FirstOrDefault() is object first
                ? TypeDescriptor.GetProperties(first).Cast<PropertyDescriptor>()
                    .Select(p => new ItemPropertyInfo(p.Name, p.PropertyType, p)).ToList()
                : new List<ItemPropertyInfo>()));

        internal object HeaderValue(int index, ItemPropertyInfo property)
        {
            var e = new HeaderValueEventArgs { HeaderOrientation = VirtualGridOrientation.Horizontal, Index = index, Value = property.Name };
            OnHeaderValueNeeded(e);
            return e.Value;
        }

        // A row not in the source (e.g. a recycled row's placeholder) has no values.
        internal object CellValue(object item, int row, int column, ItemPropertyInfo property)
        {
            if (row < 0) return null;
            var e = new CellValueEventArgs { RowIndex = row, ColumnIndex = column, Value = (property.Descriptor as PropertyDescriptor)?.GetValue(item) };
            OnCellValueNeeded(e);
            return e.Value;
        }

        // Whether a column sorts, as the provider's DataMemberNeeded says.
        internal bool IsSortable(int column)
        {
            var e = new DataMemberEventArgs { ColumnIndex = column };
            DataMemberNeeded(e);
            return e.IsSortable;
        }

        internal void Sort(int column, SortingState direction) =>
            SortDescriptorPrepared(new SortedEventArgs { ColumnIndex = column, SortDirection = direction });

        protected virtual void OnCellValueNeeded(CellValueEventArgs e) { }
        protected virtual void OnHeaderValueNeeded(HeaderValueEventArgs e) { }
        protected virtual void DataMemberNeeded(DataMemberEventArgs e) { }
        protected virtual void SortDescriptorPrepared(SortedEventArgs e) { }
        protected virtual void DistinctValuesLoading(DistinctValuesLoadingEventArgs e) { }
    }

    public class CellValueEventArgs : EventArgs
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public object Value { get; set; }
    }

    public class HeaderValueEventArgs : EventArgs
    {
        public VirtualGridOrientation HeaderOrientation { get; set; }
        public int Index { get; set; }
        public object Value { get; set; }
    }

    public class DataMemberEventArgs : EventArgs
    {
        public int ColumnIndex { get; set; }
        public Type DataType { get; set; }
        public string MemberName { get; set; }
        public bool IsFilterable { get; set; }
        public bool IsSortable { get; set; }
    }

    public class SortedEventArgs : EventArgs
    {
        public int ColumnIndex { get; set; }
        public SortingState SortDirection { get; set; }
    }

    public class DistinctValuesLoadingEventArgs : EventArgs
    {
        public int ColumnIndex { get; set; }
        public IEnumerable ItemsSource { get; set; }
    }
}
