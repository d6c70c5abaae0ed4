/*
 * Pops up a tile list of the order's documents, centred on the main window. On load it preselects
 * the document after the current one when Shift is down, or the one before otherwise, wrapping at
 * the ends. L and the arrow keys then move the selection cyclically, and releasing Ctrl or
 * deactivating the window closes it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Index;

namespace Landmark.Wpf.Client.Views.Orders
{
	/// <summary>
	/// Interaction logic for DocumentSwitcherDialog.xaml
	/// </summary>
	public partial class DocumentSwitcherDialog : Window
	{
		readonly Document CurrentDocument;

		/// <summary>
		/// Set once closing starts, so a deactivation during closing does not call Close again.
		/// </summary>
		private bool _closing = false;

		public DocumentSwitcherDialog(object dataContext, Document currentDocument)
		{
			DataContext = dataContext;
			InitializeComponent();
			CurrentDocument = currentDocument;
		}

		private void RadWindow_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
				this.Close();
		}

		private void RadWindow_KeyDown(object sender, KeyEventArgs e)
		{
			// Shift+L or Right moves forward and wraps from the last tile to the first; plain L or
			// Left moves backward and wraps from the first tile, or from no selection (-1), to the
			// last.
			if (((Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) && (e.Key == Key.L)) || (e.Key == Key.Right))  //forward item
			{
				if (TileList1.SelectedIndex == TileList1.Items.Count - 1)
				{
					TileList1.SelectedIndex = 0;
				}
				else
				{
					TileList1.SelectedIndex++;
				}
			}
			else if ((e.Key == Key.L) || (e.Key == Key.Left))  //backward item
			{
				if (TileList1.SelectedIndex <= 0)
				{

					TileList1.SelectedIndex = TileList1.Items.Count - 1;
				}
				else
				{
					TileList1.SelectedIndex = TileList1.SelectedIndex - 1;
				}
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (TileList1.Items.Count > 0)
			{
				var mainWindow = System.Windows.Application.Current.MainWindow;
				Left = mainWindow.Left + (mainWindow.ActualWidth - ActualWidth) / 2;
				Top = mainWindow.Top + (mainWindow.ActualHeight - ActualHeight) / 2;

				// Matches by reference first and falls back to Id, in case the list holds another
				// instance of the same document.
				var doc = (this.DataContext as ViewModelIndexFields).OrderDocuments.FirstOrDefault(x => x == CurrentDocument) ?? (this.DataContext as ViewModelIndexFields).OrderDocuments.FirstOrDefault(x => x.Id == CurrentDocument.Id);
				if ((Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)))
				{
					// E.g. current at index 3 of 5 gives 4, while current at index 4 gives 5,
					// which wraps to 0. A document not found gives -1 + 1 = 0.
					int tInd = (this.DataContext as ViewModelIndexFields).OrderDocuments.IndexOf(doc) + 1;
					int tInd2 = tInd < (this.DataContext as ViewModelIndexFields).OrderDocuments.Count ? tInd : 0;
					// Clamps to the last tile when the list shows fewer items than OrderDocuments
					// holds.
					while (tInd2 >= TileList1.Items.Count)
					{
						tInd2--;
					}
					TileList1.SelectedItem = TileList1.Items[tInd2];
					TileList1.SelectedIndex = tInd2;
				}
				else
				{
					int tInd = (this.DataContext as ViewModelIndexFields).OrderDocuments.IndexOf(doc) - 1;
					// Current at index 0 wraps to Count - 1; a document not found gives -2, which
					// also wraps to the last.
					int tInd2 = tInd > -1 ? tInd : (this.DataContext as ViewModelIndexFields).OrderDocuments.Count - 1;
					while (tInd2 >= TileList1.Items.Count)
					{
						tInd2--;
					}
					TileList1.SelectedItem = TileList1.Items[tInd2];
					TileList1.SelectedIndex = tInd2;
				}
			}
			else Close();
		}

		private void Window_Deact(object sender, EventArgs e)
		{
			if (!_closing) this.Close();
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_closing = true;
		}
	}
}
