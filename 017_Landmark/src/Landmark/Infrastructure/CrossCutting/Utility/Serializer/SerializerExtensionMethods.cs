/*
 * Provides extension-method counterparts of the Serializer helpers on ISerializer, plus a generic
 * serializer that writes through a Utf8StringWriter. TransformOneClassToAnother serializes an
 * object with the extension SerializeResponse and then reads the result back as another type with
 * the extension DeserializeResponse.
 */
using System;
using System.IO;

using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

using Newtonsoft.Json;

namespace Landmark.Infrastructure.CrossCutting.Utility.Serializer
{
    public static class SerializerExtensionMethods
    {
        /// <summary>
        /// The ISerializer argument is never read; it only lets the method be called as an
        /// extension.
        /// </summary>
        public static string SerializeResponse(this ISerializer thisSer, object response, Type type)
        {
            string retVal = string.Empty;
            XmlSerializer ser = null;
            using (MemoryStream stream = new MemoryStream())
            {
                ser = new XmlSerializer(type);
                ser.Serialize(stream, response);
                retVal = Encoding.UTF8.GetString(stream.ToArray());
            }
            return retVal;
        }
        public static string SerializeResponseUtf8<T>(T dataToSerialize, XmlSerializerNamespaces namespaces = null)
        {
            var retVal = string.Empty;

            using (StringWriter writer = new Utf8StringWriter())
            {
                // The compile-time type T picks the serializer, whereas SerializeToString uses the
                // runtime type.
                var serializer = new XmlSerializer(typeof(T));
                if (namespaces != null)
                {
                    serializer.Serialize(writer, dataToSerialize, namespaces);
                }
                else
                {
                    serializer.Serialize(writer, dataToSerialize);
                }
                retVal = writer.ToString();
            }
            return retVal;
        }
        public static T DeserializeResponse<T>(this ISerializer thisSer, string xml)
        {
            XmlSerializer ser = null;
            try
            {
                // Unlike the static version, this method has no empty-input check and no root
                // override. Null or empty xml throws inside the try and ends as default(T).
                ser = new XmlSerializer(typeof(T), new XmlRootAttribute());
                StringReader stringReader = new StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(stringReader);
                xmlReader.XmlResolver = null;
                return (T)ser.Deserialize(xmlReader);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
            return default(T);
        }
        public static T TransformOneClassToAnother<T, T2>(this ISerializer thisSer, T2 inClass) where T : new()
        {
            string ret = SerializeResponse(thisSer, inClass, inClass.GetType());

            T retVal = new T();
            // A failed parse leaves default(T) here, not the freshly constructed T.
            retVal = DeserializeResponse<T>(thisSer, ret);

            return retVal;
        }
    }
}
