// Written for the part's start, which no file of the first commit declares: opens the search window
// with its view model.
using System.Windows;

namespace OfflineViewer
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new MainWindow { DataContext = new MainWindowViewModel() }.Show();
        }
    }
}
