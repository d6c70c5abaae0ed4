/*
 * Window that hosts a CefSharp browser and serves as its life span handler, closing itself when
 * the page closes the browser and keeping popups from opening new windows.
 */
using CefSharp;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Orders
{
	/// <summary>
	/// Interaction logic for WebBrowserWindow.xaml
	/// </summary>
	public partial class WebBrowserWindow : Window, ILifeSpanHandler
	{
		public WebBrowserWindow()
		{
			InitializeComponent();
			Browser.LifeSpanHandler = this;
		}

		public bool DoClose(CefSharp.IWebBrowser chromiumWebBrowser, CefSharp.IBrowser browser)
		{
			// CEF may call this off the WPF thread, so Close is marshalled onto the application
			// dispatcher.
			System.Windows.Application.Current.Dispatcher.Invoke(() =>
		  {
			  this.Close();
		  });


			return true;
		}

		public void OnAfterCreated(CefSharp.IWebBrowser chromiumWebBrowser, CefSharp.IBrowser browser)
		{
		}

		public void OnBeforeClose(CefSharp.IWebBrowser chromiumWebBrowser, CefSharp.IBrowser browser)
		{
		}

		public bool OnBeforePopup(CefSharp.IWebBrowser chromiumWebBrowser, CefSharp.IBrowser browser, CefSharp.IFrame frame, string targetUrl, string targetFrameName, CefSharp.WindowOpenDisposition targetDisposition, bool userGesture, CefSharp.IPopupFeatures popupFeatures, CefSharp.IWindowInfo windowInfo, CefSharp.IBrowserSettings browserSettings, ref bool noJavascriptAccess, out CefSharp.IWebBrowser newBrowser)
		{
			// Returning true cancels the popup, so no new window opens; the out parameter is still
			// set because C# requires it.
			newBrowser = chromiumWebBrowser;

			return true;
		}
	}
}
