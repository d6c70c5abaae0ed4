/*
 * Dialog for choosing documents from an order, bound to a view model built from that order; Accept
 * sets a true dialog result, after which the caller reads SelectedDocuments.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.Views.Orders
{
	/// <summary>
	/// Interaction logic for MoveDocumentWindow.xaml
	/// </summary>
	public partial class MoveDocumentWindow : Telerik.Windows.Controls.RadWindow
	{
		public MoveDocumentWindow(Order order)
		{
			InitializeComponent();
			DataContext = new ViewModels.Orders.ViewModelMoveDocumentWindow(order);
		}


		/// <summary>
		/// Evaluated lazily, so each enumeration casts whatever items are selected in the list at
		/// that moment.
		/// </summary>
		public IEnumerable<ViewModels.Orders.MoveDocumentModel> SelectedDocuments { get { return Documents.SelectedItems.Cast<ViewModels.Orders.MoveDocumentModel>(); } }

		private void Accept_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}
	}
}
