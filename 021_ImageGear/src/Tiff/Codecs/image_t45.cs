/*
 * Converts image rows between a DIB and uncompressed TIFF strip buffers. TiffCodecFactory picks a
 * writer from the first channel depth, or picks RowWriter when PredictorOps reports no channel
 * mask. Each class allocates one byte buffer in its constructor and reuses it for every row. The
 * writers fill that buffer from the DIB and pass it to ContextOptions.WriteBytes once per row; the
 * two readers read one buffer per row from DecodeOptions and unpack it into the image.
 * StripWriter, PlanarStripWriter and RowWriter have empty Close methods, so nothing is flushed
 * there.
 */
using ImageGear.Core;
using App.Tiff;
using IO2;
using Pages;
using Metadata;
using Numerics;
using Pixels;
using Streams;
using Surfaces;

namespace Tiff.Codecs
{
	/// <summary>
	/// Builds one strip encoder per CreateCodec call and reports its kind as CodecKind.Simple.
	/// </summary>
	internal class TiffCodecFactory : ExtraChannelReader.CodecBase
	{
		// chooses the codec from the channel depths
		public override ExtraChannelReader.StripEncoderBase CreateCodec(ImGearDIB Dib, ExtraChannelReader.TiffImageInfo info, ChunkContext output, ConversionInfo conv, ContextOptions options)
		{
			ExtraChannelReader.StripEncoderBase obj = null;

			// When there is no channel mask, the depth checks below are skipped entirely, so
			// RowWriter also takes depths that those checks would reject.
			if (PredictorOps.GetChannelMask(conv.ChannelDepths) == PredictorOps.ChannelMask.None)
			{
				obj = new RowWriter(Dib, info, options);
				return obj;
			}

			// Only the first channel's depth decides which writer is built; the other entries in
			// ChannelDepths are not read.
			int bitcnt = conv.ChannelDepths[0];

			if (bitcnt <= 8)
			{
				// Depths 1, 3, 5, 6 and 7 go to the error branch; only 2, 4 and 8 get a
				// PlanarStripWriter.
				if (bitcnt == 2 || bitcnt == 4 || bitcnt == 8)
					obj = new PlanarStripWriter(Dib, info, options);
				else
					ImGearException.ThrowError(ImGearErrorCodes.NO_CODEC_IMP);
			}
			else if (bitcnt == 12)
			{
				obj = new StripWriter(Dib, info, options);
			}
			else if (bitcnt == 16)
			{
				obj = new ShortTileWriter(Dib, info, options);
			}
			else
			{
				// Any depth above 8 other than 12 or 16, such as 10 or 32, is reported as
				// NO_CODEC_IMP.
				ImGearException.ThrowError(ImGearErrorCodes.NO_CODEC_IMP);
			}

			return obj;
		}

		public override ExtraChannelReader.CodecKind Kind
		{
			get {return ExtraChannelReader.CodecKind.Simple;}
		}
	}

	/// <summary>
	/// Writer for 12-bit channels; the buffer size comes from AllocateRawBuffer, which is given the
	/// tile width, the first sample depth, the sample count and the planar flag.
	/// </summary>
	internal class StripWriter : ExtraChannelReader.StripEncoderBase
	{
		private ImGearDIB codec_Dib;
		private ExtraChannelReader.TiffImageInfo opt;
		private byte[] outDP;
		private ContextOptions output;
		private int raswidth;
		private bool planar;

		public StripWriter(ImGearDIB Dib, ExtraChannelReader.TiffImageInfo opt_info, ContextOptions output_options)
		{
			codec_Dib = Dib;
			opt = opt_info;
			output = output_options;
			// raswidth holds rows per strip here, not bytes; WriteRows loops exactly this many
			// times.
			raswidth = opt_info.RowsPerStrip;
			planar = opt.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
			outDP = (byte[])ExtraChannelReader.AllocateRawBuffer(opt.ConvInfo, codec_Dib, opt.TileWidth, opt.BitsPerSample[0], opt.SamplesPerPixel, planar);
		}

