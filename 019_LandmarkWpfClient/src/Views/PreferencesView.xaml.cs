/*
 * Handles the preferences panel's events: each theme handler replaces the object stored under the
 * application-wide resource key "Theme", and each size button resizes the main window through its
 * static accessor. The constructor records the new view in a static field, so other code can reach
 * the most recently built view through Getinstance. Apart from that field, no state is shared, so
 * the handlers run independently and in any order.
 */
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Landmark.Application;
using Landmark.Domain.MainModule.Entities;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Microsoft.Win32;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.Flow.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Controls.Charting;
using System.Windows.Controls.Primitives;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using Landmark.ServiceAgents;
using Landmark.Infrastructure.CrossCutting.Utility;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.Utilities;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using System.Printing;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using System.ServiceModel.Syndication;
using Telerik.Windows.Documents.Media;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for PreferencesView.xaml
    /// </summary>
    public partial class PreferencesView : UserControl
    {
        /// <summary>
        /// Holds the last view constructed. It stays null until the first constructor runs and is
        /// overwritten if another view is created later.
        /// </summary>
        private static PreferencesView _this;

        /// <summary>
        /// Returns whatever the constructor last stored, so a caller that runs before any view
        /// exists receives null.
        /// </summary>
        public static PreferencesView Getinstance()
        {
            return _this;
        }

        public PreferencesView()
        {
            // Assigned before InitializeComponent, so the static accessor already returns this
            // view while the XAML is being loaded.
            _this = this;
            InitializeComponent();
        }

        private void Office_Black_Checked(object sender, RoutedEventArgs e)
        {
            // Storing under the same key replaces the previous theme object rather than adding
            // another, so only the most recently checked theme remains in the resources. Every
            // theme handler below follows this pattern.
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
            // Each size handler sets Width to the first number in its name and Height to the
            // second number minus 40. For example, 800x600 gives 800 by 560. These are WPF
            // device-independent units, so on a scaled display the physical window size differs
            // from these numbers.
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
            // The 1920x1080 preset keeps the same reduction: 1080 - 40 = 1040.
            MainWindow.GetInstance().Width = 1920;
            MainWindow.GetInstance().Height = 1040;
        }
        private void btn16001200_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GetInstance().Width = 1600;
            // For 1600x1200 the height becomes 1200 - 40 = 1160.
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
            // The last preset follows the same rule: 864 - 40 = 824, while the width stays at
            // 1152.
            MainWindow.GetInstance().Height = 824;
        }
    }
}
