// MainWindow.xaml.cs is not among the sources: the shell window written from its callers
// (MainWindow.GetInstance(), IsClosing read by the search views that hide instead of closing).
using System.ComponentModel;
using System.Windows;

namespace Landmark.Wpf.Client
{
    public partial class MainWindow : Window
    {
        private static MainWindow instance;

        public MainWindow()
        {
            InitializeComponent();
            instance = this;
        }

        public static MainWindow GetInstance()
        {
            return instance;
        }

        public bool IsClosing { get; private set; }

        protected override void OnClosing(CancelEventArgs e)
        {
            IsClosing = true;
            base.OnClosing(e);
            if (e.Cancel)
                IsClosing = false;
        }
    }
}
