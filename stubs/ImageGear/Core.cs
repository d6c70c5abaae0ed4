// Stand-in for the ImageGear toolkit's core API (namespace ImageGear.Core): pages, the DIB that holds
// their pixels, colour spaces, pixels, geometry, errors and the licence entry points. Only members the
// program and the toolkit parts call. Pixels are kept as packed rows (TIFF layout; in 1-bit rows a set
// bit is black, as in fax TIFFs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ImageGear.Core
{
    public enum ImGearColorSpaceIDs
    {
        I = 1, imGearColorSpaceIDBW = 1, ImGearColorSpaceIDsBitonalWhiteIsZero = 1,
        Gy = 2, RGB = 3, ImGearColorSpaceIDsRGB = 3, Color = 3, BGR = 4,
    }

    public enum ImGearErrorCodes { InvalidArg = 1, UnsupportedFormat = 2, TWAINNoSource = 3 }

    /// <summary>Where row 0 and column 0 of the stored image lie (the TIFF orientation values 1 to 8).</summary>
    public enum ImGearOrientationModes
    {
        TopLeft = 1, TopRight, BottomRight, BottomLeft, LeftTop, RightTop, RightBottom, LeftBottom,
        TOP_LEFT = TopLeft, LEFT_BOTTOM = LeftBottom, ImGear90DegreesClockwise = RightTop, ImGear270DegreesCounterClockwise = LeftBottom,
    }

    public enum ImGearResolutionUnits { INCHES = 1, ImGearResolutionUnitsInches = 1, CENTIMETERS = 2 }

    /// <summary>The file format a document was read from.</summary>
    public enum ImGearMetadataFormats { UNKNOWN = 0, TIF = 1, TIFF = 1, JBIG = 2 }

    public class ImGearMetadataTree
    {
        public ImGearMetadataTree(ImGearMetadataFormats format) { Format = format; }

        public ImGearMetadataFormats Format { get; private set; }
    }

    public delegate void ImGearAddWarningHandler(ImGearErrorCodes code, string message);

    /// <summary>Warnings raised while reading; AddWarning is the handler a host sets.</summary>
    public static class ImGearWarning
    {
        public static ImGearAddWarningHandler AddWarning = delegate { };
    }

    public class ImGearException : Exception
    {
        public ImGearException(ImGearErrorCodes code, string message) : base(message) { ErrorCode = code; }

        public ImGearErrorCodes ErrorCode { get; private set; }

        public static void ThrowError(ImGearErrorCodes code, string message)
        {
            throw new ImGearException(code, message);
        }
    }

    /// <summary>
    /// Evaluation mode: as no licence key is accepted, every page the toolkit writes or exports
    /// carries the evaluation watermark, here a black diagonal hatch drawn over the pixels.
    /// </summary>
    internal static class EvaluationHatch
    {
        internal static bool IsMarked(int x, int y) => (x + y) % 64 < 2;
    }

    /// <summary>Licence entry points. No key unlocks anything: the toolkit stays in evaluation mode.</summary>
    public static class ImGearLicense
    {
        private static string solutionName;

        public static void SetSolutionName(string name) { solutionName = name; }

        public static void SetSolutionKey(uint key1, uint key2, uint key3, uint key4) { }
    }

    /// <summary>Short names of the colour spaces.</summary>
    public static class ColorSpaces
    {
        public const ImGearColorSpaceIDs Bilevel = ImGearColorSpaceIDs.I;
        public const ImGearColorSpaceIDs RGB = ImGearColorSpaceIDs.RGB;
    }

    public class ImGearColorSpace
    {
        public ImGearColorSpace(ImGearColorSpaceIDs value) { Value = value; }

        public ImGearColorSpaceIDs Value { get; private set; }
    }

    public interface IImGearResolution
    {
        int XNumerator { get; }
        int XDenominator { get; }
        int YNumerator { get; }
        int YDenominator { get; }
        ImGearResolutionUnits Units { get; }
    }

    public class ImGearResolution : IImGearResolution
    {
        public ImGearResolution(int xNumerator, int xDenominator, int yNumerator, int yDenominator, ImGearResolutionUnits units)
        {
            XNumerator = xNumerator; XDenominator = xDenominator; YNumerator = yNumerator; YDenominator = yDenominator; Units = units;
        }

        /// <summary>Restates the resolution in the given units (2.54 centimetres to the inch).</summary>
        public void ConvertUnits(ImGearResolutionUnits units)
        {
            if (units == Units) return;
            if (units == ImGearResolutionUnits.INCHES) { XNumerator *= 254; XDenominator *= 100; YNumerator *= 254; YDenominator *= 100; }
            else { XNumerator *= 100; XDenominator *= 254; YNumerator *= 100; YDenominator *= 254; }
            Units = units;
        }

        public int XNumerator { get; private set; }
        public int XDenominator { get; private set; }
        public int YNumerator { get; private set; }
        public int YDenominator { get; private set; }
        public ImGearResolutionUnits Units { get; private set; }
    }

    public interface IImGearRGBQuad
    {
        int Red { get; }
        int Green { get; }
        int Blue { get; }
    }

    public class ImGearRGBQuad : IImGearRGBQuad
    {
        public ImGearRGBQuad(int red, int green, int blue) { Red = red; Green = green; Blue = blue; }

        public int Red { get; private set; }
        public int Green { get; private set; }
        public int Blue { get; private set; }
    }

    public class ImGearPixel
    {
        private readonly int[] values;

        public ImGearPixel(int channelCount, int depth) { values = new int[channelCount]; Depth = depth; }

        public int Depth { get; private set; }

        public int ChannelCount => values.Length;

        public int this[int channel] { get => values[channel]; set => values[channel] = value; }

        public ImGearPixel Clone()
        {
            var copy = new ImGearPixel(values.Length, Depth);
            values.CopyTo(copy.values, 0);
            return copy;
        }
    }

    public class ImGearPoint
    {
        public ImGearPoint(int x, int y) { X = x; Y = y; }

        public int X { get; set; }
        public int Y { get; set; }
    }

    public class ImGearRectangle
    {
        public ImGearRectangle() { }

        /// <summary>The rectangle at (left, top) of the given width and height.</summary>
        public ImGearRectangle(int left, int top, int width, int height) { Left = left; Top = top; Width = width; Height = height; }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Right { get => Left + Width; set => Width = value - Left; }
        public int Bottom { get => Top + Height; set => Height = value - Top; }

        public void Empty() { Left = Top = Width = Height = 0; }
    }

    public class ImGearDoubleRectangle
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Right => Left + Width;
        public double Bottom => Top + Height;
    }

    /// <summary>Pixels of a raster page: packed rows, ChannelDepths bits per channel, channels interleaved.</summary>
    public class ImGearDIB
    {
        internal ImGearDIB(int width, int height, ImGearColorSpace colorSpace, int[] channelDepths)
        {
            Width = width; Height = height; ColorSpace = colorSpace; ChannelDepths = channelDepths;
            ImageResolution = new ImGearResolution(200, 1, 200, 1, ImGearResolutionUnits.INCHES);
            Data = new byte[Stride * height];
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public ImGearColorSpace ColorSpace { get; private set; }
        public int[] ChannelDepths { get; private set; }
        public int ChannelCount => ChannelDepths.Length;
        public int BitsPerChannel => ChannelDepths[0];
        public int BitDepth { get { int sum = 0; foreach (int d in ChannelDepths) sum += d; return sum; } }
        public ImGearRGBQuad[] Palette { get; set; }
        public ImGearResolution ImageResolution { get; set; }

        internal int Stride => (Width * BitDepth + 7) / 8;
        internal byte[] Data { get; private set; }

        /// <summary>Row y of the pixels: the DIB's own buffer and the row's offset in it.</summary>
        public ImGearArrayRef GetRaster(int y) => new ImGearArrayRef(Data, y * Stride);

        /// <summary>The pixels as a 24-bit bitmap at the DIB's resolution.</summary>
        internal Bitmap ToBitmap()
        {
            var bitmap = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
            bitmap.SetResolution((float)ImageResolution.XNumerator / ImageResolution.XDenominator, (float)ImageResolution.YNumerator / ImageResolution.YDenominator);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            var row = new byte[Math.Abs(data.Stride)];
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    GetRgb(x, y, out int r, out int g, out int b);
                    if (EvaluationHatch.IsMarked(x, y)) r = g = b = 0;
                    row[x * 3] = (byte)b; row[x * 3 + 1] = (byte)g; row[x * 3 + 2] = (byte)r;
                }
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
            }
            bitmap.UnlockBits(data);
            return bitmap;
        }

        /// <summary>Sets every pixel from a bitmap of the DIB's size.</summary>
        internal void CopyFrom(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            var row = new byte[Math.Abs(data.Stride)];
            for (int y = 0; y < Height; y++)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                for (int x = 0; x < Width; x++)
                    SetRgb(x, y, row[x * 3 + 2], row[x * 3 + 1], row[x * 3]);
            }
            bitmap.UnlockBits(data);
        }

        internal ImGearDIB Copy()
        {
            var copy = new ImGearDIB(Width, Height, ColorSpace, (int[])ChannelDepths.Clone());
            copy.Palette = Palette; copy.ImageResolution = ImageResolution;
            Buffer.BlockCopy(Data, 0, copy.Data, 0, Data.Length);
            return copy;
        }

        /// <summary>Red, green, blue of one pixel (8-bit channels, 1-bit and grey expanded).</summary>
        internal void GetRgb(int x, int y, out int r, out int g, out int b)
        {
            int row = y * Stride;
            if (BitDepth == 1)
            {
                r = g = b = (Data[row + x / 8] >> (7 - x % 8) & 1) == 1 ? 0 : 255;
            }
            else if (BitDepth == 8)
            {
                int v = Data[row + x];
                if (Palette != null && v < Palette.Length) { r = Palette[v].Red; g = Palette[v].Green; b = Palette[v].Blue; }
                else r = g = b = v;
            }
            else
            {
                int i = row + x * 3;
                r = Data[i]; g = Data[i + 1]; b = Data[i + 2];
            }
        }

        internal void SetRgb(int x, int y, int r, int g, int b)
        {
            int row = y * Stride;
            if (BitDepth == 1)
            {
                int mask = 0x80 >> (x % 8);
                if ((r * 299 + g * 587 + b * 114) / 1000 < 128) Data[row + x / 8] |= (byte)mask;
                else Data[row + x / 8] &= (byte)~mask;
            }
            else if (BitDepth == 8) Data[row + x] = (byte)((r * 299 + g * 587 + b * 114) / 1000);
            else { int i = row + x * 3; Data[i] = (byte)r; Data[i + 1] = (byte)g; Data[i + 2] = (byte)b; }
        }
    }

    /// <summary>A record of a metadata dictionary (tag number and name).</summary>
    public interface IImGearMetadataDictRecord
    {
    }

    /// <summary>Look-up table: Table[input] is the output value.</summary>
    public class ImGearLUT
    {
        public ImGearLUT(int length) { Table = new int[length]; }

        public int[] Table { get; private set; }

        public int this[int index] { get => Table[index]; set => Table[index] = value; }

        public ImGearLUT Clone()
        {
            var copy = new ImGearLUT(Table.Length);
            Table.CopyTo(copy.Table, 0);
            return copy;
        }
    }

    public class ImGearArrayRef
    {
        public ImGearArrayRef(object content, int offset) { Content = content; Offset = offset; }

        public object Content { get; private set; }
        public int Offset { get; private set; }
    }

    /// <summary>Transparency of a bitmap handed to a renderer; the parts only pass it on.</summary>
    public class ImGearTransparency
    {
    }

    /// <summary>How a page is to be turned when shown (the TIFF orientation tag).</summary>
    public class ImGearOrientation
    {
        public ImGearOrientationModes Value { get; set; } = ImGearOrientationModes.TopLeft;
    }

    public abstract class ImGearPage
    {
        public ImGearDIB DIB { get; internal set; }
        public ImGearOrientation Orientation { get; } = new ImGearOrientation();
        /// <summary>The document whose page list holds the page (null when in none).</summary>
        public ImGearDocument Document { get; internal set; }

        public abstract ImGearPage Clone();
    }

    public class ImGearRasterPage : ImGearPage
    {
        public ImGearRasterPage(int width, int height, ImGearColorSpace colorSpace, int[] channelDepths, bool allocate)
        {
            DIB = new ImGearDIB(width, height, colorSpace, channelDepths);
        }

        internal ImGearRasterPage(ImGearDIB dib) { DIB = dib; }

        public override ImGearPage Clone() => new ImGearRasterPage(DIB.Copy());

        /// <summary>A new page holding the part of this page inside the rectangle (cut to the page).</summary>
        public ImGearRasterPage DuplicateRect(ImGearRectangle rectangle)
        {
            int left = Math.Max(0, rectangle.Left), top = Math.Max(0, rectangle.Top);
            int width = Math.Max(0, Math.Min(rectangle.Right, DIB.Width) - left), height = Math.Max(0, Math.Min(rectangle.Bottom, DIB.Height) - top);
            var page = new ImGearRasterPage(width, height, DIB.ColorSpace, (int[])DIB.ChannelDepths.Clone(), true);
            page.DIB.Palette = DIB.Palette; page.DIB.ImageResolution = DIB.ImageResolution;
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    DIB.GetRgb(left + x, top + y, out int r, out int g, out int b);
                    page.DIB.SetRgb(x, y, r, g, b);
                }
            return page;
        }
    }

    /// <summary>The pages of a document; a page added is told its document.</summary>
    public class ImGearPageCollection : System.Collections.ObjectModel.Collection<ImGearPage>
    {
        private readonly ImGearDocument document;

        internal ImGearPageCollection(ImGearDocument document) { this.document = document; }

        protected override void InsertItem(int index, ImGearPage item)
        {
            if (item != null) item.Document = document;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, ImGearPage item)
        {
            if (item != null) item.Document = document;
            base.SetItem(index, item);
        }
    }

    public class ImGearDocument
    {
        public ImGearDocument() { Pages = new ImGearPageCollection(this); }

        public ImGearPageCollection Pages { get; private set; }
        public ImGearMetadataTree Metadata { get; set; }
    }
}
