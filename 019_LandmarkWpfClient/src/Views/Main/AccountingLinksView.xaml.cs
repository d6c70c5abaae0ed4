/*
 * Code-behind for a window that only loads its XAML layout and adds no behavior of its own.
 */
using Landmark.Wpf.Client.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for AccountingLinksView.xaml
    /// </summary>
    public partial class AccountingLinksView : Window
    {
        public AccountingLinksView()
        {
            InitializeComponent();
        }

    }
}
