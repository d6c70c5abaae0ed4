/*
 * RadWindow that creates its own ViewModelQueryMemory as DataContext and, once loaded, makes its
 * hosting WPF window appear in the taskbar with the RadWindow header text as its title.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;
using System.Windows;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for QueryMemoryWindow.xaml
    /// </summary>
    public partial class QueryMemoryWindow : RadWindow
    {
        public QueryMemoryWindow()
        {
            InitializeComponent();
            this.DataContext = new ViewModelQueryMemory();
        }

        private void QueryMemoryWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var window = (sender as RadWindow).ParentOfType<Window>();
            if (window != null)
            {
                window.ShowInTaskbar = true;
                // A null Header leaves the title null because of the null-conditional call.
                window.Title = this.Header?.ToString();
            }
        }
    }
}
