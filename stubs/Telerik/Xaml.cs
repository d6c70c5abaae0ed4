// Stand-in for Telerik UI for WPF: pieces the desk client's XAML needs of the data grid. The grid's
// Items is a list, so XAML can fill the grid's content; the grid raises SelectionChanging.
using System;
using System.Collections;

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
    }
}
