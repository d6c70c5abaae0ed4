/*
 * ACH posting window whose button selects every row of the receipts grid and whose numeric spinner
 * passes focus straight to that grid.
 */
using System.Windows.Threading;
using Landmark.ServiceAgents;
using System.ServiceModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Telerik.Windows.Controls;
using System.Windows.Forms;
using System.Windows;
using Unity = Unity.UnityContainerExtensions;
using Unity;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for PostACHView.xaml
    /// </summary>
    public partial class PostACHView : Window
    {

        public PostACHView()
        {
            InitializeComponent();
        }

        private void RadButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.gridreceipts.SelectAll();
        }

        /// <summary>
        /// Focus moves away as soon as the numeric box receives it, so keyboard input goes to
        /// gridreceipts rather than to the spinner.
        /// </summary>
        private void RadNumericUpDown_GotFocus(object sender, RoutedEventArgs e)
        {
            gridreceipts.Focus();
        }

    }
}
