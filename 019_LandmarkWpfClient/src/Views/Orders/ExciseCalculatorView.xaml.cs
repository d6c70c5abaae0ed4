/*
 * Backs the excise calculator window. It keeps its newest instance in a static field and focuses
 * the parcel box shortly after construction. It also subscribes to the FocusControl event through
 * the event aggregator taken from the service container. Print builds a two-line header from the
 * view model and opens a preview of the detail or summary grid.
 */
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Administration;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ViewModels;
using Telerik.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Printing;
using Landmark.Wpf.Client.Events;
using Microsoft.Practices.Prism.Events;
using Landmark.Wpf.Client.Services.Container;

namespace Landmark.Wpf.Client.Views.Orders
{
	/// <summary>
	/// Interaction logic for ExciseCalculatorView.xaml
	/// </summary>
	public partial class ExciseCalculatorView : Window
	{
		/// <summary>
		/// Overwritten by each constructed window; GetInstance returns the latest one.
		/// </summary>
		private static ExciseCalculatorView _this;
		public static ExciseCalculatorView GetInstance()
		{
			return _this;
		}
		public ExciseCalculatorView()
		{
			_this = this;
			InitializeComponent();
			SubscribeToEvents();
			SetDefaultFocus();
		}
		public void SetDefaultFocus()
		{
			// The constructor runs before the window is shown, so focus is deferred by 200 ms.
			UIHelper.SetTimeout(200, () => txtParcel.Focus());
		}
		public void SubscribeToEvents()
		{
			GetEvent<FocusControl>().Subscribe(FocusControl);
		}

		/// <summary>
		/// Undoes the subscription made in the constructor.
		/// </summary>
		public void UnSubscribe()
		{
			GetEvent<FocusControl>().Unsubscribe(FocusControl);
		}

		/// <summary>
		/// Resolved from the service container on every access, not cached.
		/// </summary>
		public static IEventAggregator EventAggregator
		{
			get { return GetService<IEventAggregator>(); }
		}
		public static TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
		{
			return EventAggregator.GetEvent<TEvent>();
		}
		public static T GetService<T>() where T : class
		{
			return ServiceContainer.Instance.GetService<T>();
		}
		public void FocusControl(string control)
		{
			switch ((control ?? "").ToLower())
			{
			}
		}


		private void Print_Click(object sender, RoutedEventArgs e)
		{
			var viewModel = (this.DataContext as ViewModelExciseCalculator);

			List<string> header = new List<string>();

			// Header rows space their fields with runs of tabs. A missing sale or payment date
			// prints as DateTime's default value, and a missing jurisdiction leaves the code
			// blank.
			var row1 = "Sale Date: " + viewModel.SaleDate.GetValueOrDefault().ToString("MM/dd/yyy") + "\t\tSale Price: " + viewModel.SalePrice.ToString("C") + "\t\tDate Printed: " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt");
			header.Add(row1);
			row1 = "Jurisdiction: " + viewModel.SelectedJurisdiction?.Code + "\t\t\tParcel #: " + viewModel.ParcelID + "\t\t\tPayment Date: " + viewModel.PaymentDate.GetValueOrDefault().ToString("MM/dd/yyyy");
			header.Add(row1);

			// The header goes only to the portrait summary preview; the landscape detail preview
			// prints the grid alone.
			if ((this.DataContext as ViewModelExciseCalculator).ShowFeeDetail)
				gridDetail.PrintPreview(PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
			else
				gridSummary.PrintPreview(PageOrientation.Portrait, PrintExtensions.ZoomType.TwoWide, header);
		}
	}
}
