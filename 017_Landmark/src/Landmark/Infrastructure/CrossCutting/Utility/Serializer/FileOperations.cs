/*
 * Holds two static helpers. One strips invalid characters from file names, and the other converts
 * a DataTable to and from XML bytes, storing the schema with the rows so the table can be rebuilt.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace Landmark.Infrastructure.CrossCutting.Utility.Serializer
{
    public static class FileOperations
    {
        public static string CleanFileName(string fileName)
        {
            // Each invalid character is removed in turn, so on Windows "a:b?.txt" becomes
            // "ab.txt".
            return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }
    }

    public class DataTableConverter
    {
        public static byte[] ConvertDataTableToByteArray(DataTable dt)
        {
            byte[] ba = null;
            MemoryStream stream = new MemoryStream();
            String file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The inline schema lets ConvertByteArrayToDataTable rebuild the columns and their
            // types. The temp file is deleted once its bytes are read.
            dt.WriteXml(file, XmlWriteMode.WriteSchema);
            ba = File.ReadAllBytes(file);
            File.Delete(file);
            return ba;
        }
        public static DataTable ConvertByteArrayToDataTable(byte[] ba)
        {
            // A null array gives null, not an empty table.
            if (ba == null)
            {
                return null;
            }
            else
            {
                DataTable dt = new DataTable();
                using (MemoryStream stream = new MemoryStream(ba))
                {
                    dt.ReadXml(stream);
                }
                return dt;
            }
        }
    }
}
