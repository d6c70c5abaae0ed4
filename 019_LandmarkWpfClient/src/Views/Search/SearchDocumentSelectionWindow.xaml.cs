/*
 * Asks which kind of document to search. Each button stores its choice in DocumentType, sets
 * DialogResult to true and closes, so a caller of ShowDialog reads DocumentType after a true
 * result.
 */
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for SearchDocumentSelectionWindow.xaml
    /// </summary>
    public partial class SearchDocumentSelectionWindow : Window
    {
        public SearchDocumentSelectionWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps its default value if the window is closed without either button.
        /// </summary>
        public SearchDocumentType DocumentType {get; set;}

        private void LandmarkDocument_Click(object sender, RoutedEventArgs e)
        {
            DocumentType = SearchDocumentType.Landmark;
            this.DialogResult = true;
            this.Close();
        }

        private void ShowCaseDocument_Click(object sender, RoutedEventArgs e)
        {
            DocumentType = SearchDocumentType.ShowCase;
            this.DialogResult = true;
            this.Close();
        }
    }
}
