/*
 * Window code-behind that only loads its markup and adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Orders {
/// <summary>
/// Interaction logic for CheckFieldsView.xaml
/// </summary>
public partial class CheckFieldsView : Window {
	
	public CheckFieldsView() {
		
		InitializeComponent();
	}
}
}
