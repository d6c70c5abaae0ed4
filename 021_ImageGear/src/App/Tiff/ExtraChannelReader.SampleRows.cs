/*
 * Moves TIFF sample rows between file layout and ImGearDIB rasters in both directions. Buffer
 * helpers size one row or tile row from bit depths and pick byte, short or int storage. On read,
 * ReadStripData seeks to each strip and passes the running row and plane to the cursor; the Unpack
 * and Decode methods undo WHITE_IS_ZERO inversion and horizontal differencing before copying into
 * the raster row. On write, PackRow and ConvertRowToSamples fetch DIB rows through
 * ConvInfo.GetRow, pull out one channel or pack 12-bit samples, and may invert the result.
 */
using ImageGear.Core;
using ImageGear.Formats.TIF;
using System;

namespace App.Tiff
{
	internal partial class ExtraChannelReader : Formats2.FormatHandlerBase
	{
		private System.Collections.ArrayList channelList;

		/// <summary>
		/// Returns true only when the 16-bit value read at offset equals the JPEG SOI marker. The
		/// stream position is saved first and restored afterwards, so the caller's read position is
		/// the same whatever the result.
		/// </summary>
		internal static bool CheckSoiMarker(IO2.ChunkContext stream, int offset)
		{
			bool result = false;
			long position = stream.ႳႭ();
			stream.ႤႠ((long)offset, ႳႤႤ.SeekMode.Begin);
			Compression.JpegMarker marker = (Compression.JpegMarker)(ushort)stream.ႳႨ();
			if (marker == Compression.JpegMarker.SOI)
			{
				result = true;
			}
			stream.ႤႠ(position, ႳႤႤ.SeekMode.Begin);
			return result;
		}

		internal static int ComputeRowStride(int bitsPerPixel, int tileWidth, int bitsPerSample, int samplesPerPixel, bool planar)
		{
			// A 12-bit pixel depth is rejected here, although BitsToBytesPerRow has its own 12-bit
			// path keyed on bitsPerSample.
			if (bitsPerPixel == 12)
			{
				ImGearException.ThrowError(ImGearErrorCodes.UNSUPPORTED_FORMAT, global::App.Strings.StringDecoderAlt.Decode(919233894));
			}
			int stride = ႳႤႠ.MathUtil.ႤႰ(tileWidth, bitsPerPixel / bitsPerSample);
			// Interleaved rows carry every sample of each pixel, so the per-sample figure is
			// multiplied by samplesPerPixel; a planar row holds a single channel.
			if (!planar)
			{
				stride *= samplesPerPixel;
			}
			return stride;
		}

		internal static int BitsToBytesPerRow(int bitsPerPixel, int width, int bitsPerSample, int samplesPerPixel, bool planar)
		{
			if (bitsPerSample == 12)
			{
				// Packed 12-bit rows round whole bits up to bytes, for example width 5 with 3
				// samples gives (180 + 7) / 8 = 23 bytes.
				return (width * bitsPerSample * samplesPerPixel + 7) / 8;
			}
			int bytes = ႳႤႠ.MathUtil.ႤႰ(width, bitsPerPixel / bitsPerSample);
			if (!planar)
			{
				bytes *= samplesPerPixel;
			}
			return bytes;
		}

		internal static Array AllocateRawBuffer(Pages.ConversionInfo info, ImGearDIB dib, int tileWidth, int bitsPerSample, int samplesPerPixel, bool planar)
		{
			int bits = global::Metadata.ChannelDepthUtil.ႷႳ(global::Metadata.ChannelDepthUtil.ႷႼ(info.ChannelDepths));
			int size;
			// A zero tileWidth means strip layout, so the row size comes from the full DIB width
			// instead.
			if (tileWidth != 0)
			{
				size = ComputeRowStride(bits, tileWidth, bitsPerSample, samplesPerPixel, planar);
			}
			else
			{
				size = BitsToBytesPerRow(bits, dib.Width, bitsPerSample, samplesPerPixel, planar);
			}
			Array buffer;
			// size is used as an element count: byte storage for 8-bit or packed 12-bit data, int
			// for 32-bit, and short for any other depth.
			if (bits == 8 || bitsPerSample == 12)
			{
				buffer = new byte[size];
			}
			else if (bits == 32)
			{
				buffer = new int[size];
			}
			else
			{
				buffer = new short[size];
			}
			return buffer;
		}

