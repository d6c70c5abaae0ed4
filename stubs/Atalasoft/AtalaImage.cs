// Stand-in for Atalasoft DotImage's image and command types (Atalasoft.Imaging), which are not
// served here. An AtalaImage holds a 24-bit System.Drawing bitmap; decoding is System.Drawing's,
// TIFF encoding is handed to BitMiracle.LibTiff.NET (see TiffEncoder).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Atalasoft.Imaging.Codec;
using LT = BitMiracle.LibTiff.Classic;

namespace Atalasoft.Imaging
{
    public struct Dpi
    {
        public double X;
        public double Y;
    }

    public partial class AtalaImage : IDisposable
    {
        internal Bitmap Bitmap;
        // The source was one bit deep, so it is written back one bit deep.
        internal bool Bitonal;

        public AtalaImage(string fileName) : this(LoadFile(fileName), true) { }

        internal AtalaImage(Bitmap source, bool disposeSource)
        {
            Bitonal = source.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed;
            Bitmap = new Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // A bitmap made in memory under Mono has no resolution; Windows gives it the screen's 96.
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
                Bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            else
                Bitmap.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(Bitmap))
                g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));
            if (disposeSource)
                source.Dispose();
        }

        private static Bitmap LoadFile(string fileName)
        {
            return FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
        }

        private static Bitmap FromStream(Stream stream)
        {
            return new Bitmap(stream);
        }

        public static AtalaImage FromByteArray(byte[] data)
        {
            var image = new AtalaImage(FromStream(new MemoryStream(data)), true);
            // System.Drawing on Mono decodes every TIFF to 24 bits, so the depth is read from the file.
            using (var tif = LT.Tiff.ClientOpen("page", "r", new MemoryStream(data), new LT.TiffStream()))
                image.Bitonal |= tif != null && tif.GetFieldDefaulted(LT.TiffTag.BITSPERSAMPLE)[0].ToInt() == 1;
            return image;
        }

        public static AtalaImage FromBitmap(Bitmap bitmap)
        {
            return new AtalaImage(bitmap, false);
        }

        public static AtalaImage FromBitmap(Bitmap bitmap, bool disposeBitmap)
        {
            return new AtalaImage(bitmap, disposeBitmap);
        }

        public int Width { get { return Bitmap.Width; } }

        public int Height { get { return Bitmap.Height; } }

        public Dpi Resolution
        {
            get { return new Dpi { X = Bitmap.HorizontalResolution, Y = Bitmap.VerticalResolution }; }
        }

        public byte[] ToByteArray(TiffEncoder encoder)
        {
            using (var ms = new MemoryStream())
            {
                encoder.Save(ms, this);
                return ms.ToArray();
            }
        }

        public void Dispose()
        {
            Bitmap.Dispose();
        }
    }
}

namespace Atalasoft.Imaging.ImageProcessing
{
    public class ImageResults
    {
        public AtalaImage Image { get; set; }
        public bool IsImageSourceImage { get; set; }
    }

    public abstract class ImageCommand
    {
        public abstract ImageResults Apply(AtalaImage image);
    }

    /// <summary>Draws an image over the source at a point; pixels of the transparent colour are skipped.</summary>
    public class OverlayCommand : ImageCommand
    {
        private readonly AtalaImage overlay;
        private readonly Point location;
        private readonly Color transparentColor;

        public OverlayCommand(AtalaImage overlay, Point location, Color transparentColor)
        {
            this.overlay = overlay;
            this.location = location;
            this.transparentColor = transparentColor;
        }

        public override ImageResults Apply(AtalaImage image)
        {
            using (Graphics g = Graphics.FromImage(image.Bitmap))
            using (var top = new Bitmap(overlay.Bitmap))
            {
                top.MakeTransparent(transparentColor);
                g.DrawImage(top, new Rectangle(location, top.Size));
            }
            return new ImageResults { Image = image, IsImageSourceImage = true };
        }
    }
}

namespace Atalasoft.Imaging.ImageProcessing.Transforms
{
    /// <summary>A new canvas of the given size and colour with the source drawn at the given point.</summary>
    public class ResizeCanvasCommand : ImageCommand
    {
        private readonly Size size;
        private readonly Point position;
        private readonly Color background;

        public ResizeCanvasCommand(Size size, Point position, Color background)
        {
            this.size = size;
            this.position = position;
            this.background = background;
        }

        public override ImageResults Apply(AtalaImage image)
        {
            var canvas = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            canvas.SetResolution(image.Bitmap.HorizontalResolution, image.Bitmap.VerticalResolution);
            using (Graphics g = Graphics.FromImage(canvas))
            {
                g.Clear(background);
                g.DrawImageUnscaled(image.Bitmap, position);
            }
            var result = new AtalaImage(canvas, true) { Bitonal = image.Bitonal };
            return new ImageResults { Image = result, IsImageSourceImage = false };
        }
    }
}
