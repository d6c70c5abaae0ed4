/*
 * Builds a ViewModelInputBox from the title, the prompt and an optional default answer, sets it as
 * the DataContext, and reports OK or Cancel through DialogResult. The Enter key in the answer box
 * accepts. Escape, whether in the answer box or anywhere in the window, cancels. The two buttons
 * do the same as these keys.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Interaction logic for InputBoxWindow.xaml
    /// </summary>
    public partial class InputBoxWindow : Window
    {
        /// <summary>
        /// Leaves DataContext unset, so this constructor gives the XAML no ViewModelInputBox.
        /// </summary>
        public InputBoxWindow() {
            InitializeComponent();            
        }

        public InputBoxWindow(string title, string prompt, string defaultvalue) {

            ViewModelInputBox viewmodel = new ViewModelInputBox
            {
                Title = title,
                Prompt = prompt,
                Answer = defaultvalue
            };

            // DataContext is assigned before InitializeComponent, so the view model is already in
            // place when the XAML elements are created.
            this.DataContext = viewmodel;
            InitializeComponent();
        }

        public InputBoxWindow(string title, string prompt)
        {
            ViewModelInputBox viewmodel = new ViewModelInputBox
            {
                Title = title,
                Prompt = prompt
            };

            this.DataContext = viewmodel;
            InitializeComponent();
        }

        public InputBoxWindow(ViewModelInputBox viewmodel) {
            this.DataContext = viewmodel;
            InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult needs the window to have been opened with ShowDialog; true makes
        /// ShowDialog return true.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Handled = true stops the KeyDown from bubbling on to window_KeyDown, so one Escape
        /// closes the dialog only once.
        /// </summary>
        private void txtanswer_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                e.Handled = true;
                this.DialogResult = true;
                this.Close();
            }
            if (e.Key == Key.Escape) {
                e.Handled = true;
                this.DialogResult = false;
                this.Close();
            }            
        }

        private void window_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                e.Handled = true;
                this.DialogResult = false;
                this.Close();
            }
        }
    }
}
