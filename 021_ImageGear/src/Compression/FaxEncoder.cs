/*
 * Encodes scan lines as fax run-length codes. EncodeScanLine may first swap in an inverted change
 * list, then EncodeRuns turns the change positions into alternating white and black run codes and
 * ends the line according to the mode. The mode, fixed at construction, also decides what
 * FinishStream and WriteEndOfLine emit.
 */
using App.Imaging;
using App.Tiff;

namespace Compression
{
	internal class FaxEncoder : FaxEncoderBase
	{
		private FaxModes.EncodingMode mode;
		private bool writeTrailer;
		private bool allowUnpadded;

		public FaxEncoder(IO2.ChunkContext stream, bool firstOption, bool secondOption, int width, FaxModes.EncodingMode mode, bool writeTrailer, bool allowUnpadded) : base(stream, firstOption, secondOption, width)
		{
			this.mode = mode;
			this.writeTrailer = writeTrailer;
			this.allowUnpadded = allowUnpadded;
		}

		public override void FinishStream()
		{
			ႼႤ();
			if (this.mode == FaxModes.EncodingMode.Group3Extended)
			{
				ႷႰ(1, 12);
				return;
			}

			// Group3Extended has already returned above, so this trailer depends only on
			// writeTrailer for the remaining non-ModifiedHuffman modes.
			if (this.mode != FaxModes.EncodingMode.ModifiedHuffman && writeTrailer)
			{
				ႷႰ(1, 16);
			}
		}

		public override void Reset()
		{
		}

		public override void WriteEndOfLine(bool stream)
		{
			if (stream)
			{
				switch (mode)
				{
				case FaxModes.EncodingMode.Group3:
				case FaxModes.EncodingMode.Group3Extended:
					for (int i = 0; i < 6; i++)
					{
						ႷႰ(1, 12);
					}

					break;
				case FaxModes.EncodingMode.Group3ByteAligned:
					for (int i = 0; i < 6; i++)
					{
						ႷႰ(1, 32);
					}

					break;
				}
			}

			ႼႭ();
		}

		public override void EncodeScanLine(IO2.ChunkContext context, int[] raster, int width, bool unpadded)
		{
			if (m_InvertPixels)
			{
				FaxDecoder.ComputeChangeElements(raster, m_invertedRaster);
				raster = m_invertedRaster;
			}

			// Unpadded output needs both the constructor flag and the per-line request.
			EncodeRuns(raster, width, mode, allowUnpadded && unpadded);
		}

		private void EncodeRuns(int[] changes, int width, FaxModes.EncodingMode lineMode, bool unpadded)
		{
			// Index 0 is skipped and runs start white; e.g. changes {_, 3, 10} with width 10 gives
			// white 3, then black 7, then stops.
			int i = 1;
			int previous = 0;
			while (true)
			{
				ႷႷ(changes[i] - previous, FaxTables.G3WhiteCodes);
				if (changes[i] == width)
					break;

				previous = changes[i++];
				ႷႷ(changes[i] - previous, FaxTables.G3BlackCodes);
				if (changes[i] == width)
					break;

				previous = changes[i++];
			}

			switch (lineMode)
			{
			case FaxModes.EncodingMode.ModifiedHuffman:
				ႼႷ();
				return;
			case FaxModes.EncodingMode.Group3:
			case FaxModes.EncodingMode.Group3Extended:
				ႷႰ(1, 12);
				return;
			case FaxModes.EncodingMode.Group3ByteAligned:
				// Padding is skipped only when unpadded output was allowed and requested.
				if (!unpadded)
				{
					ႷႰ(1, (byte)(m_BitsFree + 16));
				}

				return;
			default:
				return;
			}
		}
	}
}
