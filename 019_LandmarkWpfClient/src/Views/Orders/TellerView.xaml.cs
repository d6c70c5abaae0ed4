using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Landmark.Wpf.Client.Views.Orders
{
	/// <summary>
	/// Interaction logic for TellerView.xaml
	/// </summary>
	public partial class TellerView : Window
	{
		private DispatcherTimer dispatcherTimer = new DispatcherTimer();
		private bool _closing = false;
		public ViewModels.Orders.ViewModelOrder VMOrder;

		public TellerView()
		{
			InitializeComponent();
			Closed += (s, e) => { _closing = true; dispatcherTimer.Stop(); };
		}

		private void btnCanel_Click(object sender, RoutedEventArgs e)
		{
			_closing = true;
			Close();
		}

		/// <summary>
		/// Polling starts only once the window has loaded, checking for the teller's
		/// acknowledgement once per second.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
			dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
			dispatcherTimer.Start();
		}
		private void dispatcherTimer_Tick(object sender, EventArgs e)
		{
			// Stopped during the check so a slow call cannot overlap the next tick.
			dispatcherTimer.Stop();

			try
			{
				ChecktoReceivePaymentAcknowledgementFromTeller();
			}
			finally
			{
				// Restarted only while the window is not closing, so no check runs after Cancel or
				// after an acknowledgement was received.
				if (!_closing)
					dispatcherTimer.Start();
			}
		}

		private void ChecktoReceivePaymentAcknowledgementFromTeller()
		{
			Domain.MainModule.Entities.TellerPaymentAcknowledgement r;
			r = VMOrder.ChecktoReceivePaymentAcknowledgementFromTeller();
			// A null result means no acknowledgement yet, and polling goes on. A non-null result
			// is handed to the view model before the window closes.
			if (r != null)//Acknowledgemt from teller
			{
				VMOrder._tellerPaymentAcknowledgement = r;
				_closing = true;
				Close();
			}
		}

		/// <summary>
		/// Treats any IOException on opening the file for exclusive read/write as locked. That
		/// includes a missing file.
		/// </summary>
		public static bool IsFileLocked(FileInfo file)
		{
			FileStream stream = null;

			try
			{
				stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
			}
			catch (IOException)
			{
				//the file is unavailable because it is:
				//still being written to
				//or being processed by another thread
				//or does not exist (has already been processed)
				return true;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}

			//file is not locked
			return false;
		}

	}
}
