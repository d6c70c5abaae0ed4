/*
 * Serves uncompressed input to a deflate-style decompressor and writes 32-bit values to its output
 * buffer. Input comes either straight from a caller's byte array or, in callback mode, from image
 * rows fetched a band at a time into a reusable buffer. ReadBytes and Seek track one logical
 * position across the whole image (height times row size). They call FillRasters to load the band
 * that holds that position, and each load feeds the loaded rows into a running checksum.
 * Initialize must run first, since it creates the MemoryBuffer that all the other methods read and
 * change.
 */
using System;
namespace Compression
{
    partial class Decompressor
    {
        public enum DeflateMode : short
        {
            DFL_MODE_COMPRESS = 0,
            DFL_MODE_UNCOMPRESS,
            DFL_MODE_UNCOMPRESSED
        }

        /* Deflate's compression types */
        public enum BlockType : short
        {
            DFL_UNCOMPRESSED = 0,
            DFL_FIXED_HUFFMAN,
            DFL_DYNAMIC_HUFFMAN
        }

        /* Deflate's sliding window sizes - for encoding */
        public enum WindowSize : short
        {
            DFL_WND_32K = 15,
            DFL_WND_16K = 14,
            DFL_WND_8K = 13,
            DFL_WND_4K = 12,
            DFL_WND_2K = 11,
            DFL_WND_1K = 10,
            DFL_WND_05K = 9,
            DFL_WND_025K = 8,
            DFL_WND_0K = 0
        }

        /// <summary>
        /// Copies count bytes of image row number row into buffer at offset; FillRasters ignores
        /// the return value.
        /// </summary>
        public delegate int RasterGetCallback(ref MemoryBuffer memBuf, int row, byte[] buffer, int offset, int count);

        public delegate int DataReadCallback(ref DecompressState state, byte[] buffer, int offset, long count);

        public delegate int IoBufferUpdateCallback(ref IoBuffer ioBuffer);

        /// <summary>
        /// A value type, so a copy does not share its counters with the original; WriteInt32 works
        /// on the OutputBuffer field itself.
        /// </summary>
        public struct IoBuffer
        {
            /// <summary>
            /// Takes the byte order and the starting stream position from the context, so cur_pos
            /// begins at the stream's current offset and length begins equal to the whole buffer as
            /// free space.
            /// </summary>
            public void AllocateBuffer(IO2.ChunkContext context, int size)
            {
                byte_order = context.GetByteOrder();
                ios = context;
                buffer_size = size;
                buffer = new byte[buffer_size];
                lpf_IOb_write_update = null;
                cur_pos = (int)ios.GetPosition();
                length = buffer_size;
                cur_index = 0;
            }

            public IO2.ChunkContext ios;
            public ByteOrder2 byte_order;
            public bool write_blocked;
            public int buffer_size;
            public int cur_pos;
            public int cur_index;
            /// <summary>
            /// Free bytes left in buffer; WriteInt32 subtracts 4 per value and cur_index grows by
            /// the same amount.
            /// </summary>
            public int length;
            public byte[] buffer;

            public IoBufferUpdateCallback lpf_IOb_write_update;
            public object lpDataCB; //void*
        }

        /// <summary>
        /// A reference type, so a callback that receives it by ref sees the same object the
        /// decompress state holds.
        /// </summary>
        public class MemoryBuffer
        {
            public bool bUseIO_CB;
            /// <summary>
            /// Used only when bUseIO_CB is false; dwBufferPos_rd and dwBufferSize_rd then index
            /// this array directly.
            /// </summary>
            public byte[] hpBuffer_rd;
            public int dwBufferPos_rd;
            public int dwBufferSize_rd;
            /// <summary>
            /// The number of bytes the last FillRasters call loaded into lpRastersBuf, which can be
            /// less than dwRastersBufLen for the last band.
            /// </summary>
            public int dwValidDataLen;

            public byte[] lpRastersBuf;
            public int dwPosInRasters; //valid data pos in buuffer
            public int dwRastersBufLen;

            public int dwImgRasterSize;
            /// <summary>
            /// The first image row held in lpRastersBuf, so this row times dwImgRasterSize is the
            /// logical offset of the band's first byte.
            /// </summary>
            public int yBufPosOnImage;
            public int nRastersPerBuf;
            public int nImgHeight, nImgWidth;
            public object lpImgData;
            public int dwAdler;

