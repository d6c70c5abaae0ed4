/*
 * Provides static helpers to move objects between XML text or bytes and to convert file contents
 * to and from base64. The readers return default(T) for empty input and turn off external
 * resolution before deserializing. The writers build a new XmlSerializer on every call. Most
 * writers use the object's runtime type, but AsUTF8String uses the static T. PackFile encodes a
 * file in 3-byte blocks, and UnPackFile decodes 4-character blocks in the reverse direction.
 */
namespace Landmark.Infrastructure.Data.MainModule.Repositories.Redaction.CSI
{
  using System;
  using System.Xml;
  using System.IO;
  using System.Text;
  using System.Xml.Serialization;
  using System.Security.Cryptography;
  /// <summary>
  /// Tools the class to help dealing with Xml manipulation
  /// </summary>
  public class XmlUtil
  {
    public static T FromByteArray<T>(byte[] bytes)
    {
      // An empty array gives default(T), which is null for reference types, and a null array
      // throws on Length.
      if (bytes.Length == 0)
      {
        return default(T);
      }
      XmlSerializer s = new XmlSerializer(typeof(T));

      using (MemoryStream memoryStream = new MemoryStream(bytes))
      {
        using (XmlTextReader reader = new XmlTextReader(memoryStream))
        {
          // With no resolver, references to external DTDs or entities are not fetched.
          reader.XmlResolver = null;
          return (T)s.Deserialize(reader);
        }
      }
    }

    /// <summary>
    /// Convert
    /// </summary>
    public static T FromString<T>(string contents)
    {
      if (contents.Length == 0)
      {
        return default(T);
      }
      XmlSerializer s = new XmlSerializer(typeof(T));

      // The text is read directly as characters, so no encoding step alters it before parsing.
      using (StringReader stringReader = new StringReader(contents))
      {
        using (XmlTextReader reader = new XmlTextReader(stringReader))
        {
          reader.XmlResolver = null;
          return (T)s.Deserialize(reader);
        }
      }
    }

    ///<summary>Formats a string containing xml into a more readable form from which the
    /// developer can evaluate the xml.</summary>
    public static string FormatXml(string inputXml)
    {
      XmlDocument document = new XmlDocument();
      // Throws XmlException on malformed input, so only well-formed XML can be formatted.
      document.Load(new StringReader(inputXml));

      StringBuilder builder = new StringBuilder();
      using (XmlTextWriter writer = new XmlTextWriter(new StringWriter(builder)))
      {
        writer.Formatting = Formatting.Indented;
        document.Save(writer);
      }

      return builder.ToString();
    }

    public static String AsUTF8String<T>(T document)
    {
      XmlSerializer s = new XmlSerializer(typeof(T));

      using (MemoryStream memoryStream = new MemoryStream())
      {
        s.Serialize(memoryStream, document);
        return Encoding.UTF8.GetString(memoryStream.ToArray());
      }
    }

    public static byte[] AsByteArray<T>(T document)
    {
      // Uses the runtime type, so a derived object writes its own members, and a null document
      // throws.
      XmlSerializer s = new XmlSerializer(document.GetType());

      using (MemoryStream memoryStream = new MemoryStream())
      {
        // With a null encoding, XmlTextWriter writes UTF-8 and leaves the encoding attribute out
        // of the XML declaration.
        using (XmlTextWriter xkkw = new XmlTextWriter(memoryStream, null))
        {
          xkkw.Formatting = Formatting.Indented;
          s.Serialize(xkkw, document);
          return memoryStream.ToArray();
        }
      }
    }

    public static string AsString<T>(T document)
    {
      XmlSerializer s = new XmlSerializer(document.GetType());
      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (XmlTextWriter xkkw = new XmlTextWriter(memoryStream, null))
        {
          s.Serialize(xkkw, document);
          return Encoding.UTF8.GetString(memoryStream.ToArray());
        }
      }
    }

    public static string AsString<T>(T document, XmlSerializerNamespaces ns)
    {
      XmlSerializer s = new XmlSerializer(document.GetType());
      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (XmlTextWriter xkkw = new XmlTextWriter(memoryStream, null))
        {
          s.Serialize(xkkw, document, ns);
          return Encoding.UTF8.GetString(memoryStream.ToArray());
        }
      }
    }

    public static byte[] PackFile(string filePath)
    {
      MemoryStream memStream = new MemoryStream();
      // Starts at 1 only so the loop body runs at least once.
      int bytesRead = 1;

      using (BinaryReader binReader = new BinaryReader(new FileInfo(filePath).OpenRead()))
      {
        ToBase64Transform base64Transform = new ToBase64Transform();
        // ToBase64Transform takes 3 input bytes per block and produces 4 output characters.
        byte[] inputBytes = new byte[base64Transform.InputBlockSize];
        byte[] outputBytes = new byte[base64Transform.OutputBlockSize];

        while (bytesRead > 0)
        {
          bytesRead = binReader.Read(inputBytes, 0, inputBytes.Length);

          if (bytesRead == inputBytes.Length)
          {
            base64Transform.TransformBlock(inputBytes, 0, bytesRead, outputBytes, 0);
          }
          else
          {
            // Handles any short read, including the 0-byte read at end of file, which yields an
            // empty array and ends the loop. For example, a 7-byte file reads 3, 3, 1 and 0 bytes
            // and produces 4+4+4+0 = 12 characters, the last block padded with "==".
            outputBytes = base64Transform.TransformFinalBlock(inputBytes, 0, bytesRead);
          }
          memStream.Write(outputBytes, 0, outputBytes.Length);
        }
        return memStream.ToArray();
      }
    }

    public static byte[] UnPackFile(byte[] packedFile)
    {
      using (MemoryStream memStream = new MemoryStream())
      {
        using (FromBase64Transform base64Transform = new FromBase64Transform(FromBase64TransformMode.IgnoreWhiteSpaces))
        {
          byte[] outputBytes = new byte[base64Transform.OutputBlockSize];
          int idx = 0;
          // Strictly greater than 4, so at least one block, of 1 to 4 characters, is left for
          // TransformFinalBlock. For example, 12 characters decode as blocks at 0 and 4, and the
          // final block starts at 8.
          while ((packedFile.Length - idx) > 4)
          {
            int written = base64Transform.TransformBlock(packedFile, idx, 4, outputBytes, 0);
            idx = idx + 4;
            // This writes only the bytes that TransformBlock returned for each 4 characters.
            memStream.Write(outputBytes, 0, written);
          }
          // Decodes the last block, including any padding characters, and writes whatever it
          // returns.
          outputBytes = base64Transform.TransformFinalBlock(packedFile, idx, (packedFile.Length - idx));
          memStream.Write(outputBytes, 0, outputBytes.Length);
          base64Transform.Clear();
        }
        memStream.Flush();

        return memStream.ToArray();

      }
    }
  }
}
