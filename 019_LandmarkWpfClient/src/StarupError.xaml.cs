using System.Windows;

namespace Landmark.Wpf.Client
{
    /// <summary>
    /// Interaction logic for StarupError.xaml
    /// </summary>
    public partial class StarupError : Window
    {
        /// <summary>
        /// The Message label starts empty, so its text must be set after construction.
        /// </summary>
        public StarupError()
        {
            InitializeComponent();
        }
    }
}
