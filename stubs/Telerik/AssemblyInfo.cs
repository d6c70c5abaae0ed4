// Stand-in for Telerik UI for WPF: maps its XAML namespace to the CLR namespaces stood in here.
using System.Runtime.CompilerServices;
using System.Windows.Markup;

// the navigation stand-in reads an item's text as the filtering behaviours do
[assembly: InternalsVisibleTo("Telerik.Windows.Controls.Navigation")]

[assembly: XmlnsPrefix("http://schemas.telerik.com/2008/xaml/presentation", "telerik")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Data")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Charting")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Docking")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Data.DataForm")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Gauge")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.VirtualGrid")]
