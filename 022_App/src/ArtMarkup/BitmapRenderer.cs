/*
 * Renders WPF content into a 96-DPI Pbgra32 RenderTargetBitmap that this object holds for its
 * whole life, and converts that bitmap to other forms. The constructors either adopt an existing
 * RenderTargetBitmap or draw a given bitmap into a new one. ArrangeAndRender and LoadBmpData then
 * draw more content on top of it. ToRasterPage copies the accumulated pixels into an ImageGear
 * 24-bit RGB page, while LoadBmpData decodes raw BMP bytes into a WriteableBitmap that is kept and
 * reused across calls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Media;
using ImageGear.Core;

namespace ArtMarkup
{
    class BitmapRenderer
    {
        public BitmapRenderer(int width, int height)
        {
            m_bitmap = new RenderTargetBitmap(width, height, 96.0, 96.0, PixelFormats.Pbgra32);
        }

        public BitmapRenderer(BitmapSource source)
        {
            // An existing RenderTargetBitmap is adopted as it is, so later renders draw into the
            // caller's own object and not into a separate one.
            if ((source as RenderTargetBitmap) != null)
            {
                m_bitmap = source as RenderTargetBitmap;
                return;
            }

            m_bitmap = new RenderTargetBitmap(source.PixelWidth, source.PixelHeight, 96.0, 96.0, PixelFormats.Pbgra32);
            
            // Any other source is drawn once through an Image element; with a null transform,
            // ArrangeAndRender arranges it to the full pixel size of the new target.
            Image image = new Image();
            image.Source = source;
            ArrangeAndRender(image, null);
        }

        public BitmapSource Bitmap
        {
            get { return m_bitmap; }
        }

        public ImGearRasterPage ToRasterPage()
        {
            int width = m_bitmap.PixelWidth;
            int height = m_bitmap.PixelHeight;

            ImageGear.Core.ImGearColorSpace colorSpace = new ImageGear.Core.ImGearColorSpace(ImageGear.Core.ImGearColorSpaceIDs.RGB);
            // Three 8-bit channels give 3 bytes per pixel in the destination raster, against 4
            // bytes per pixel in the source.
            ImageGear.Core.ImGearRasterPage page = new ImageGear.Core.ImGearRasterPage(width, height, colorSpace, new int[]{8,8,8}, true);

            // One row buffer is reused for every scanline; for a width of 3 it holds 12 bytes,
            // four per pixel in Pbgra32 order.
            byte[] line = new Byte[width * 4];
            Int32Rect rect = new Int32Rect(0, 0, width, 1);

            for (int i=0; i<height;i++) 
            {
                // Each destination row is reached through the array and start offset that the
                // raster reference exposes, so every index below adds pixelsOffset.
                ImGearArrayRef raster = page.DIB.GetRaster(i);
                byte[] pixels = (byte[])raster.Content;
                int pixelsOffset = raster.Offset;
                m_bitmap.CopyPixels(rect, line, width * 4, 0);
                // swap R and B channels and drop alpha channel
                for (int j = 0; j < width; j++)
                {
                    pixels[pixelsOffset + j*3+2]=line[j*4];
                    pixels[pixelsOffset + j*3+1]=line[j*4+1];
                    pixels[pixelsOffset + j*3]=line[j*4+2];
                }
                // Moving the one-pixel-high rectangle down makes the next CopyPixels call read the
                // next source row.
                rect.Y++;

            }

            return page;
        }

        public void Release()
        {
        }

        public void LoadBmpData(byte[] data, int offset, ImGearTransparency transparency)
        {
            if (m_bitmap == null)
                return;

            // Width, height and bits per pixel are read from the standard BITMAPINFOHEADER fields
            // that follow the 14-byte BMP file header.
            int width = BitConverter.ToInt32(data, 18);
            int height = BitConverter.ToInt32(data, 22);

            int bpp = BitConverter.ToInt16(data, 28);

            // Rows are padded to a multiple of 4 bytes: a width of 10 at 24 bpp gives 240 bits,
            // rounded up to 256 bits, which is 32 bytes per row.
            int scanline = ((bpp * width + 31) & ~31) >> 3;

            int paletteOffset;
            int dataOffset;
            // At 24 bpp the pixel data starts right after the 54 header bytes; any other depth is
            // assumed to carry a 256-entry palette of 4 bytes per entry between the header and the
            // pixels.
            if (bpp == 24)
            {
                paletteOffset = 0;
                dataOffset = 54;
            }
            else
            {
                paletteOffset = 54;
                dataOffset = 54 + 256 * 4;
            }

            // The output bitmap, with its size, format and palette, is fixed on the first call;
            // later calls write into the same WriteableBitmap.
            if (m_output == null)
            {
                BitmapPalette palette = null;
                PixelFormat pixelFormat = PixelFormats.Bgr24;
                if (bpp == 8)
                {
                    List<Color> colors = new System.Collections.Generic.List<Color>();
                    for (int i = 0; i < 256; i++)
                    {
                        // Palette entries are stored B,G,R, so they are reordered to R,G,B here.
                        colors.Add(Color.FromRgb(data[paletteOffset + i * 4 + 2],
                                                 data[paletteOffset + i * 4 + 1],
                                                 data[paletteOffset + i * 4]));
                    }

                    palette = new BitmapPalette(colors);
                    pixelFormat = PixelFormats.Indexed8;
                }

                m_output = new WriteableBitmap(width, height, 96.0, 96.0, pixelFormat, palette);
            }

            // BMP rows are stored bottom-up, so the first stored row goes to y = height - 1 and
            // the rectangle moves up one row on each pass.
            Int32Rect rect = new Int32Rect(0, height - 1, width, 1);

            for (int i = 0; i < height; i++)
            {
                m_output.WritePixels(rect, data, scanline, dataOffset);

                rect.Y--;

                dataOffset += scanline;
            }

            Image image = new Image();
            // The offset argument shifts the decoded image vertically before it is drawn on top of
            // the existing content.
            image.RenderTransform = new TranslateTransform(0, offset);
            
            image.Source = m_output;
            image.Arrange(new System.Windows.Rect(0, 0, width, height));

            m_bitmap.Render(image);
        }

        public void ArrangeAndRender(UIElement element, Transform transform)
        {
            if (m_bitmap == null)
                return;

            // The extra transform is applied after the element's own transform, and the original
            // is restored after rendering so the element is left as it was.
            Transform oldTransform = element.RenderTransform;
            if (transform != null)
            {
                TransformGroup transformGroup = new TransformGroup();

                transformGroup.Children.Add(oldTransform);
                transformGroup.Children.Add(transform);

                element.RenderTransform = transformGroup;
            }

            // Layout runs only when it is needed: a Canvas is sized from its own Width and Height,
            // and any other element from the target bitmap's pixel size.
            if (!element.IsArrangeValid)
            {
                if (element is Canvas)
                {
                    element.Arrange(new System.Windows.Rect(0, 0, (element as Canvas).Width, (element as Canvas).Height));
                }
                else
                {
                    element.Arrange(new System.Windows.Rect(0, 0, m_bitmap.PixelWidth, m_bitmap.PixelHeight));
                }
            }
            
            m_bitmap.Render(element);
            element.RenderTransform = oldTransform;
        }
        
        /// <summary>
        /// Holds the last decoded BMP image; it is null until LoadBmpData first runs.
        /// </summary>
        private WriteableBitmap m_output;
        /// <summary>
        /// The render target that every draw call accumulates into, and the one that Bitmap and
        /// ToRasterPage expose.
        /// </summary>
        private RenderTargetBitmap m_bitmap;

    }
}
