using BitMiracle.LibTiff.Classic;

namespace Landmark.Infrastructure.CrossCutting.Utility
{
    /// <summary>
    /// Copies the current page of one TIFF into another, re-encoded with m_compression: the page's
    /// size, sample layout, colour tags and resolution are kept and the pixel rows are copied
    /// one by one.
    /// </summary>
    public class Copier
    {
        public Compression m_compression = Compression.LZW;

        private static readonly TiffTag[] PageTags =
        {
            TiffTag.IMAGEWIDTH, TiffTag.IMAGELENGTH, TiffTag.BITSPERSAMPLE, TiffTag.SAMPLESPERPIXEL,
            TiffTag.PHOTOMETRIC, TiffTag.PLANARCONFIG, TiffTag.FILLORDER, TiffTag.XRESOLUTION,
            TiffTag.YRESOLUTION, TiffTag.RESOLUTIONUNIT, TiffTag.EXTRASAMPLES, TiffTag.COLORMAP
        };

        public bool Copy(Tiff input, Tiff output)
        {
            foreach (TiffTag tag in PageTags)
            {
                FieldValue[] value = input.GetField(tag);
                if (value == null)
                    continue;
                if (tag == TiffTag.EXTRASAMPLES)
                    output.SetField(tag, value[0].ToInt(), value[1].ToShortArray());
                else if (tag == TiffTag.COLORMAP)
                    output.SetField(tag, value[0].ToShortArray(), value[1].ToShortArray(), value[2].ToShortArray());
                else
                    output.SetField(tag, value[0].Value);
            }

            int bitsPerSample = input.GetFieldDefaulted(TiffTag.BITSPERSAMPLE)[0].ToInt();
            // The fax codings take only bilevel pages.
            Compression compression = m_compression;
            if (bitsPerSample != 1 && (compression == Compression.CCITTFAX3 || compression == Compression.CCITTFAX4))
                compression = Compression.LZW;
            output.SetField(TiffTag.COMPRESSION, compression);
            output.SetField(TiffTag.ROWSPERSTRIP, output.DefaultStripSize(0));

            int rows = input.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
            bool separate = (PlanarConfig)input.GetFieldDefaulted(TiffTag.PLANARCONFIG)[0].ToInt() == PlanarConfig.SEPARATE;
            int planes = separate ? input.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt() : 1;
            byte[] buffer = new byte[input.ScanlineSize()];
            for (short plane = 0; plane < planes; plane++)
                for (int row = 0; row < rows; row++)
                {
                    if (!input.ReadScanline(buffer, row, plane) || !output.WriteScanline(buffer, row, plane))
                        return false;
                }
            return true;
        }
    }
}
