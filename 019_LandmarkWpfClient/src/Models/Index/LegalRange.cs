/*
 * Holds one parsed range for a field, either numeric or alphabetic, along with position indexes
 * and validity markers.
 */
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Wpf.Client.Models.Index
{
    public class LegalRange
    {
        public string Value { get; set; }
        public string Field { get; set; }
        public int LastIndex { get; set; }
        public int FirstIndex { get; set; }

        public IEnumerable<int> Range { get; set; }
        public bool IsAlphaRange { get; set; }
        public IEnumerable<string> AlphaRange { get; set; }

        /// <summary>
        /// Numbers are returned as their string forms, so both kinds of range bind as strings.
        /// </summary>
        public IEnumerable<string> RangeItems { get { return IsAlphaRange ? AlphaRange : Range.Select(t => t.ToString()); } }

        public bool HasItems
        {
            get
            {
                // An invalid range still reports items; otherwise a null or empty active sequence
                // gives false.
                return Invalid ? true : (IsAlphaRange ? (AlphaRange != null && AlphaRange.Count() > 0) : (Range != null && Range.Count() > 0));
            }
        }

        public int InvalidIndex { get; set; }
        public bool Invalid { get; set; }
    }
}
