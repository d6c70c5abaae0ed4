// Stand-in for Telerik UI for WPF's RadGridView (Telerik.Windows.Controls and
// Telerik.Windows.Controls.GridView), which is not served here. The grid is a WPF MultiSelector
// (an ItemsControl with single and multiple selection) that carries Telerik's column, sort,
// group and filter collections as data; it draws its items as a plain items list, not as a
// table, and does not apply the descriptors.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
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

    public class GridViewColumn : FrameworkContentElement
    {
        public string UniqueName { get; set; }
        public object Header { get; set; }
        public SortingState SortingState { get; set; }
        public IColumnFilterDescriptor ColumnFilterDescriptor { get; } = new ColumnFilterDescriptor();

        public void ClearFilters() => ((ColumnFilterDescriptor)ColumnFilterDescriptor).Clear();
    }

    public class GridViewBoundColumnBase : GridViewColumn { }

    public class GridViewDataColumn : GridViewBoundColumnBase { }

    public class GridViewColumnCollection : ObservableCollection<GridViewColumn>
    {
        public GridViewColumn this[string uniqueName] => this.FirstOrDefault(c => c.UniqueName == uniqueName);
    }

    public class RadGridView : GridViewDataControl { }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDataControl : MultiSelector
    {
        public GridViewDataControl() => CanSelectMultipleItems = true;

        public GridViewColumnCollection Columns { get; } = new GridViewColumnCollection();
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public GroupDescriptorCollection GroupDescriptors { get; } = new GroupDescriptorCollection();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public IKeyboardCommandProvider KeyboardCommandProvider { get; set; }
        public GridViewCell CurrentCell { get; set; }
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

    public class GridViewCellBase : ContentControl { }

    public class GridViewCell : GridViewCellBase
    {
        public bool IsInEditMode { get; set; }
        public FrameworkElement EditingElement { get; set; }

        public FrameworkElement GetEditingElement() => EditingElement;
    }

    public class GridViewRow : ContentControl { }

    public class GridViewNewRow : GridViewRow { }

    public class GridViewScrollViewer : ScrollViewer { }

    public interface IColumnFilterDescriptor : IFilterDescriptor
    {
        void SuspendNotifications();
        void ResumeNotifications();
        FieldFilterDescriptor FieldFilter { get; }
    }

    public class ColumnFilterDescriptor : IColumnFilterDescriptor
    {
        private int suspended;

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
