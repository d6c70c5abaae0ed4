/*
 * Splits a multipage TIFF held in memory into one single-page TIFF per directory, counts its
 * directories, and merges several TIFFs into one. Splitting opens the input with LibTiff over a
 * MemoryStream and copies each directory into a fresh in-memory file with a Copier. The Copier's
 * compression comes from SaveFormatToBitCompression. Merging reads each input through
 * TiffStreamForBytes, then copies every set tag and the raw, still-compressed strips of each
 * directory into successive directories of one output. Splitting reports failure by exception, not
 * by a partial list.
 */
using BitMiracle.LibTiff.Classic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Infrastructure.CrossCutting.Utility
{
    /// <summary>
    ///  Workaround utility  due to shortcomings with TiffCP
    /// </summary>
    public static class TiffUtility
    {
        /// <summary>
        /// Maps the caller's save format to an output compression: 0 gives CCITT Group 3 fax, and
        /// any other value, e.g. 1 or -1, gives LZW.
        /// </summary>
        private static Compression SaveFormatToBitCompression(int format)
        {
            switch (format)
            {
                // is actually  CCITT Group 3 (T.4) fax encoding
                case 0: return Compression.CCITTFAX3;
                default: return Compression.LZW;
            }
        }

        /// <summary>
        /// Splits a multipage back into a single page
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static List<byte[]> SinglePageFromMultiPage(string filePath, int saveFormat)
        {
            // Reads the whole file into memory and splits it like the byte overload.
            return SinglePageFromMultiPage(File.ReadAllBytes(filePath), saveFormat);
        }

        public static int GetNumberOfPages(byte[] bytes)
        {
            using (MemoryStream inMemoryStream = new MemoryStream(bytes))
            {
                inMemoryStream.Position = 0;
                using (Tiff input = Tiff.ClientOpen("iqdoc", "r", inMemoryStream, new TiffStream()))
                {
                    // Each directory (IFD) counts as one page.
                    return input.NumberOfDirectories();
                }
            }
        }

        /// <summary>
        /// Splits a multipage back into a single page
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static List<byte[]> SinglePageFromMultiPage(byte[] bytes, int saveFormat)
        {
            List<byte[]> output = new List<byte[]>();
            

            using (MemoryStream inMemoryStream = new MemoryStream(bytes))
            {
                inMemoryStream.Position = 0;
                using (Tiff input = Tiff.ClientOpen("iqdoc", "r", inMemoryStream, new TiffStream()))
                {
                    int numberOfDirectories = input.NumberOfDirectories();
                    for (int i = 0; i < numberOfDirectories; i++)
                    {
                        // Makes page i the current directory that the Copier reads from.
                        input.SetDirectory((short)i);

                        using (MemoryStream outputDocument = new MemoryStream())
                        {
                            using (Tiff output1 = Tiff.ClientOpen("page", "w", outputDocument, new TiffStream()))
                            {
                                Copier copier = new Copier();
                                // Set before Copy so the copied page uses the chosen compression.
                                copier.m_compression = SaveFormatToBitCompression(saveFormat);

                                bool copied = copier.Copy(input, output1);
                                if(!copied)
                                {
                                    // A failed page aborts the whole split, and pages already
                                    // extracted are discarded with the list.
                                    throw new System.ApplicationException("Failed to extract page from document for presentation. Unable to copy input to output.");
                                }

                                // Writes the page's directory so the in-memory file is a complete
                                // one-page TIFF before its bytes are taken.
                                bool write = output1.WriteDirectory();
                                if (!write)
                                {
                                    throw new System.ApplicationException("Failed to extract page from document for presentation. Unable to WriteDirectory.");
                                }
                                output1.Flush();

                                // Bytes are copied out after Flush while the writer is still open.
                                output.Add(outputDocument.ToArray());

                                copier = null;
                            }
                        }
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// http://bitmiracle.com/libtiff/7/files/MemoryTiff_cs.htm
        /// http://www.codeproject.com/Questions/192321/array-in-memory-to-Tiff
        /// http://www.codeproject.com/Questions/192321/array-in-memory-to-Tiff
        /// http://bitmiracle.com/libtiff/7/apidocs/p40.htm
        /// http://bitmiracle.com/libtiff/7/samples/ext/try_extending.htm 
        /// </summary>
        /// <param name="tiffs"></param>
        /// <returns></returns>
        public static byte[] MergeTiffs(List<byte[]> tiffs)
        {
            byte[] output = null;

            using (MemoryStream tempMemory = new MemoryStream())
            {
                using (Tiff tiffOut = Tiff.ClientOpen("InMemory", "w", tempMemory, new TiffStream()))
                {
                    // Inputs are appended in list order, and every directory of each input becomes
                    // one output page in that order; inputs of 2 and 3 pages give output pages
                    // 1-2, then 3-5.
                    for (short i = 0; i < tiffs.Count; i++)
                    {
                        TiffStreamForBytes stream = new TiffStreamForBytes(tiffs[i]);

                        // A null client stream is passed because TiffStreamForBytes serves reads
                        // from its own array, not from the client data.
                        using (Tiff tiffIn = Tiff.ClientOpen("bytes", "r", null, stream))
                        {
                            int dircount = tiffIn.NumberOfDirectories();
                            for (short d = 0; d < dircount; d++)
                            {
                                tiffIn.SetDirectory(d);

                                // copy each field
                                for (TiffTag tag = (TiffTag)0; tag < (TiffTag)ushort.MaxValue; tag++)
                                {
                                    // Tags are probed one by one over the tag number range, so
                                    // every set tag, including compression and strip layout, is
                                    // carried over; unset tags return null and are skipped.
                                    FieldValue[] value = tiffIn.GetField(tag);
                                    if (value != null)
                                        tiffOut.GetTagMethods().SetField(tiffOut, tag, value);

                                }

                                // copy the image
                                int numberOfStrips = tiffIn.NumberOfStrips();
                                // Strips are copied raw without decoding, so the copied
                                // compression tag still describes them. The buffer is one
                                // StripSize long, and only the byte count ReadRawStrip reports is
                                // written.
                                int stripSize = tiffIn.StripSize();
                                for (int stripCount = 0; stripCount < numberOfStrips; stripCount++)
                                {
                                    byte[] buffer = new byte[stripSize];
                                    int read = tiffIn.ReadRawStrip(stripCount, buffer, 0, buffer.Length);
                                    tiffOut.WriteRawStrip(stripCount, buffer, 0, (int)read);
                                }

                                // Ends the current output page; later SetField calls fill a new
                                // directory.
                                tiffOut.WriteDirectory();
                            }
                        }
                    }

                    // save them to the output
                    output = tempMemory.ToArray();
                }
            }

            return output;
        }
    }

    /// <summary>
    /// Read-only LibTiff stream over a byte array held by reference, with its own position;
    /// MergeTiffs uses it so inputs need no MemoryStream.
    /// </summary>
    public class TiffStreamForBytes : TiffStream
    {
        private byte[] m_bytes;
        private int m_position;

        public TiffStreamForBytes(byte[] bytes)
        {
            m_bytes = bytes;
            m_position = 0;
        }

        public override int Read(object clientData, byte[] buffer, int offset, int count)
        {
            // Reads are all-or-nothing: with 10 bytes, position 8 and count 4, it returns -1 and
            // leaves the position at 8.
            if (m_position + count > m_bytes.Length)
                return -1;

            Buffer.BlockCopy(m_bytes, m_position, buffer, offset, count);
            m_position += count;

            return count;
        }

        public override void Write(object clientData, byte[] buffer, int offset, int count)
        {
            throw new InvalidOperationException("This stream is read-only");
        }

        public override long Seek(object clientData, long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    // An offset equal to the length is allowed and puts the position just past the
                    // last byte.
                    if (offset > m_bytes.Length) return -1;

                    m_position = (int)offset;
                    return m_position;

                case SeekOrigin.Current:
                    if (offset + m_position > m_bytes.Length)
                        return -1;

                    m_position += (int)offset;
                    return m_position;

                case SeekOrigin.End:
                    // The offset is subtracted from the length: length 100 with offset 10 gives
                    // position 90, and offsets beyond the length return -1.
                    if ((m_bytes.Length - offset) < 0) return -1;

                    m_position = (int)((long)m_bytes.Length - offset);
                    return m_position;
            }

            return -1;
        }

        public override void Close(object clientData)
        {
            // Nothing to do when closing the stream
        }

        /// <summary>
        /// Size is the full array length regardless of position.
        /// </summary>
        public override long Size(object clientData)
        {
            return (long)m_bytes.Length;
        }
    }

}
