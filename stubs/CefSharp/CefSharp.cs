// Stand-in for CefSharp (the Chromium Embedded Framework for .NET), which is not served here:
// the handler interface and the types its callback signatures name, as the desk client's
// WebBrowserWindow implements them. No browser engine runs, so nothing ever calls the handler.
namespace CefSharp
{
    public interface IWebBrowser
    {
        string Address { get; set; }
        ILifeSpanHandler LifeSpanHandler { get; set; }
    }

    public interface IBrowser { }
    public interface IFrame { }
    public interface IPopupFeatures { }
    public interface IWindowInfo { }
    public interface IBrowserSettings { }

    // No value of it is named by the callers.
    public enum WindowOpenDisposition { }

    public interface ILifeSpanHandler
    {
        bool DoClose(IWebBrowser chromiumWebBrowser, IBrowser browser);
        void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser);
        void OnBeforeClose(IWebBrowser chromiumWebBrowser, IBrowser browser);
        bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName,
            WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo,
            IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);
    }
}

namespace CefSharp.ModelBinding
{
    // Named in a using line only.
    public interface IBinder { }
}
