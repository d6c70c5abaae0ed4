using System;
using System.IO;
using System.Text;

namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    /// <summary>
    /// A helper class of static methods to convert strings and memory streams to byte arrays and back again
    /// </summary>
    public sealed class ByteArray
    {
        /// <summary>
        /// Private constructor to prevent object creation.
        /// </summary>
        private ByteArray() { }
        /// <summary>
        /// Converts a string to a byte array
        /// </summary>
        /// <param name="text">string to convert</param>
        /// <returns>byte array representing the input string</returns>
        public static byte[] AsByteArray(string text)
        {
            byte[] result = null;
            try
            {
                // ASCII encoding replaces every non-ASCII character with '?', so text outside that
                // range does not survive a round trip through AsString.
                result = UTF8Encoding.ASCII.GetBytes(text);
            }
            catch (Exception ex)
            {
                throw new Exception("ByteArray.AsByteArray(string) failed.", ex);
            }
            return result;
        }

        /// <summary>
        /// Reads the whole stream from the start, ignoring its current position, then closes it;
        /// the caller cannot reuse the stream afterwards.
        /// </summary>
        public static byte[] AsByteArray(MemoryStream stream)
        {
            byte[] result = null;
            try
            {
                result = new byte[stream.Length];
                stream.Seek(0, SeekOrigin.Begin);
                // A single Read call is trusted to fill the buffer; lengths over int.MaxValue make
                // Convert.ToInt32 throw, which is wrapped below.
                stream.Read(result, 0, Convert.ToInt32(stream.Length));
                stream.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("ByteArray.AsByteArray(MemoryStream) failed.", ex);
            }
            return result;
        }

        /// <summary>
        /// Converts a byte array into a string
        /// </summary>
        /// <param name="bytes">byte array to convert</param>
        /// <returns>string representing the original byte array</returns>
        public static string AsString(byte[] bytes)
        {
            string temp = string.Empty;
            try
            {
                // Bytes above 127 decode to '?', so binary data does not come back intact.
                temp = UTF8Encoding.ASCII.GetString(bytes);
            }
            catch (Exception ex)
            {
                throw new Exception("ByteArray.AsString() failed.", ex);
            }
            return temp;
        }

        /// <summary>
        /// Converts a byte array into a memory stream
        /// </summary>
        /// <param name="bytes">byte array to convert</param>
        /// <returns>memory stream representing the initial byte array</returns>
        public static MemoryStream AsMemoryStream(byte[] bytes)
        {
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                stream.Write(bytes, 0, (int)bytes.Length);
                // Rewound so the caller can read from the start without seeking.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ByteArray.AsMemoryStream() failed.{0}", ex.Message), ex);
            }
            return stream;
        }

        /// <summary>
        /// Reads a file into a byte array
        /// </summary>
        /// <param name="fileName">File path and name</param>
        /// <returns>byte array with the file content</returns>
        public static byte[] ReadFile(string fileName)
        {
            byte[] result = null;
            try
            {
                result = File.ReadAllBytes(fileName);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ByteArray.ReadFile() failed.{0}", ex.Message), ex);
            }
            return result;
        }

        /// <summary>
        /// Write a byte array to a file
        /// </summary>
        /// <param name="fileName">File path and name</param>
        /// <param name="bytes">byte array to write</param>
        public static bool WriteFile(string fileName, byte[] bytes)
        {
            try
            {
                // FileMode.Create overwrites an existing file and truncates it to the new length.
                using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown with the file name, so the method only ever returns true.
                throw new Exception("ByteArray.WriteFile() failed: [" + fileName + "]", ex);
            }
            return true;
        }

        /// <summary>
        /// Converts a memory stream into a byte array
        /// </summary>
        /// <param name="stream">memory stream to convert</param>
        /// <returns>byte array representing the supplied memory stream</returns>
        public static byte[] AsByteArray(System.IO.Stream stream)
        {
            byte[] result = null;
            try
            {
                // Needs a seekable stream with a known Length; the stream is closed on success.
                result = new byte[stream.Length];
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                stream.Read(result, 0, Convert.ToInt32(stream.Length));
                stream.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("ByteArray.AsByteArray(Stream) failed.", ex);
            }
            return result;
        }
    }
}
