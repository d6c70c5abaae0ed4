/*
 * Provides XML serialization helpers built on XmlSerializer, plus a small result type.
 * SerializeResponse and SerializeToString turn an object into an XML string, and
 * DeserializeResponse parses XML back into a type, swallowing any failure.
 * TransformOneClassToAnother chains the two to copy data between classes.
 */
using System;
using System.IO;

using System.Text;
using System.Xml;
using System.Xml.Serialization;

using System.Security;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Xml.Xsl;

namespace Landmark.Infrastructure.CrossCutting.Utility.Serializer
{
    /// <summary>
    /// Pairs a byte payload with a message and an error flag.
    /// </summary>
    public class WebMonitorResult
    {
        public byte[] Data { get; set; }
        public string Message { get; set; }
        public bool Errors { get; set; }
    }
    public class Serializer
    {
        public static string SerializeResponse(object response, Type type, bool emptyNamespaces = false, string rootname = "")
        {
            string retVal = string.Empty;
            XmlSerializer ser = null;
            using (MemoryStream stream = new MemoryStream())
            {

                // An empty rootname passes a blank XmlRootAttribute, which leaves the root element
                // name to the serializer's default for the type. Any other value replaces the root
                // name.
                if (rootname == "")
                    ser = new XmlSerializer(type, new XmlRootAttribute());
                else
                    ser = new XmlSerializer(type, new XmlRootAttribute(rootname));

                if (emptyNamespaces)
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding xsi and xsd declarations to the root.
                    ns.Add("", "");
                    ser.Serialize(stream, response, ns);
                }
                else
                {
                    ser.Serialize(stream, response);
                }
                retVal = Encoding.UTF8.GetString(stream.ToArray());
            }
            return retVal;
        }
        public static string SerializeToString<T>(T value)
        {
            XmlSerializerNamespaces emptyNamepsaces = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            // The runtime type is used, so a derived object serializes with its own members. A
            // null value throws here.
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            settings.Encoding = Encoding.UTF8;

            using (var stream = new StringWriter())
            using (var writer = XmlWriter.Create(stream, settings))
            {
                serializer.Serialize(writer, value, emptyNamepsaces);
                return stream.ToString();
            }
        }
        public static T DeserializeResponse<T>(string xml, string rootname = "")
        {
            // Null, empty or whitespace-only input returns default(T) before any serializer is
            // built.
            if ((xml ?? "").Trim() == "")
            {
                return default(T);
            }
            XmlSerializer ser = null;
            StringReader stringReader = null;
            XmlTextReader xmlReader = null;
            try
            {
                if (rootname=="")
                    ser = new XmlSerializer(typeof(T), new XmlRootAttribute());
                else
                    ser = new XmlSerializer(typeof(T), new XmlRootAttribute(rootname));

                stringReader = new StringReader(xml);
                xmlReader = new XmlTextReader(stringReader);
                // With no resolver, external DTDs and entities named in the XML are not fetched.
                xmlReader.XmlResolver = null;
                return (T)ser.Deserialize(xmlReader);
            }
            catch (Exception e)
            {
                // A failure is only written to debug output, and the method then falls through to
                // default(T), so callers cannot tell bad XML from empty input.
                Debug.WriteLine(e.ToString());
            }
            finally
            {
                if (stringReader != null)
                {
                    stringReader.Close();
                    stringReader.Dispose();
                }
                stringReader = null;
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
                xmlReader = null;
                ser = null;
            }
            return default(T);
        }
        public static T TransformOneClassToAnother<T, T2>(T2 inClass) where T : new()
        {
            string ret = SerializeResponse(inClass, inClass.GetType());

            T retVal = new T();
            // The new T() is replaced by the deserialized result, which is default(T) if the XML
            // from inClass does not parse as T.
            retVal = DeserializeResponse<T>(ret);

            return retVal;
        }
    }
}
