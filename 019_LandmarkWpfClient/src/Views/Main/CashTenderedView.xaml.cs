/*
 * Dialog for entering tendered cash. It puts focus on num100 when created. Save flags Parms.Save
 * on the ViewModelCashTendered before closing, and Cancel closes with the flag unchanged.
 */
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModels;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for CashTenderedView.xaml
    /// </summary>
    public partial class CashTenderedView : Window
    {
        public CashTenderedView()
        {
            InitializeComponent();
            num100.Focus();

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as ViewModelCashTendered).Parms.Save = true;
            Close();
        }

    }
}
