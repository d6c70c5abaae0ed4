/*
 * Combo box filtering that matches any string item containing the typed text, ignoring case, and
 * accepts a full match only when it is among those matches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Index;

public class ComboListFilteringBehavior : ComboBoxFilteringBehavior
{
    private string? searchText;

    /// <summary>
    /// Relies on searchText saved by the last FindMatchingIndexes call. Returns -1 for blank text,
    /// for no case-insensitively equal item, or for an equal item that is not in matchIndexes.
    /// </summary>
    public override int FindFullMatchIndex(ReadOnlyCollection<int> matchIndexes)
    {
        var index = -1;
        if (!string.IsNullOrWhiteSpace(searchText))
        {
            var fullMatch = ComboBox.Items
                .OfType<string>()
                .FirstOrDefault(x => string.Equals(searchText, x, StringComparison.CurrentCultureIgnoreCase));
            if (fullMatch != null)
            {
                var currentMatchIndex = ComboBox.Items.IndexOf(fullMatch);
                if (matchIndexes.Contains(currentMatchIndex))
                    index = currentMatchIndex;
            }
        }
        return index;
    }

    public override List<int> FindMatchingIndexes(string text)
    {
        searchText = text;
        // Non-string items are skipped. IndexOf returns the first equal item, so duplicate strings
        // repeat the same index.
        return ComboBox.Items
            .OfType<string>()
            .Where(x => x.ToLower().Contains(text.ToLower()))
            .Select(x => ComboBox.Items.IndexOf(x))
            .ToList();
    }
}
