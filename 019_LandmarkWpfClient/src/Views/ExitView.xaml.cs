/*
 * Code-behind for a view whose Checked handlers switch the application theme and whose buttons
 * resize the main window to preset sizes. Each theme handler replaces the application-level
 * resource stored under the key "Theme" with a new Telerik theme instance. Each size handler sets
 * Width and Height on the window returned by MainWindow.GetInstance(). The view keeps its latest
 * instance in a static field, and the delayed focus callback on load goes through that field to
 * reach its button.
 */
using System.Windows;
using Telerik.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using Landmark.Wpf.Client.ViewModel;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for ExitView.xaml
    /// </summary>
    public partial class ExitView : UserControl
    {
        #region constructor
        /// <summary>
        /// Holds the most recently constructed ExitView, so Getinstance returns null before the
        /// first construction and the newest view once several exist.
        /// </summary>
        private static ExitView _this;
        public static ExitView Getinstance()
        {
            return _this;
        }

        public ExitView()
        {
            // Set before InitializeComponent so the static accessor already points at this view
            // while its XAML is loading.
            _this = this;
            InitializeComponent();
        }
        #endregion
        #region routed events

        private void Office_Black_Checked(object sender, RoutedEventArgs e)
        {
            // A new theme object is created on every check and stored under the "Theme" resource
            // key; the other theme handlers below repeat this with a different theme class.
            System.Windows.Application.Current.Resources["Theme"] = new Office_BlackTheme();
        }

        private void Office_Blue_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Resources["Theme"] = new Office_BlueTheme();
        }

        private void Office_Silver_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Resources["Theme"] = new Office_SilverTheme();
        }

        private void Summer_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Resources["Theme"] = new SummerTheme();
        }

        private void Vista_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Resources["Theme"] = new VistaTheme();
        }

        private void Metro_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Resources["Theme"] = new Windows8Theme();
        }

        private void Transparent_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Resources["Theme"] = new TransparentTheme();
        }

        private void Windows7_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Resources["Theme"] = new Windows7Theme();
        }

        private void Expressions_Dark_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Resources["Theme"] = new Expression_DarkTheme();
        }

        private void btn800600_Click(object sender, RoutedEventArgs e)
        {
            // Widths in these size handlers equal the first figure in the handler name and heights
            // are 40 less than the second, e.g. btn800600 gives 800 by 560 and btn19201080 gives
            // 1920 by 1040.
            MainWindow.GetInstance().Width = 800;
            MainWindow.GetInstance().Height = 560;
        }

        private void btn1024768_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1024;
            MainWindow.GetInstance().Height = 728;
        }

        private void btn12801024_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1280;
            MainWindow.GetInstance().Height = 984;
        }

        private void btn19201080_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1920;
            MainWindow.GetInstance().Height = 1040;
        }

        private void btn16001200_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1600;
            MainWindow.GetInstance().Height = 1160;
        }

        private void btn1440900_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1440;
            MainWindow.GetInstance().Height = 860;
        }

        private void btn1280960_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1280;
            MainWindow.GetInstance().Height = 920;
        }

        private void btn1280800_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1280;
            MainWindow.GetInstance().Height = 760;
        }

        private void btn1280720_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1280;
            MainWindow.GetInstance().Height = 680;
        }

        private void btn1152864_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1152;
            MainWindow.GetInstance().Height = 824;
        }
        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // After a 900 delay through UIHelper.SetTimeout, focus goes to btnWhatsNew on
                // whichever ExitView was constructed last, reached through the static accessor; an
                // exception thrown while scheduling is swallowed.
                UIHelper.SetTimeout(900, () => ExitView.Getinstance().btnWhatsNew.Focus());
            }
            catch
            {
                // ignore
            }
        }
    }
}
