using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    /// <summary>
    /// Encodes Bitmaps Into CCITT T.4 Group 3 Fax Compression
    /// </summary>
    ///
    /// This code was ported from a widely used sample encoder found on the internet.
    /// Portions of it were then rewritten to increase performance by more effectively
    /// minimizing the calls to the Bitmap GetPixel function.  Further performance
    /// improvements are most likely possible.
    internal class CCITTGroup3Encoder
    {
        int Width, Height;

        //Objects/Arrays for destination byte array.
        byte[] DestByteArray;
        int DestByteOffset;
        int DestBitOffset;

        //property to store byte array of all white scanline (performance)
        byte[] allWhiteScanLine;
        int allWhiteScanLineLen = -1;

        private int encodedByteCount = 0;

        /// <summary>
        /// Constructs the EncodeBitmap() object.
        /// </summary>
        public CCITTGroup3Encoder()
        {
        }

        ///<summary>
        /// Encodes a Bitmap. Returns the number of bytes encoded into the output array.
        /// The output array is allocated as part of this call.
        /// Source Bitmap must be of size 1bbp.
        ///</summary>
        ///<param name="source">The Bitmap object to encode.</param>
        ///<param name="encodedBytes">The output byte array to store the encoded Bitmap.</param>
        ///<returns>Number of bytes encoded into the output array.</returns>
        public int EncodeBitmap(Bitmap source, out byte[] encodedBytes)
        {
            // Width and Height are still zero here because they are only set by the stream
            // overload, so the initial capacity is zero and the MemoryStream grows as needed.
            MemoryStream ms = new MemoryStream(Width * Height / 2);
            int byteCount = EncodeBitmap(source, ms);
            encodedBytes = ms.ToArray();
            return byteCount;
        }

        /// <summary>
        /// Encodes the supplied Bitmap into CCITT Group 3 Fax.
        /// </summary>
        /// <param name="source">Bitmap to encode. Must be a single page monochrome
        /// bitmap (at the moment).</param>
        /// <param name="destination">Stream to write the encoded bytes to.</param>
        /// <returns>Returns the number of bytes encoded.</returns>
        public unsafe int EncodeBitmap(Bitmap source, Stream destination)
        {
            // 32 bpp ARGB is accepted and converted; every other non-1bpp format throws.
            if ((source.PixelFormat != PixelFormat.Format1bppIndexed) && !(source.PixelFormat == PixelFormat.Format32bppArgb))
                throw new ArgumentException("Bitmap must have Format1bppIndexed.", "source");

            if(source.PixelFormat == PixelFormat.Format32bppArgb)
            {
                source = Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.Tiff.Convert32bppTo1bpp(source);
            }

            Width = source.Width;
            Height = source.Height;
            encodedByteCount = 0;

            // fetch the bitmap data chunk
            //
            BitmapData bd = null;
            try
            {
                // Locked as 1 bpp, where each row packs eight pixels per byte, high bit first,
                // padded out to Stride.
                bd = source.LockBits(new Rectangle(0, 0, source.Width, source.Height),
                     ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);

                EncodeBitmap(Tiff.GetBytePtrFromBitmap(bd), bd.Stride, destination);

                // Unlocks here and clears bd so the finally block does not unlock a second time.
                source.UnlockBits(bd);
                bd = null;
            }
            catch (IOException ex)
            {
                throw new InvalidOperationException(
                    "Error while encoding to the destination stream.", ex);
            }
            finally
            {
                if (bd != null)
                    source.UnlockBits(bd);
            }

            return this.encodedByteCount;
        }

        /// <summary>
        /// Encodes byte array file data (in the same format as internal Bitmap) into
        /// the output array.
        /// </summary>
        ///<param name="bitmapData">Pointer to data to encode.</param>
        ///<param name="Stride">Stride offset (bytes). </param>
        ///<param name="destination">Stream to write the encoded bytes. </param>
        public unsafe void EncodeBitmap(byte* bitmapData, int Stride, Stream destination)
        {
            if (!IsInitialized)
                Initialize();

            //Index of the last byte in a scanline that holds image data.
            int ByteWidth = (Width - 1) / 8;

            //Calculate the number of bits used in the last byte.
            int BitWidth = Width % 8;		//Remainder is the number of used bits.
            // Number of pixels used in that last byte: 1700 % 8 = 4. When the width is a multiple
            // of 8, the whole byte is used.
            if (BitWidth == 0)	//If no lingering bits then remaining 
                BitWidth = 8;	//positions are used by actual image data.
            //So BitWidth = 8.

            //Now, we create the output byte array.
            int DestByteArraySize;

            //Calculate the size of the dest byte array. (Using fast multiplication).
            DestByteArraySize = ((Width << 3) + Width) >> 1;

            //Warn if allocating more than 8K buffer.
            if (DestByteArraySize > 8000)
                System.Diagnostics.Trace.WriteLine(
                    string.Format("Warning: allocating a destbytearray size of {0}",
                                  DestByteArraySize));

            //Allocate the array.
            DestByteArray = new byte[DestByteArraySize];

            PrepareAllWhiteScanLine(Width, ByteWidth);

            //***********NOW, START ENCODING HERE!***************************
            //Prepare Source Array Offset:
            for (int Height = 0; Height < this.Height; Height++)
            {
                byte* data = bitmapData + (Height * Stride);
                EncodeScanLine(data, Height, ByteWidth, BitWidth, destination);
            }
        }

        private void PrepareAllWhiteScanLine(int bitmapWidth, int byteWidth)
        {
            // At least two bytes, since the all-white line encoding is copied from here.
            allWhiteScanLine = new byte[((byteWidth < 2) ? 2 : byteWidth)];

            DestByteOffset = 0;
            DestBitOffset = 7;

            // A negative length bypasses the all-white shortcut inside GetDestBytesToAdd, so a
            // full-width white run is encoded once and cached.
            GetDestBytesToAdd(allWhiteScanLine, (-bitmapWidth), true);

            // Counts a partially filled final byte.
            allWhiteScanLineLen = (DestBitOffset < 7) ? DestByteOffset + 1 : DestByteOffset;
        }

        public unsafe void EncodeScanLine_2(byte* scanLineData, long bits)
        {
            long offset = 0;
            int count = 0;

            while (true)
            {
                count = CountBits(scanLineData + offset, true);
                offset += count;

                if (offset > bits)
                    return;

                count = CountBits(scanLineData + offset, false);
                if (offset > bits)
                    return;
            }
        }

        private unsafe int CountBits(byte* scanLineData, bool lookForWhite)
        {
            return -1;
        }

        ///<summary>
        ///Encodes a Scanline. Does not write out any info, just encodes the bit
        ///information into the destination array.
        ///</summary>
        ///<param name="scanLineData">Pointer to scanline data.</param>
        ///<param name="scanLineIndex">Index of the scanline relative to the source
        ///bitmap. For performance there is no enforcement, thus index out of bounds
        ///exceptions may occur if the incorrect index number is passed.</param>
        ///<param name="ByteWidth">Number of complete bytes in the scanline.</param>
        ///<param name="BitWidth">Lingering bits that do not form a complete byte. The last
        ///completely unused bits in the last byte in the scanline are filled with the
        ///viewing color (not the color used in density calculations). Thus, since the
        ///source image needs to conform to 4 byte boundaries the additional bits at the
        ///end are filled in by the scanner, or whatever, to the "background color". These
        ///extra bits should not actually be stored in the compressed file.</param>
        public unsafe void EncodeScanLine(byte* scanLineData, int scanLineIndex, int ByteWidth, int BitWidth,
            Stream destination)
        {
            //Variables for bit operations on the scanline,
            //and position in the current byte.
            int CurrentBitOffset = 0, index = 0;
            byte scanPixelValue, prevByte;
            int Length = 0;

            //Variables used to store the position where the last run length started
            //and what type of color (black/white) is used in that run length.
            bool RunColor = true;

            //Reset the destination byte array.
            DestByteArray[0] = 0;
            DestByteOffset = 0;
            DestBitOffset = 7;

            //Set initially assume the old run type is white normally due to fillbits.
            RunColor = true;

            //Set the previous byte to 1, so that we are assured a new runtype!
            prevByte = 1;

            //Count Bits in this scanline.
            for (index = 0; index <= ByteWidth; index++)
            {
                //Get the next byte at the offset index.
                scanPixelValue = scanLineData[index];

                // handle initial case. We know we are not 2500 and that if high bit is not
                // set the scanline width increase by eight in one write.
                if (index == 0 && (scanPixelValue & 0x80) == 0)
                {
                    GetDestBytesToAdd(DestByteArray, Length, RunColor);
                    prevByte = 0;
                    RunColor = !RunColor;
                }

                // optimize here by checking for monochrome values
                if (index < ByteWidth)
                {
                    // Whole bytes that continue the current run add 8 to the run without testing
                    // single bits. This applies only to bytes before the last.
                    if ((scanPixelValue == 0xff && prevByte == 1) || (scanPixelValue == 0 && prevByte == 0))
                    {
                        Length += 8;        // the 8 bits of the prev byte are done

                        // optimize here for on byte edge
                        if ((index == ByteWidth) && (BitWidth == 8))
                        {
                            GetDestBytesToAdd(DestByteArray, Length, RunColor);
                            break;  // exit now
                        }
                        
                        continue;
                    }
                }

                //Set CurrentBitOffset to first Bit Offset.
                CurrentBitOffset = 7;

                //Extract all bits from the byte at index.
                for (; CurrentBitOffset >= 0; CurrentBitOffset--)
                {
                    //Actual pixel value in scanline will be stored here.
                    int newByteVal = (GetSrcBit(CurrentBitOffset, scanPixelValue));

                    //If Old Color == New Color then just add it to the encoding.
                    if (newByteVal == prevByte)
                        //There is a naughty hack in this loop.  I have checked
                        //the case where this hack could cause a memory error.
                        Length++;
                    else
                    {
                        //prevByte is used to track the old Runtype state.

                        //The byte above is always used for comparison with the
                        //current byte above.
                        prevByte = (byte)newByteVal;

                        //Get the destination bytes from the input and the run
                        //length type.
                        GetDestBytesToAdd(DestByteArray, Length, RunColor);

                        //Update the new run length type by reversing it.
                        RunColor = !RunColor;

                        //Reset the run length counter to 0.
                        //We write out 1 below to reset initial run type.
                        Length = 1;
                    }

                    //Check for the end of the scanline.
                    if (ByteWidth == index)
                    {
                        //Determine if we are done writing out all bits in
                        //the current byte.

                        //The lingering bits have to be zero/empty.
                        if ((8 - BitWidth) >= CurrentBitOffset)
                        {
                            GetDestBytesToAdd(DestByteArray, Length, RunColor);
                            goto done;
                        }

                        //If this has been the last Byte and there are no
                        //additional bits then we should exit.
                        if (BitWidth == 0)
                            goto done;
                    }
                }
            }
done:

            //Determine if the last byte needs to be inclusively added.
            //Actually, this only applies when at the end of the row and
            //at the exact DestByteOffset boundary. Otherwise, if failed
            //then the code above will have already appended a NULL byte
            //at the end of the output.  This applies only for the case
            //of column widths that are multiples of 8.
            if (DestBitOffset < 7)
                DestByteOffset++;

            //return the number of bytes used.
            WriteToStream(destination, DestByteArray, DestByteOffset);
        }

        private void WriteToStream(Stream stream, byte[] encodedBytes, int count)
        {
            stream.Write(encodedBytes, 0, count);
            encodedByteCount += count;
        }

        ///<summary>
        ///Builds the contents of the destByteArray by appending existing bits from
        ///class property scopes to the current scope.
        ///</summary>
        ///<param name="destByteArray">Destination byte array to append to. Assumed to be
        ///already allocated.
        ///</param>
        ///<param name="SrcBitsInRun">Full length of the current run including wrapping bits.
        ///Wrapping bits are "overflow" bits carried on from a previous run length that was
        ///not completely encoded.
        ///</param>
        ///<param name="SrcBitsAreWhite">Color run type. True if White. False if Black/Not White</param>
        private void GetDestBytesToAdd(byte[] destByteArray, int SrcBitsInRun,
            bool SrcBitsAreWhite)
        {
            if (SrcBitsInRun > 0)
            {
                // always emit two bytes for all white scanlines
                //
                if (SrcBitsAreWhite && (SrcBitsInRun == Width))
                {
                    Array.Copy(allWhiteScanLine, 0,
                         destByteArray, 0,
                        allWhiteScanLineLen);

                    DestByteOffset = allWhiteScanLineLen;

                    return;
                }
            }
            else
            {
                SrcBitsInRun = -SrcBitsInRun;
            }

            //Determine if we have a multiple of 2560
            int RLDiv2560;
            // Runs of 2560 or more first emit the longest makeup code (table slots 206/207) once
            // for each 2560 pixels.
            RLDiv2560 = SrcBitsInRun / 2560;

            for (int i = 1; i <= RLDiv2560; i++)
            {
                AddToDest(destByteArray,
                    CCITTEncodingTables.WhiteValue[206],
                     CCITTEncodingTables.WhiteLength[206]);

                AddToDest(destByteArray,
                    CCITTEncodingTables.WhiteValue[207],
                     CCITTEncodingTables.WhiteLength[207]);
            }

            //Do some magic on the present length
            int Length;
            Length = SrcBitsInRun % 2560;

            //Select Color Codes
            byte[] pbLength   = null; //Actual color length codes
            byte[] pbValue    = null; //Actual color value codes

            //Gosh, I HATE using if/else
            if (SrcBitsAreWhite)
            {
                pbLength = CCITTEncodingTables.WhiteLength;
                pbValue  = CCITTEncodingTables.WhiteValue;
            }
            else
            {
                pbLength = CCITTEncodingTables.BlackLength;
                pbValue  = CCITTEncodingTables.BlackValue;
            }

            // if greater than 64
            if (Length >= 64)
            {
                //determine actual codes to be used.
                int RLDiv64 =  ((63 + (Length / 64)) << 1);

                //Add codes
                AddToDest(destByteArray,
                    pbValue[RLDiv64],      //Value
                     pbLength[RLDiv64]);   //Length
                AddToDest(destByteArray,
                    pbValue[RLDiv64 + 1],      //Value
                     pbLength[RLDiv64 + 1]);   //Length

                Length %= 64;
            }

            int RL;
 
            // Terminating code for 0 to 63 at entry Length, e.g. 8 uses slots 16 and 17. Every run
            // ends with one of these, even a zero-length run.
            RL =  Length << 1; 

            //Actually, ADD THE COMPUTED DATA NOW
            AddToDest(destByteArray,
                pbValue[RL],      //Value
                 pbLength[RL]);   //Length

            AddToDest(destByteArray,
                pbValue[RL + 1],      //Value
                 pbLength[RL + 1]);   //Length
        }

        ///<summary>
        ///Appends the next bits to the destination array. ByteToAdd represents
        ///all completely empty bits in a byte. The Object destByteArray, targetted
        ///for writes, contains only promised bits and no required empty ones. This
        ///function evaluates the available space and writes correct bit information
        ///into the output array.
        ///</summary>
        ///<param name="destByteArray">
        ///</param>
        ///<param name="ByteToAdd">Byte Bits to Add.</param>
        ///<param name="NumBitsToUse">Numer of bits to use from ByteToAdd.</param>
        private void AddToDest(byte[] destByteArray, byte ByteToAdd, int NumBitsToUse)
        {
            //Assert that CurrentBitOffset variable is in the correct range.
            System.Diagnostics.Debug.Assert((DestBitOffset <= 7) && (DestBitOffset >= 0),
                                            "DestBitOffset is invalid.");

            //If no bits need to be added then return.
            if (NumBitsToUse == 0)
                return;

            int AddByte = 0;
            // Codes arrive left-aligned in ByteToAdd and are shifted to the current bit position.
            AddByte = (ByteToAdd >> (7 - DestBitOffset));
            destByteArray[DestByteOffset] =
                (byte)(destByteArray[DestByteOffset] | AddByte);

            //Increase the Bit Offset to the correct position.
            DestBitOffset -= NumBitsToUse;

            //Determine if the index needs a position update.
            if (DestBitOffset < 0)
            {
                //Increase to the next index position.  The current byte(s)
                //are full so write it out.
                DestBitOffset += 8;
                DestByteOffset++;

                //Flush and perform the bit operation here, like adding the
                //ByteToAdd into the next DestByteArray[DestByteOffset].
                if (DestBitOffset < 7)
                {
                    // Carries the bits that did not fit into the next byte; when nothing spills,
                    // that byte is zeroed.
                    int AddByte2 = (ByteToAdd << (NumBitsToUse - (7 - DestBitOffset)));
                    destByteArray[DestByteOffset] = (byte)AddByte2;
                }
                else destByteArray[DestByteOffset] = 0;
            }
        }

        //Initialization of some variables in this function.
        /// <summary>
        /// Initialize Some Tables and variables so that encoding can be performed.
        /// </summary>
        public static void Initialize()
        {
            InitPowArray();

            IsInitialized = true;
        }

        private byte GetSrcBit(int BitOffset, byte Byt)
        {
            // Returns bit BitOffset as 0 or 1; offset 7 is the leftmost pixel.
            byte bRetVal = (byte)((Byt & pow[BitOffset]) / pow[BitOffset]);
            return bRetVal;
        }

        private static bool IsInitialized = false;

        private static byte[] pow;

        // power array intialization
        private static void InitPowArray()
        {
            pow = new byte[8];
            //Initialize Power Array
            for (int i = 0; i <= 7; i++)
                pow[i] = (byte)Math.Pow(2, i);
        }
    }
}
