// Stand-in for Telerik.Windows.Data (Telerik UI for WPF's data layer), which is not served here:
// the descriptor types and collections that the desk client builds, copies and clears, and
// QueryableCollectionView as WPF's ListCollectionView over the source (editable, sortable,
// filterable). A FilterDescriptor tells whether an item's member value meets it (the grid applies
// the filter descriptors); the sort and group descriptors are kept as data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;


namespace Telerik.Windows.Data
{
    // An ObservableCollection whose change notifications can be held back and sent once, as a
    // Reset, when they are resumed.
    public class RadObservableCollection<T> : ObservableCollection<T>
    {
        private int suspended;
        private bool changedWhileSuspended;

        public void SuspendNotifications() => suspended++;

        public void ResumeNotifications()
        {
            if (suspended > 0 && --suspended == 0 && changedWhileSuspended)
            {
                changedWhileSuspended = false;
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public void AddRange(IEnumerable<T> items)
        {
            SuspendNotifications();
            try { foreach (var item in items) Add(item); }
            finally { ResumeNotifications(); }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (suspended > 0) { changedWhileSuspended = true; return; }
            base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (suspended == 0) base.OnPropertyChanged(e);
        }
    }

    public interface IFilterDescriptor { }

    public interface ISortDescriptor { }

    public interface IGroupDescriptor { }

    public enum FilterOperator
    {
        IsEqualTo,
        StartsWith,
        Contains
    }

    public enum FilterCompositionLogicalOperator
    {
        And,
        Or
    }

    public class FilterDescriptor : IFilterDescriptor
    {
        public FilterDescriptor() { }

        public FilterDescriptor(string member, FilterOperator filterOperator, object filterValue)
            : this(member, filterOperator, filterValue, false) { }

        public FilterDescriptor(string member, FilterOperator filterOperator, object filterValue, bool isCaseSensitive)
        {
            Member = member;
            Operator = filterOperator;
            Value = filterValue;
            IsCaseSensitive = isCaseSensitive;
        }

        public bool IsCaseSensitive { get; set; }

        public string Member { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }

        // Whether the item's value at member (else Member) meets Operator and Value (an unset Value: every item does): text is
        // compared ignoring case unless IsCaseSensitive, any other value equals the Value taken as the member value's type.
        internal bool Passes(object item, string member = null)
        {
            var value = ValueAt(item, member ?? Member);
            if (Value == null || value == null) return Value == null;
            string text = Convert.ToString(value, CultureInfo.CurrentCulture), wanted = Convert.ToString(Value, CultureInfo.CurrentCulture);
            var comparison = IsCaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            if (Operator == FilterOperator.StartsWith) return text.StartsWith(wanted, comparison);
            if (Operator == FilterOperator.Contains) return text.IndexOf(wanted, comparison) >= 0;
            return value is string ? string.Equals(text, wanted, comparison)
                : Equals(value, value.GetType().IsInstanceOfType(Value) ? Value : TypeDescriptor.GetConverter(value.GetType()).ConvertFromString(null, CultureInfo.CurrentCulture, wanted));
        }

        // The item's value at a dotted path of property names, read through TypeDescriptor (a table row's columns too, a DataRow's "[column]").
        internal static object ValueAt(object item, string path)
        {
            foreach (var name in (path ?? string.Empty).Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                item = item is System.Data.DataRow row && name.StartsWith("[") ? row[name.Trim('[', ']')] : item == null ? null : TypeDescriptor.GetProperties(item)[name]?.GetValue(item);
            return item;
        }
    }

    public class FilterDescriptorCollection : RadObservableCollection<IFilterDescriptor> { }

    public class CompositeFilterDescriptor : IFilterDescriptor
    {
        public FilterCompositionLogicalOperator LogicalOperator { get; set; }
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
    }

    public class SortDescriptorCollection : RadObservableCollection<ISortDescriptor> { }

    public class GroupDescriptorCollection : RadObservableCollection<IGroupDescriptor> { }

    // WPF's ListCollectionView over any sequence (a list, or a DataRowCollection taken as a list of
    // its rows): the grids edit, sort and filter their rows through it. The desk client reads its
    // protected InternalList (the items in the view's order) by name through reflection.
    public class QueryableCollectionView : ListCollectionView, IItemProperties
    {
        public QueryableCollectionView(IEnumerable sourceCollection)
            : base(sourceCollection as IList ?? sourceCollection.Cast<object>().ToList()) { }

        // Table rows' properties are their table's columns (each described by its DataColumn).
        public new ReadOnlyCollection<ItemPropertyInfo> ItemProperties =>
            SourceCollection.Cast<object>().FirstOrDefault() is System.Data.DataRow row
                ? row.Table.Columns.Cast<System.Data.DataColumn>().Select(c => new ItemPropertyInfo(c.ColumnName, c.DataType, c)).ToList().AsReadOnly()
                : base.ItemProperties;
    }
}
