/*
 * Encodes image rows into CCITT fax data (Modified Huffman, Group 3 1D or 2D, or Group 4) for TIFF
 * strips or tiles. The constructor turns the group mode, fill order and inversion option into one
 * IRowCodec bound to the output context. ReadRows then feeds that codec one full strip or tile of
 * scan lines per call, and ends each block with an end-of-line or a codec reset depending on the
 * mode.
 */
using System;
using ImageGear.Core;
using App.Tiff;
using Compression;
using FaxModes;
using IO2;
using Pixels;

namespace Tiff.Decoders
{
	/// <summary>
	/// Holds a single codec for the whole image, so every ReadRows call continues with the same
	/// encoder object.
	/// </summary>
	internal class TiffStripDecoder : ExtraChannelReader.StripEncoderBase
	{
		private ExtraChannelReader.TiffImageInfo opt;
		private ImGearDIB codec_Dib;
		private IRowCodec ifax;
		private int raswidth;
		private int tile_width;
		private bool tiled;
		private ChunkContext output;

		public TiffStripDecoder(ImGearDIB Dib, ExtraChannelReader.TiffImageInfo g34_info, ChunkContext g4_output)
		{
			opt = g34_info;
			output = g4_output;

			// Only G3 and G3P set is_g3, and for them multipage is the opposite of SaveClassF;
			// every other mode passes false for both.
			bool is_g3 = false;
			bool multipage = false;

			switch (g34_info.Group34Type)
			{
			case ExtraChannelReader.Group34Mode.G3:
			case ExtraChannelReader.Group34Mode.G3P:
				is_g3 = true;
				multipage = !g34_info.SaveClassF;
				break;
			default:
				break;
			}

			// Bit order is reversed for every fill order except FillOrder1.
			bool reverse_order = true;
			if (g34_info.FillOrder == ExtraChannelReader.FillOrderKind.FillOrder1)
				reverse_order = false;

			// invert_pixels is the negation of InvertPixelsOnWrite, so the codec is asked to
			// invert when that option is off.
			bool invert_pixels = !g34_info.InvertPixelsOnWrite;

			switch (g34_info.Group34Type)
			{
				// Huffman also goes through FaxEncoder, with EncodingMode.Huffman and with is_g3
				// false.
				case ExtraChannelReader.Group34Mode.Huffman:
				ifax = MakeOutputG3(output, reverse_order, invert_pixels, Dib.Width, EncodingMode.Huffman, is_g3, multipage);
				break;
				case ExtraChannelReader.Group34Mode.G3:
				ifax = MakeOutputG3(output, reverse_order, invert_pixels, Dib.Width, EncodingMode.G3_1D, is_g3, multipage);
				break;
				case ExtraChannelReader.Group34Mode.G3P:
				ifax = MakeOutputG3(output, reverse_order, invert_pixels, Dib.Width, EncodingMode.G3_1D, is_g3, multipage);
				break;
				case ExtraChannelReader.Group34Mode.G32D:
				case ExtraChannelReader.Group34Mode.G32DP:
				{
					// Passes -1 as the strip count when opt.options.SaveClassF is set; otherwise
					// the 2D codec gets the number of strip offsets.
					int strip_count = -1;
					if (!opt.options.SaveClassF)
						strip_count = g34_info.StripOffsets.Length;
					ifax = MakeOutputCCITT(output, EncodingMode.G3_2D_Strips, reverse_order, invert_pixels, Dib.Width, strip_count);
				}
				break;
				case ExtraChannelReader.Group34Mode.G4:
				// For G4 the line width is the tile width on tiled images; the Huffman, G3 and 2D
				// codecs always get the image width.
				ifax = MakeOutputG4(output, reverse_order, invert_pixels, g34_info.Tiled ? g34_info.TileWidth : Dib.Width);
				break;
				default:
				break;
			}

			codec_Dib = Dib;

			// raswidth is the number of scan lines per call: the tile height when tiled, rows per
			// strip otherwise.
			tiled = opt.Tiled;
			if (tiled)
				raswidth = opt.TileHeight;
			else
				raswidth = opt.RowsPerStrip;

			tile_width = opt.TileWidth;
		}

