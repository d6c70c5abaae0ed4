using System;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;

namespace Landmark.Wpf.Client
{

    // Class for printing parameters, with XML serialization,
    // so this class can be used as a printing job object

    public class PrintParm
    {
        public static PrintParm GetPrintParm(string path)
        {
            // Deserialises the whole job from the XML file at the given path.
            return LoadXMLFromFile(path);
        }       

        // Is this object used to actually print a label
        public bool PrintLabel { get; set; }
        public List<string> AnnotationLines { get; set; }

        /// <summary>
        /// Copies the sorted settings into the SL list, which is the form that is stored in the
        /// XML. Order follows the SortedList's key order.
        /// </summary>
        public void SetAnnotationSettings(SortedList<string, string> annotationsettings)
        {
            annotationSettings = annotationsettings;
            AnnoteSettings = new List<SL>();
            foreach(var items in annotationSettings)
            {
                AnnoteSettings.Add(new SL { Key = items.Key, Value = items.Value });
            }
        }

        /// <summary>
        /// Rebuilds the sorted list from the stored SL pairs. Returns null if no settings were set
        /// or loaded. A duplicate key in the pairs makes Add throw.
        /// </summary>
        public SortedList<string, string> GetAnnotationSetings()
        {
            if (AnnoteSettings == null) return null;
            SortedList<string, string> rv = new SortedList<string, string>();
            foreach (var items in AnnoteSettings)
            {
                rv.Add(items.Key, items.Value);
            }
            return rv;
        }
        SortedList<string, string> annotationSettings { get; set; }

        public List<SL> AnnoteSettings { get; set; }//For serialization of the annotation settings list

        public bool PrintManager { get; set; } //Is print manager being used for printing
        public string Info { get; set; }
        public int JobNumber { get; set; }
        public bool ShowDialog { get; set; }

        public int StartPage { get; set; }
        public int EndPage { get; set; }

        public string PrinterName { get; set; }

        public bool CertifyCopy { get; set; }
        public double PrintMarginsForImages { get; set; }

        public bool FavorDuplexPrintDocument { get; set; }

        public bool IgnorePrintDialog { get; set; }

        public bool FormatIsBlackAndWhite { get; set; }

        // Reads in document pages to multiple byte arrays
        public string PageFiles { get; set; } // Image file names delimited by semicolon
        /// <summary>
        /// Each access reads every listed file from disk again, so cache the result if it is needed
        /// more than once. Page order follows the order in PageFiles, and a missing file throws.
        /// </summary>
        public byte[][] Pages
        {
            get
            {
                if (PageFiles == null) return null;
                List<byte[]> rv = new List<byte[]>();
                foreach (string fileName in PageFiles.Split(';'))
                {
                    rv.Add(File.ReadAllBytes(fileName));
                }
                return rv.ToArray();
            }
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string xml = ToXML();

            // Write to a temp file first, then move it into place
            string xmlFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            // The XML is complete in the temp file before it reaches the target path, so a reader
            // never sees a half-written job.
            File.WriteAllText(xmlFile, xml);

            // File.Move throws if the target file already exists, so an earlier job file is removed
            // first.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(xmlFile, file);
            File.Delete(xmlFile);
        }

        public static PrintParm LoadXML(string xml)
        {

            return Serializer.DeserializeResponse<PrintParm>(xml, "");
        }

        public static PrintParm LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<PrintParm>(xml, "");
        }

    }
    public class SL
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
