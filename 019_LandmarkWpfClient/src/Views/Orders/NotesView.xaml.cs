/*
 * A window that puts keyboard focus in the txtnote box as soon as its components exist.
 */
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Orders {
    /// <summary>
    /// Interaction logic for NotesView.xaml
    /// </summary>
    public partial class NotesView : Window {
        public NotesView() {
            InitializeComponent();
            this.txtnote.Focus();
        }
    }
}
