/*
 * Renders page content into one BitmapImage given at construction, reusing that same instance for
 * every decode, page conversion and drawn element. Byte data and pages are loaded into it through
 * base-class helpers, and both calls return null when no image was given. DrawElement rasterizes a
 * WPF element at the size its transform produces, encodes the result as BMP and loads it into the
 * held image. Bitmap-source and transform drawing do nothing.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using ImageGear.Core;
using ImageGear.Display;
using System.Windows.Media;
using System.IO;

namespace ArtMarkup
{
    internal class PageThumbnail : MarkRendererBase2
    {
        BitmapImage bitmapImage;

        public PageThumbnail(ImGearRectangle rectangle, BitmapImage image)
            : base(rectangle)
        {
            this.bitmapImage = image;
        }

        public override BitmapImage DecodeBitmap(byte[] data, ImGearTransparency transparency)
        {
            if (this.bitmapImage != null)
            {
                LoadBitmapFromStream(this.bitmapImage, new MemoryStream(data), transparency);
                return this.bitmapImage;
            }

            return null;
        }

        public override BitmapImage ConvertPageToBitmap(ImGearPage page)
        {
            if (this.bitmapImage != null)
            {
                LoadBitmapFromPage(this.bitmapImage, page);

                return this.bitmapImage;
            }

            return null;
        }

        public override void DrawBitmapSource(BitmapSource source, Transform transform, ImGearDisplayScaleSettings scaleSettings, ImGearRectangle rectangle, string name)
        {
        }

        public override void DrawElement(UIElement element, Transform transform, ImGearDisplayScaleSettings scaleSettings, ImGearRectangle rectangle, string name)
        {
            double width;
            double height;
            System.Windows.Point topLeft, bottomRight;

            // Mapping the origin and the element's far corner through the transform gives the
            // drawn size; Abs keeps it positive when an axis is flipped.
            topLeft = transform.Transform(new System.Windows.Point(0, 0));
            bottomRight = transform.Transform(new System.Windows.Point(element.RenderSize.Width, element.RenderSize.Height));
            width = System.Math.Abs(bottomRight.X - topLeft.X);
            height = System.Math.Abs(bottomRight.Y - topLeft.Y);

            // A changed aspect ratio (rounded to two places) is treated as a rotation, so width
            // and height are swapped: a 200x100 element rotated 90° and scaled by 2 maps to
            // 200x400, ratio 0.5 against 2, and becomes 400x200.
            if (System.Math.Round((element.RenderSize.Width / element.RenderSize.Height), 2) != System.Math.Round((width / height), 2))
            {
                double swap = width;
                width = height;
                height = swap;
            }

            // Scales the element from its render size to the target size, here 2 by 2.
            element.RenderTransform = new System.Windows.Media.ScaleTransform(width / element.RenderSize.Width, height / element.RenderSize.Height);
            element.Measure(new System.Windows.Size(element.RenderSize.Width, element.RenderSize.Height));
            element.Arrange(new System.Windows.Rect(0, 0, element.RenderSize.Width, element.RenderSize.Height));

            BitmapRenderer renderer;
            renderer = new BitmapRenderer((int)width, (int)height);
            renderer.ArrangeAndRender(element, null);

            BmpBitmapEncoder encoder;
            encoder = new BmpBitmapEncoder();
            MemoryStream stream;
            stream = new MemoryStream();
            encoder.Frames.Add(BitmapFrame.Create(renderer.Bitmap));
            encoder.Save(stream);
            // Rewinds the stream so loading reads the BMP from its first byte.
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            LoadBitmapFromStream(this.bitmapImage, stream, null);
        }

        public override void DrawTransform(Transform transform, ImGearRectangle rectangle, string name)
        {
        }
    }
}
