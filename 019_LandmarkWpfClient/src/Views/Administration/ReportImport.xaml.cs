/*
 * Code-behind for the report import window, which only loads its XAML.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ReportImport.xaml
    /// </summary>
    public partial class ReportImport : Window
    {
        public ReportImport()
        {
            this.InitializeComponent();
        }
    }
}
