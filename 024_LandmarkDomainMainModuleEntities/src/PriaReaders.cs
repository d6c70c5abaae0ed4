using System.IO;
using System.Xml.Serialization;

// The format readers BelmeTroProcess dispatches to. Each turns its package into the standard
// (Landmark) request-group XML that StandardBelmeTro parses.
namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>Landmark's own format is the standard request group.</summary>
    public static class NativeBelmeTro
    {
        public static IBelmeTroOrder CreateNewFromXML(string xml, BelmeTroProcess process)
        {
            return StandardBelmeTro.CreateNewFromXML(xml, process, process.DocumentTypes, process.Setting);
        }
    }

    /// <summary>A PRIA 1.2 DOCUMENT_RECORDATION, converted to the standard request group first.</summary>
    public static class Pria12BelmeTro
    {
        public static IBelmeTroOrder CreateNewFromXML(string xml, BelmeTroProcess process)
        {
            DOCUMENT_RECORDATION recordation;
            using (var reader = new StringReader(xml))
                recordation = (DOCUMENT_RECORDATION)new XmlSerializer(typeof(DOCUMENT_RECORDATION)).Deserialize(reader);
            return NativeBelmeTro.CreateNewFromXML(StandardBelmeTro.ConvertThompsonReutersXmlToLandmarkXml(recordation), process);
        }
    }

    /// <summary>A PRIA 2.0 request group, read by the standard request-group parser.</summary>
    public static class Pria20BelmeTro
    {
        public static IBelmeTroOrder CreateNewFromXML(string xml, BelmeTroProcess process)
        {
            return NativeBelmeTro.CreateNewFromXML(xml, process);
        }
    }

    /// <summary>A PRIA 3.1 request group, read by the standard request-group parser.</summary>
    public static class Pria31BelmeTro
    {
        public static IBelmeTroOrder CreateNewFromXML(string xml, BelmeTroProcess process)
        {
            return NativeBelmeTro.CreateNewFromXML(xml, process);
        }
    }
}
