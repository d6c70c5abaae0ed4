// Stand-in for Telerik UI for WPF: pieces the desk client's XAML needs of the data grid. The grid's
// Items is a list, so XAML can fill the grid's content; the grid raises SelectionChanging before a
// click or a key moves the selection to another row, and a handler's Cancel keeps the click or key
// from the DataGrid, so the old selection stays.
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
    public partial class DataItemCollection : IList
    {
        object IList.this[int index] { get => items[index]; set => items[index] = value; }
        public bool IsReadOnly => ((IList)items).IsReadOnly;
        public bool IsFixedSize => ((IList)items).IsFixedSize;
        public int Add(object value) => items.Add(value);
        public void Clear() => items.Clear();
        public bool Contains(object value) => items.Contains(value);
        public void Insert(int index, object value) => items.Insert(index, value);
        public void Remove(object value) => items.Remove(value);
        public void RemoveAt(int index) => items.RemoveAt(index);
        public void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public object SyncRoot => ((ICollection)items).SyncRoot;
        public bool IsSynchronized => ((ICollection)items).IsSynchronized;
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public partial class GridViewDataControl
    {
        /// <summary>Raised before the selection changes; setting Cancel keeps it.</summary>
        public event EventHandler<SelectionChangingEventArgs> SelectionChanging;

        // a left click selects its row, a right click a row not yet selected
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            var row = ContainerFromElement(this, e.OriginalSource as DependencyObject) as DataGridRow;
            if (row != null && (e.ChangedButton == MouseButton.Left || e.ChangedButton == MouseButton.Right && !row.IsSelected)
                && CancelsSelecting(base.Items.IndexOf(row.Item))) e.Handled = true;
            else base.OnPreviewMouseDown(e);
        }

        // The row a key moves the current cell to, as the DataGrid moves it (a page: the rows in view less one); -1 for none.
        private int RowAfter(Key key)
        {
            int at = base.Items.IndexOf(CurrentItem);
            if (at < 0) return -1;
            int Page() => Math.Max(1, (int)(this.ChildrenOfType<ScrollViewer>().FirstOrDefault()?.ViewportHeight ?? 0) - 1);
            bool control = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            switch (key)
            {
                case Key.Up: return at - 1;
                case Key.Down: return at + 1;
                case Key.Enter: return (Keyboard.Modifiers & ModifierKeys.Shift) != 0 ? at - 1 : at + 1;
                case Key.PageUp: return Math.Max(at - Page(), 0);
                case Key.PageDown: return Math.Min(at + Page(), base.Items.Count - 1);
                case Key.Home: return control ? 0 : -1;
                case Key.End: return control ? base.Items.Count - 1 : -1;
                default: return -1;
            }
        }

        // Raises SelectionChanging for a move of the selection to the row at index; true when a handler cancels it.
        private bool CancelsSelecting(int index)
        {
            if (index < 0 || index >= base.Items.Count || SelectedItems.Count == 1 && SelectedItems.Contains(base.Items[index])) return false;
            var item = base.Items[index];
            var e = new SelectionChangingEventArgs(SelectedItems.Cast<object>().Where(i => i != item).ToList(), SelectedItems.Contains(item) ? new object[0] : new[] { item });
            SelectionChanging?.Invoke(this, e);
            return e.Cancel;
        }
    }
}
