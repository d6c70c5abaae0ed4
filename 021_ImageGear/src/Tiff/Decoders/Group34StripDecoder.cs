using System;
using ImageGear.Core;
using App.Imaging;
using App.Tiff;


namespace Tiff.Decoders
{
    /// <summary>
    /// Algorithm for decompresses Group3(T.4) and Group4(T.6) strips for 
    /// images with 1-bit pixels.  These images can be compressed with Huffman tables
    /// or by specifying the default modified Huffman tables.
    /// </summary>
    internal class Group34StripDecoder : ExtraChannelReader.StripCursor
    {
        /// <summary>
        /// The image being decoded
        /// </summary>
        private ImageGear.Core.ImGearDIB image;

        /// <summary>
        /// The type of Fax being decompressed.  Either Group 3(T.4) or
        /// Group 4(T.6).
        /// </summary>
        private ExtraChannelReader.Group34Mode faxType;

        /// <summary>
        /// The decompressor is used to actually uncompress the data.  Once
        /// constructed this class is used to redirect all uncompression to
        /// the decompressor.
        /// </summary>
        private Decompression.BitReader decompressor;

        /// <summary>
        /// The rows per strip of the image
        /// </summary>
        private int rowsPerStrip;



        /// <summary>
        /// Indicates that 2D encoding is used.
        /// </summary>
        private bool twoDimensional;


        /// <summary>
        /// Indicates that uncompressed mode is allowed.
        /// </summary>
        private bool uncompressedAllowed;



        /// <summary>
        /// Constructor.This is passed the image that will be filled in
        /// along with the properties that describe the image.
        /// </summary>
        /// <param name="dib">the image to be decoded</param>
        /// <param name="info">the properties for the image</param>
        public Group34StripDecoder(ImageGear.Core.ImGearDIB dib, ExtraChannelReader.TiffImageInfo info)
        {
            // Only the target image is kept; the fill order and photometric interpretation are
            // used once below to build the decompressor and are not stored.
            this.image = dib;

            this.faxType = info.Group34Type;
            rowsPerStrip = info.RowsPerStrip;
            // No other code in this class sets these two flags, so Group 3 rows are always decoded
            // without 2D coding or uncompressed mode.
            this.twoDimensional = false;
            this.uncompressedAllowed = false;

            // Any fill order other than FillOrder1 makes the decompressor reverse the bits of each
            // byte.
            bool reverseBits = info.FillOrder != ExtraChannelReader.FillOrderKind.FillOrder1;
            // Pixel values are inverted for every photometric interpretation except WhiteIsZero.
            bool invert = info.PhotoInterp != ImageGear.Formats.TIF.ImGearPhotoInterpretations.WhiteIsZero;

            this.decompressor = CreateDecompressor(reverseBits, invert);
        }


        /// <summary>
        /// Begins the decompression of the strip or tile.
        /// </summary>
        /// <param name="file">the file to read compressed data from</param>
        /// <param name="startRow">the row of the image to start decompressing</param>
        /// <param name="channel">not used by this decoder</param>
        /// <returns>the row following the last decompressed row</returns>
        public override int Decode(IO2.ChunkContext file, int startRow, int channel)
        {
            // The last strip may be shorter. For example, with height 100, 32 rows per strip and
            // startRow 96, only 4 rows are decoded.
            int rows = Math.Min(rowsPerStrip, this.image.Height - startRow);

            switch (this.faxType)
            {
                // Huffman and plain G3 take the same path and differ only in the flag passed after
                // startRow.
                case ExtraChannelReader.Group34Mode.Huffman:
                    this.decompressor.DecodeGroup3Rows(file, 0, this.image, rows, startRow, true, this.twoDimensional, this.uncompressedAllowed);
                    break;
                case ExtraChannelReader.Group34Mode.G3:
                case ExtraChannelReader.Group34Mode.G3P:
                    this.decompressor.DecodeGroup3Rows(file, 0, this.image, rows, startRow, false, this.twoDimensional, this.uncompressedAllowed);
                    break;
                case ExtraChannelReader.Group34Mode.G32D:
                case ExtraChannelReader.Group34Mode.G32DP:
                    this.decompressor.DecodeMixedCodingRows(file, 0, this.image, rows, startRow);
                    break;
                case ExtraChannelReader.Group34Mode.G4:
                    this.decompressor.DecodeTwoDimensionalRows(file, 0, this.image, rows, startRow);
                    break;
            }

            // A mode not listed in the switch decodes nothing, but the returned row still advances
            // by rows.
            return startRow + rows;
        }


        /// <summary>
        /// Returns the decompressor to use.
        /// </summary>
        /// <returns></returns>
        private Decompression.BitReader CreateDecompressor(bool reverseBits, bool invert)
        {
            return new FaxDecoder(reverseBits, invert);
        }



    }
}
