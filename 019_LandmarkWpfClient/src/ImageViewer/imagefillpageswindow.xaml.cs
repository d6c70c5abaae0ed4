/*
 * Asks for a page count and exposes it through NumberOfPages. OK closes with a true result only
 * when the text parses as an integer, and Cancel closes with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Interaction logic for ImageFillPagesWindow.xaml
    /// </summary>
    public partial class ImageFillPagesWindow : Telerik.Windows.Controls.RadWindow
    {
        public int NumberOfPages { get; set; }

        public ImageFillPagesWindow()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            int nop = 0;
            // Text that does not parse, such as "abc", leaves the window open and NumberOfPages
            // unchanged. Zero and negative numbers do parse and are accepted.
            if (Int32.TryParse(this.NumberOfPagesText.Text, out nop))
            {
                this.NumberOfPages = nop;
                this.DialogResult = true;
                this.Close();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
