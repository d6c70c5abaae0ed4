// Stand-in for Atalasoft DotImage's TIFF encoder and tag types (Atalasoft.Imaging.Codec,
// Atalasoft.Imaging.Metadata), which are not served here. Writing is handed to
// BitMiracle.LibTiff.NET: one page, one strip, the page's resolution and the given tags.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Atalasoft.Imaging.Metadata;
using LT = BitMiracle.LibTiff.Classic;

namespace Atalasoft.Imaging.Codec
{
    public enum TiffCompression
    {
        Group3FaxEncoding = 2,
        Group4FaxEncoding = 4,
        Lzw = 6,
        JpegCompression = 7,
        Deflate = 8
    }

    public partial class TiffEncoder
    {
        public TiffCompression Compression { get; set; } = TiffCompression.Group3FaxEncoding;
        public TiffTagCollection TiffTags { get; set; }

        /// <summary>Fax compression and bitonal sources are written one bit deep (MINISWHITE), others as RGB.</summary>
        internal void Save(Stream stream, AtalaImage image)
        {
            using (LT.Tiff tif = LT.Tiff.ClientOpen("page", "w", stream, new LT.TiffStream()))
                WritePage(tif, image);
        }

        /// <summary>Writes the image as the next page (directory) of the TIFF.</summary>
        private void WritePage(LT.Tiff tif, AtalaImage image)
        {
            bool bitonal = image.Bitonal || Compression == TiffCompression.Group3FaxEncoding || Compression == TiffCompression.Group4FaxEncoding;
            Bitmap bmp = image.Bitmap;
            {
                tif.SetField(LT.TiffTag.IMAGEWIDTH, bmp.Width);
                tif.SetField(LT.TiffTag.IMAGELENGTH, bmp.Height);
                tif.SetField(LT.TiffTag.BITSPERSAMPLE, bitonal ? 1 : 8);
                tif.SetField(LT.TiffTag.SAMPLESPERPIXEL, bitonal ? 1 : 3);
                tif.SetField(LT.TiffTag.PHOTOMETRIC, bitonal ? LT.Photometric.MINISWHITE : LT.Photometric.RGB);
                tif.SetField(LT.TiffTag.PLANARCONFIG, LT.PlanarConfig.CONTIG);
                tif.SetField(LT.TiffTag.COMPRESSION, ToLibTiff(Compression, bitonal));
                tif.SetField(LT.TiffTag.ROWSPERSTRIP, bmp.Height);
                tif.SetField(LT.TiffTag.XRESOLUTION, (double)bmp.HorizontalResolution);
                tif.SetField(LT.TiffTag.YRESOLUTION, (double)bmp.VerticalResolution);
                tif.SetField(LT.TiffTag.RESOLUTIONUNIT, LT.ResUnit.INCH);
                foreach (TiffTag tag in TiffTags ?? new TiffTagCollection())
                {
                    if (tag.Data == null)
                        continue;
                    var id = (LT.TiffTag)tag.ID;
                    if (tif.FindFieldInfo(id, LT.TiffType.ANY) == null)
                        tif.MergeFieldInfo(new[] { new LT.TiffFieldInfo(id, -1, -1, (LT.TiffType)tag.DataType, LT.FieldBit.Custom, true, false, "Tag" + tag.ID) }, 1);
                    tif.SetField(id, tag.Data);
                }

                BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                try
                {
                    var bgr = new byte[data.Stride];
                    var row = new byte[bitonal ? (bmp.Width + 7) / 8 : bmp.Width * 3];
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, bgr, 0, data.Stride);
                        Array.Clear(row, 0, row.Length);
                        for (int x = 0; x < bmp.Width; x++)
                        {
                            int b = bgr[x * 3], g = bgr[x * 3 + 1], r = bgr[x * 3 + 2];
                            if (!bitonal)
                            {
                                row[x * 3] = (byte)r; row[x * 3 + 1] = (byte)g; row[x * 3 + 2] = (byte)b;
                            }
                            else if (r * 299 + g * 587 + b * 114 < 128000)
                                row[x / 8] |= (byte)(0x80 >> (x % 8));
                        }
                        tif.WriteScanline(row, y);
                    }
                }
                finally
                {
                    bmp.UnlockBits(data);
                }
                tif.WriteDirectory();
            }
        }
    }
}

namespace Atalasoft.Imaging.Metadata
{
    public class TiffTag
    {
        /// <param name="dataType">An enum whose values are the TIFF field type numbers (2 = ASCII).</param>
        public TiffTag(int id, object data, Enum dataType)
        {
            ID = id;
            Data = data;
            DataType = Convert.ToInt32(dataType);
        }

        public int ID { get; private set; }
        public object Data { get; private set; }
        public int DataType { get; private set; }
    }

    public class TiffTagCollection : Collection<TiffTag> { }
}
