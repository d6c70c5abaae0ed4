/*
 * Loads the export view's XAML and gives each instance its own new ViewModelCustomExport as data
 * context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Landmark.Wpf.Client.Views.Export
{
	/// <summary>
	/// Interaction logic for CustomExportView.xaml
	/// </summary>
	public partial class CustomExportView : UserControl
	{
		public CustomExportView()
		{
			this.InitializeComponent();
			this.DataContext = new Landmark.Wpf.Client.ViewModels.Export.ViewModelCustomExport();
		}
	}
}
