/*
 * Formats grouped search values as newline-separated text. GroupNumber 0 marks an ungrouped set,
 * which shows no header and is collapsed in the view. SearchGroups joins each group's text with
 * newlines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.Search
{
    public class SearchGroup
    {
        public int GroupNumber { get; set; }
        public string GroupText
        {
            get { return "Group " + GroupNumber; }
        }
        public List<string> Values { get; set; }
        public System.Windows.Visibility Visibility
        {
            get { return GroupNumber != 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }
        public string Vals
        {
            get
            {
                string nl = Environment.NewLine;
                IEnumerable<string> values = this.Values;
                if (this.GroupNumber != 0)
                {
                    // Union puts the header first but also drops repeated values, so ["A","A"] in
                    // group 2 yields "Group 2" and "A"; group 0 keeps its duplicates.
                    values = new[] { this.GroupText }.Union(this.Values);
                }
                return string.Join(nl, values);
            }
        }
    }

    public sealed class SearchGroups : List<SearchGroup>
    {
        public override string ToString()
        {
            return string.Join(System.Environment.NewLine, this.Select(x => x.Vals));
        }
    }
}
