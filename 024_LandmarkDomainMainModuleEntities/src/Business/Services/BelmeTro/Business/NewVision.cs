/*
 * Turns XML fragments of sibling elements into typed status-request and input-header objects, and
 * declares the small types that carry those fields and a response made of an error code and a
 * message. Both parsers first pass the text through GetRootWrappedXmlString, so a fragment becomes
 * one document under the "root" element that both request types declare as their root.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business
{
    using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.NewVision;
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    public class NewVision
    {
        /// <summary>
        /// Adds each tag only where it is missing, comparing case-insensitively:
        /// "&lt;PACKET_ID&gt;7&lt;/PACKET_ID&gt;" becomes
        /// "&lt;root&gt;&lt;PACKET_ID&gt;7&lt;/PACKET_ID&gt;&lt;/root&gt;". Text that already
        /// starts with "&lt;root&gt;" gets only the closing tag, if that is missing. A null
        /// argument throws NullReferenceException.
        /// </summary>
        private static string GetRootWrappedXmlString(string xml)
        {
            if(!xml.StartsWith("<root>", StringComparison.CurrentCultureIgnoreCase)) { xml = "<root>" + xml; }
            if(!xml.EndsWith("</root>", StringComparison.CurrentCultureIgnoreCase)) { xml = xml + "</root>"; }
            return xml;
        }

        #region NewVisionDeserialization

        public static NewVisionStatusRequest GetNewVisionStatusRequestFromXmlString(string xml)
        {
            NewVisionStatusRequest result = null;

            xml = GetRootWrappedXmlString(xml);
            // The empty default namespace matches the Namespace = "" on the element attributes, so
            // unqualified child elements bind to the properties. Malformed text makes Deserialize
            // throw InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(NewVisionStatusRequest), String.Empty);
            using (TextReader reader = new StringReader(xml))
            {
                result = (NewVisionStatusRequest)serializer.Deserialize(reader);
            }

            return result;
        }

        public static NewVisionInputHeader GetNewVisionInputHeaderFromXmlString(string xml)
        {
            NewVisionInputHeader result = null;

            xml = GetRootWrappedXmlString(xml);
            // Same steps as the status-request parser; child elements with no matching property
            // are skipped by XmlSerializer rather than causing a failure.
            XmlSerializer serializer = new XmlSerializer(typeof(NewVisionInputHeader), String.Empty);
            using (TextReader reader = new StringReader(xml))
            {
                result = (NewVisionInputHeader)serializer.Deserialize(reader);
            }

            return result;
        }

        #endregion

    }

    #region NewVisionClasses

    [Serializable()]
    [XmlRoot("root")]
    public class NewVisionStatusRequest
    {
        [XmlElement(ElementName = "PACKET_FROM", Namespace = "")]
        public string PacketFrom { get; set; }

        [XmlElement(ElementName = "PACKET_ID", Namespace = "")]
        public string PacketId { get; set; }
    }

    public class DalvazaNewVisionStatus
    {
        public string NewVisionStatusCode { get; set; }
        public string DalvazaStatusMessage { get; set; }
    }

    [Serializable()]
    [XmlRoot("root")]
    public class NewVisionInputHeader
    {
        [XmlElement(ElementName = "XML_FORMAT", Namespace = "")]
        public string XmlFormat { get; set; }

        [XmlElement(ElementName = "PACKET_FROM", Namespace = "")]
        public string PacketFrom { get; set; }

        [XmlElement(ElementName = "PACKET_ID", Namespace = "")]
        public string PacketId { get; set; }
    }

    /// <summary>
    /// Unlike the two request types, this one expects a "RESPONSE" root element, and this class has
    /// no wrapping or parsing step for it.
    /// </summary>
    [Serializable()]
    [XmlRoot("RESPONSE")]
    public class NewVisionRequestResponse
    {
        [XmlElement(ElementName = "ERROR_CODE", Namespace = "")]
        public string ERROR_CODE { get; set; }

        [XmlElement(ElementName = "MESSAGE", Namespace = "")]
        public string MESSAGE { get; set; }
    }

    #endregion
}