		/// <summary>
		/// Works the same as AllocateRawBuffer, but takes its depth from dib.BitsPerChannel rather
		/// than from the conversion channel depths.
		/// </summary>
		internal static Array AllocateChannelBuffer(ImGearDIB dib, int tileWidth, int bitsPerSample, int samplesPerPixel, bool planar)
		{
			int size;
			if (tileWidth != 0)
			{
				size = ComputeRowStride(dib.BitsPerChannel, tileWidth, bitsPerSample, samplesPerPixel, planar);
			}
			else
			{
				size = BitsToBytesPerRow(dib.BitsPerChannel, dib.Width, bitsPerSample, samplesPerPixel, planar);
			}
			Array buffer;
			if (dib.BitsPerChannel == 8 || bitsPerSample == 12)
			{
				buffer = new byte[size];
			}
			else if (dib.BitsPerChannel == 32)
			{
				buffer = new int[size];
			}
			else
			{
				buffer = new short[size];
			}
			return buffer;
		}

		private static void ReadStripData(ImGearDIB dib, IO2.ChunkContext stream, TiffImageInfo info, StripCursor cursor)
		{
			int stripCount = info.StripOffsets.GetLength(0);
			bool planar = info.PlanarConfig == PlanarConfig2.PLANAR;
			int row = 0;
			int plane = 0;
			for (int strip = 0; strip < stripCount; strip++)
			{
				// Strips with an offset of zero or less are skipped, and the row count is not
				// advanced for them.
				if (info.StripOffsets[strip] <= 0)
				{
					continue;
				}
				stream.ႤႠ((long)info.StripOffsets[strip], ႳႤႤ.SeekMode.Begin);
				row = cursor.ႳႼ(stream, row, plane);
				// In planar layout the strips of each plane follow one another, so reaching
				// dib.Height starts the next plane at row 0.
				if (planar && row == dib.Height)
				{
					plane++;
					row = 0;
				}
			}
		}

		internal static void UnpackByteRow(TiffImageInfo info, ImGearDIB dib, byte[] data, int offset, int count, int row, ႳႤႠ.ByteOrder2 byteOrder)
		{
			if (info.PhotoInterp == ImGearPhotoInterpretations.WHITE_IS_ZERO)
			{
				for (int i = 0; i < count; i++)
				{
					// XOR with 255 flips each byte, so 0 becomes 255.
					data[offset + i] = (byte)(data[offset + i] ^ 255);
				}
			}
			int samplesPerPixel = info.SamplesPerPixel;
			// Undoes horizontal differencing from left to right: with 3 samples per pixel, data[3]
			// += data[0], then data[6] += the restored data[3]. The order matters because each sum
			// needs its left neighbour already restored.
			if (info.Predictor == PredictorMode.HORIZ_DIFF)
			{
				for (int pos = samplesPerPixel; pos < count; pos += samplesPerPixel)
				{
					for (int j = 0; j < samplesPerPixel; j++)
					{
						data[offset + pos + j] = (byte)((sbyte)data[offset + pos + j] + (sbyte)data[offset + pos + j - samplesPerPixel]);
					}
				}
			}
			ImGearArrayRef raster = dib.GetRaster(row);
			if (info.PhotoInterp == ImGearPhotoInterpretations.CIELAB)
			{
				ႳႭႤ.PredictorOps.ႳႣ(samplesPerPixel, dib.ChannelDepths, info.Width, data, offset);
			}
			// With matching depths, count bytes are copied straight into the raster row. Otherwise
			// only 2, 4 and 12-bit samples are expanded, covering dib.Width * dib.ChannelCount
			// samples, and any other depth leaves the row untouched.
			if (dib.BitsPerChannel == info.BitsPerSample[0])
			{
				Array.Copy(data, offset, raster.Content, raster.Offset, count);
				return;
			}
			if (info.BitsPerSample[0] == 2)
			{
				ႳႭႤ.PredictorOps.ႳႤ(data, offset, (byte[])raster.Content, raster.Offset, dib.Width * dib.ChannelCount);
				return;
			}
			if (info.BitsPerSample[0] == 4)
			{
				ႳႭႤ.PredictorOps.ႳႳ(data, offset, (byte[])raster.Content, raster.Offset, dib.Width * dib.ChannelCount);
				return;
			}
			if (info.BitsPerSample[0] == 12)
			{
				ႳႭႤ.PredictorOps.ႤႼ(data, offset, (short[])raster.Content, raster.Offset, dib.Width * dib.ChannelCount);
			}
		}

