/*
 * Grid column whose cells display the row's position: each cell reuses a RowNumberPresenter
 * already in it, or gets a new one linked to this column's grid.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Landmark.Wpf.Client.Views.Main
{
    public class RowNumberColumn : GridViewDataColumn
    {
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var presenter = cell.Content as RowNumberPresenter;
            if (presenter == null)
            {
                presenter = new RowNumberPresenter() { ParentControl = this.DataControl };
            }

            return presenter;
        }
    }
}