		public override int WriteRows(ChunkContext outbuf, int start, int out_fillorder, int savemax, int ignore1)
		{
			int size = outDP.Length;
			int row = start;

			for (int ch = 0; ch < raswidth; ch++, row++)
			{
				// rows past the image end repeat the last buffer
				if (row < codec_Dib.Height)
				{
					// Planar layout packs the row with PackRow and passes the last WriteRows
					// argument through; interleaved layout uses ConvertRowToSamples, which does
					// not take that argument.
					if (planar)
						ExtraChannelReader.PackRow(opt, codec_Dib, outDP, row, outbuf.GetOptions(), out_fillorder, savemax, ignore1);
					else
						ExtraChannelReader.ConvertRowToSamples(opt, codec_Dib, outDP, row, outbuf.GetOptions(), out_fillorder, savemax);
				}

				// The write runs on every pass. With Height 100, RowsPerStrip 16 and start 96,
				// rows 96–99 are filled, the passes for rows 100–111 resend row 99's bytes
				// unchanged, and 112 is returned, which is past the image end.
				output.WriteBytes(outbuf, outDP, 0, size);
			}

			return row;
		}

		public override void Close()
		{
		}
	}

	/// <summary>
	/// Reads strips into the surface's Rasters array one row at a time, stopping at the image
	/// height instead of padding.
	/// </summary>
	internal class RasterReader : ExtraChannelReader.StripCursor
	{
		private ImageSurface surface;
		private ExtraChannelReader.TiffImageInfo opt;
		private byte[] inDP;
		private DecodeOptions input;
		private int raswidth;
		private int[] rowDP;

		public RasterReader(ImGearDIB Dib, ExtraChannelReader.TiffImageInfo opt_info, DecodeOptions input_options)
		{
			surface = (ImageSurface)Dib;
			opt = opt_info;
			input = input_options;
			raswidth = opt_info.RowsPerStrip;
			// rowDP holds one unpacked pixel row sized to the image width and is reused for every
			// row.
			rowDP = PredictorOps.CreatePixelRow(Dib.Width);
			inDP = (byte[])ExtraChannelReader.AllocateChannelBuffer(surface, opt.TileWidth, opt.BitsPerSample[0], opt.SamplesPerPixel, false);
		}

		public override int ConvertRows(ChunkContext inbuf, int start, int ignore1)
		{
			int size = inDP.Length;
			int row = start;

			// Unlike the writers, this loop also stops at Height, so a final short strip reads
			// only its remaining rows and the returned row never exceeds Height.
			for (int ch = 0; ch < raswidth && row < ((ImGearDIB)surface).Height; ch++, row++)
			{
				input.ReadBytes(inbuf, inDP, 0, size);
				// Each raw buffer is normalized before unpacking; UnpackBytes then spreads Width
				// pixels into rowDP, which ToRaster turns into the stored raster.
				ExtraChannelReader.NormalizeStrip(opt, inDP, 0, size);
				PredictorOps.UnpackBytes(inDP, 0, rowDP, ((ImGearDIB)surface).Width);

				surface.Rasters[row] = PredictorOps.ToRaster(rowDP);
			}

			return row;
		}
	}

	/// <summary>
	/// Follows the same flow as StripWriter for 2-, 4- and 8-bit channels, except that its channel
	/// argument reaches PackRow and a null output skips the write while the buffer is still filled
	/// and row still advances.
	/// </summary>
	internal class PlanarStripWriter : ExtraChannelReader.StripEncoderBase
	{
		private ImGearDIB codec_Dib;
		private ExtraChannelReader.TiffImageInfo opt;
		private byte[] outDP;
		private ContextOptions output;
		private int raswidth;
		private bool planar;

		public PlanarStripWriter(ImGearDIB Dib, ExtraChannelReader.TiffImageInfo opt_info, ContextOptions output_options)
		{
			codec_Dib = Dib;
			opt = opt_info;
			output = output_options;
			raswidth = opt_info.RowsPerStrip;
			planar = opt.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
			outDP = (byte[])ExtraChannelReader.AllocateRawBuffer(opt.ConvInfo, codec_Dib, opt.TileWidth, opt.BitsPerSample[0], opt.SamplesPerPixel, planar);
		}

		public override int WriteRows(ChunkContext outbuf, int start, int out_fillorder, int savemax, int channel)
		{
			int size = outDP.Length;
			int row = start;

			for (int ch = 0; ch < raswidth; ch++, row++)
			{
				if (row < codec_Dib.Height)
				{
					if (planar)
						ExtraChannelReader.PackRow(opt, codec_Dib, outDP, row, outbuf.GetOptions(), out_fillorder, savemax, channel);
					else
						ExtraChannelReader.ConvertRowToSamples(opt, codec_Dib, outDP, row, outbuf.GetOptions(), out_fillorder, savemax);
				}

				if (output != null)
					output.WriteBytes(outbuf, outDP, 0, size);
			}

			return row;
		}

