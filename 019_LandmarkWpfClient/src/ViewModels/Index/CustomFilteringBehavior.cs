/*
 * Widens the standard matching so that an empty search, or one with no matches, lists every item
 * except the escaped ones instead of an empty list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Index;

public class CustomFilteringBehavior : FilteringBehavior
{
    public override IEnumerable<object> FindMatchingItems(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
    {
        // Typing text that no item contains returns all non-escaped items in their original order,
        // not the empty base result.
        var matchingItems = base.FindMatchingItems(searchText, items, escapedItems, textSearchPath, textSearchMode);

        // if search result is empty show all items
        if (string.IsNullOrEmpty(searchText) || (matchingItems?.Count() ?? 0) == 0)
            return ((IEnumerable<object>)items).Where(x => !escapedItems.Contains(x));
        else
            return matchingItems!;
    }
}
