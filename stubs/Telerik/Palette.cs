// Stand-in for Telerik UI for WPF's Windows8Touch theme palette (Telerik.Windows.Controls.Windows8TouchPalette),
// which is not served here: the colours App sets at start (main, main foreground, medium, low, high), kept for the
// theme's brushes to read.
using System.Windows.Media;

namespace Telerik.Windows.Controls.Windows8TouchPalette
{
    public static class Palette
    {
        public static Color MainColor { get; set; }
        public static Color MainForegroundColor { get; set; }
        public static Color MediumColor { get; set; }
        public static Color LowColor { get; set; }
        public static Color HighColor { get; set; }
    }
}
