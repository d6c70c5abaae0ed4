/*
 * Hosts the audit RadWindow; the second constructor loads the XAML, then parents the window to the
 * main window, titles it and binds a view model built from the tables.
 */
using System.Collections.Generic;
using System.Windows;
using Landmark.Wpf.Client.ViewModels.Audit;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Audit
{
    /// <summary>
    /// Interaction logic for AuditWindowView.xaml
    /// </summary>
    public partial class AuditWindowView : RadWindow
    {
        public AuditWindowView()
        {
            this.InitializeComponent();           
        }
        /// <summary>
        /// Chaining to this() loads the XAML before the header and DataContext are assigned.
        /// </summary>
        public AuditWindowView(Dictionary<string, List<long>> tables, string header)
            : this()
        {
            this.Owner = System.Windows.Application.Current.MainWindow;
            this.Header = header;
            this.DataContext = new ViewModelAuditWindow(tables);
        }
    }
}
