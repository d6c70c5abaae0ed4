using Landmark.Wpf.Client.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for HomeView.xaml
    /// </summary>
    public partial class HomeView : UserControl
    {
        public HomeView()
        {
            // Only the first HomeView built is registered in the navigation cache; later instances
            // are never stored under this key.
            if (!NavigationController.Cache.ContainsKey("Landmark.Wpf.Client.Views.HomeView"))
            {
                NavigationController.Cache.Add("Landmark.Wpf.Client.Views.HomeView", this);
            }
            
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // show a red test build title when running in test mode.
            if (Client.Main.TestMode)
            {
                txtdashboard.Text = "Test Build";
                txtdashboard.Foreground = new SolidColorBrush(Colors.Red);
            }

            this.Focus();
            // Settimeout is a hack but it's the most reliable way to have it focus after the content is loaded.
            UIHelper.SetTimeout(150, () => this.Focus());
            // The fee rounding rule is reapplied on every load, so a settings change takes effect
            // the next time the dashboard appears. The setting's number is cast straight to the
            // ExpressMath enum.
            ExpressMath.ExpressionEngine.RoundingRule =(ExpressMath.ExpressionEngine.RoundingTieBreakingRule)Client.Main.Instance().GetSettingValue.FeeCalculationRoundingRule;
        }
         
    }
}
