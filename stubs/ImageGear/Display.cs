// Stand-in for the ImageGear toolkit's display API (namespace ImageGear.Display): the base scale-settings
// types (part 022 holds the render settings and the WPF scale settings), the scrollable-view interface
// and the page display that shows and prints a page (WPF; its drawing onto a canvas, which takes 022's
// render settings, is in stubs/ImageGear.Windows.Controls). Only the members the toolkit parts and the
// program call.
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ImageGear.ART;
using ImageGear.Core;

// the page view and the canvas drawing (stubs/ImageGear.Windows.Controls) show the page as Render gives it
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ImageGear19.Windows.Controls")]

namespace ImageGear.Display
{
    /// <summary>A view that scrolls a page; ClientRectangle is its visible area in device pixels.</summary>
    public interface IImGearScrollableView
    {
        ImGearRectangle ClientRectangle { get; }

        /// <summary>Sets the view's scroll bar from the scroll info.</summary>
        void SetScrollParams(ImGearScrollBarType type, ImGearScrollInfo scrollInfo, bool redraw);
    }

    public enum ImGearScrollBarType { Horizontal = 0, Vertical = 1 }

    public abstract class ImGearDisplayScaleSettings
    {
    }

    public class ImGearNativeDisplayScaleSettings : ImGearDisplayScaleSettings
    {
    }
}

namespace ImageGear.Display
{
    public enum ImGearFitModes
    {
        FIT_NONE = 0, ActualSize = 0, FIT_WIDTH = 1, FitToWidth = 1, FitWidth = 1, Width = 1, FIT_TO_HEIGHT = 2,
    }

    public enum ImGearAliasModes { NONE = 0, SCALE_TO_GRAY = 1, Method1 = 1 }

    public enum ImGearColorAliasModes { NONE = 0, Method0 = 0, Bitmap = 1, GrayBilevelMethod1 = 2 }

    public class ImGearAntiAliasOptions
    {
        public ImGearAliasModes Method { get; set; }
        public int Threshold { get; set; }
    }

    public class ImGearColorAntiAliasOptions
    {
        public ImGearColorAliasModes Method { get; set; }
    }

    public class ImGearLayout
    {
        public ImGearFitModes FitMode { get; set; }
        public ImGearRectangle DeviceRect { get; } = new ImGearRectangle();
        public ImGearRectangle ClipRect { get; } = new ImGearRectangle();
    }

    public class ImGearZoomValue
    {
        public double Value { get; set; } = 1;
        public bool Fixed { get; set; }
    }

    public class ImGearZoomInfo
    {
        public ImGearZoomValue Horizontal { get; } = new ImGearZoomValue();
        public ImGearZoomValue Vertical { get; } = new ImGearZoomValue();
    }

    /// <summary>One scroll bar: position and largest position, in page pixels.</summary>
    public class ImGearScrollBarInfo
    {
        public int Pos { get; set; }
        public int Max { get; set; }
    }

    /// <summary>The page point shown at the view's top left.</summary>
    public class ImGearScrollInfo
    {
        public ImGearScrollBarInfo Horizontal { get; } = new ImGearScrollBarInfo();
        public ImGearScrollBarInfo Vertical { get; } = new ImGearScrollBarInfo();
        public int X { get => Horizontal.Pos; set => Horizontal.Pos = value; }
        public int Y { get => Vertical.Pos; set => Vertical.Pos = value; }

        public void InitToDefault() { X = 0; Y = 0; }
    }

    public class ImGearPageDisplay
    {
    }

    /// <summary>
    /// A page and its annotation page as shown or printed: fit mode, zoom and scroll position.
    /// Drawing renders the page's pixels with the visible marks burned in.
    /// </summary>
    public class ImGearPresentationPageDisplay : ImGearPageDisplay
    {
        private ImGearZoomInfo zoom = new ImGearZoomInfo();
        private ImGearScrollInfo scroll = new ImGearScrollInfo();

        public ImGearPresentationPageDisplay() { }

        public ImGearPresentationPageDisplay(ImGearPage page, ImGearARTPage artPage) { Page = page; ARTPage = artPage; }

        public ImGearPage Page { get; set; }
        public ImGearARTPage ARTPage { get; set; }
        public ImGearAntiAliasOptions AntiAliasing { get; private set; } = new ImGearAntiAliasOptions();
        public ImGearColorAntiAliasOptions ColorAntiAliasing { get; private set; } = new ImGearColorAntiAliasOptions();
        public ImGearLayout Layout { get; private set; } = new ImGearLayout();
        /// <summary>The look-up table the page's values pass through when shown (null: none).</summary>
        public ImGearMultichannelLUT LUT { get; set; }

