// Stand-in for Telerik UI for WPF: what the desk client's search screens ask of the data grid (scroll a row
// into view by its index, the column of the current cell) and of its filters (the filters as the text of
// a lambda over the row, which the GSCCCA log screen reads its "contains" term from).
using System.Collections.Generic;
using System.Linq;

namespace Telerik.Windows.Controls.GridView
{
    public partial class GridViewDataControl
    {
        public void ScrollIndexIntoView(int index)
        {
            if (index >= 0 && index < Items.Count)
                ScrollIntoView(Items[index]);
        }

        public new GridViewColumn CurrentColumn => CurrentCell?.Column;
    }
}

namespace Telerik.Windows.Controls
{
    using Telerik.Windows.Data;

    public static class FilterDescriptorCollectionExtensions
    {
        /// <summary>
        /// The filters as "item => (...)": a Contains filter reads item.Member.ToLower().Contains("value".ToLower())
        /// unless case-sensitive, the others item.Member Operator "value"; no filter reads 1==1.
        /// </summary>
        public static string CreateLambdaExpressionAsString(this FilterDescriptorCollection filters)
        {
            return "item => " + Text(filters, FilterCompositionLogicalOperator.And);
        }

        private static string Text(IEnumerable<IFilterDescriptor> filters, FilterCompositionLogicalOperator logicalOperator)
        {
            var parts = filters.Select(Text).Where(t => t != null).ToList();
            if (parts.Count == 0) return "1==1";
            return "(" + string.Join(logicalOperator == FilterCompositionLogicalOperator.And ? " AndAlso " : " OrElse ", parts) + ")";
        }

        private static string Text(IFilterDescriptor filter)
        {
            if (filter is CompositeFilterDescriptor composite)
                return Text(composite.FilterDescriptors, composite.LogicalOperator);
            if (!(filter is FilterDescriptor f)) return null;
            if (f.Operator == FilterOperator.Contains)
                return f.IsCaseSensitive
                    ? "item." + f.Member + ".Contains(\"" + f.Value + "\")"
                    : "item." + f.Member + ".ToLower().Contains(\"" + f.Value + "\".ToLower())";
            return "item." + f.Member + " " + f.Operator + " \"" + f.Value + "\"";
        }
    }
}
