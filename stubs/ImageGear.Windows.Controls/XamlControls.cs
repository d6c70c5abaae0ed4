// Stand-in for the ImageGear toolkit's WPF page-view pieces the desk client's XAML names
// (ImageGear.Windows.Controls): the page view's toolbar and context menu and the page view's
// MarkAdded event.
using System;
using System.Windows.Controls;
using ImageGear.ART;

namespace ImageGear.Windows.Controls
{
    public class ImGearPageViewToolbar : ToolBar
    {
    }

    public class ImGearPageViewContextMenu : ContextMenu
    {
    }

    public partial class PageView
    {
        /// <summary>Raised when a mark is drawn on the page.</summary>
        public event EventHandler<ImGearARTMarkEventArgs> MarkAdded;
    }
}
