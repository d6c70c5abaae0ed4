/*
 * Dialog that reports the user's choice through the Parms object of its ViewModelCashDrops: Save
 * sets Parms.Save, and Print copies the selected cash drop into Parms.Selected. Both actions then
 * close the window.
 */
using Landmark.Wpf.Client.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for CashDropsView.xaml
    /// </summary>
    public partial class CashDropsView : Window
    {
        public CashDropsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both handlers require the DataContext to be a ViewModelCashDrops; any other value makes
        /// the cast yield null.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as ViewModelCashDrops).Parms.Save = true;
            Close();
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as ViewModelCashDrops).Parms.Selected =
                (this.DataContext as ViewModelCashDrops).SelectedCashDrop;
            Close();
        }
    }
}
