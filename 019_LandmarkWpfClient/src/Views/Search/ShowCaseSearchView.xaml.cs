/*
 * Hosts the ShowCase search control. After the XAML loads, it builds the view model around the
 * markup's Viewer control and exposes it as both DataContext and ViewModel.
 */
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModels.Search;
using Landmark.Wpf.Client.ImageViewer;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for ShowCaseSearchView.xaml
    /// </summary>
    public partial class ShowCaseSearchView : UserControl
    {
        public ShowCaseSearchView()
        {
            this.InitializeComponent();
            // Viewer exists only after InitializeComponent, so this line must stay after it.
            this.DataContext = this.ViewModel = new ViewModelShowCaseSearch(this.Viewer);
        }

        public ViewModelShowCaseSearch ViewModel { get; set; }
    }
}