        /// <summary>Sets LUT to the input tables with the contrast settings applied to each output value.</summary>
        public void UpdateLUT(ImGearMultichannelLUT input, IImGearContrastSettings settings)
        {
            var from = input as ImGearRGBLUT;
            var to = LUT as ImGearRGBLUT;
            if (from == null || to == null) return;
            ImGearLUT[] source = { from.RedLUT, from.GreenLUT, from.BlueLUT }, target = { to.RedLUT, to.GreenLUT, to.BlueLUT };
            for (int c = 0; c < 3; c++)
                for (int i = 0; i < target[c].Table.Length && i < source[c].Table.Length; i++)
                    target[c][i] = ImGearContrastSettings.Apply(settings, source[c][i]);
        }

        /// <summary>The page as shown: a 24-bit raster page with the visible marks drawn on it.</summary>
        public ImGearRasterPage Export()
        {
            var page = new ImGearRasterPage(Page.DIB.Width, Page.DIB.Height, new ImGearColorSpace(ImGearColorSpaceIDs.RGB), new[] { 8, 8, 8 }, true);
            page.DIB.ImageResolution = Page.DIB.ImageResolution;
            using (System.Drawing.Bitmap bitmap = RenderBitmap())
                page.DIB.CopyFrom(bitmap);
            return page;
        }

        public ImGearPresentationPageDisplay Clone()
        {
            var copy = new ImGearPresentationPageDisplay(Page, ARTPage);
            copy.AntiAliasing.Method = AntiAliasing.Method;
            copy.ColorAntiAliasing.Method = ColorAntiAliasing.Method;
            copy.Layout.FitMode = Layout.FitMode;
            copy.LUT = LUT;
            copy.UpdateZoomFrom(zoom);
            copy.scroll = new ImGearScrollInfo { X = scroll.X, Y = scroll.Y };
            return copy;
        }

        public ImGearZoomInfo GetZoomInfo(IImGearScrollableView view)
        {
            var copy = new ImGearZoomInfo();
            copy.Horizontal.Value = zoom.Horizontal.Value; copy.Horizontal.Fixed = zoom.Horizontal.Fixed;
            copy.Vertical.Value = zoom.Vertical.Value; copy.Vertical.Fixed = zoom.Vertical.Fixed;
            return copy;
        }

        public void UpdateZoomFrom(ImGearZoomInfo zoomInfo) => zoom = zoomInfo;

        public ImGearScrollInfo GetScrollInfo(IImGearScrollableView view)
        {
            var info = new ImGearScrollInfo { X = scroll.X, Y = scroll.Y };
            if (Page != null) { info.Horizontal.Max = Page.DIB.Width; info.Vertical.Max = Page.DIB.Height; }
            return info;
        }

        public void UpdateScrollFrom(IImGearScrollableView view, ImGearScrollInfo scrollInfo) => scroll = scrollInfo;

        /// <summary>Scrolls so the page point (x, y) is at the view's top left, kept inside the page.</summary>
        public void ScrollTo(IImGearScrollableView view, int x, int y)
        {
            scroll.X = Math.Max(0, Math.Min(x, Page == null ? 0 : Page.DIB.Width));
            scroll.Y = Math.Max(0, Math.Min(y, Page == null ? 0 : Page.DIB.Height));
        }

        /// <summary>The page as a 24-bit WPF bitmap with the visible marks of the annotation page drawn on it.</summary>
        internal BitmapSource Render()
        {
            using (System.Drawing.Bitmap bitmap = RenderBitmap())
            {
                var data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                try
                {
                    return BitmapSource.Create(bitmap.Width, bitmap.Height, bitmap.HorizontalResolution, bitmap.VerticalResolution,
                        PixelFormats.Bgr24, null, data.Scan0, data.Stride * bitmap.Height, data.Stride);
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
            }
        }
    
        /// <summary>The page through the display LUT, with the visible marks of the annotation page drawn on it.</summary>
        private System.Drawing.Bitmap RenderBitmap()
        {
            System.Drawing.Bitmap bitmap = Page.DIB.ToBitmap();
            var lut = LUT as ImGearRGBLUT;
            if (lut != null && lut.RedLUT != null && lut.GreenLUT != null && lut.BlueLUT != null)
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        System.Drawing.Color c = bitmap.GetPixel(x, y);
                        bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(Clamp(lut.RedLUT, c.R), Clamp(lut.GreenLUT, c.G), Clamp(lut.BlueLUT, c.B)));
                    }
            if (ARTPage != null)
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                    foreach (ImGearARTMark mark in ARTPage)
                        if (mark.Visible) mark.Draw(graphics);
            return bitmap;
        }

        private static int Clamp(ImGearLUT table, int value) => value < table.Table.Length ? Math.Max(0, Math.Min(255, table[value])) : value;
    }
}
