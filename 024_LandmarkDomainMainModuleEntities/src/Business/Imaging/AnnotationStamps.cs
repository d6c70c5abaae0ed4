/*
 * Holds a list of annotation stamps, each a positioned box with text, color, font, orientation and
 * image data, and round-trips the list through XML with the shared Serializer. Saving serializes
 * first and then writes the whole string to a file. Loading reads a string or a file and
 * deserializes it into a new AnnotationStamps.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities.Business.Imaging
{
    public class AnnotationStamps
    {
        public AnnotationStamps()
        {
            // Starts with an empty list so that stamps can be added, or the object serialized,
            // right after construction.
            Items = new List<AnnotationStamp>();
        }

        public List<AnnotationStamp> Items { get; set; }

        public string ToXML()
        {
            string strXML = Serializer.SerializeResponse(this, this.GetType(), false, "");
            return strXML;
        }

        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            // Creates the file, or overwrites any file already at that path.
            System.IO.File.WriteAllText(file, xml);
        }

        public static AnnotationStamps LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<AnnotationStamps>(xml, "");
        }

        public static AnnotationStamps LoadXMLFromFile(string file)
        {
            // Reads the whole file into memory before deserializing it.
            return Serializer.DeserializeResponse<AnnotationStamps>(System.IO.File.ReadAllText(file), "");
        }
    }

    public class AnnotationStamp
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Type { get; set; }
        public string Text { get; set; }
        public int TextColorR { get; set; }
        public int TextColorG { get; set; }
        public int TextColorB { get; set; }
        public string FontName { get; set; }
        public int FontStyle { get; set; }
        public float FontSize { get; set; }
        public int Orientation { get; set; }
        public string Image { get; set; }
        public string ImageFile { get; set; }
        public string CustomTypeCode { get; set; }
    }
}
