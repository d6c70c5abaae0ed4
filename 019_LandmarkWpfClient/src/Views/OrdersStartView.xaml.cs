/*
 * Orders start screen that takes focus when loaded and, on every size change, limits its scroll
 * viewer's height relative to the main window.
 */
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for OrdersStartView.xaml
    /// </summary>
    public partial class OrdersStartView : UserControl
    {
        public OrdersStartView()
        {
            InitializeComponent();
        }
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Focus();
        }
        private void UserControl_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            try
            {
                // Keeps the scroll viewer 228 shorter than the main window, e.g. a window height
                // of 760 gives 532; if this throws, such as on a negative result when the window
                // is under 228 high, 500 is used instead.
                this.scrViewer.MaxHeight = MainWindow.GetInstance().Height - 228;
            }
            catch
            {
                try
                {
                    this.scrViewer.MaxHeight = 500;
                }
                catch { }
            }
        }
    }
}
