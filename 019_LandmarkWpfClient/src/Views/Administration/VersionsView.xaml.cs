/*
 * Displays application version records and wires its print button to a Telerik print handler built
 * for the versions grid and busy indicator.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;

    using Telerik.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.Services.Printing;
    using Landmark.Wpf.Client.ViewModels;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for VersionsView.xaml
    /// </summary>
    public partial class VersionsView : UserControl
    {
        public VersionsView()
        {
            this.InitializeComponent();
            // Built after InitializeComponent, since the named XAML elements it uses are only
            // assigned there.
            this.PrintButton.Click += TelerikPrintExtensions.GetPrintEvent<AppVersion>(this.BusyIndication, this.VersionsGrid, 7d, null).Invoke;
        }
    }
}