		public override void Close()
		{
		}
	}

	/// <summary>
	/// Takes each DIB row as ints from ConvInfo.GetRow and packs them straight into bytes, with no
	/// per-depth conversion.
	/// </summary>
	internal class RowWriter : ExtraChannelReader.StripEncoderBase
	{
		private ImGearDIB codec_Dib;
		private ExtraChannelReader.TiffImageInfo opt;
		private int raswidth;
		private byte[] outDP;
		private int rows;
		private ContextOptions output;

		public RowWriter(ImGearDIB Dib, ExtraChannelReader.TiffImageInfo opt_info, ContextOptions output_options)
		{
			codec_Dib = Dib;
			opt = opt_info;
			output = output_options;
			rows = opt_info.RowsPerStrip;

			// bytes per row or per tile row
			if (true == opt.Tiled)
				raswidth = MathUtil.CeilDiv(opt.TileWidth * opt.SamplesPerPixel * opt.BitsPerSample[0], 8);
			else
				raswidth = MathUtil.CeilDiv(Dib.Width * opt.SamplesPerPixel * opt.BitsPerSample[0], 8);

			// The buffer length is the row's bit count rounded up to whole bytes. For example,
			// width 10 with 3 samples of 1 bit is 30 bits, so CeilDiv gives 4 bytes.
			outDP = new byte[raswidth];
		}

		public override int WriteRows(ChunkContext outbuf, int start, int out_fillorder, int savemax, int ignore1)
		{
			int size = outDP.Length;
			int row = start;
			int[] rp;
			ImGearArrayRef arDP;

			for (int ch = 0; ch < rows; ch++, row++)
			{
				if (row < codec_Dib.Height)
				{
					// ConvInfo is both the receiver and the last argument; Content must be an
					// int[] or the cast throws.
					arDP = opt.ConvInfo.GetRow(codec_Dib, row, out_fillorder, savemax, opt.ConvInfo);
					rp = (int[])arDP.Content;
					// PackInts fills size bytes of outDP from the int row, and PrepareRow then
					// receives that packed buffer with the row index before the write.
					PredictorOps.PackInts(rp, outDP, 0, size);

					ExtraChannelReader.PrepareRow(opt, codec_Dib, outDP, row, outbuf.GetOptions());
				}

				// As in StripWriter, passes beyond the image height rewrite the previous buffer
				// contents, and the returned row can exceed Height.
				output.WriteBytes(outbuf, outDP, 0, size);
			}

			return row;
		}

		public override void Close()
		{
		}
	}

	/// <summary>
	/// Reads one buffer per row and hands it with its row index to UnpackByteRow, so the unpacking
	/// into the DIB happens there; within this class the planar flag only affects the buffer size.
	/// </summary>
	internal class RasterRowWriter : ExtraChannelReader.StripCursor
	{
		private ImGearDIB codec_Dib;
		private ExtraChannelReader.TiffImageInfo opt;
		private byte[] inDP;
		private DecodeOptions input;
		private int raswidth;
		private bool planar;

		public RasterRowWriter(ImGearDIB Dib, ExtraChannelReader.TiffImageInfo opt_info, DecodeOptions input_options)
		{
			codec_Dib = Dib;
			opt = opt_info;
			input = input_options;
			raswidth = opt_info.RowsPerStrip;
			planar = opt.PlanarConfig == ExtraChannelReader.PlanarConfig2.PLANAR;
			inDP = (byte[])ExtraChannelReader.AllocateChannelBuffer(codec_Dib, opt.TileWidth, opt.BitsPerSample[0], opt.SamplesPerPixel, planar);
		}

		public override int ConvertRows(ChunkContext inbuf, int start, int ignore1)
		{
			int size = inDP.Length;
			int row = start;

			for (int ch = 0; ch < raswidth && row < codec_Dib.Height; ch++, row++)
			{
				input.ReadBytes(inbuf, inDP, 0, size);
				ExtraChannelReader.UnpackByteRow(opt, codec_Dib, inDP, 0, size, row, inbuf.GetOptions());
			}

			return row;
		}
	}
}
