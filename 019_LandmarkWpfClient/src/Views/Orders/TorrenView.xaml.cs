/*
 * Window whose latest instance is reachable statically, with numeric boxes that show no digit
 * grouping, focus requests arriving through a Prism event, and a view model that is saved when the
 * window closes. The constructor records the instance, sets up the boxes, subscribes FocusControl
 * and schedules the first focus. FocusControl moves focus to a named box after a delay. Print
 * flags the view model's parameters for printing and closes, and the closing handler then calls
 * Save, so the print flag is saved along with the data.
 */
using CefSharp;
using CefSharp.Wpf;
using ImageGear.Core;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.Views.Index;
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows;
using System.Windows.Controls;


namespace Landmark.Wpf.Client.Views.Orders
{
	/// <summary>
	/// Interaction logic for TorrenView.xaml
	/// </summary>
	public partial class TorrenView : Window
	{
		/// <summary>
		/// Holds the most recently constructed window; GetInstance returns it, or null before any
		/// window has been built.
		/// </summary>
		private static TorrenView _this;
		public static TorrenView GetInstance()
		{
			return _this;
		}

		public TorrenView()
		{
			_this = this;
			InitializeComponent();
			// Each box gets its own NumberFormatInfo with an empty group separator, so 12345 shows
			// as 12345 rather than 12,345.
			txtCertno.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txtCertno.NumberFormatInfo.NumberGroupSeparator = "";
			txtvol.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txtvol.NumberFormatInfo.NumberGroupSeparator = "";
			txtpage.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txtpage.NumberFormatInfo.NumberGroupSeparator = "";
			txttitle.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txttitle.NumberFormatInfo.NumberGroupSeparator = "";
			txtorigcert.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txtorigcert.NumberFormatInfo.NumberGroupSeparator = "";
			txtorigvol.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txtorigvol.NumberFormatInfo.NumberGroupSeparator = "";
			txtorigpage.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txtorigpage.NumberFormatInfo.NumberGroupSeparator = "";
			txtfromcert.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txtfromcert.NumberFormatInfo.NumberGroupSeparator = "";
			txtfromvol.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txtfromvol.NumberFormatInfo.NumberGroupSeparator = "";
			txtfrompage.NumberFormatInfo = new System.Globalization.NumberFormatInfo();
			txtfrompage.NumberFormatInfo.NumberGroupSeparator = "";
			SubscribeToEvents();
			SetDefaultFocus();
		}

		public void SetDefaultFocus()
		{
			// Runs the focus call after a 200 ms timeout rather than at once, while the
			// constructor is still running.
			Client.ViewModel.UIHelper.SetTimeout(200, () => txtCertno.Focus());
		}

		#region Events

		public void SubscribeToEvents()
		{
			GetEvent<Events.FocusControl>().Subscribe(FocusControl);
		}

		/// <summary>
		/// Counterpart of SubscribeToEvents; call it to stop this window reacting to focus
		/// requests.
		/// </summary>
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
			// Matches on the lowercased name, so case does not matter; null becomes empty, and
			// names not listed are ignored.
			switch ((control ?? "").ToLower())
			{
				case "torrenview.txtownername":
					Client.ViewModel.UIHelper.SetTimeout(200, () => txtOwnerName.Focus());
					break;
				case "torrenview.txtfileno":
					Client.ViewModel.UIHelper.SetTimeout(200, () => txtFileNo.Focus());
					break;
			}
		}

		private void Print_Click(object sender, RoutedEventArgs e)
		{
			(DataContext as ViewModelTorren).Parms.Print = true;
			Close();
		}

		private void Window_Closing(object sender, CancelEventArgs e)
		{
			(DataContext as ViewModelTorren).Save();
		}
	}
}
