using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.TIF;
using System;

namespace TiffJpegCodec
{
	/// <summary>
	/// Writes the strips of a TIFF page as JPEG compressed data.
	/// </summary>
	internal class TiffJpegPageWriter : App.Tiff.ExtraChannelReader.StripEncoderBase
	{
		#region Private members
		/// <summary>
		/// The image bitmap.
		/// </summary>
		private ImGearDIB dib;
		/// <summary>
		/// Information about the image being written.
		/// </summary>
		private App.Tiff.ExtraChannelReader.TiffImageInfo imageInfo;
		/// <summary>
		/// The temporary buffer that collects the rows of one strip.
		/// </summary>
		private FaxModes.ImageSourceBase stripBuffer;

		private Compression.JpegCodec.JpegScanInfo scanInfo;
		/// <summary>
		/// The total number of lines per strip.
		/// </summary>
		private int rowsPerStrip;

		private int stripWidth;
		/// <summary>
		/// The object for reading and writing parameters for JPEG.
		/// </summary>
		private Compression.JpegCodec.JpegHeader header;
		#endregion

		#region Constructors and destructors
		/// <summary>
		/// Initializes a new instance of the TiffJpegPageWriter class.
		/// </summary>
		public TiffJpegPageWriter(ImGearDIB dib, App.Tiff.ExtraChannelReader.TiffImageInfo imageInfo, Pages.ConversionInfo conversionInfo)
		{
			this.dib = dib;
			this.imageInfo = imageInfo;
			this.stripWidth = imageInfo.Tiled ? imageInfo.TileWidth : imageInfo.Width;

			IImGearFormat format = ImGearFileFormats.Filters.Get(ImGearFormats.JPG);
			App.Tiff.JpegFormat jpegFormat = (App.Tiff.JpegFormat)format;
			App.Tiff.JpegFormat.JpegSaveOptions saveOptions = (App.Tiff.JpegFormat.JpegSaveOptions)jpegFormat.GetSaveOptions();

			this.scanInfo = new Compression.JpegCodec.JpegScanInfo(saveOptions);
			this.scanInfo.SaveExif = false;
			this.scanInfo.SaveExistingExif = false;

			this.rowsPerStrip = imageInfo.RowsPerStrip;
			this.stripBuffer = new FaxModes.ImageSourceBase(this.stripWidth, imageInfo.RowsPerStrip, conversionInfo.ColorSpace, conversionInfo.ChannelDepths, true);
		}
		#endregion

		#region Compression functions
		private void WriteJpeg(ImGearRasterPage page, IO2.ChunkContext stream, Pages.ConversionInfo conversionInfo)
		{
			ႳႤႠ.ByteOrder2 savedOrder;

			if (conversionInfo == null)
				ImGearException.ThrowError(ImGearErrorCodes.InternalError, App.Strings.StringDecoderOne.DecodeString(919233862), 46, 0);

			// Remember the current byte order and switch to the JPEG byte order
			savedOrder = stream.ႳႣ();
			stream.ႰႣ(ႳႤႠ.ByteOrder2.BigEndian);

			this.header = new Compression.JpegCodec.JpegHeader();
			this.header.ႭႠ(page, conversionInfo, this.scanInfo);

			// JPEG SOI marker
			stream.ႰႼ(65496);

			// Write the JPEG header
			Compression.JpegCodec.ႭႰ(this.header, stream, null);

			if (this.imageInfo.Compression == ImGearTIFFCompression.JPEG)
			{
				this.imageInfo.StripOffsets[0] = (int)stream.ႳႭ();
			}

			// Write the JPEG data
			Compression.JpegCodec.ႭႨ(this.header, stream, (ImGearDIB)this.stripBuffer);

			// JPEG EOI marker
			stream.ႰႼ(65497);

			// Restore the byte order
			stream.ႰႣ(savedOrder);
		}

		private void EncodeStrip(IO2.ChunkContext stream)
		{
			ImGearRasterPage page = new ImGearRasterPage();
			((ImGearPage)page).ႷႣ((ImGearDIB)this.stripBuffer);

			using (Pages.ConversionInfo conversion = Compression.JpegCodec.ႷႭ(page, this.scanInfo, true, null))
			{
				this.WriteJpeg(page, stream, conversion);
			}
		}
		#endregion

		#region App.Tiff.ExtraChannelReader.StripCursor members
		/// <summary>
		/// Finishes writing the page.
		/// </summary>
		public override void Finish()
		{
			// nothing to do here.
		}

		/// <summary>
		/// Collects the rows of one strip and writes them as JPEG data.
		/// </summary>
		public override int WriteScanlines(IO2.ChunkContext stream, int row, int column, int width, int height)
		{
			int currentRow = row;
			ImGearArrayRef source, target;
			int sourceOffset;

			ႳႤႠ.ByteOrder2 savedOrder = stream.ႳႣ();
			long startPosition = stream.ႳႭ();

			for (int line = 0; line < this.rowsPerStrip; line++, currentRow++)
			{
				if (currentRow >= this.dib.Height)
					continue;

				target = ((ImGearDIB)this.stripBuffer).GetRaster(line);
				source = this.imageInfo.ConvInfo.GetRaster(this.dib, row + line, this.imageInfo.ConvInfo);

				// Copy the source line into the strip buffer
				sourceOffset = source.Offset + (column * this.imageInfo.SamplesPerPixel);
				Array.Copy(
					source.Content,
					sourceOffset,
					target.Content, target.Offset,
					(width * this.imageInfo.SamplesPerPixel));
			}

			// Convert the strip buffer to a page and write it
			this.EncodeStrip(stream);

			if (this.imageInfo.Compression == ImGearTIFFCompression.JPEG)
			{
				this.imageInfo.ႭႳ(this.header, startPosition, (stream.ႳႭ() - startPosition));
			}

			// Restore the byte order
			stream.ႰႣ(savedOrder);
			return currentRow;
		}
		#endregion
	}
}
