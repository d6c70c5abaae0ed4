// CloseRadWindow is not among the sources: written from its caller, SearchView, which calls it on its result grid as
// the view unloads; it closes the RadWindows still open over the grid's window (those that window owns), so none
// outlives the view.
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client
{
    public static class GridWindowExtensions
    {
        public static void CloseRadWindow(this RadGridView grid)
        {
            var owner = Window.GetWindow(grid);
            if (owner == null || System.Windows.Application.Current == null) return;
            foreach (var window in System.Windows.Application.Current.Windows.OfType<RadWindow>().Where(w => w.Owner == owner).ToList())
                window.Close();
        }
    }
}