            public RasterGetCallback pfRasterGetProc;
        }

        public partial class DecompressState
        {
            public bool WriteInt32(int value)
            {
                // With fewer than 4 free bytes it asks FlushOutput to make room and returns false
                // if that fails; it checks length again only through that call.
                if (OutputBuffer.length < 4 && !FlushOutput())
                    return false;

                // If the byte order is neither value, no bytes are stored but length and cur_pos
                // still advance by 4.
                switch (OutputBuffer.byte_order)
                {
                    case ByteOrder2.LittleEndian:
                        {
                            OutputBuffer.buffer[OutputBuffer.cur_index++] = (byte)(value & 0xFF);
                            OutputBuffer.buffer[OutputBuffer.cur_index++] = (byte)((value >> 8) & 0xFF);
                            OutputBuffer.buffer[OutputBuffer.cur_index++] = (byte)((value >> 16) & 0xFF);
                            OutputBuffer.buffer[OutputBuffer.cur_index++] = (byte)(value >> 24);
                        }
                        break;

                    case ByteOrder2.BigEndian:
                        {
                            // Big-endian puts the most significant byte first, so 0x11223344 is
                            // stored as 11 22 33 44; little-endian stores 44 33 22 11.
                            OutputBuffer.buffer[OutputBuffer.cur_index++] = (byte)(value >> 24);
                            OutputBuffer.buffer[OutputBuffer.cur_index++] = (byte)((value >> 16) & 0xFF);
                            OutputBuffer.buffer[OutputBuffer.cur_index++] = (byte)((value >> 8) & 0xFF);
                            OutputBuffer.buffer[OutputBuffer.cur_index++] = (byte)(value & 0xFF);
                        }
                        break;
                }
                OutputBuffer.length -= 4;
                OutputBuffer.cur_pos += 4;

                return true;
            }

            public int GetBufferPos()
            {
                return pIntPngMemBuf.dwBufferPos_rd;
            }

            public int GetBufferSize()
            {
                return pIntPngMemBuf.dwBufferSize_rd;
            }

            /// <summary>
            /// Loads at most one band, starting at row, and returns true only if some bytes were
            /// loaded. In buffer mode, with no callback, or when row is at or past the image
            /// height, it leaves the state as it was and returns false.
            /// </summary>
            public bool FillRasters(int row)
            {
                int yBase = row;
                bool rc = false;
                int nReadRasters, j;

                while (pIntPngMemBuf.pfRasterGetProc != null && row < pIntPngMemBuf.nImgHeight && pIntPngMemBuf.bUseIO_CB)
                {
                    // The band size comes from yBase, which is row; for example, height 10, 4 rows
                    // per buffer and row 8 gives min(2, 4) = 2 rows.
                    nReadRasters = Math.Min(pIntPngMemBuf.nImgHeight - yBase, pIntPngMemBuf.nRastersPerBuf);

                    pIntPngMemBuf.dwPosInRasters = 0;
                    // Clears the whole band first, so bytes the callback does not write read back
                    // as zero.
                    Utilities.ArrayHelper.Fill(pIntPngMemBuf.lpRastersBuf, 0, pIntPngMemBuf.dwRastersBufLen, 0);

                    for (j = 0; j < nReadRasters; j++)
                    {
                        pIntPngMemBuf.pfRasterGetProc(ref pIntPngMemBuf,
                            yBase + j, pIntPngMemBuf.lpRastersBuf,
                            j * pIntPngMemBuf.dwImgRasterSize, pIntPngMemBuf.dwImgRasterSize);

                        // Each row goes into the checksum as it is loaded, so a band that is
                        // loaded twice through Seek is counted twice.
                        pIntPngMemBuf.dwAdler = Decompressor.Adler32(pIntPngMemBuf.dwAdler,
                            pIntPngMemBuf.lpRastersBuf,
                            j * pIntPngMemBuf.dwImgRasterSize,
                            pIntPngMemBuf.dwImgRasterSize);
                    }

                    // Continuing the example with 100-byte rows, 2 rows give 200 valid bytes and
                    // yBufPosOnImage becomes 8.
                    pIntPngMemBuf.dwValidDataLen = nReadRasters * pIntPngMemBuf.dwImgRasterSize;
                    pIntPngMemBuf.yBufPosOnImage = row;
                    rc = pIntPngMemBuf.dwValidDataLen > 0;
                    break;
                }

                return rc;
            }

