/*
 * Static helpers convert byte arrays to and from ASCII strings, MemoryStreams and files on disk.
 * Each method catches any exception and throws a plain Exception whose message names the helper
 * and appends the inner exception's full text, so callers lose the original exception type but
 * keep its details. The ref parameters are only read and never reassigned, so the caller's
 * variable still points at the same array or stream afterwards.
 */
using System;
using System.IO;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    public class BelmeTroByteArray
    {
        public static byte[] FromString(string psString)
        {
            try
            {
                // ASCII covers only characters 0 to 127; the .NET ASCII encoder writes other
                // characters as '?', so "café" comes back as four bytes ending in '?'.
                return System.Text.Encoding.ASCII.GetBytes(psString);
            }
            catch (Exception exc)
            {
                throw new Exception("ByteArray.FromString() failed." + exc.ToString());
            }
        }

        public static string ToString(ref byte[] pba)
        {
            try
            {
                // Bytes above 127 decode to '?', so a round trip through FromString and ToString
                // changes any non-ASCII text.
                return System.Text.Encoding.ASCII.GetString(pba);
            }
            catch (Exception exc)
            {
                throw new Exception("ByteArray.ToString() failed." + exc.ToString());
            }
        }

        public static MemoryStream ToMemoryStream(ref byte[] pba)
        {
            // Return the byte array as a MemoryStream.
            try
            {
                MemoryStream l_oMS = new MemoryStream();
                l_oMS.Write(pba, 0, System.Convert.ToInt32(pba.Length));
                // Rewinding is needed because Write leaves the position at the end, where a
                // caller's first Read would return no bytes.
                l_oMS.Seek(0, SeekOrigin.Begin);
                return l_oMS;
            }
            catch (Exception exc)
            {
                throw new Exception("ByteArray.ToMemoryStream() failed." + exc.ToString());
            }
        }

        // Retrieve the bytes from the supplied MemoryStream
        public static byte[] FromMemoryStream(ref MemoryStream MemStream)
        {
            // Read all bytes from the specified MemoryStream and return
            // them as a byte() array.
            try
            {
                // Length - 1 + 1 equals Length, so a 10-byte stream gives a 10-element array and
                // an empty stream gives an empty one.
                byte[] ba = new byte[System.Convert.ToInt32(MemStream.Length-1) + 1];
                // Seeking to the start copies the whole stream no matter where the caller left its
                // position.
                MemStream.Seek(0, SeekOrigin.Begin);

                MemStream.Read(ba, 0, System.Convert.ToInt32(MemStream.Length));
                // The caller's stream is closed here, so any later use of it by the caller throws
                // ObjectDisposedException.
                MemStream.Close();
                return ba;
            }
            catch (Exception exc)
            {
                throw new Exception("ByteArray.FromMemoryStream() failed." + exc.ToString());
            }
        }

        public static byte[] FromFile(string psFilespec)
        {
            FileStream fs = default(FileStream);

            try
            {
                fs = new FileStream(psFilespec, FileMode.Open, FileAccess.Read);
                // Convert.ToInt32 throws OverflowException for files longer than Int32.MaxValue
                // bytes, and that exception is wrapped like any other.
                byte[] ba = new byte[System.Convert.ToInt32(fs.Length)];
                fs.Read(ba, 0, System.Convert.ToInt32(ba.Length));
                fs.Close();
                return ba;
            }
            catch (Exception exc)
            {
                throw new Exception("ByteArray.FromMemoryStream() failed." + exc.ToString());
            }
        }

        public static bool ToFile(string psFilespec, ref byte[] pba)
        {
            // Write a byte() array to the specified File.
            FileStream fs = default(FileStream);

            try
            {
                // FileMode.Create replaces an existing file at that path. The method returns true
                // on success and throws on failure, so it never returns false.
                fs = new FileStream(psFilespec, FileMode.Create, FileAccess.Write);
                fs.Write(pba, 0, pba.Length);
                fs.Close();
                return true;
            }
            catch (Exception exc)
            {
                throw new Exception("ByteArray.ToFile() failed: [" + psFilespec + "] " + exc.ToString());
            }
        }
    }

}
