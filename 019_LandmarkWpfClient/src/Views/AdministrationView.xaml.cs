/*
 * Hosts the administration screen and exposes its most recently constructed instance through the
 * static Getinstance accessor.
 */
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.ViewModels;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for AdministrationView.xaml
    /// </summary>
    public partial class AdministrationView : UserControl
    {
        private static AdministrationView _this;
        public static AdministrationView Getinstance()
        {
            return _this;
        }

        public AdministrationView()
        {
            // Assigned before InitializeComponent, so Getinstance already returns this view while
            // its XAML loads; before any construction it returns null.
            _this = this;
            InitializeComponent();
        }
    }
}
