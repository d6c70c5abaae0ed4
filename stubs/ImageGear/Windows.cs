// Stand-in for the ImageGear toolkit's Windows front ends: the WPF page control and display scale
// settings (ImageGear.Windows, ImageGear.Windows.Controls) and the WinForms helpers that show
// exceptions and warnings (ImageGear.Windows.Forms). Only the members the program calls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ImageGear.Core;
using ImageGear.Display;

namespace ImageGear.Windows
{
    /// <summary>Scales pages to WPF units (1/96 inch) from their resolution.</summary>
    public class ImGearWpfDisplayScaleSettings : ImGearDisplayScaleSettings
    {
    }
}

namespace ImageGear.Windows.Controls
{
    /// <summary>What a mouse drag in the page view does.</summary>
    public enum ImGearMouseTool
    {
        None = 0, Pan, Marquee, SetDisplayPoint, Stamper, TextAnnotation, MarkSelect,
        IG_VMT_ARROW, IG_VMT_ZOOMIN, IG_VMT_ZOOMOUT, IG_VMT_ZOOMRECT, IG_VMT_ZOOMWINDOW, IG_VMT_SELECT, IG_VMT_HAND,
        IG_VMT_ANNOTATION_POINT, IG_VMT_ANNOTATION_RECT,
    }

    /// <summary>The older names of the mouse tools.</summary>
    public static class ImGearMouseToolConstants
    {
        public const ImGearMouseTool ImGearMouseToolTextAnnotation = ImGearMouseTool.TextAnnotation;
        public const ImGearMouseTool ImGearMouseToolMarkSelect = ImGearMouseTool.MarkSelect;
    }

    /// <summary>Shows the display's page fitted to the control's width.</summary>
    public partial class PageView : Control, IImGearScrollableView
    {
        public ImGearPresentationPageDisplay Display { get; set; }
        public ImGearMouseTool MouseTool { get; set; }

        public ImGearRectangle ClientRectangle => new ImGearRectangle(0, 0, (int)ActualWidth, (int)ActualHeight);

        public void Update() => InvalidateVisual();

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (Display == null || Display.Page == null || ActualWidth <= 0) return;
            BitmapSource page = Display.Render();
            drawingContext.DrawImage(page, new Rect(0, 0, ActualWidth, ActualWidth * page.PixelHeight / page.PixelWidth));
        }
    }
}

namespace ImageGear.Windows.Forms
{
    public static class ImGearWinForms
    {
        public static void ShowExceptionInfo(System.Windows.Forms.IWin32Window owner, Exception exception)
        {
            System.Windows.Forms.MessageBox.Show(owner, exception.ToString(), "ImageGear exception");
        }

        /// <summary>Matches ImGearWarning.AddWarning: writes the warning to the trace listeners.</summary>
        public static void AddWarning(ImGearErrorCodes code, string message)
        {
            System.Diagnostics.Trace.TraceWarning("ImageGear warning " + code + ": " + message);
        }

        /// <summary>Shows exceptions that reach the WinForms message loop.</summary>
        public static void RegisterExceptionHandler()
        {
            System.Windows.Forms.Application.ThreadException += (sender, e) => ShowExceptionInfo(null, e.Exception);
        }
    }
}
