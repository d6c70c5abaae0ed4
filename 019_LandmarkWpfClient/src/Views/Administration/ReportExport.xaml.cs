/*
 * Code-behind for the report export window, which only loads its XAML.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ReportExport.xaml
    /// </summary>
    public partial class ReportExport : Window
    {
        public ReportExport()
        {
            this.InitializeComponent();
        }
    }
}
