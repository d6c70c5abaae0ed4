/*
 * Calculator window that exposes its latest instance statically, subscribes to the shared focus
 * event and puts the index field view into search mode when it is constructed. On load, and
 * whenever the document type list opens, focus goes to that list. On closing, it removes one
 * document type with a fixed negative id, and that type's fields, from the shared Main
 * collections. FeesGridFocused reports whether keyboard focus is in a text box bound to a document
 * fee.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ImageGear.Core;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.Views.Index;
using Microsoft.Practices.Prism.Events;
using Telerik.Windows.Documents;
using Telerik.Windows.Documents.FormatProviders;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.UI;


namespace Landmark.Wpf.Client.Views.Orders
{
	using Main = Landmark.Wpf.Client.Main;
	/// <summary>
	/// Interaction logic for TransferBondCalculatorView.xaml
	/// </summary>
	public partial class TransferBondCalculatorView : Window
	{
		private static TransferBondCalculatorView _this;
		public static TransferBondCalculatorView GetInstance()
		{
			return _this;
		}

		public TransferBondCalculatorView()
		{
			_this = this;
			InitializeComponent();
			SubscribeToEvents();
			IndexFieldsView.SetSearchMode();
			SetDefaultFocus();
		}

		public void SetDefaultFocus()
		{
		}

		#region Events

		public void SubscribeToEvents()
		{
			GetEvent<Events.FocusControl>().Subscribe(FocusControl);
		}

		public void UnSubscribe()
		{
			GetEvent<Events.FocusControl>().Unsubscribe(FocusControl);
		}

		public static Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator
		{
			get
			{
				return GetService<Microsoft.Practices.Prism.Events.IEventAggregator>();
			}
		}

		public static T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
		{
			return EventAggregator.GetEvent<T>();
		}

		#endregion Events

		#region Services

		public static T GetService<T>() where T : class
		{
			return Client.Services.Container.ServiceContainer.Instance.GetService<T>();
		}
		#endregion Services

		public void FocusControl(string control)
		{
			switch ((control ?? "").ToLower())
			{
				
			}
		}

		private void cboDocumentTypesb_DropDownOpened(object sender, EventArgs e)
		{
			cboDocumentTypesb.Focus();
		}

		private void Print_Click(object sender, RoutedEventArgs e)
		{
			// Requires DataContext to be a ViewModelExciseCalculator, because the cast gives null
			// for any other type.
			ViewModelExciseCalculator viewModel = DataContext as ViewModelExciseCalculator;

			List<String> Lines = new List<string>();
			// Unset dates fall back to their default value through GetValueOrDefault, and the
			// price uses the current culture's currency format.
			String Line = "Sale Date: " + viewModel.SaleDate.GetValueOrDefault().ToString("MM/dd/yyy") +
				"\t\tSale Price: " + viewModel.SalePrice.ToString("C") +
				"\t\tDate Printed: " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt");
			Lines.Add(Line);

			// A null jurisdiction yields no code through the null-conditional operator, and string
			// concatenation treats that null as empty.
			Line = "Jurisdiction: " + viewModel.SelectedJurisdiction?.Code + "\t\t\tParcel #: " + viewModel.ParcelID + "\t\t\tPayment Date: " + viewModel.PaymentDate.GetValueOrDefault().ToString("MM/dd/yyyy");
			Lines.Add(Line);
		}

		private void Window_Closing(object sender, CancelEventArgs e)
		{
			// The Any check guarantees the lookups below find the type; its fields leave the flat
			// field list before the type itself is removed.
			if (Main.DocumentTypes.Any(t => t.Id == -8675309))
			{
				// Loops over the type's own field list while removing items from
				// Main.DocumentTypeFields, which is a separate collection.
				foreach (var f in Main.DocumentTypes.FirstOrDefault(t => t.Id == -8675309).DocumentTypeFields)
				{
					Main.DocumentTypeFields.Remove(f);
				}
				Main.DocumentTypes.Remove(Main.DocumentTypes.FirstOrDefault(t => t.Id == -8675309));
			}
		}

		public bool FeesGridFocused()
		{
			var oo = FocusManager.GetFocusedElement(this);
			var o = Keyboard.FocusedElement;

			// True only for a focused TextBox whose DataContext is a DocumentFee; any other
			// focused element, or none at all, gives false.
			if (o is TextBox tb && tb.DataContext != null && tb.DataContext is DocumentFee) return true; else return false;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			cboDocumentTypesb.Focus();
		}
	}
}
