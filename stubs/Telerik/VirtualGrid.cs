// Stand-in for Telerik UI for WPF's RadVirtualGrid and its DataProvider
// (Telerik.Windows.Controls.VirtualGrid), which are not served here. The grid is a plain WPF
// Control holding its provider and switches; it draws no cells, so the provider's
// cell/header/sort hooks are there for the desk client's overrides but are not called. The
// provider wraps its source in a QueryableCollectionView and lists the item type's properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls.VirtualGrid;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadVirtualGrid : Control
    {
        public DataProvider DataProvider { get; set; }
        public bool CanUserEdit { get; set; } = true;
        public bool CanUserInsertRows { get; set; } = true;
        public bool CanUserDeleteRows { get; set; } = true;
        public int SelectedIndex { get; set; } = -1;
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