            /// <summary>
            /// Copies up to count bytes from the current logical position and returns how many it
            /// copied, which is less than count when the data runs out.
            /// </summary>
            public int ReadBytes(byte[] destination, int offset, int count)
            {
                int dwRead = 0;
                int dst = offset;

                if (pIntPngMemBuf.bUseIO_CB)
                {
                    // Fast path: the whole request fits in the bytes of the band not yet read, so
                    // one copy is enough.
                    if (count <= pIntPngMemBuf.dwValidDataLen - pIntPngMemBuf.dwPosInRasters)
                    {
                        Array.Copy(pIntPngMemBuf.lpRastersBuf, pIntPngMemBuf.dwPosInRasters, destination, dst, count);
                        pIntPngMemBuf.dwPosInRasters += count;
                        pIntPngMemBuf.dwBufferPos_rd += count;
                        dwRead += count;

                        // Loads the next band as soon as this one is used up, unless the logical
                        // end of the image has been reached.
                        if (pIntPngMemBuf.dwPosInRasters >= pIntPngMemBuf.dwValidDataLen &&
                            pIntPngMemBuf.dwBufferPos_rd < pIntPngMemBuf.dwBufferSize_rd)
                        {
                            FillRasters(pIntPngMemBuf.yBufPosOnImage + pIntPngMemBuf.nRastersPerBuf);
                        }

                        return dwRead;
                    }

                    // Slow path: copies what is left of the band, loads the following band and
                    // goes on until count is met or no more data can be loaded.
                    while (count > 0)
                    {
                        int min_rem = pIntPngMemBuf.dwValidDataLen - pIntPngMemBuf.dwPosInRasters;
                        int ReadCount = Math.Min(min_rem, count);
                        Array.Copy(pIntPngMemBuf.lpRastersBuf, pIntPngMemBuf.dwPosInRasters, destination, dst, ReadCount);
                        count -= ReadCount;
                        dst += ReadCount;

                        pIntPngMemBuf.dwPosInRasters += ReadCount;
                        pIntPngMemBuf.dwBufferPos_rd += ReadCount;

                        dwRead += ReadCount;

                        if (pIntPngMemBuf.dwPosInRasters >= pIntPngMemBuf.dwValidDataLen)
                        {
                            if (pIntPngMemBuf.dwBufferPos_rd >= pIntPngMemBuf.dwBufferSize_rd ||
                                !FillRasters(pIntPngMemBuf.yBufPosOnImage + pIntPngMemBuf.nRastersPerBuf))
                            {
                                break; //no data - exit
                            }
                        }

                    } //while
                }
                else
                {
                    // Buffer mode stops at dwBufferSize_rd, so a read at the end returns 0.
                    int ReadCount = Math.Min(pIntPngMemBuf.dwBufferSize_rd - pIntPngMemBuf.dwBufferPos_rd, count);
                    Array.Copy(pIntPngMemBuf.hpBuffer_rd, pIntPngMemBuf.dwBufferPos_rd, destination, dst, ReadCount);
                    pIntPngMemBuf.dwBufferPos_rd += ReadCount;
                    dwRead += ReadCount;
                }

                return dwRead;
            }