		internal static void DecodeInt32Row(TiffImageInfo info, ImGearDIB dib, int[] samples, int offset, int count, int row, ႳႤႠ.ByteOrder2 byteOrder)
		{
			if (info.PhotoInterp == ImGearPhotoInterpretations.WHITE_IS_ZERO)
			{
				for (int i = 0; i < count; i++)
				{
					samples[offset + i] = samples[offset + i] ^ 255;
				}
			}
			int samplesPerPixel = info.SamplesPerPixel;
			if (info.Predictor == PredictorMode.HORIZ_DIFF)
			{
				for (int pos = samplesPerPixel; pos < count; pos += samplesPerPixel)
				{
					for (int j = 0; j < samplesPerPixel; j++)
					{
						// unchecked lets a sum that overflows wrap around instead of throwing in a
						// checked context.
						samples[offset + pos + j] = unchecked(samples[offset + pos + j] + samples[offset + pos + j - samplesPerPixel]);
					}
				}
			}
			ImGearArrayRef raster = dib.GetRaster(row);
			if (dib.BitsPerChannel == info.BitsPerSample[0])
			{
				Array.Copy(samples, offset, raster.Content, raster.Offset, count);
			}
		}

		internal static void DecodeInt16Row(TiffImageInfo info, ImGearDIB dib, short[] samples, int offset, int count, int row, ႳႤႠ.ByteOrder2 byteOrder)
		{
			if (info.PhotoInterp == ImGearPhotoInterpretations.WHITE_IS_ZERO)
			{
				for (int i = 0; i < count; i++)
				{
					samples[offset + i] = (short)(samples[offset + i] ^ 255);
				}
			}
			int samplesPerPixel = info.SamplesPerPixel;
			if (info.Predictor == PredictorMode.HORIZ_DIFF)
			{
				for (int pos = samplesPerPixel; pos < count; pos += samplesPerPixel)
				{
					for (int j = 0; j < samplesPerPixel; j++)
					{
						samples[offset + pos + j] = (short)(samples[offset + pos + j] + samples[offset + pos + j - samplesPerPixel]);
					}
				}
			}
			ImGearArrayRef raster = dib.GetRaster(row);
			// CIELAB samples are adjusted after differencing is undone and before the copy. As in
			// DecodeInt32Row, the row is copied only when the depths match.
			if (info.PhotoInterp == ImGearPhotoInterpretations.CIELAB)
			{
				ႳႭႤ.PredictorOps.ႳႼ(samplesPerPixel, dib.ChannelDepths, info.Width, samples, offset);
			}
			if (dib.BitsPerChannel == info.BitsPerSample[0])
			{
				Array.Copy(samples, offset, raster.Content, raster.Offset, count);
			}
		}

		/// <summary>
		/// For each of count groups of stride elements, the sample at position channel is written
		/// to all stride slots. With stride 3 and channel 1, destination[0..2] get source[1] and
		/// destination[3..5] get source[4].
		/// </summary>
		internal static void CopyPlanarSamples(byte[] source, int sourceOffset, byte[] destination, int destinationOffset, int count, int channel, int stride)
		{
			for (int i = 0; i < count; i++)
			{
				for (int j = 0; j < stride; j++)
				{
					destination[destinationOffset + i * stride + j] = source[sourceOffset + i * stride + channel];
				}
			}
		}

