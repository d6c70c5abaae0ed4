/*
 * Gives the checks search view a code-behind that only loads its XAML.
 */
using Telerik.Windows.Controls;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for SearchChecksView.xaml
    /// </summary>
    public partial class SearchChecksView : UserControl
    {
        public SearchChecksView()
        {
            InitializeComponent();
        }
    }
}
