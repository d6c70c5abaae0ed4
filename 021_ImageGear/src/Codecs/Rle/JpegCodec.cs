/*
 * Pairs the JPEG codec kind with a decoder factory for the TIFF extra-channel reader.
 * CreateDecoder ignores the chunk context and options and builds a TiffJpegPageWriter from the
 * DIB, image info and conversion settings.
 */
using ImageGear.Core;

namespace Codecs.Rle
{
    internal class JpegCodec : App.Tiff.ExtraChannelReader.CodecBase
    {
        public JpegCodec()
        {
        }

        public override App.Tiff.ExtraChannelReader.StripEncoderBase CreateDecoder(ImGearDIB dib, App.Tiff.ExtraChannelReader.TiffImageInfo info, IO2.ChunkContext context, Pages.ConversionInfo conversion, ႳႤႼ.ContextOptions options)
        {
            return new TiffJpegCodec.TiffJpegPageWriter(dib, info, conversion);
        }

        public override App.Tiff.ExtraChannelReader.CodecKind Kind
        {
            get
            {
                return App.Tiff.ExtraChannelReader.CodecKind.JPEG;
            }
        }
    }

}
