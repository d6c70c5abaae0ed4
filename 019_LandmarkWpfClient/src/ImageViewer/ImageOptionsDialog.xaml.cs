/*
 * A modal chooser that records which of five image actions the user picked and then closes, so the
 * caller can read ImageAction once the dialog is gone. Each button handler sets the field and
 * closes the window, and the Escape key takes the same path as Cancel.
 */
using System.Windows;
using System.Windows.Input;
using Landmark.Wpf.Client;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Interaction logic for ImageOptionsDialog.xaml
    /// </summary>
    public partial class ImageOptionsDialog : Window
    {
        public SelectImageAction ImageAction { get { return _imageAction; } }
        /// <summary>
        /// Starts as Cancel, so closing the window any other way, such as by its title-bar button,
        /// still reports Cancel.
        /// </summary>
        private SelectImageAction _imageAction = SelectImageAction.Cancel;

        public ImageOptionsDialog()
        {
            InitializeComponent();
        }

        private void btnAppend_Click(object sender, RoutedEventArgs e)
        {
            _imageAction = SelectImageAction.Append;
            this.Close();
        }

        private void btnReplaceEntire_Click(object sender, RoutedEventArgs e)
        {
            _imageAction = SelectImageAction.ReplaceAll;
            this.Close();
        }

        private void btnReplaceCurrent_Click(object sender, RoutedEventArgs e)
        {
            _imageAction = SelectImageAction.Replace;
            this.Close();
        }

        private void btnInsert_Click(object sender, RoutedEventArgs e)
        {
            _imageAction = SelectImageAction.Insert;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _imageAction = SelectImageAction.Cancel;
            this.Close();
        }

        private void window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Marked handled so the Escape press is not processed further once the dialog has
                // decided to close.
                e.Handled = true;
                _imageAction = SelectImageAction.Cancel;
                this.Close();
            }
        }
    }
}
