/*
 * Hosts the report search window. Both buttons render the current report to PDF, open the order
 * view in the Orders workspace with those bytes wrapped in a SearchReport, then close this window.
 * They differ only in the Existing flag passed along.
 */
using Landmark.Wpf.Client.Models;
using Landmark.Wpf.Client.ViewModels;
using System.Windows;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Reports
{
    /// <summary>
    /// Interaction logic for SearchReportsWindow.xaml
    /// </summary>
    public partial class SearchReportsWindow : RadWindow
    {
        public ViewModelSearchReportsWindow ViewModel { get; set; }

        public SearchReportsWindow()
        {
            this.InitializeComponent();
            this.DataContext = this.ViewModel = new ViewModelSearchReportsWindow();
        }

        private void CreateTransaction_Click(object sender, RoutedEventArgs e)
        {
            this.CreateTransaction(false);
        }

        private void AddToExistingTransaction_Click(object sender, RoutedEventArgs e)
        {
            this.CreateTransaction(true);
        }

        /// <summary>
        /// A value of true marks the report for adding to an existing transaction, and false for a
        /// new one. The selected report's Code travels along as ProgramControl.
        /// </summary>
        private void CreateTransaction(bool existing)
        {
            // ReportV and SelectedReport must be set before a button is clicked; if either is
            // null, this line or the next throws.
            var pdfbytes = this.ViewModel.ReportV.GetPDF();
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "searchreport",
                new SearchReport { Report = pdfbytes, Existing = existing, ProgramControl = this.ViewModel.SelectedReport.Code });
            this.Close();

        }
    }
}
