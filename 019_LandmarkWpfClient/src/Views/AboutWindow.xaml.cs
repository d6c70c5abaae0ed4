/*
 * Shows the About window built from its XAML; clicking its button closes the window, and nothing
 * else happens here.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
