/*
 * Keeps a list of subdivision, block and lot entries and uses it to accept or reject a legal
 * description. IsLegalValid is the entry point. It runs only when PerformCheck finds "true" in an
 * edits folder beside the executing assembly, and only for document types whose ProgramControl is
 * "vl". For those, it builds a fresh DocumentEdits, lets ReloadEdits fill it through CheckPath
 * from XML files, and then matches the field with IsValid. Message.txt in the same folder supplies
 * the rejection text and timeout that callers can show.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Reflection;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace TaxDeed.Domain.Entities
{
    public class DocumentEdits
    {
        
        /// <summary>
        /// Starts empty and is filled by CheckPath. The Edits setter and a load of edits.xml
        /// replace the whole list rather than merging into it.
        /// </summary>
        private List<DocumentEdit> _edits;
        public DocumentEdits() {
            _edits = new List<DocumentEdit>();
        }
        /// <summary>
        /// Appends every combination of the six subdivisions, blocks 1 to 10 and lots 1 to 10 (6 ×
        /// 10 × 10 = 600 entries) to any existing entries, then writes the whole list to a fixed
        /// path.
        /// </summary>
        public void CreateNew() {
            List<string> listSubd = new List<string>();

            listSubd.Add("SACCOS BONFIELD");
            listSubd.Add("SACHS ACRES");
            listSubd.Add("SACRED HAWK");
            listSubd.Add("SADDLE CREEK INDUSTRIAL PARK");
            listSubd.Add("SADDLE HILLS");
            listSubd.Add("SADDLEBROOK");

            foreach (string s in listSubd) {
                for (int b = 1; b <= 10; b++) {
                    for (int l = 1; l <= 10; l++) {
                        DocumentEdit edit = new DocumentEdit();
                        edit.Subdivision = s;
                        edit.Block = b.ToString();
                        edit.Lot = l.ToString();
                        _edits.Add(edit);
                    }
                }
            }
            this.SaveToXML(@"c:\Edits.xml");
        
        }
        public List<DocumentEdit> Edits {
            get { return _edits; }
            set { _edits = value; }
        }
        /// <summary>
        /// With an "edits" subfolder present, edits.xml wins and replaces the list. Otherwise every
        /// *.xml file in that folder is merged in. Without the subfolder, only an extensionless
        /// file named "edits" directly under appPath is read.
        /// </summary>
        public void CheckPath(string appPath) {
            string editsFilePath = "";
            if (!appPath.EndsWith("\\")) {
                appPath = appPath + "\\";
            }
            if (System.IO.Directory.Exists(appPath + @"edits")) {
                appPath += @"edits\";
                editsFilePath = appPath + @"edits.xml";
                if (System.IO.File.Exists(editsFilePath)) {
                    DocumentEdits result = LoadXMLFromFile(editsFilePath);
                    _edits = result.Edits;
                }
                else {
                    foreach (string filename in System.IO.Directory.GetFiles(appPath, "*.xml")) {
                        // Each file is first read as a single entry. Only a null result makes it
                        // try the same file again as a whole collection.
                        DocumentEdit edit = DocumentEdit.LoadXMLFromFile(filename);
                        if (edit != null) {
                            _edits.Add(edit);
                        }
                        else {
                            DocumentEdits edits = (DocumentEdits.LoadXMLFromFile(filename) as DocumentEdits);
                            if (edits != null) {
                                foreach (DocumentEdit ed in edits.Edits) {
                                    _edits.Add(ed);
                                }
                            }
                        }
                    }
                }

            }
            else {
                editsFilePath = appPath + @"edits";
                if (System.IO.File.Exists(editsFilePath)) {
                    DocumentEdits result = LoadXMLFromFile(editsFilePath);
                    _edits = result.Edits;
                }
            }
        }
        /// <summary>
        /// The web bin directory is searched only when the assembly directory yielded no entries.
        /// Because CheckPath adds to the same list, this prevents loading both locations.
        /// </summary>
        public void ReloadEdits()
        {
            string binLocation = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            this.CheckPath(binLocation);
            if (_edits.Count == 0) {
                string appPathBase = System.Web.HttpRuntime.BinDirectory;
                if ((appPathBase != null && appPathBase != "")) {

                    if (!appPathBase.EndsWith("\\")) {
                        appPathBase = appPathBase + "\\";
                    }
                    this.CheckPath(appPathBase);
                }
            }
        }
        /// <summary>
        /// Only fields whose SUBID is exactly "1" are checked; any other value is marked valid at
        /// once. The first entry that matches all three parts ends the search and sets ValidLegal.
        /// </summary>
        public bool IsValid(IndexLegalField field)
        {
            if (field.SUBID != "1") {
                field.ValidLegal = true;
                return true;
            }
            foreach (DocumentEdit edit in this.Edits) {
                // Each part is compared after trimming and lowercasing, with null treated as
                // empty. So " Saddle Hills " matches "SADDLE HILLS", and a null Block matches an
                // empty one.
                if (((edit.Subdivision ?? "").Trim().ToLower() == (field.Subdivision ?? "").Trim().ToLower())) {
                    if (((edit.Block ?? "").Trim().ToLower() == (field.Block ?? "").Trim().ToLower())) {
                        if (((edit.Lot ?? "").Trim().ToLower() == (field.Lot ?? "").Trim().ToLower())) {
                            field.ValidLegal = true;
                            return true;
                        }
                    }

                }

            }
            field.ValidLegal = false;
            return false;
        }
        /// <summary>
        /// Builds and reloads a new list on every call, so changes to the edits files take effect
        /// without a restart.
        /// </summary>
        public static bool IsLegalValid(IndexLegalField field, DocumentType docType)
        {
            if (PerformCheck() == false) {
                return true;
            }
            if (docType.ProgramControl.NullSafeTrim().ToLower() == "vl") {
                DocumentEdits edits = new DocumentEdits();
                edits.ReloadEdits();
                return edits.IsValid(field);
            }
            else {
                field.ValidLegal = true;
                return true;
            }
        }
        /// <summary>
        /// Message.txt holds the message, a comma, then a timeout. For "Invalid legal,5000" this
        /// returns "Invalid legal". Any text after a further comma is dropped from the message.
        /// When the folder exists, Message.txt must exist too, or ReadAllText throws.
        /// </summary>
        public static string IvalidMessage()
        {
            string binLocation = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!binLocation.EndsWith("\\")) {
                binLocation = binLocation + "\\";
            }
            string appPathBase = binLocation + @"edits\";
            if (System.IO.Directory.Exists(appPathBase)) {
                string read = System.IO.File.ReadAllText(appPathBase + "Message.txt");
                string[] message = read.Split(new char[]{','});
                int timeout = 0;
                if (message.Length > 1) {
                    int.TryParse(message[1], out timeout);
                }
                return message[0];
            }
            else {
                return "Legal Description Not Found. You will not be able to complete this process with an invalid Legal Description.";
            }
        }
        /// <summary>
        /// Reads the second comma-separated part of Message.txt. For "Invalid legal,5000" this
        /// returns 5000. A missing or unparsable part yields 0, since TryParse leaves 0 on failure.
        /// The value 4000 is used only when the edits folder is absent.
        /// </summary>
        public static int IvalidMessageTimeout()
        {
            string binLocation = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!binLocation.EndsWith("\\")) {
                binLocation = binLocation + "\\";
            }
            string appPathBase = binLocation + @"edits\";
            if (System.IO.Directory.Exists(appPathBase)) {
                string read = System.IO.File.ReadAllText(appPathBase + "Message.txt");
                string[] message = read.Split(new char[]{','});
                int timeout = 0;
                if (message.Length > 1) {
                    int.TryParse(message[1], out timeout);
                }
                return timeout;
            }
            else {
                return 4000;
            }
        }
        /// <summary>
        /// Returns true only when PerformCheck.txt holds "true" in any case, with surrounding
        /// whitespace allowed, so "True\r\n" counts. Without the edits folder it returns false,
        /// which makes IsLegalValid accept every field.
        /// </summary>
        public static bool PerformCheck()
        {
            string binLocation = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!binLocation.EndsWith("\\")) {
                binLocation = binLocation + "\\";
            }
            string appPathBase = binLocation + @"edits\";
            if (System.IO.Directory.Exists(appPathBase)) {
                return (((System.IO.File.ReadAllText(appPathBase + "PerformCheck.txt") ?? "").Trim().ToLower() == "true"));
            }
            else {
                return false;
            }

        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            // The XML is written to a temporary file first, so the target is deleted only after
            // the new content has been fully written.
            string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml);
            // File.Move throws if the target already exists, so an existing file is deleted first.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }
        public static DocumentEdits LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentEdits>(xml, "");
        }
        public static DocumentEdits LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentEdits>(System.IO.File.ReadAllText(file), "");
        }
    }



    /// <summary>
    /// A single allowed legal description, which can be stored and read as XML on its own or inside
    /// a DocumentEdits list.
    /// </summary>
    public class DocumentEdit
    {
        public string Subdivision { get; set; }
        public string Block { get; set; }
        public string Lot { get; set; }
        public static List<DocumentEdit> GetEdits()
        {
            return new List<DocumentEdit>();
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }
        public static DocumentEdit LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentEdit>(xml, "");
        }
        public static DocumentEdit LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentEdit>(System.IO.File.ReadAllText(file), "");
        }
        /// <summary>
        /// Unlike IsValid, this compares all three parts exactly, with case and whitespace
        /// significant. So "Lot 1" and "lot 1" differ here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj is DocumentEdit)) {
                DocumentEdit other = (DocumentEdit)obj;
                return ((other.Subdivision == this.Subdivision) && (other.Lot == this.Lot) && (other.Block == this.Block));
            }
            return false;
        }
    }
}
