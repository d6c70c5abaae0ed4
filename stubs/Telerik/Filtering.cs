// Stand-in for the search/filter extension points of Telerik UI for WPF's RadAutoCompleteBox and
// RadComboBox (Telerik.Windows.Controls and .Primitives), which are not served here. The base
// behaviours match an item's text (the property named by textSearchPath, else ToString()) by
// the search mode; the desk client overrides them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Telerik.Windows.Controls
{
    public enum TextSearchMode
    {
        StartsWith,
        Contains
    }

    public interface IFilteringBehavior
    {
        IEnumerable<object> FindMatchingItems(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode);
    }

    public class FilteringBehavior : IFilteringBehavior
    {
        public virtual IEnumerable<object> FindMatchingItems(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
        {
            if (string.IsNullOrEmpty(searchText)) return Enumerable.Empty<object>();
            var escaped = escapedItems?.ToList() ?? new List<object>();
            return items.Cast<object>().Where(item => !escaped.Contains(item) &&
                Matches(ItemText(item, textSearchPath), searchText, textSearchMode)).ToList();
        }

        internal static string ItemText(object item, string path)
        {
            if (item == null) return string.Empty;
            var value = string.IsNullOrEmpty(path) ? item : item.GetType().GetProperty(path)?.GetValue(item);
            return value?.ToString() ?? string.Empty;
        }

        internal static bool Matches(string text, string searchText, TextSearchMode mode) =>
            mode == TextSearchMode.Contains
                ? text.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0
                : text.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase);
    }

    public class ComboBoxFilteringBehavior
    {
        public RadComboBox ComboBox { get; set; }

        public virtual List<int> FindMatchingIndexes(string text)
        {
            var items = ComboBox.Items;
            return Enumerable.Range(0, items.Count)
                .Where(i => FilteringBehavior.Matches(FilteringBehavior.ItemText(items[i], TextPath), text, TextSearchMode.StartsWith))
                .ToList();
        }

        public virtual int FindFullMatchIndex(ReadOnlyCollection<int> matchIndexes)
        {
            foreach (int i in matchIndexes)
                if (string.Equals(FilteringBehavior.ItemText(ComboBox.Items[i], TextPath), ComboBox.Text, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            return -1;
        }

        private string TextPath => System.Windows.Controls.TextSearch.GetTextPath(ComboBox);
    }

    public class AsyncItemSearchEventArgs : EventArgs
    {
        public AsyncItemSearchEventArgs(IEnumerable<object> items) : this(items, false, null) { }

        public AsyncItemSearchEventArgs(IEnumerable<object> items, bool isCanceled, Exception error)
        {
            Items = items;
            IsCanceled = isCanceled;
            Error = error;
        }

        public IEnumerable<object> Items { get; }
        public bool IsCanceled { get; }
        public Exception Error { get; }
    }
}

namespace Telerik.Windows.Controls.Primitives
{
    public interface IAsyncItemSearch
    {
        event EventHandler<AsyncItemSearchEventArgs> ItemsFound;
        void FindItems(Predicate<object> match);
    }

    public interface IValueRetriever
    {
        object GetValue(object item);
    }
}
