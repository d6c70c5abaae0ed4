// Stand-in for the ImageGear toolkit's page display drawing onto a WPF canvas
// (ImGearPresentationPageDisplay.DrawToCanvas, namespace ImageGear.Display): it takes part 022's render
// settings, so it is built here, over 022, and not in stubs/ImageGear, which 022 builds on.
using System.Windows.Controls;
using System.Windows.Media;
using ImageGear.Core;

namespace ImageGear.Display
{
    public static class ImGearPresentationPageDisplayCanvas
    {
        /// <summary>
        /// Adds the page to the canvas: fitted to the canvas width, or at the zoom, in WPF units
        /// (1/96 inch from the page resolution) when the scale settings are WPF ones.
        /// </summary>
        public static void DrawToCanvas(this ImGearPresentationPageDisplay display, Canvas canvas, ImGearRenderSettings renderSettings)
        {
            ImGearDIB dib = display.Page.DIB;
            ImGearZoomInfo zoom = display.GetZoomInfo(null);
            ImGearScrollInfo scroll = display.GetScrollInfo(null);
            double scaleX, scaleY;
            if (display.Layout.FitMode == ImGearFitModes.FIT_WIDTH)
                scaleX = scaleY = canvas.Width / dib.Width;
            else if (display.Layout.FitMode == ImGearFitModes.FIT_TO_HEIGHT)
                scaleX = scaleY = canvas.Height / dib.Height;
            else
            {
                bool wpfUnits = renderSettings != null && renderSettings.ImageScaleSettings is ImGearWpfDisplayScaleSettings;
                ImGearResolution resolution = dib.ImageResolution;
                scaleX = zoom.Horizontal.Value * (wpfUnits ? 96.0 * resolution.XDenominator / resolution.XNumerator : 1);
                scaleY = zoom.Vertical.Value * (wpfUnits ? 96.0 * resolution.YDenominator / resolution.YNumerator : 1);
            }
            var image = new Image { Source = display.Render(), Stretch = Stretch.Fill, Width = dib.Width * scaleX, Height = dib.Height * scaleY };
            RenderOptions.SetBitmapScalingMode(image, display.AntiAliasing.Method == ImGearAliasModes.SCALE_TO_GRAY ? BitmapScalingMode.HighQuality : BitmapScalingMode.NearestNeighbor);
            Canvas.SetLeft(image, -scroll.X * scaleX);
            Canvas.SetTop(image, -scroll.Y * scaleY);
            canvas.Children.Add(image);
        }
    }
}
