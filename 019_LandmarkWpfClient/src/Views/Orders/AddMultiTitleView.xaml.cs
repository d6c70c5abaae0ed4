/*
 * Backs a window for adding several titles. The newest instance is kept in a static field so other
 * code can reach it, the copies box takes focus on load, and Ctrl+A on key release asks the bound
 * view model to add documents.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.ViewModels.Orders;

namespace Landmark.Wpf.Client.Views.Orders
{
    /// <summary>
    /// Interaction logic for AddMultiTitleView.xaml
    /// </summary>
    public partial class AddMultiTitleView : Window
    {
        /// <summary>
        /// Overwritten by each new instance and never cleared here, so GetInstance returns the most
        /// recently constructed window.
        /// </summary>
        private static AddMultiTitleView _this;

        public AddMultiTitleView()
        {
            _this = this;
            InitializeComponent();
        }
        public static AddMultiTitleView GetInstance()
        {
            return _this;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            FocusControl();
        }
        public void FocusControl()
        {
            numberofcopies.Focus();
        }

        void Common_KeyUp(object sender, KeyEventArgs e)
        {
            var x = this.DataContext as ViewModelAddMultiTitle;
            if (x == null)
                return;
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)   //CTRL is down
            {
                // Every key released with Ctrl held is marked handled, not only A, so later
                // handlers do not see any Ctrl combination.
                e.Handled = true;
                switch (e.Key)
                {
                    case Key.A:
                        x.AddDocs();
                        break;
                }
            }
        }
    }
}
