// Stand-in for the data objects of UwsWebServLib, the client library of the outside redaction
// service (CSI): only the members the Landmark code uses. They travel as XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UwsWebServLib.Enums;

namespace UwsWebServLib.UwsObjects
{
    public abstract class UwsXmlObject
    {
        public string ToXmlString()
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(GetType()).Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static T FromXmlString<T>(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return default(T);
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }

    /// <summary>An image sent to or returned by the service, carried as its bytes.</summary>
    public class UwsDocumentObject
    {
        public UwsDocumentObject() { }

        public UwsDocumentObject(string path, string fileType, bool loadImage)
        {
            FileType = fileType;
            FileName = Path.GetFileName(path);
            if (loadImage) ImageData = File.ReadAllBytes(path);
        }

        public string FileName { get; set; }
        public string FileType { get; set; }
        public byte[] ImageData { get; set; }

        public void SaveImageToFile(string path)
        {
            File.WriteAllBytes(path, ImageData ?? new byte[0]);
        }
    }

    public class UwsMetadataObject
    {
        public string VendorJobName { get; set; }
        public string UserId { get; set; }
        public string BatchName { get; set; }
        public string CollectionId { get; set; }
        public string DocumentCode { get; set; }
        public string DocumentObjectId { get; set; }
        public string Location { get; set; }
    }

    public class UwsBundleObject : UwsXmlObject
    {
        public UwsBundleObject() { }

        public UwsBundleObject(UwsDocumentObject document)
        {
            UwsDocumentObject = document;
        }

        public UwsDocumentObject UwsDocumentObject { get; set; }
        public UwsMetadataObject UwsMetadataObject { get; set; }
    }

    public class UwsDocumentStatusObject
    {
        public string IntellidactId { get; set; }
        public DocumentStatus Status { get; set; }
    }

    public class UwsStatusResponseObject : UwsXmlObject
    {
        public List<UwsDocumentStatusObject> UwsDocumentStatuses { get; set; }
    }

    public class UwsRegion
    {
        public int xPosition { get; set; }
        public int yPosition { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class UwsCoordinate
    {
        public UwsRegion Region { get; set; }
    }

    public class UwsPage
    {
        public string Number { get; set; }
        public string Color { get; set; }
        public List<UwsCoordinate> Coordinates { get; set; }
    }

    public class UwsIntellidactDataObject
    {
        public bool Redacted { get; set; }
        public List<UwsPage> Pages { get; set; }
    }

    public class UwsReturnBundleObject : UwsXmlObject
    {
        public List<UwsDocumentObject> UwsReturnDocumentObjects { get; set; }
        public UwsIntellidactDataObject UwsIntellidactDataObject { get; set; }
    }

    public class UwsIndexDataRole
    {
        public string Schema { get; set; }
        public string Name { get; set; }
    }

    public class UwsIndexDataSendColumn
    {
        public string Id { get; set; }
        public string MapTo { get; set; }
        public string Value { get; set; }
        public List<UwsIndexDataRole> Roles { get; set; }
    }

    public class UwsIndexDataSendRow
    {
        public List<UwsIndexDataSendColumn> Columns { get; set; }
    }

    public class UwsIndexDataSendField
    {
        public string Id { get; set; }
        public string MapTo { get; set; }
        public bool IsTable { get; set; }
        public string Value { get; set; }
        public List<UwsIndexDataSendRow> Rows { get; set; }
    }

    public class UwsIndexDataSendDocument
    {
        public List<UwsIndexDataSendField> Fields { get; set; }
    }

    /// <summary>Index data the service read from a document.</summary>
    public class UwsIndexDataSendObject : UwsXmlObject
    {
        public List<UwsIndexDataSendDocument> Documents { get; set; }
    }

    public class UwsIndexDataRecvColumn
    {
        public string MapTo { get; set; }
        public string Value { get; set; }
    }

    public class UwsIndexDataRecvRow
    {
        public List<UwsIndexDataRecvColumn> Columns { get; set; }
        public IndexDataRowStatus Status { get; set; }
    }

    public class UwsIndexDataRecvField
    {
        public bool IsTable { get; set; }
        public string MapTo { get; set; }
        public List<UwsIndexDataRecvRow> Rows { get; set; }
    }

    public class UwsIndexDataRecvDocument
    {
        public string IntellidactId { get; set; }
        public List<UwsIndexDataRecvField> Fields { get; set; }
    }

    /// <summary>Index truth data sent back to the service.</summary>
    public class UwsIndexDataRecvObject : UwsXmlObject
    {
        public List<UwsIndexDataRecvDocument> Documents { get; set; }
    }
}
