/*
 * Code-behind for a process screen that keeps its most recently built instance in a static field.
 * On construction it moves keyboard focus to one of two verify buttons after a half-second delay,
 * choosing by how many locations the settings report. Clicking a button shows a sample-screen
 * panel with one of five images, picked by the button's Tag. Clicking the image hides the panel
 * again. Refresh hands off to the view model set as DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.Services;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModel;
using Telerik.Windows.Controls;



namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for ProcessView.xaml
    /// </summary>
    public partial class ProcessView : UserControl, IRefresh
    {

        /// <summary>
        /// Each constructor call overwrites this field, so Getinstance returns the latest
        /// ProcessView created, or null before any exists.
        /// </summary>
        private static ProcessView _this;
        public static ProcessView Getinstance()
        {
            return _this;
        }

        public ProcessView()
        {
            _this = this;
            InitializeComponent();
            FocusControl();
        }

        public void FocusControl()
        {
            // With more than one location, focus goes to btnVerify; with zero or one, it goes to
            // btnVerifysanslocations. In both cases the Focus call is deferred through
            // UIHelper.SetTimeout with 500 instead of running directly.
            if (Landmark.Wpf.Client.Main.Instance().GetSettingValue.Locations().Count > 1)
                {
                    UIHelper.SetTimeout(500, (System.Action)delegate
                    {
                        btnVerify.Focus();
                    });
                }
                else
                {
                    UIHelper.SetTimeout(500, (System.Action)delegate
                    {
                        btnVerifysanslocations.Focus();
                    });
                }
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            dockSampleScreen.Visibility = Visibility.Collapsed;
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // All five images are hidden first so at most one stays visible. A Tag matching no
            // case leaves them all hidden but still shows the panel.
            imgScan.Visibility = Visibility.Collapsed;
            imgCasierPrep.Visibility = Visibility.Collapsed;
            imgImageQC.Visibility = Visibility.Collapsed;
            imgCashier.Visibility = Visibility.Collapsed;
            imgReturn.Visibility = Visibility.Collapsed;
            switch (((Button)sender).Tag.ToString())
            {
                case "scan":
                    imgScan.Visibility = Visibility.Visible;
                    break;
                case "cachierprep":
                    imgCasierPrep.Visibility = Visibility.Visible;
                    break;
                case "imageqc":
                    imgImageQC.Visibility = Visibility.Visible;
                    break;
                case "cashier":
                    imgCashier.Visibility = Visibility.Visible;
                    break;
                case "return":
                    imgReturn.Visibility = Visibility.Visible;
                    break;
            }

            dockSampleScreen.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// DataContext is cast directly, so a DataContext of another type throws
        /// InvalidCastException and a null one throws NullReferenceException.
        /// </summary>
        public void Refresh()
        {
            ((ViewModelProcess)DataContext).Refresh();
        }
    }
}
