// Stand-in for CefSharp.Wpf's ChromiumWebBrowser, which is not served here: a ContentControl
// that keeps the address and handler it is given. No Chromium engine is present, so no page is
// loaded or shown.
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl, IWebBrowser
    {
        public string Address { get; set; }
        public ILifeSpanHandler LifeSpanHandler { get; set; }
    }
}
