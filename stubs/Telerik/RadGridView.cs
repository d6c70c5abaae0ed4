// Stand-in for Telerik UI for WPF's RadGridView (Telerik.Windows.Controls.GridView): a WPF DataGrid
// whose generated columns are GridViewColumns, with the sort and filter descriptor lists callers
// clear. Filters in FilterDescriptors are applied to the rows through the items view.
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Data;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadGridView : DataGrid
    {
        public RadGridView()
        {
            FilterDescriptors.Changed += ApplyFilters;
        }

        public SortDescriptionCollection SortDescriptors
        {
            get { return Items.SortDescriptions; }
        }

        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        protected override void OnAutoGeneratingColumn(DataGridAutoGeneratingColumnEventArgs e)
        {
            var bound = e.Column as DataGridBoundColumn;
            e.Column = new GridViewColumn(this) { Header = e.Column.Header, Binding = bound != null ? bound.Binding : null, SortMemberPath = e.PropertyName };
            base.OnAutoGeneratingColumn(e);
        }

        private void ApplyFilters()
        {
            Items.Filter = FilterDescriptors.Count == 0 ? null
                : new System.Predicate<object>(row => FilterDescriptors.All(f => f.Predicate(row)));
        }
    }

    /// <summary>A grid column whose sorting state maps onto the DataGrid's sort direction.</summary>
    public class GridViewColumn : DataGridTextColumn
    {
        private readonly RadGridView owner;

        public GridViewColumn(RadGridView owner)
        {
            this.owner = owner;
        }

        public SortingState SortingState
        {
            get { return SortDirection == null ? SortingState.None : SortDirection == ListSortDirection.Ascending ? SortingState.Ascending : SortingState.Descending; }
            set { SortDirection = value == SortingState.None ? (ListSortDirection?)null : value == SortingState.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending; }
        }

        /// <summary>Removes this column's filters from its grid.</summary>
        public void ClearFilters()
        {
            foreach (FilterDescriptor filter in owner.FilterDescriptors.Where(f => f.Column == this).ToList())
            {
                owner.FilterDescriptors.Remove(filter);
            }
        }
    }

    public enum SortingState
    {
        Ascending,
        Descending,
        None
    }
}