		public override int ReadRows(ChunkContext outbuf, Int32 start, Int32 out_fillorder, Int32 savemax, Int32 ignore1)
		{
			Int32 imax;
			Int32 row;
			Int32[] rp;
			ImGearArrayRef arDP;
			Int32 ch;
			Boolean vc;

			row = start;
			// imax clamps the returned progress to the image height, even though the loop always
			// encodes raswidth lines.
			imax = Math.Min(raswidth, codec_Dib.Height - start);

			if (tiled)
			{
				vc = true;
			}
			else
			{
				// vc is true for every tile and for a last strip with fewer than raswidth rows
				// left; it is used only in the G3 end-of-line call.
				vc = (codec_Dib.Height - start < raswidth);
			}

			// FinishStream is called on the codec before the first line of each block.
			ifax.FinishStream();

			ch = 0;

			// With Height 100, RowsPerStrip 16 and start 96, all 16 lines are encoded, rows
			// 100–111 reuse row 99, vc is true, and 100 is returned.
			while (ch < raswidth)
			{
				if (row < codec_Dib.Height)
					arDP = opt.ConvInfo.GetRow(codec_Dib, row, out_fillorder, savemax, opt.ConvInfo);
				else
					arDP = opt.ConvInfo.GetRow(codec_Dib, codec_Dib.Height - 1, out_fillorder, savemax, opt.ConvInfo);
				rp = (int[])arDP.Content;

				// A row with null content is replaced by a new int row of image width.
				if (rp == null)
					rp = PredictorOps.CreateIntRow(codec_Dib.Width);

				// data is 1 row from image
				if (tiled)
				{
					// row narrower than the tile
					if (savemax < tile_width)
					{
						// When savemax is below the tile width, the row is padded to tile_width so
						// the codec gets a full tile line.
						PredictorOps.PadRow(rp, tile_width);
					}
					// The last argument marks the block's final line, which is when ch equals
					// raswidth - 1.
					ifax.EncodeScanLine(outbuf, rp, tile_width, (ch == (raswidth - 1)));
				}
				else
				{
					ifax.EncodeScanLine(outbuf, rp, codec_Dib.Width, (ch == (raswidth - 1)));
				}

				ch++; row++;
			}

			// Huffman always ends with a false end-of-line flag, G3 and G3P pass vc, and the 2D
			// and G4 codecs are reset instead of writing an end-of-line.
			switch (opt.Group34Type)
			{
			case ExtraChannelReader.Group34Mode.Huffman:
				ifax.WriteEndOfLine(false);
				break;
			case ExtraChannelReader.Group34Mode.G3:
			case ExtraChannelReader.Group34Mode.G3P:
				ifax.WriteEndOfLine(vc);
				break;
			case ExtraChannelReader.Group34Mode.G32D:
			case ExtraChannelReader.Group34Mode.G32DP:
			case ExtraChannelReader.Group34Mode.G4:
				ifax.Reset();
				break;
			default:
				break;
			}

			return start + imax;
		}

		public override void Close()
		{
		}

		private IRowCodec MakeOutputG4(ChunkContext g34_output, bool reverse_order, bool invert_pixels, int width)
		{
			IRowCodec res = new BasicRowCodec(g34_output, reverse_order, invert_pixels, width);
			return res;
		}
		private IRowCodec MakeOutputHuffman(ChunkContext g34_output, bool reverse_order, bool invert_pixels, int width)
		{
			IRowCodec res = new AltRowCodec(g34_output, reverse_order, invert_pixels, width);
			return res;
		}
		private IRowCodec MakeOutputCCITT(ChunkContext g34_output, EncodingMode dim, bool reverse_order, bool invert_pixels, int width, int strip_count)
		{
			IRowCodec res = new OrderedRowCodec(g34_output, dim, reverse_order, invert_pixels, width, strip_count);
			return res;
		}
		private IRowCodec MakeOutputG3(ChunkContext g34_output, bool reverse_order, bool invert_pixels, int width, EncodingMode dim, bool is_g3, bool multipage)
		{
			IRowCodec res = new FaxEncoder(g34_output, reverse_order, invert_pixels, width, dim, is_g3, multipage);
			return res;
		}
	}
}
