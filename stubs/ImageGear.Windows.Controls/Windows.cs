// Stand-in for the ImageGear toolkit's Windows front ends: the WPF page control with its mouse tools
// (ImageGear.Windows.Controls) and the WinForms helpers that show exceptions and warnings
// (ImageGear.Windows.Forms). Only the members the program calls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ImageGear.Core;
using ImageGear.Display;

namespace ImageGear.Windows.Controls
{
    /// <summary>What a mouse drag in the page view does.</summary>
    public enum ImGearMouseTool
    {
        None = 0, Pan, Marquee, SetDisplayPoint, Stamper, TextAnnotation, MarkSelect,
        IG_VMT_ARROW, IG_VMT_ZOOMIN, IG_VMT_ZOOMOUT, IG_VMT_ZOOMRECT, IG_VMT_ZOOMWINDOW, IG_VMT_SELECT, IG_VMT_HAND,
        IG_VMT_ANNOTATION_POINT, IG_VMT_ANNOTATION_RECT,
    }

    /// <summary>The marks the annotation tools draw: copies of these templates.</summary>
    public class ImGearAnnotationTemplates
    {
        public ImageGear.ART.ImGearARTPoint Point { get; } = new ImageGear.ART.ImGearARTPoint();
        public ImageGear.ART.ImGearARTRectangle Rectangle { get; } = new ImageGear.ART.ImGearARTRectangle();
        public ImageGear.ART.ImGearARTText Text { get; } = new ImageGear.ART.ImGearARTText();
    }

    public class ImGearAnnotationToolSettings
    {
        /// <summary>The style of the outline drawn round selected marks.</summary>
        public Style SelectionStyle { get; set; }
        public ImGearAnnotationTemplates Templates { get; } = new ImGearAnnotationTemplates();
    }

    public class ImGearMouseToolSettings
    {
        public ImGearAnnotationToolSettings Annotation { get; } = new ImGearAnnotationToolSettings();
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
        public ImGearMouseToolSettings MouseToolSettings { get; } = new ImGearMouseToolSettings();
        /// <summary>How the page is scaled when shown (WPF units or device pixels).</summary>
        public ImGearDisplayScaleSettings ImageScaleSettings { get; set; } = new ImGearWpfDisplayScaleSettings();

        /// <summary>The display's page; setting it gives the view a display when it has none.</summary>
        public ImGearPage Page
        {
            get => Display?.Page;
            set
            {
                if (Display == null) Display = new ImGearPresentationPageDisplay();
                Display.Page = value;
            }
        }

        /// <summary>A canvas of the view's size holding the page as shown (an Image child).</summary>
        public Canvas Canvas
        {
            get
            {
                var canvas = new Canvas { Width = ActualWidth, Height = ActualHeight };
                if (Display != null && Display.Page != null)
                    Display.DrawToCanvas(canvas, new ImGearRenderSettings { ImageScaleSettings = ImageScaleSettings });
                return canvas;
            }
        }

        /// <summary>The page is drawn from the display's scroll position, so only a redraw is needed.</summary>
        public void SetScrollParams(ImGearScrollBarType type, ImGearScrollInfo scrollInfo, bool redraw)
        {
            if (redraw) Update();
        }

        public ImGearRectangle ClientRectangle => new ImGearRectangle(0, 0, (int)ActualWidth, (int)ActualHeight);

        public void Update() => InvalidateVisual();

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (Display == null || Display.Page == null || ActualWidth <= 0) return;
            BitmapSource page = Display.Render();
            drawingContext.DrawImage(page, new Rect(0, 0, ActualWidth, ActualWidth * page.PixelHeight / page.PixelWidth));
        }

        private Point? dragStart;

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            dragStart = e.GetPosition(this);
        }

        /// <summary>
        /// The annotation tools add a copy of their template over the dragged rectangle (the point
        /// tool at the point released) to the display's annotation page and raise MarkAdded.
        /// </summary>
        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (dragStart == null || Display == null || Display.Page == null || Display.ARTPage == null || ActualWidth <= 0) return;
            double scale = Display.Page.DIB.Width / ActualWidth;
            Point a = dragStart.Value, b = e.GetPosition(this);
            dragStart = null;
            var rectangle = new ImGearRectangle((int)(Math.Min(a.X, b.X) * scale), (int)(Math.Min(a.Y, b.Y) * scale),
                (int)(Math.Abs(a.X - b.X) * scale), (int)(Math.Abs(a.Y - b.Y) * scale));
            ImGearAnnotationTemplates templates = MouseToolSettings.Annotation.Templates;
            ImageGear.ART.ImGearARTMark mark;
            switch (MouseTool)
            {
                case ImGearMouseTool.IG_VMT_ANNOTATION_RECT:
                case ImGearMouseTool.Marquee:
                    var box = new ImageGear.ART.ImGearARTRectangle(rectangle, templates.Rectangle.FillColor) { Opacity = templates.Rectangle.Opacity };
                    box.Border.Color = templates.Rectangle.Border.Color;
                    mark = box;
                    mark.UserData = templates.Rectangle.UserData;
                    break;
                case ImGearMouseTool.TextAnnotation:
                    var text = new ImageGear.ART.ImGearARTText(rectangle, "", templates.Text.TextColor) { FillColor = templates.Text.FillColor, Opacity = templates.Text.Opacity };
                    text.Border.Color = templates.Text.Border.Color;
                    mark = text;
                    mark.UserData = templates.Text.UserData;
                    break;
                case ImGearMouseTool.IG_VMT_ANNOTATION_POINT:
                    mark = new ImageGear.ART.ImGearARTPoint(new ImGearPoint((int)(b.X * scale), (int)(b.Y * scale)));
                    mark.UserData = templates.Point.UserData;
                    break;
                default:
                    return;
            }
            Display.ARTPage.AddMark(mark, ImageGear.ART.ImGearARTCoordinatesType.ImGearARTCoordinatesImage);
            MarkAdded?.Invoke(this, new ImageGear.ART.ImGearARTMarkEventArgs(mark));
            Update();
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
