/*
 * Code-behind for the dashboard window. The constructor stores itself in a static field so other
 * code can reach it through GetInstance. A window state change asks the view model to recalculate
 * its size. When the window loads with the centralized workflow setting on, it picks a fixed size
 * from the primary screen's dimensions and centers the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModels;

namespace Landmark.Wpf.Client.Views.Main
{
    using Main = Landmark.Wpf.Client.Main;

    public partial class DashBoardView
    {
        /// <summary>
        /// Each new instance overwrites this, so GetInstance returns the most recently constructed
        /// view.
        /// </summary>
        private static DashBoardView _this;
        public object Screen { get; private set; }

        public static DashBoardView GetInstance() => _this;

        public DashBoardView()
        {
            _this = this;
            InitializeComponent();
        }

        private void Win_StateChanged(object sender, EventArgs e)
        {
            // The cast gives null when DataContext is null, which the null-conditional call skips,
            // but it throws if DataContext holds another type.
            ViewModelDashboard vm = (ViewModelDashboard)DataContext;
            vm?.RefreshSize();
        }

        private void DashBoard_Loaded(object sender, RoutedEventArgs e)
        {
            // Example: a 1700 x 1000 screen gives Width 1600 and Height 860, so Left = (1700 -
            // 1600) / 2 = 50. For widths 1280 to 1399, or heights under 800, the XAML size is kept
            // but the window is still centered.
            if (Main.Instance().GetSettingValue.GetCentralizedWorkflow() && SystemParameters.FullPrimaryScreenWidth >= 1280)
            {
                if (SystemParameters.FullPrimaryScreenWidth >= 1800)
                {
                    this.Width = 1800;
                }
                else if (SystemParameters.FullPrimaryScreenWidth >= 1600)
                {
                    this.Width = 1600;
                }
                else if (SystemParameters.FullPrimaryScreenWidth >= 1400)
                {
                    this.Width = 1400;
                }

                if (SystemParameters.FullPrimaryScreenHeight >= 900)
                {
                    this.Height = 860;
                }
                else if (SystemParameters.FullPrimaryScreenHeight >= 800)
                {
                    this.Height = 800;
                }

                this.Left = (SystemParameters.FullPrimaryScreenWidth - this.Width) / 2;
                this.Top = (SystemParameters.FullPrimaryScreenHeight - this.Height) / 2;
            }
        }
    }
}
