/*
 * Opens the case search view as a window.
 */
using System.Windows;
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModels.Search;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for ShowCaseSearchWindow.xaml
    /// </summary>
    public partial class ShowCaseSearchWindow : Window
    {
        public ShowCaseSearchWindow()
        {

            InitializeComponent();

            // Gives the ShowCaseView's view model this window. This must come after
            // InitializeComponent, which creates ShowCaseView.
            ShowCaseView.ViewModel.Window = this;

        }
    
    }
}