            /// <summary>
            /// Only absolute seeks are accepted; any other mode returns -1 and leaves the position
            /// unchanged.
            /// </summary>
            public int Seek(int position, SeekMode mode)
            {
                if (mode != SeekMode.Begin)
                    return -1;

                if (!pIntPngMemBuf.bUseIO_CB)
                {
                    // In buffer mode the position is clamped to the range 0 to the buffer size,
                    // and the clamped value is returned.
                    if (position < 0)
                        position = 0;
                    if (position > pIntPngMemBuf.dwBufferSize_rd)
                        position = pIntPngMemBuf.dwBufferSize_rd;

                    pIntPngMemBuf.dwBufferPos_rd = position;
                    return position;
                }

                // A position at or past the logical end marks the stream as used up and returns
                // -1.
                if (position >= pIntPngMemBuf.dwBufferSize_rd)
                {
                    pIntPngMemBuf.dwBufferPos_rd = pIntPngMemBuf.dwBufferSize_rd;
                    pIntPngMemBuf.dwPosInRasters = pIntPngMemBuf.dwRastersBufLen;
                    return -1;
                }

                // For example, with yBufPosOnImage 4, 100-byte rows and 400 valid bytes, the
                // loaded band covers offsets 400 to 799, and a seek to 650 sets dwPosInRasters to
                // 250 with no reload.
                int min_pos = pIntPngMemBuf.yBufPosOnImage * pIntPngMemBuf.dwImgRasterSize;
                int max_pos = min_pos + pIntPngMemBuf.dwValidDataLen;

                if (position < 0)
                    position = 0;

                if (position >= min_pos && position < max_pos)
                {
                    pIntPngMemBuf.dwPosInRasters = position - min_pos;
                    pIntPngMemBuf.dwBufferPos_rd = position;
                    return position;
                }

                // A position outside the loaded band reloads starting at its row; a seek to 950
                // loads from row 9, and the offset inside that row is 950 - 900 = 50.
                int new_rasterpos = position / pIntPngMemBuf.dwImgRasterSize;

                if (!FillRasters(new_rasterpos))
                    return -1;

                pIntPngMemBuf.dwPosInRasters = position - new_rasterpos * pIntPngMemBuf.dwImgRasterSize;
                pIntPngMemBuf.dwBufferPos_rd = position;
                return position;
            }

            public void Initialize(
                int rasterSize,
                int rastersPerBuffer,
                int height,
                int width,
                object imageData,
                Decompressor.RasterGetCallback rasterGetProc,
                byte[] buffer,
                int bufferSize)
            {
                // Every call replaces the whole MemoryBuffer, which resets positions and the
                // checksum, and makes any band loaded earlier unreachable.
                pIntPngMemBuf = new MemoryBuffer();

                if (buffer != null)
                {
                    pIntPngMemBuf.bUseIO_CB = false;
                    pIntPngMemBuf.hpBuffer_rd = buffer;
                    pIntPngMemBuf.dwBufferSize_rd = bufferSize;
                    pIntPngMemBuf.dwBufferPos_rd = 0;

                    // In buffer mode the whole array counts as valid data at once; the row, height
                    // and callback arguments are ignored.
                    pIntPngMemBuf.dwValidDataLen = bufferSize;

                    pIntPngMemBuf.dwAdler = 1;
                    return;
                }

                pIntPngMemBuf.bUseIO_CB = true;
                pIntPngMemBuf.dwBufferPos_rd = 0;
                pIntPngMemBuf.dwValidDataLen = 0;
                pIntPngMemBuf.dwPosInRasters = 0;

                pIntPngMemBuf.dwImgRasterSize = rasterSize;
                pIntPngMemBuf.yBufPosOnImage = 0; //image base line pos in raster units
                pIntPngMemBuf.nRastersPerBuf = rastersPerBuffer;
                pIntPngMemBuf.nImgHeight = height;
                pIntPngMemBuf.nImgWidth = width;

                pIntPngMemBuf.lpImgData = imageData;
                pIntPngMemBuf.pfRasterGetProc = rasterGetProc;

                pIntPngMemBuf.dwAdler = 1;

                // Logical stream length: for example, 10 rows of 100 bytes give 1000 bytes, held
                // in a band buffer of 4 × 100 = 400 bytes when 4 rows fit per buffer.
                pIntPngMemBuf.dwBufferSize_rd = pIntPngMemBuf.nImgHeight * pIntPngMemBuf.dwImgRasterSize;
                pIntPngMemBuf.dwRastersBufLen = pIntPngMemBuf.nRastersPerBuf * pIntPngMemBuf.dwImgRasterSize;
                pIntPngMemBuf.lpRastersBuf = new byte[pIntPngMemBuf.dwRastersBufLen];
            }

            private void ReleaseRasters()
            {
                // Drops only the band buffer; the positions and the checksum are kept.
                pIntPngMemBuf.lpRastersBuf = null;
            }
        }
    }
}