		internal static void PackRow(TiffImageInfo info, ImGearDIB dib, Array samples, int row, ႳႤႠ.ByteOrder2 byteOrder, int startX, int width, int channel)
		{
			ImGearArrayRef rowData = info.ConvInfo.GetRow.Invoke(dib, row, startX, width, info.ConvInfo);
			int channelCount = info.ConvInfo.ChannelDepths.Length;
			// The row is interleaved with channelCount samples per pixel, so stepping by
			// channelCount from channel visits one channel of every pixel.
			int end = width * channelCount;
			if (dib.BitsPerChannel == info.BitsPerSample[0])
			{
				int target = 0;
				for (int source = channel; source < end; source += channelCount)
				{
					// Output stops once samples is full, even if the row holds more pixels.
					if (target >= samples.Length)
					{
						return;
					}
					Array.Copy(rowData.Content, rowData.Offset + source, samples, target, 1);
					target++;
				}
				return;
			}
			if (info.BitsPerSample[0] != 12)
			{
				return;
			}
			byte[] packed = (byte[])samples;
			// Two 12-bit values fill three bytes. For 0xABC then 0xDEF: 0xAB and 0xC0 are written,
			// then 0xD is added to make 0xCD, then 0xEF is written. The += relies on the low
			// nibble left at zero by value << 4.
			bool firstHalf = true;
			int index = 0;
			for (int source = channel; source < end; source += channelCount)
			{
				if (index >= packed.Length)
				{
					return;
				}
				short value = ((short[])rowData.Content)[rowData.Offset + source];
				if (firstHalf)
				{
					packed[index++] = (byte)(value >> 4);
					packed[index] = (byte)(value << 4);
				}
				else
				{
					packed[index++] += (byte)(value >> 8 & 15);
					packed[index++] = (byte)value;
				}
				firstHalf = !firstHalf;
			}
		}

		internal static void InvertSamples(Array samples)
		{
			// The element type is detected from the first element, so samples must not be empty.
			// Byte and short arrays are complemented bit by bit, and arrays of other types are
			// left unchanged.
			if (samples.GetValue(0) is byte)
			{
				byte[] bytes = (byte[])samples;
				for (int i = 0; i < bytes.Length; i++)
				{
					bytes[i] = (byte)~bytes[i];
				}
			}
			else if (samples.GetValue(0) is short)
			{
				short[] shorts = (short[])samples;
				for (int i = 0; i < shorts.Length; i++)
				{
					shorts[i] = (short)~shorts[i];
				}
			}
		}

		internal static void ConvertRowToSamples(TiffImageInfo info, ImGearDIB dib, Array samples, int row, ႳႤႠ.ByteOrder2 byteOrder, int startX, int width)
		{
			ImGearArrayRef rowData = info.ConvInfo.GetRow.Invoke(dib, row, startX, width, info.ConvInfo);
			// The copy length is capped at the buffer size, so a short buffer truncates the row.
			int length = Math.Min(width * info.ConvInfo.ChannelDepths.Length, samples.Length);
			if (global::Metadata.ChannelDepthUtil.ႷႤ(info.ConvInfo.ChannelDepths) == info.BitsPerSample[0])
			{
				Array.Copy(rowData.Content, rowData.Offset, samples, 0, length);
				if (info.PhotoInterp == ImGearPhotoInterpretations.CIELAB)
				{
					// A first channel depth of 9 or more means samples holds shorts; otherwise it
					// holds bytes.
					if (info.ConvInfo.ChannelDepths[0] >= 9)
					{
						ႳႭႤ.PredictorOps.ႳႨ(info.ConvInfo.ChannelDepths.Length, info.ConvInfo.ChannelDepths, width, (short[])samples, 0);
					}
					else
					{
						ႳႭႤ.PredictorOps.ႳႰ(info.ConvInfo.ChannelDepths.Length, info.ConvInfo.ChannelDepths, width, (byte[])samples, 0);
					}
				}
			}
			else if (info.BitsPerSample[0] == 4)
			{
				ႳႭႤ.PredictorOps.ႳႭ((byte[])rowData.Content, rowData.Offset, (byte[])samples, samples.Length, width);
			}
			else if (info.BitsPerSample[0] == 12)
			{
				ႳႭႤ.PredictorOps.ႳႠ((short[])rowData.Content, rowData.Offset, (byte[])samples, samples.Length, width * info.ConvInfo.ChannelDepths.Length);
			}
			// Inversion runs last, so it applies to the final packed or converted samples.
			if (info.InvertPixelsOnWrite)
			{
				InvertSamples(samples);
			}
		}
	}
}
