/*
 * Converts a collection of BelmeTroDocument objects into PRIA recording XML. The constructor sets
 * a SaveFormat, which is read only by the multipage byte export. AddDocument appends to the
 * private collection that every builder reads. For versions 1.2, 2.4.1 and 2.4.2, a private
 * Create_Package method maps each document's execution data, grantors, grantees, parties and files
 * into generated schema classes through small per-version mapper methods. A static
 * CreatePriaXmlString method then serializes that tree with XmlSerializer and edits the resulting
 * text. The ToClass methods parse such text back into the schema classes, and Create20Package
 * builds version 2.0 XML directly with XmlDocument.
 */
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    using System;
    using Pria242 = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242;
    using Pria24 = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.pria24;
    using Pria = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria;
    
    /// <summary>
    /// Collects BelmeTroDocuments and renders them as PRIA XML in version 1.2, 2.0, 2.4.1 or 2.4.2.
    /// Every string call rebuilds the tree from the current documents, so documents added later
    /// appear in the next call.
    /// </summary>
    public class Package
    {
        /// <summary>
        /// Created in the constructor and only appended to through AddDocument; every builder walks
        /// it by index from 0 to Count - 1, so the order of AddDocument calls is the order of
        /// output.
        /// </summary>
        private BelmeTroDocumentCollection _documents;
    
        /// <summary>
        /// Set once by the constructor and read only by DocumentsAsMultipage, which passes its
        /// integer value to the collection.
        /// </summary>
        private SaveFormat _saveFormat;
    
        private BelmeTroEndorsement _recordingEndorsement;
    
        public BelmeTroEndorsement Endorsement
        {
            get
            {
                return this._recordingEndorsement;
            }
            set
            {
                this._recordingEndorsement = value;
            }
        }
    
        /// <summary>
        /// Reads the live collection count, so it rises with each AddDocument call and is 0 for a
        /// new package.
        /// </summary>
        public int DocumentCount
        {
            get
            {
                return _documents.Count;
            }
        }
    
        public byte[] DocumentsAsMultipage
        {
            get
            {
                // The collection does the work on each get, and nothing is cached in this class,
                // so documents added later are included in the next read.
                return _documents.GetMultipage((int)_saveFormat);
            }
        }
    
        /// <summary>
        /// The collection is created here, so DocumentCount and every builder can be called right
        /// away; with no documents they produce empty structures instead of failing.
        /// </summary>
        public Package(SaveFormat saveFormat)
        {
            _documents = new BelmeTroDocumentCollection();
            _saveFormat = saveFormat;
        }
    
        /// <summary>
        /// Wraps the four values in a new BelmeTroDocument, appends it, and returns the
        /// collection's result; countyName is the value that the builders later write into the
        /// execution _City field.
        /// </summary>
        public BelmeTroDocument AddDocument(string code, string countyName, string state, System.DateTime executionDate)
        {
            return _documents.AddDocument(new BelmeTroDocument(code, countyName, state, executionDate));
        }

        /// <summary>
        /// Builds one PRIA_DOCUMENT_Type and, for each document in the collection, writes that
        /// document's code, version, execution data, grantors, grantees, parties and embedded files
        /// into it. The recordable type is always Other with the description COURT CASE DOCUMENT.
        /// RecordableDocumentTypeSpecified is set because XmlSerializer writes a member only when
        /// its matching Specified flag is true. With no documents the loop does not run, and a bare
        /// object is returned.
        /// </summary>
        private Pria242.PRIA_DOCUMENT_Type Create_Package_Version_2_4_2()
        {

            Pria242.PRIA_DOCUMENT_Type package = new Pria242.PRIA_DOCUMENT_Type();

            BelmeTroDocument doc = null;
            string dt = string.Empty;

            for (int i = 0; i <= _documents.Count - 1; i++)
            {
                doc = _documents.GetItem(i);

                // Stamps the version onto the source BelmeTroDocument itself, so the value stays
                // on that object after this call; it is then copied into PRIAVersionIdentifier.
                doc.PriaVersion = "2.4.2";
                package.EXECUTION = new Pria242.PRIA_EXECUTION_Type();

                // Pairs the execution date with the local zone's offset at that moment and formats
                // it with the round-trip pattern "o" (yyyy-MM-ddTHH:mm:ss.fffffffzzz). This means
                // 2.4.2 carries a full timestamp with an offset, while 2.4.1 and 1.2 keep only the
                // date part.
                dt = new DateTimeOffset( doc.ExecutionDate, TimeZoneInfo.Local.GetUtcOffset(doc.ExecutionDate)).ToString("o");

                package._Code = doc.Code;
                package.PRIAVersionIdentifier = doc.PriaVersion;

                package.RecordableDocumentType = "Other";
                package.RecordableDocumentTypeOtherDescription = "COURT CASE DOCUMENT";
                package.RecordableDocumentTypeSpecified = true;
               
                // pkg refers to the same object as package, so these writes go into the EXECUTION
                // object created just above.
                Pria242.PRIA_DOCUMENT_Type pkg = package;
                pkg.EXECUTION._City = doc.County;
                pkg.EXECUTION._Date = dt;
                pkg.EXECUTION._State = doc.State;

                Pria242.PRIA_GRANTOR_Type[] gor;
                gor = package.GRANTOR;
                // Array.Resize creates a new array of the requested length when the field is still
                // null and copies existing entries otherwise; because it replaces the reference,
                // the result has to be stored back into GRANTOR.
                System.Array.Resize(ref gor, doc.Grantors.Count);
                package.GRANTOR = gor;
                BelmeTroName n = null;
                // Fills the slots in order, so GRANTOR[k] mirrors Grantors[k]; with zero grantors
                // the array has length 0 and the loop body never runs.
                for (int marker = 0; marker <= doc.Grantors.Count - 1; marker++)
                {
                    n = doc.Grantors[marker];
                    package.GRANTOR.SetValue(PRIA_Grantor_242(n), marker);
                }

                Pria242.PRIA_GRANTEE_Type[] gee;
                gee = package.GRANTEE;
                // Same resize-and-store pattern as the grantors, sized to the grantee count.
                System.Array.Resize(ref gee, doc.Grantees.Count);
                package.GRANTEE = gee;
                for (int marker = 0; marker <= doc.Grantees.Count - 1; marker++)
                {
                    n = doc.Grantees[marker];
                    package.GRANTEE.SetValue(PRIA_Grantee_242(n), marker);
                }

                package.PARTIES = new Pria242.PRIA_PARTIES_Type();

                Pria242.PRIA_PARTIES_PREPARED_BY_PARTY_Type[] pbp;
                pbp = package.PARTIES._PREPARED_BY_PARTY;
                // The prepared-by array always gets exactly one slot, which stays null when the
                // document has no PreparedByParty.
                System.Array.Resize(ref pbp, 1);
                package.PARTIES._PREPARED_BY_PARTY = pbp;

                if (doc.PreparedByParty != null)
                {
                    package.PARTIES._PREPARED_BY_PARTY.SetValue(PRIA_PreparedBy_242(doc.PreparedByParty), 0);

                    // Once the mapped party sits in slot 0, it gets a one-element
                    // PREFERRED_RESPONSE array holding an empty response, plus empty
                    // non-person-entity and contact detail objects; none of these take values from
                    // the document.
                    Pria242.PRIA_PREFERRED_RESPONSE_Type[] pref;
                    pref = package.PARTIES._PREPARED_BY_PARTY[0].PREFERRED_RESPONSE;
                    System.Array.Resize(ref pref, 1);
                    package.PARTIES._PREPARED_BY_PARTY[0].PREFERRED_RESPONSE = pref;
                    package.PARTIES._PREPARED_BY_PARTY[0].PREFERRED_RESPONSE.SetValue(new Pria242.PRIA_PREFERRED_RESPONSE_Type(), 0);

                    package.PARTIES._PREPARED_BY_PARTY[0].NON_PERSON_ENTITY_DETAIL = new Pria242.PRIA_NON_PERSON_ENTITY_DETAIL_Type();
                    package.PARTIES._PREPARED_BY_PARTY[0].CONTACT_DETAIL = new Pria242.PRIA_CONTACT_DETAIL_Type();
                }

                Pria242.PRIA_PARTIES_RETURN_TO_PARTY_Type[] rbp;
                rbp = package.PARTIES._RETURN_TO_PARTY;
                // Like prepared-by, the return-to array always has one slot, left null when
                // ReturnToParty is null.
                System.Array.Resize(ref rbp, 1);
                package.PARTIES._RETURN_TO_PARTY = rbp;

                if (doc.ReturnToParty != null)
                {
                    package.PARTIES._RETURN_TO_PARTY.SetValue(PRIA_ReturnTo_242(doc.ReturnToParty), 0);

                    // Gives the return-to party the same empty preferred response, entity detail
                    // and contact detail objects as the prepared-by party.
                    Pria242.PRIA_PREFERRED_RESPONSE_Type[] pref;
                    pref = package.PARTIES._RETURN_TO_PARTY[0].PREFERRED_RESPONSE;
                    System.Array.Resize(ref pref, 1);
                    package.PARTIES._RETURN_TO_PARTY[0].PREFERRED_RESPONSE = pref;
                    package.PARTIES._RETURN_TO_PARTY[0].PREFERRED_RESPONSE.SetValue(new Pria242.PRIA_PREFERRED_RESPONSE_Type(), 0);

                    package.PARTIES._RETURN_TO_PARTY[0].NON_PERSON_ENTITY_DETAIL = new Pria242.PRIA_NON_PERSON_ENTITY_DETAIL_Type();
                    package.PARTIES._RETURN_TO_PARTY[0].CONTACT_DETAIL = new Pria242.PRIA_CONTACT_DETAIL_Type();
                }

                Pria242.PRIA_EMBEDDED_FILE_Type ef = new Pria242.PRIA_EMBEDDED_FILE_Type();
                Pria242.PRIA_EMBEDDED_FILE_Type[] efs;
                efs = package.EMBEDDED_FILE;
                System.Array.Resize(ref efs, 0);
                package.EMBEDDED_FILE = efs;
                BelmeTroFile f = null;

                // After this resize, EMBEDDED_FILE has exactly one entry per file in doc.Files,
                // filled in the loop below.
                System.Array.Resize(ref efs, doc.Files.Count);
                package.EMBEDDED_FILE = efs;

                // Each file is read and Base64-encoded in PRIA_EmbeddedFile_242, so the total cost
                // grows with the combined size of the files.
                for (int marker = 0; marker <= doc.Files.Count - 1; marker++)
                {
                    f = doc.Files[marker];
                    package.EMBEDDED_FILE.SetValue(PRIA_EmbeddedFile_242(f), marker);
                }

            }

            // Returns the populated tree for the serializer; nothing is cached, so the next call
            // starts again from a new object.
            return package;

        }
        
        // end of 2.4.2 create function
        public string ToPriaString_Version_2_4_2()
        {
            // Chains the builder and the serializer; ToClass_Version_2_4_2() also uses this as its
            // first step.
            return CreatePriaXmlString_Version_2_4_2(Create_Package_Version_2_4_2());
        }


      private static string CreatePriaXmlString_Version_2_4_2(Pria242.PRIA_DOCUMENT_Type p)
        {
            // StringWriter reports UTF-16 as its encoding, which is why the declaration the
            // serializer writes names utf-16, and why that exact text is removed below.
            System.IO.StringWriter priaXmlDocument = new System.IO.StringWriter(new System.Text.StringBuilder());

            string s = string.Empty;

            try
            {
                // The serializer is built with no default namespace, unlike the one in ToClass, so
                // only namespaces declared on the schema classes appear.
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(p.GetType());
                xmlSerializer.Serialize(priaXmlDocument, p);

                // XmlSerializer adds xsd and xsi namespace declarations to the root by default;
                // these two Replace calls drop them as plain text, leaving a space where each one
                // stood.
                s = priaXmlDocument.ToString().Replace("xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
                s = s.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "");
                // Trim removes the line break that the indented serializer output leaves where the
                // declaration was.
                s = s.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "").Trim();

                s = s.Replace("xmlns=\"\"", "");

                // IndexOf returns -1 when the text is absent, so this branch runs only if the
                // version attribute was not serialized. Because it is a plain text search, the
                // attribute must match exactly, including the double quotes.
                if (s.IndexOf("PRIAVersionIdentifier=\"2.4.2\"") <= -1 )
                {
                    // Inserts the attribute after every occurrence of the text <PRIA_DOCUMENT, not
                    // only the first one.
                    s = s.Replace("<PRIA_DOCUMENT", "<PRIA_DOCUMENT PRIAVersionIdentifier=\"2.4.2\"");    // PRIA_DOCUMENT
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return s;
        }

        internal Pria242.PRIA_DOCUMENT_Type ToClass_Version_2_4_2()
        {
            // Round-trips through the text form, so the returned object is parsed from the same
            // string that ToPriaString_Version_2_4_2 returns, after its text edits.
            return ToClass_Version_2_4_2(ToPriaString_Version_2_4_2());
        }

       internal Pria242.PRIA_DOCUMENT_Type ToClass_Version_2_4_2(string xml)
        {
            Pria242.PRIA_DOCUMENT_Type package = new Pria242.PRIA_DOCUMENT_Type();

            System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(package.GetType(), "http://pria.org");

            // UTF-8, which the reader decodes by default, keeps non-ASCII names and descriptions
            // through the round trip.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)))
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(ms))
                {
                    package = (Pria242.PRIA_DOCUMENT_Type)x.Deserialize(reader);
                }
            }

            return package;
        }

        /// <summary>
        /// Copies all five name fields unchanged, with no length limit, unlike the 1.2 mappers; the
        /// same mapping is used for grantees below.
        /// </summary>
        private static Pria242.PRIA_GRANTOR_Type PRIA_Grantor_242(BelmeTroName n)
        {
            return new Pria242.PRIA_GRANTOR_Type
            {
                NonPersonEntityIndicator = n.NonPersonEntityIndicator,
                _LastName = n.LastName,
                _FirstName = n.FirstName,
                _MiddleName = n.MiddleName,
                _UnparsedName = n.UnparsedName
            };
        }

        /// <summary>
        /// Same field-by-field copy as PRIA_Grantor_242, into the grantee type.
        /// </summary>
        private static Pria242.PRIA_GRANTEE_Type PRIA_Grantee_242(BelmeTroName n) {
            return new Pria242.PRIA_GRANTEE_Type {
                NonPersonEntityIndicator = n.NonPersonEntityIndicator,
                _LastName = n.LastName,
                _FirstName = n.FirstName,
                _MiddleName = n.MiddleName,
                _UnparsedName = n.UnparsedName
            };
        }

        /// <summary>
        /// A party carries only the indicator and the unparsed name; first, middle and last names
        /// are not copied.
        /// </summary>
        private static Pria242.PRIA_PARTIES_PREPARED_BY_PARTY_Type PRIA_PreparedBy_242(BelmeTroName n)
        {
            return new Pria242.PRIA_PARTIES_PREPARED_BY_PARTY_Type
            {
                NonPersonEntityIndicator = n.NonPersonEntityIndicator,
                _UnparsedName = n.UnparsedName
            };
        }

        /// <summary>
        /// Same two-field mapping as PRIA_PreparedBy_242, into the return-to type.
        /// </summary>
        private static Pria242.PRIA_PARTIES_RETURN_TO_PARTY_Type PRIA_ReturnTo_242(BelmeTroName n)
        {
            return new Pria242.PRIA_PARTIES_RETURN_TO_PARTY_Type
            {
                NonPersonEntityIndicator = n.NonPersonEntityIndicator,
                _UnparsedName = n.UnparsedName
            };
        }

        /// <summary>
        /// Sets the fixed type "document" and the fixed encoding "base64", reads the bytes once
        /// through f.File(), and stores their Base64 text as the DOCUMENT value. That DOCUMENT
        /// object is the pria24 DOCUMENT_Type class.
        /// </summary>
        private static Pria242.PRIA_EMBEDDED_FILE_Type PRIA_EmbeddedFile_242(BelmeTroFile f)
        {
            Pria242.PRIA_EMBEDDED_FILE_Type e = new Pria242.PRIA_EMBEDDED_FILE_Type();

            Pria242.PRIA_EMBEDDED_FILE_Type ef = e;
            ef.EmbeddedFileType = "document";   
            ef.EmbeddedFileName = f.Name; 
            ef.FileDescription = f.Description; 
            ef.FileEncodingType = "base64"; 
            ef.MIMEType = f.MimeType; 
            // The final FileDescription is "multi-page" when MultiPage is true and "single-page"
            // otherwise.
            ef.FileDescription = "single-page";

            if (f.MultiPage == true)
            {
                ef.FileDescription = "multi-page";
            }
         
            Pria24.DOCUMENT_Type d = new Pria24.DOCUMENT_Type();

            System.Xml.XmlNode xmlNode = null;
            // A detached text node holds the string; only its Value is read afterwards.
            xmlNode = new System.Xml.XmlDocument().CreateNode(System.Xml.XmlNodeType.Text, null, null);
            byte[] b = f.File();

            // Base64 produces 4 characters for every 3 bytes, rounded up, so a 3,000-byte file
            // becomes 4,000 characters of XML text.
            xmlNode.Value = Convert.ToBase64String(b);
            d.Value = xmlNode.Value;
            e.DOCUMENT = d;      
            return e;
        }

        /// <summary>
        /// Follows the same pattern as the 2.4.2 builder, with these differences: the type is the
        /// enum member Other, DocumentNonRecordableIndicator is "N", the execution date is
        /// date-only, and the parties get no preferred-response or detail objects. Documents are
        /// read through the collection indexer rather than GetItem.
        /// </summary>
        private Pria24.PRIA_DOCUMENT_Type Create_Package_Version_2_4_1()
        {
            Pria24.PRIA_DOCUMENT_Type package = new Pria24.PRIA_DOCUMENT_Type();
            BelmeTroDocument eDoc = null;
            string dt = string.Empty;
            for (int i = 0; i <= this._documents.Count - 1; i++)
            {
                eDoc = this._documents[i];
                // As in 2.4.2, the version is written onto the source document before it is copied
                // into the package.
                eDoc.PriaVersion = "2.4.1";
                package.EXECUTION = new Pria24.PRIA_EXECUTION_Type();

                // ToString("s") gives the sortable yyyy-MM-ddTHH:mm:ss form; splitting on T and
                // taking element 0 keeps only yyyy-MM-dd, and no time zone is applied.
                dt = eDoc.ExecutionDate.ToString("s").Split("T".ToCharArray())[0].ToString();

                package._Code = eDoc.Code;
                package.PRIAVersionIdentifier = eDoc.PriaVersion;

                package.RecordableDocumentType = Pria24.PRIA_RecordableDocumentTypeEnumerated.Other;
                package.RecordableDocumentTypeOtherDescription = "COURT CASE DOCUMENT";
                package.DocumentNonRecordableIndicator = "N";
               
                // Alias of package, so these writes go into the EXECUTION object created above.
                Pria24.PRIA_DOCUMENT_Type pkg = package;
                pkg.EXECUTION._City = eDoc.County;
                pkg.EXECUTION._Date = dt;
                pkg.EXECUTION._State = eDoc.State;

                Pria24.PRIA_GRANTOR_Type[] gor;
                gor = package.GRANTOR;
                // Resize replaces the array reference, so the result is assigned back to GRANTOR;
                // its length equals the grantor count.
                System.Array.Resize(ref gor, eDoc.Grantors.Count);
                package.GRANTOR = gor;
                BelmeTroName n = null;
             
                for (int marker = 0; marker <= eDoc.Grantors.Count - 1; marker++)
                {
                    n = eDoc.Grantors[marker];
                   
                    package.GRANTOR.SetValue(PRIA_Grantor_24(n), marker);
                }

                Pria24.PRIA_GRANTEE_Type[] gee;
                gee = package.GRANTEE;
                // Same resize-and-store pattern, sized to the grantee count.
                System.Array.Resize(ref gee, eDoc.Grantees.Count);
                package.GRANTEE = gee;

                for (int marker = 0; marker <= eDoc.Grantees.Count - 1; marker++)
                {
                    n = eDoc.Grantees[marker];
                    package.GRANTEE.SetValue(PRIA_Grantee_24(n), marker);
                }

                package.PARTIES = new Pria24.PRIA_PARTIES_Type();

                Pria24.PRIA_PARTIES_PREPARED_BY_PARTY_Type[] pbp;
                pbp = package.PARTIES._PREPARED_BY_PARTY;
                // Always one slot; it stays null when there is no PreparedByParty, and unlike
                // 2.4.2 no preferred response is added.
                Array.Resize(ref pbp, 1);
                package.PARTIES._PREPARED_BY_PARTY = pbp;
               
                if (eDoc.PreparedByParty != null)
                {
                    package.PARTIES._PREPARED_BY_PARTY.SetValue(PRIA_PreparedBy_24(eDoc.PreparedByParty), 0);
                }

                Pria24.PRIA_PARTIES_RETURN_TO_PARTY_Type[] rbp;
                rbp = package.PARTIES._RETURN_TO_PARTY;
                // One slot for the return-to party, left null when ReturnToParty is null.
                System.Array.Resize(ref rbp, 1);
                package.PARTIES._RETURN_TO_PARTY = rbp;

                if (eDoc.ReturnToParty != null)
                {
                    package.PARTIES._RETURN_TO_PARTY.SetValue(PRIA_ReturnTo_24(eDoc.ReturnToParty), 0);
                }

                Pria24.PRIA_EMBEDDED_FILE_Type ef = new Pria24.PRIA_EMBEDDED_FILE_Type();
                Pria24.PRIA_EMBEDDED_FILE_Type[] efs;
                efs = package.EMBEDDED_FILE;
                System.Array.Resize(ref efs, 0);
                package.EMBEDDED_FILE = efs;
                BelmeTroFile f = null;
                efs = package.EMBEDDED_FILE;

                // The final array has one entry per file in eDoc.Files, filled by the loop below.
                System.Array.Resize(ref efs, eDoc.Files.Count);
                package.EMBEDDED_FILE = efs;

                for (int marker = 0; marker <= eDoc.Files.Count - 1; marker++)
                {
                    f = eDoc.Files[marker];
                    package.EMBEDDED_FILE.SetValue(PRIA_EmbeddedFile_24(f), marker);
                }
            }   
            return package;
        }

        /// <summary>
        /// Copies the five name fields unchanged; the 2.4.1 grantee mapper below does the same.
        /// </summary>
        private static Pria24.PRIA_GRANTOR_Type PRIA_Grantor_24(BelmeTroName n)
        {
            return new Pria24.PRIA_GRANTOR_Type
            {
                NonPersonEntityIndicator = n.NonPersonEntityIndicator,
                _LastName = n.LastName,
                _FirstName = n.FirstName,
                _MiddleName = n.MiddleName,
                _UnparsedName = n.UnparsedName
            };
        }

        /// <summary>
        /// Same copy as PRIA_Grantor_24, into the grantee type.
        /// </summary>
        private static Pria24.PRIA_GRANTEE_Type PRIA_Grantee_24(BelmeTroName n)
        {
            return new Pria24.PRIA_GRANTEE_Type
            {
                NonPersonEntityIndicator = n.NonPersonEntityIndicator,
                _LastName = n.LastName,
                _FirstName = n.FirstName,
                _MiddleName = n.MiddleName,
                _UnparsedName = n.UnparsedName
            };
        }

        /// <summary>
        /// Only the indicator and the unparsed name reach the prepared-by party.
        /// </summary>
        private static Pria24.PRIA_PARTIES_PREPARED_BY_PARTY_Type PRIA_PreparedBy_24(BelmeTroName n)
        {
            return new Pria24.PRIA_PARTIES_PREPARED_BY_PARTY_Type
            {
                NonPersonEntityIndicator = n.NonPersonEntityIndicator,
                _UnparsedName = n.UnparsedName
            };
        }

        /// <summary>
        /// Only the indicator and the unparsed name reach the return-to party.
        /// </summary>
        private static Pria24.PRIA_PARTIES_RETURN_TO_PARTY_Type PRIA_ReturnTo_24(BelmeTroName n)
        {
            return new Pria24.PRIA_PARTIES_RETURN_TO_PARTY_Type
            {
                NonPersonEntityIndicator = n.NonPersonEntityIndicator,
                _UnparsedName = n.UnparsedName
            };
        }

        /// <summary>
        /// Unlike the 2.4.2 mapper, the type comes from f.FileType and the description is kept as
        /// given.
        /// </summary>
        private static Pria24.PRIA_EMBEDDED_FILE_Type PRIA_EmbeddedFile_24(BelmeTroFile f)
        {
            Pria24.PRIA_EMBEDDED_FILE_Type e = new Pria24.PRIA_EMBEDDED_FILE_Type();

            Pria24.PRIA_EMBEDDED_FILE_Type ef = e;
            ef.EmbeddedFileType = f.FileType;
            ef.EmbeddedFileName = f.Name;
            ef.FileDescription = f.Description;
            ef.FileEncodingType = "base64";
            ef.MIMEType = f.MimeType;

            // For multi-page files, the type taken from BelmeTroFile is replaced by "multipage".
            if (f.MultiPage == true)
            {
                ef.EmbeddedFileType = "multipage";
            }
           
            Pria24.DOCUMENT_Type d = new Pria24.DOCUMENT_Type();
            System.Xml.XmlNode xmlNode = null;

            xmlNode = new System.Xml.XmlDocument().CreateNode(System.Xml.XmlNodeType.Text, null, null);
            // The file is read once here and stored as Base64 text, in the same way as the 2.4.2
            // mapper.
            xmlNode.Value = Convert.ToBase64String(f.File());

            d.Value = xmlNode.Value;
            e.DOCUMENT = d;
    
            return e;
        }

        public string ToPriaString_Version_2_4_1()
        {
            // Builds the 2.4.1 tree from the current documents and returns the edited XML text.
            return CreatePriaXmlString_Version_2_4_1(Create_Package_Version_2_4_1());

        }

        internal Pria24.PRIA_DOCUMENT_Type ToClass_Version_2_4_1()
        {
            // Parses back the string that ToPriaString_Version_2_4_1 produces, so the result
            // reflects the text edits.
            return ToClass_Version_2_4_1(ToPriaString_Version_2_4_1());
        }
    
        internal Pria24.PRIA_DOCUMENT_Type ToClass_Version_2_4_1(string xml)
        {
            Pria24.PRIA_DOCUMENT_Type package = new Pria24.PRIA_DOCUMENT_Type();
            System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(package.GetType(), "http://pria.org");

           using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)))
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(ms))
                {
                    package = (Pria24.PRIA_DOCUMENT_Type)x.Deserialize(reader);
                }
            }

            return package;
        }

        /// <summary>
        /// Performs the same serialization and text cleanup as the 2.4.2 version; only the version
        /// value checked and inserted differs.
        /// </summary>
        private static string CreatePriaXmlString_Version_2_4_1(Pria24.PRIA_DOCUMENT_Type p)
        {
            System.IO.StringWriter priaXmlDocument = new System.IO.StringWriter(new System.Text.StringBuilder());

            string s = string.Empty;

            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(p.GetType());
                xmlSerializer.Serialize(priaXmlDocument, p);

                s = priaXmlDocument.ToString().Replace("xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
                s = s.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "");
                s = s.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "").Trim();

                s = s.Replace("xmlns=\"\"", "");

                // A text search for the exact attribute; the insertion below runs only if it is
                // not found.
                if (s.IndexOf("PRIAVersionIdentifier=\"2.4.1\"") <= -1)
                {
                    s = s.Replace("<PRIA_DOCUMENT", "<PRIA_DOCUMENT PRIAVersionIdentifier=\"2.4.1\"");    // PRIA_DOCUMENT
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return s;
        }

        /// <summary>
        /// Unlike the 2.4.x builders, this creates a new PRIA_DOCUMENT for each BelmeTroDocument
        /// and stores it at the same index in a PRIA_DOCUMENT array. That array is sized up front
        /// to the document count, inside a DOCUMENT_RECORDATION root. It does not set PriaVersion
        /// on the source documents.
        /// </summary>
        private Pria.DOCUMENT_RECORDATION Create_Package_Version_1_2()
        {
            Pria.DOCUMENT_RECORDATION package = new Pria.DOCUMENT_RECORDATION();
            package.PRIA_DOCUMENT = new Pria.PRIA_DOCUMENT[this._documents.Count];
            Pria.PRIA_DOCUMENT doc = null;
            BelmeTroDocument eDoc = null;
            string dt = string.Empty;
            for (int i = 0; i <= this._documents.Count - 1; i++)
            {
                eDoc = this._documents[i];
                doc = new Pria.PRIA_DOCUMENT();

                doc.EXECUTION = new Pria.EXECUTION();

                // Produces the same date-only yyyy-MM-dd text as the 2.4.1 builder.
                dt = eDoc.ExecutionDate.ToString("s").Split("T".ToCharArray())[0].ToString();

                doc._Code = eDoc.Code;
                // The version and type are generated enum members rather than strings.
                doc._PRIAVersion = Pria.PRIA_DOCUMENT_PRIAVersion.Item12;
                doc._Type = Pria.PRIA_DOCUMENT_Type.Other;
                Pria.PRIA_DOCUMENT pd = doc;

                pd.EXECUTION._City = eDoc.County;
                pd.EXECUTION._Date = dt;
                pd.EXECUTION._State = eDoc.State;

                BelmeTroName n = null;
                // Each array is sized to what the document holds before SetValue fills it; the
                // party arrays get their one slot only when the party is set.
                doc.GRANTOR = new Pria.GRANTOR[eDoc.Grantors.Count];
                for (int marker = 0; marker <= eDoc.Grantors.Count - 1; marker++)
                {
                    n = eDoc.Grantors[marker];
                    doc.GRANTOR.SetValue(PRIA_Grantor(n), marker);
                }

                doc.GRANTEE = new Pria.GRANTEE[eDoc.Grantees.Count];
                for (int marker = 0; marker <= eDoc.Grantees.Count - 1; marker++)
                {
                    n = eDoc.Grantees[marker];
                    doc.GRANTEE.SetValue(PRIA_Grantee(n), marker);
                }

                BelmeTroFile f = null;
                doc.EMBEDDED_FILE = new Pria.EMBEDDED_FILE[eDoc.Files.Count];
                for (int marker = 0; marker <= eDoc.Files.Count - 1; marker++)
                {
                    f = eDoc.Files[marker];
                    doc.EMBEDDED_FILE.SetValue(PRIA_EmbeddedFile(f), marker);
                }

                // PARTIES is always created, but each party array stays null when that party is
                // missing, and XmlSerializer omits null arrays.
                doc.PARTIES = new Pria.PARTIES();

                if (eDoc.PreparedByParty != null)
                {
                    doc.PARTIES._PREPARED_BY_PARTY = new Pria._PREPARED_BY_PARTY[1];
                    doc.PARTIES._PREPARED_BY_PARTY.SetValue(PRIA_PreparedBy(eDoc.PreparedByParty), 0);
                }

                if (eDoc.ReturnToParty != null)
                {
                    doc.PARTIES._RETURN_TO_PARTY = new Pria._RETURN_TO_PARTY[1];
                    doc.PARTIES._RETURN_TO_PARTY.SetValue(PRIA_ReturnTo(eDoc.ReturnToParty), 0);
                }

                package.PRIA_DOCUMENT.SetValue(doc, i);
            }
            // Each document has its own entry, so the result holds Count PRIA_DOCUMENT entries.
            return package;
        }

        public string ToPriaString_Version_1_2()
        {
            // Builds the 1.2 tree and returns its edited XML text;
            // SavePriaPackageToDisk_Version_1_2 writes exactly this string.
            return CreatePriaXmlString_Version_1_2(Create_Package_Version_1_2());
        
        }

        internal Pria.DOCUMENT_RECORDATION ToClass_Version_1_2(string xml)
        {
            Pria.DOCUMENT_RECORDATION package = new Pria.DOCUMENT_RECORDATION();

            System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(package.GetType(), "http://pria.org");

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)))
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(ms))
                {
                    package = (Pria.DOCUMENT_RECORDATION)x.Deserialize(reader);
                }
            }

            return package;
        }

        /// <summary>
        /// Applies the same cleanup as the 2.4.x serializers, followed by one unconditional edit.
        /// </summary>
        private static string CreatePriaXmlString_Version_1_2(Pria.DOCUMENT_RECORDATION p)
        {
            System.IO.StringWriter priaXmlDocument = new System.IO.StringWriter(new System.Text.StringBuilder());

            string s = string.Empty;

            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(p.GetType());
                xmlSerializer.Serialize(priaXmlDocument, p);

                s = priaXmlDocument.ToString().Replace("xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
                s = s.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "");
                s = s.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "").Trim();

                s = s.Replace("xmlns=\"\"", "");
                // Inserts _PRIAVersion="1.2" after every occurrence of the text <PRIA_DOCUMENT,
                // without first checking whether it is present, so each document element gets the
                // attribute.
                s = s.Replace("<PRIA_DOCUMENT", "<PRIA_DOCUMENT _PRIAVersion=\"1.2\"");
            }
            catch (Exception ex)
            {
                throw;
            }

            return s;
        }

        /// <summary>
        /// Enum.Parse matches the indicator string to a generated enum member by name,
        /// case-sensitively. A value that names no member throws ArgumentException, and null throws
        /// ArgumentNullException; either one stops the whole 1.2 build. Every name field passes
        /// through TruncateName_1_2.
        /// </summary>
        private static Pria.GRANTOR PRIA_Grantor(BelmeTroName n)
        {
            return new Pria.GRANTOR
            {
                _NonPersonEntityIndicator = (Pria.GRANTOR_NonPersonEntityIndicator)Enum.Parse(typeof(Pria.GRANTOR_NonPersonEntityIndicator), n.NonPersonEntityIndicator),
                _LastName = TruncateName_1_2(n.LastName),
                _FirstName = TruncateName_1_2(n.FirstName),
                _MiddleName = TruncateName_1_2(n.MiddleName),
                _UnparsedName = TruncateName_1_2(n.UnparsedName)
            };
        }

        /// <summary>
        /// Same parse-and-truncate mapping as PRIA_Grantor, into the grantee type and its own
        /// indicator enum.
        /// </summary>
        private static Pria.GRANTEE PRIA_Grantee(BelmeTroName n)
        {
            return new Pria.GRANTEE
            {
                _NonPersonEntityIndicator = (Pria.GRANTEE_NonPersonEntityIndicator)Enum.Parse(typeof(Pria.GRANTEE_NonPersonEntityIndicator), n.NonPersonEntityIndicator),
                _LastName = TruncateName_1_2(n.LastName),
                _FirstName = TruncateName_1_2(n.FirstName),
                _MiddleName = TruncateName_1_2(n.MiddleName),
                _UnparsedName = TruncateName_1_2(n.UnparsedName)
            };
        }

        /// <summary>
        /// Parses the indicator into the prepared-by enum and truncates the unparsed name; no other
        /// name fields are carried.
        /// </summary>
        private static Pria._PREPARED_BY_PARTY PRIA_PreparedBy(BelmeTroName n)
        {
            return new Pria._PREPARED_BY_PARTY
            {
                _NonPersonEntityIndicator = (Pria._PREPARED_BY_PARTY_NonPersonEntityIndicator)Enum.Parse(typeof(Pria._PREPARED_BY_PARTY_NonPersonEntityIndicator), n.NonPersonEntityIndicator),
                _UnparsedName = TruncateName_1_2(n.UnparsedName),
            };
        }

        /// <summary>
        /// Same two-field mapping as PRIA_PreparedBy, into the return-to types.
        /// </summary>
        private static Pria._RETURN_TO_PARTY PRIA_ReturnTo(BelmeTroName n)
        {
            return new Pria._RETURN_TO_PARTY
            {
                _NonPersonEntityIndicator = (Pria._RETURN_TO_PARTY_NonPersonEntityIndicator)Enum.Parse(typeof(Pria._RETURN_TO_PARTY_NonPersonEntityIndicator), n.NonPersonEntityIndicator),
                _UnparsedName = TruncateName_1_2(n.UnparsedName),
            };
        }

        /// <summary>
        /// In 1.2 the encoding type comes from f.EncodingType rather than a fixed value, and _Type
        /// is set only for multi-page files, otherwise keeping its default.
        /// </summary>
        private static Pria.EMBEDDED_FILE PRIA_EmbeddedFile(BelmeTroFile f)
        {
            Pria.EMBEDDED_FILE e = new Pria.EMBEDDED_FILE();

            Pria.EMBEDDED_FILE ef = e;

            ef._EncodingType = f.EncodingType;
            ef._MIMEType = f.MimeType;
            ef._Description = f.Description;
            ef._Name = f.Name;

            if (f.MultiPage == true)
            {
                ef._Type = "multipage";
            }

            Pria.DOCUMENT d = new Pria.DOCUMENT();

            System.Xml.XmlNode xmlNode = null;
            // A detached text node whose Value is the Base64 text of the file, read once through
            // f.File().
            xmlNode = new System.Xml.XmlDocument().CreateNode(System.Xml.XmlNodeType.Text, null, null);
            xmlNode.Value = Convert.ToBase64String(f.File());

            // In 1.2 the node itself goes into the one slot of DOCUMENT.Any.
            d.Any = new System.Xml.XmlNode[1];
            d.Any.SetValue(xmlNode, 0);
            e.DOCUMENT = d;
        
            return e;
        }

        /// <summary>
        /// Creates or overwrites fileName through StreamWriter, whose default encoding is UTF-8.
        /// The using block closes the file even when Write throws, and the written text has no XML
        /// declaration because the serializer step removed it.
        /// </summary>
        public void SavePriaPackageToDisk_Version_1_2(string fileName)
        {
            string p = this.ToPriaString_Version_1_2();

            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
            {
                sw.Write(p);
            }
        }

        /// <summary>
        /// Null comes back as null. Strings of up to 100 characters are returned unchanged, and
        /// longer strings are cut to their first 100, so a 130-character name keeps characters 0 to
        /// 99.
        /// </summary>
        private static string TruncateName_1_2(string n)
        {
            if (n == null)
            {
                return n;
            }

            string s = n;

            if (n.Length > 100)
            {
                s = n.Substring(0, 100);
            }
            return s;
        }

        /// <summary>
        /// This is used to create a PRIA Package based entirely on the PRIA version 2.0 schema.
        /// </summary>
        /// <returns>Returns the package XML as a string.</returns>
        public string Create20Package()
        {
            // Builds the tree from the top down: REQUEST_GROUP holds REQUESTING_PARTY,
            // RECEIVING_PARTY and REQUEST; REQUEST holds PRIA_REQUEST, which holds PACKAGE
            // followed by TRANSACTION_IDENTIFIER.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlNode root = doc.CreateNode(System.Xml.XmlNodeType.Element, "REQUEST_GROUP", "");
            System.Xml.XmlAttribute attrib = doc.CreateAttribute("PRIAVersionID");
            attrib.Value = "2.0";
            root.Attributes.Append(attrib);
            // xmlns is added as an ordinary attribute on the root, while every element here is
            // created with an empty namespace URI.
            attrib = doc.CreateAttribute("xmlns");
            attrib.Value = "http://www.pria.us";
            root.Attributes.Append(attrib);
            doc.AppendChild(root);

            System.Xml.XmlNode children = doc.CreateNode(System.Xml.XmlNodeType.Element, "REQUESTING_PARTY", "");
            root.AppendChild(children);
            children = doc.CreateNode(System.Xml.XmlNodeType.Element, "RECEIVING_PARTY", "");
            root.AppendChild(children);
            // children is reused from this point and refers to REQUEST, which is attached to root
            // only at the end of the method.
            children = doc.CreateNode(System.Xml.XmlNodeType.Element, "REQUEST", "");
            attrib = doc.CreateAttribute("InternalAccountIdentifier");
            attrib.Value = "[USERNAME]";
            children.Attributes.Append(attrib);

            System.Xml.XmlNode c = doc.CreateNode(System.Xml.XmlNodeType.Element, "PRIA_REQUEST", "");

            System.Xml.XmlNode p = doc.CreateNode(System.Xml.XmlNodeType.Element, "PACKAGE", "");
            // PACKAGE is attached now and appended again after PAYMENT. Appending a node that is
            // already a child moves it, so PRIA_REQUEST still holds a single PACKAGE, placed
            // before TRANSACTION_IDENTIFIER.
            c.AppendChild(p);

            BelmeTroDocument eDoc = null;
            BelmeTroName n = null;

            for (int i = 0; i <= this._documents.Count - 1; i++)
            {
                eDoc = this._documents[i];
                // Each document element gets its code plus three fixed attributes: _PRIAVersion
                // 2.0, _Type MISC CT and _TypeOtherDescription Other.
                System.Xml.XmlNode pda = doc.CreateNode(System.Xml.XmlNodeType.Element, "PRIA_DOCUMENT", "");
                System.Xml.XmlAttribute code = doc.CreateAttribute("_Code");
                code.Value = eDoc.Code;
                pda.Attributes.Append(code);

                System.Xml.XmlAttribute version = doc.CreateAttribute("_PRIAVersion");
                version.Value = "2.0";
                pda.Attributes.Append(version);

                System.Xml.XmlAttribute type = doc.CreateAttribute("_Type");
                type.Value = "MISC CT";
                pda.Attributes.Append(type);

                System.Xml.XmlAttribute doctype = doc.CreateAttribute("_TypeOtherDescription");
                doctype.Value = "Other";
                pda.Attributes.Append(doctype);

                // In 2.0, each grantor carries only a first name, a last name and the indicator
                // string, with no truncation and no enum check.
                for (int marker = 0; marker <= eDoc.Grantors.Count - 1; marker++)
                {
                    n = eDoc.Grantors[marker];
                    System.Xml.XmlNode pGrantor = doc.CreateNode(System.Xml.XmlNodeType.Element, "GRANTOR", "");

                    System.Xml.XmlAttribute firstName = doc.CreateAttribute("_FirstName");
                    firstName.Value = n.FirstName;

                    System.Xml.XmlAttribute lastName = doc.CreateAttribute("_LastName");
                    lastName.Value = n.LastName;

                    System.Xml.XmlAttribute nonPersonEntityIndicator = doc.CreateAttribute("_NonPersonEntityIndicator");
                    nonPersonEntityIndicator.Value = n.NonPersonEntityIndicator;

                    pGrantor.Attributes.Append(firstName);
                    pGrantor.Attributes.Append(lastName);
                    pGrantor.Attributes.Append(nonPersonEntityIndicator);
                    pda.AppendChild(pGrantor);
                }

                // Loop through Grantees and apply tags

                for (int marker = 0; marker <= eDoc.Grantees.Count - 1; marker++)
                {
                    // Grantee elements are written after all grantor elements, using the same
                    // three attributes.
                    n = eDoc.Grantees[marker];
                    System.Xml.XmlNode pGrantee = doc.CreateNode(System.Xml.XmlNodeType.Element, "GRANTEE", "");

                    System.Xml.XmlAttribute firstName = doc.CreateAttribute("_FirstName");
                    firstName.Value = n.FirstName;

                    System.Xml.XmlAttribute lastName = doc.CreateAttribute("_LastName");
                    lastName.Value = n.LastName;

                    System.Xml.XmlAttribute nonPersonEntityIndicator = doc.CreateAttribute("_NonPersonEntityIndicator");
                    nonPersonEntityIndicator.Value = n.NonPersonEntityIndicator;

                    pGrantee.Attributes.Append(firstName);
                    pGrantee.Attributes.Append(lastName);
                    pGrantee.Attributes.Append(nonPersonEntityIndicator);
                    pda.AppendChild(pGrantee);
                }

                // This builds the sub tag of the EMBEDDED_FILE tags, which are the base64encoded documents plus properties. These need to go right after the GRANTEE and are a part of each PRIA_DOCUMENT
                BelmeTroFile f = null;
                for (int marker = 0; marker <= eDoc.Files.Count - 1; marker++)
                {
                    f = eDoc.Files[marker];
                    // Each file element gets a fixed BASE64 encoding and a page count from
                    // PageCount, but no file name or type attribute.
                    System.Xml.XmlNode ef = doc.CreateNode(System.Xml.XmlNodeType.Element, "EMBEDDED_FILE", "");
                    System.Xml.XmlAttribute ades = doc.CreateAttribute("_Description");
                    ades.Value = f.Description;
                    System.Xml.XmlAttribute encoding = doc.CreateAttribute("_EncodingType");
                    encoding.Value = "BASE64";
                    System.Xml.XmlAttribute mimeType = doc.CreateAttribute("_MIMEType");
                    mimeType.Value = f.MimeType;
                    System.Xml.XmlAttribute numPages = doc.CreateAttribute("_NumberOfPages");
                    numPages.Value = f.PageCount.ToString();

                    ef.Attributes.Append(ades);
                    ef.Attributes.Append(encoding);
                    ef.Attributes.Append(mimeType);
                    ef.Attributes.Append(numPages);

                    // DOCUMENT holds the Base64 text as its only child; Base64 uses only letters,
                    // digits, +, / and =, so the text needs no escaping.
                    System.Xml.XmlNode d = doc.CreateNode(System.Xml.XmlNodeType.Element, "DOCUMENT", null);

                    System.Xml.XmlNode xmlNode = doc.CreateNode(System.Xml.XmlNodeType.Text, null, null);
                    xmlNode.Value = Convert.ToBase64String(f.File());
                    d.AppendChild(xmlNode);

                    ef.AppendChild(d);
                    pda.AppendChild(ef);
                }

                p.AppendChild(pda);
            }

            // One PAYMENT element follows all the documents in PACKAGE, with the fixed type
            // OnAccount and the fixed reference 0000.
            System.Xml.XmlNode payment = doc.CreateNode(System.Xml.XmlNodeType.Element, "PAYMENT", "");
            System.Xml.XmlAttribute paymentType = doc.CreateAttribute("_PaymentType");
            paymentType.Value = "OnAccount";
            System.Xml.XmlAttribute paymentReference = doc.CreateAttribute("PaymentReferenceIdentifier");
            paymentReference.Value = "0000";
            payment.Attributes.Append(paymentType);
            payment.Attributes.Append(paymentReference);
            p.AppendChild(payment);

            c.AppendChild(p);

            // TRANSACTION_IDENTIFIER gets fixed type and value strings, written exactly as they
            // appear here.
            System.Xml.XmlNode tid = doc.CreateNode(System.Xml.XmlNodeType.Element, "TRANSACTION_IDENTIFIER", "");
            System.Xml.XmlAttribute transactionType = doc.CreateAttribute("_Type");
            transactionType.Value = "BELMETRO";
            System.Xml.XmlAttribute transactionValue = doc.CreateAttribute("_Value");
            transactionValue.Value = "[PACKETID]";
            tid.Attributes.Append(transactionType);
            tid.Attributes.Append(transactionValue);
            c.AppendChild(tid);
            children.AppendChild(c);
            // Attaching REQUEST last leaves the root's children in the order REQUESTING_PARTY,
            // RECEIVING_PARTY, REQUEST.
            root.AppendChild(children);
            // OuterXml returns the whole tree as one unindented string with no XML declaration,
            // since none was added to the document.
            return doc.OuterXml;
        }

    }
}
