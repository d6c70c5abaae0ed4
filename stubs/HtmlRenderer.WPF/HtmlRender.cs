// Stand-in for the HTML renderer TheArtOfDev.HtmlRenderer.WPF, which is not served here. A
// renderer is not rebuilt: RenderToImage gives a blank white image of the layout size (the
// height grows to the maximum where the minimum is 0), so the printing code around it runs.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TheArtOfDev.HtmlRenderer.WPF
{
    public static class HtmlRender
    {
        public static void AddFontFamily(FontFamily fontFamily) { }

        public static BitmapFrame RenderToImage(string html, Size minSize, Size maxSize = default(Size))
        {
            int width = Math.Max(1, (int)Math.Max(minSize.Width, maxSize.Width));
            int height = Math.Max(1, (int)(minSize.Height > 0 ? minSize.Height : maxSize.Height));
            var pixels = new byte[width * height];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = 255;
            var bitmap = BitmapSource.Create(width, height, 96, 96, PixelFormats.Gray8, null, pixels, width);
            return BitmapFrame.Create(bitmap);
        }
    }
}
