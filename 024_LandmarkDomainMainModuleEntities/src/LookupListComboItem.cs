/*
 * A combo-box item whose DisplayDescription joins Display and Description with one space and skips
 * any part that is null or blank.
 */
using System.Linq;

namespace Landmark.Domain.MainModule.Entities {
    public class LookupListComboItem {

        public string Display { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
        public string Tooltip { get; set; }
        public string DisplayDescription
        {
            get {
                var display = new string[] { Display, Description }.Where(x => !string.IsNullOrWhiteSpace(x));
                return string.Join(" ",display);
            }
            // Assigned values are ignored, because the getter builds the text from Display and
            // Description each time.
            set { }
        }

    }
}
