/*
 * Picks a strip decoder for a DIB: ImageSourceBase DIBs get a writer chosen by channel depth, and
 * any other DIB gets a RasterReader.
 */
using App.Tiff;
using ImageGear.Core;
using Tiff.Codecs;
namespace App.Imaging
{
internal class PixelDecoderFactory : ExtraChannelReader.CodecRegistration
{
	public PixelDecoderFactory()
	{
	}
	public override ExtraChannelReader.StripCursor CreateDecoder(ImGearDIB dib, ExtraChannelReader.TiffImageInfo imageInfo, IO2.ChunkContext context, Metadata.DecodeOptions options)
	{
		ExtraChannelReader.StripCursor decoder;
		if (dib is FaxModes.ImageSourceBase)
		{
			// The first channel's depth is tested before BitsPerChannel, so a 12-bit first channel
			// picks RasterRowWriter even when BitsPerChannel is 8 or 32.
			if (dib.ChannelDepths[0] == 12)
			{
				decoder = new RasterRowWriter(dib, imageInfo, options);
			}
			else if (dib.BitsPerChannel == 8)
			{
				decoder = new ByteStripWriter(dib, imageInfo, options);
			}
			else if (dib.BitsPerChannel == 32)
			{
				decoder = new IntStripWriter(dib, imageInfo, options);
			}
			else
			{
				// Any depth other than 8 or 32, such as 16, lands here.
				decoder = new ShortStripWriter(dib, imageInfo, options);
			}
		}
		else
		{
			decoder = new RasterReader(dib, imageInfo, options);
		}
		return decoder;
	}
	public override ExtraChannelReader.CodecKind Complexity
	{
		get
		{
			// Always reports Simple, whichever decoder is built.
			return ExtraChannelReader.CodecKind.Simple;
		}
	}
}
}
