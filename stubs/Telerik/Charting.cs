// Stand-in for Telerik UI for WPF's RadChart (Telerik.Windows.Controls and
// Telerik.Windows.Controls.Charting), which is not served here: the chart is a WPF Control that
// holds its default view, series mappings and filter descriptors as data; no chart is drawn.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadChart : Control
    {
        public ChartDefaultView DefaultView { get; set; }
        public SeriesMappingCollection SeriesMappings { get; } = new SeriesMappingCollection();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public class SeriesMapping { }

    public class SeriesMappingCollection : ObservableCollection<SeriesMapping> { }

    public class ChartDefaultView : Control
    {
        public ChartLegend ChartLegend { get; set; }
        public ChartTitle ChartTitle { get; set; }
        public ChartArea ChartArea { get; set; }
    }

    public class ChartLegend : ItemsControl { }

    public class ChartTitle : ContentControl { }

    public class ChartArea : ItemsControl
    {
        public string LegendName { get; set; }
    }
}
