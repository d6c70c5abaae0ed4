/*
 * Sends scanned documents to a SOAP redaction service and exchanges index and redaction XML files
 * with it through a file share. Init must run first: it parses the provider settings XML into a
 * nested root object that Submit and the image-building code read. Submit turns a TIFF into an
 * ImportDocument, either embedding its bytes or copying it to a dated folder and pointing at it
 * page by page, and then calls CreateDocument. GetStatus and GetRedactedImage read the
 * Redact\{id}.xml result files. UpdateIndexData reads Index\{id}.xml and merges its
 * field/sub-field values into a repository Document, and SendIndexTruthData writes the same field
 * codes back out from a Document.
 */
namespace Landmark.Application.Services.Redaction.QuameRen
{
    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
    using System;
    using System.IO;
    using System.ServiceModel;
    using System.Text;
    using System.Xml.Serialization;
    using DortedexIndexProxy = Landmark.Application.Services.Redaction.DortedexIndexProxy;
    using DortedexProxy = Landmark.Application.Services.Redaction.DortedexProxy;
    using System.Collections.Generic;
    using System.Linq;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business;
    using System.Diagnostics;
    using System.Globalization;
    using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
    using FastMember;
    using FENRIZA.Domain;
    using DocumentServiceReference;

    /// <summary>
    /// Repositories are injected through the public properties after construction, and settings
    /// through Init. Reading the share and calling the service both go through this one class.
    /// </summary>
    public class QuameRen : IRedactionProviderRepository
    {
        /// <summary>
        /// Holds the settings object given to Init, returned by Settings, and read again for its
        /// raw Settings XML during parsing.
        /// </summary>
        private RedactionRepositorySetting _setting;
        /// <summary>
        /// Parsed provider settings. Submit and CreateImportDocument_MultiPageEmbedded dereference
        /// this, so calling them before Init throws NullReferenceException.
        /// </summary>
        private root _redactProviderSettings;
        /// <summary>
        /// Static, so one lock guards settings parsing across every instance of this class in the
        /// process.
        /// </summary>
        private static object locker = new object();

        #region ctor

        /// <summary>
        /// Nothing is set up here. Init and the repository properties must be filled in before use.
        /// </summary>
        public QuameRen() { }

        #endregion

        #region Properties

        public ILogInfoRepository LogInfoRepository
        {
            get;
            set;
        }

        /// <summary>
        /// UpdateIndexData loads documents through GetDocumentForAutoIndexingUpdate and
        /// SendIndexTruthData through ById, so both need this set.
        /// </summary>
        public IDocumentRepository DocRepository
        {
            get;
            set;
        }

        public IDocumentLegalRepository DocLegalRepository
        {
            get;
            set;
        }

        public IDocumentNameRepository DocNameRepository
        {
            get;
            set;
        }

        public IDocumentReferenceRepository DocRefRepository
        {
            get;
            set;
        }

        public Landmark.Domain.MainModule.Entities.Setting.Retriever SettingRetriever
        {
            get;set;
        }

        /// <summary>
        /// Returns null until Init has been called with a non-null settings object.
        /// </summary>
        public RedactionRepositorySetting Settings
        {
            get { return _setting; }
        }

        public IDocumentLegalLookupRepository DocLegalLookupRepository
        {
            get;
            set;
        }

        public IDocumentTypeRepository DocTypeRepository
        {
            get;
            set;
        }

        #endregion Properties

        #region IRedactionRepository Methods

        /// <summary>
        /// The parsed result is cached on the settings object itself, so later Init calls that
        /// share that object reuse it instead of parsing the XML again. A null argument throws
        /// ArgumentException, and no fields are changed in that case.
        /// </summary>
        public void Init(RedactionRepositorySetting settings)
        {
            if (settings != null)
            {
                _setting = settings;
                // Double-checked locking: the outer test skips the lock once parsing is done, and
                // the inner test stops a second thread that waited on the lock from parsing again.
                if (settings.RedactProviderSettings == null)
                {
                    lock (locker)
                    {
                        if (settings.RedactProviderSettings == null)
                        {
                            // XmlSerializer for the nested root type expects a document element
                            // named root with child elements named after its properties. Malformed
                            // XML makes Deserialize throw InvalidOperationException.
                            using (var r = new StringReader(_setting.Settings))
                            {
                                settings.RedactProviderSettings = new XmlSerializer(typeof(root)).Deserialize(r);
                            }
                        }
                    }
                }

                // If RedactProviderSettings was already set to something other than root, this
                // cast throws InvalidCastException.
                _redactProviderSettings = (root)settings.RedactProviderSettings;
            }
            else
            {
                throw new ArgumentException("Settings cannot be null", "settings");
            }
        }

        /// <summary>
        /// Builds the document before the service call. Errors from reading or copying files
        /// therefore escape this method, while errors from CreateDocument itself are caught and
        /// reported in the response.
        /// </summary>
        public SubmitResponse Submit(SubmitRequest request)
        {
            string endPointAddress = string.Format(CultureInfo.InvariantCulture, "{0}?u={1}&p={2}", _redactProviderSettings.Location, _redactProviderSettings.UserID, _redactProviderSettings.Password);
            System.ServiceModel.EndpointAddress BasicAddress = new System.ServiceModel.EndpointAddress(endPointAddress);
            BasicHttpBinding b = new System.ServiceModel.BasicHttpBinding();

            // Only a Location starting with https, in any letter case, turns on transport
            // security. Otherwise the binding keeps BasicHttpBinding's default mode of None.
            if (_redactProviderSettings.Location.StartsWith("HTTPS://", StringComparison.InvariantCultureIgnoreCase))
            {
                b.Security.Mode = BasicHttpSecurityMode.Transport;
            }

            DocumentSoapClient d = new DocumentSoapClient(b, BasicAddress);

            DocumentServiceReference.ImportDocument document = CreateImportDocument_MultiPageEmbedded(request);
            string returnCode = string.Empty;
            string errorDescription = string.Empty;
            long executionTime = 0;
            int resultCode = 0;
            try
            {
                // Codes -1 to -5 get a description. Any other result, including a non-negative
                // key, leaves errorDescription empty, so HasError comes out false and the number
                // becomes the RedactKey.
                resultCode = d.CreateDocument(_redactProviderSettings.VenderJobName, document);
                switch (resultCode)
                {
                    case -1:
                        errorDescription = "general error (unhandled exception)";
                        break;
                    case -2:
                        errorDescription = "Document is checked out for processing";
                        break;
                    case -3:
                        errorDescription = "DocumentProperty Mode is not supplied or not of Index or Redact or IndexRedact";
                        break;
                    case -4:
                        errorDescription = "DocumentProperty DocumentType does not exist: " + request.DocumentCode;
                        break;
                    case -5:
                        errorDescription = "DocumentProperty Instrument Number is not supplied";
                        break;
                }
            }
            catch (Exception ex)
            {
                // After an exception resultCode is still 0, so the response carries RedactKey "0"
                // with HasError true and the exception message.
                errorDescription = ex.Message;
            }

            // An int always formats to a non-empty string, so HasError in practice depends only on
            // whether errorDescription was filled.
            returnCode = resultCode.ToString();
            return new SubmitResponse
            {
                HasError = string.IsNullOrWhiteSpace(returnCode) || !string.IsNullOrWhiteSpace(errorDescription),
                ErrorDescription = errorDescription,
                RedactKey = resultCode.ToString(),
                ExecutionTime = executionTime
            };
        }

        /// <summary>
        /// Non-ASCII characters become '?' before encoding. For example, "abc" gives bytes 0x61
        /// 0x62 0x63, which encode to "YWJj".
        /// </summary>
        private string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes = Encoding.ASCII.GetBytes(toEncode);
            return System.Convert.ToBase64String(toEncodeAsBytes);

        }

        /// <summary>
        /// Same ASCII conversion as EncodeTo64, so characters outside ASCII turn into '?' bytes.
        /// </summary>
        private byte[] ConvertToByteArray(string s)
        {
            return Encoding.ASCII.GetBytes(s);

        }

        /// <summary>
        /// Trims outer whitespace, then requires groups of four Base64 characters with padding only
        /// at the end. "YWJj" and "YWI=" match. "YWJ", an empty string and text with inner spaces
        /// do not.
        /// </summary>
        private bool IsBase64String(string s)
        {
            s = s.Trim();
            return System.Text.RegularExpressions.Regex.IsMatch(s, @"^([A-Za-z0-9+/]{4})*([A-Za-z0-9+/]{4}|[A-Za-z0-9+/]{3}=|[A-Za-z0-9+/]{2}==)$");
        }

        /// <summary>
        /// Two modes, chosen by UseValidation. Validation embeds the raw file bytes without a page
        /// list. Redaction copies the file into a dated folder and sends a reference with one page
        /// entry per TIFF frame. Both modes then set globalId and the six properties.
        /// </summary>
        private DocumentServiceReference.ImportDocument CreateImportDocument_MultiPageEmbedded(SubmitRequest request)
        {
            // Path.Combine returns DocumentPath alone if it is rooted, ignoring DocumentShare.
            string dortedexBuild_docpath = Path.Combine(request.DocumentShare, request.DocumentPath);
            DocumentServiceReference.ImportDocument document = new DocumentServiceReference.ImportDocument();

            if (_redactProviderSettings.UseValidation)
            {
                //Use validator
                document.imageSourceMode = DocumentServiceReference.ImportImageSourceMode.Embedded;
                // The whole file is read into memory. A missing file throws here and propagates
                // out of Submit.
                byte[] document_bytes = System.IO.File.ReadAllBytes(dortedexBuild_docpath);
                document.ImageData = document_bytes;
            }
            else
            {
                //Redact
                string path = request.ImageSubmissionPath;
                // Guarantees a separator so the dated sub-path is appended as folders rather than
                // joined onto the last folder name.
                if (!path.EndsWith("\\"))
                    path += "\\";

                string addtlPath = "";
                // Uses local time. Year, month and day are not zero-padded, so month 3 gives
                // folder "3", not "03".
                DateTime curdate = DateTime.Now;
                addtlPath += curdate.Year.ToString() + "\\";
                addtlPath += curdate.Month.ToString() + "\\";
                addtlPath += curdate.Day.ToString() + "\\";

                FileInfo fii = new FileInfo(dortedexBuild_docpath);
                // The target path depends only on the day and the source file name. A source with
                // the same name submitted on the same day lands on the same target.
                addtlPath += fii.Name;

                FileInfo edmsFile = new FileInfo(path + addtlPath);

                // Directory.CreateDirectory creates every missing level of the Year\Month\Day
                // chain in one call.
                if (!edmsFile.Directory.Exists)
                {
                    Directory.CreateDirectory(edmsFile.DirectoryName);
                }

                //// delete files if they exist before we 
                //// create them.  Just in case we ran this
                //// more than once.
                if (File.Exists(path + addtlPath))
                    File.Delete(path + addtlPath);

                // File.Copy without the overwrite flag throws IOException when the target exists,
                // which is why any existing file is deleted first.
                File.Copy(dortedexBuild_docpath, path + addtlPath);

                // In reference mode the service reads the image from this path instead of
                // receiving bytes.
                document.imageSourceMode = DocumentServiceReference.ImportImageSourceMode.Reference;
                document.imageFileName = path + addtlPath;
                // Every page entry points to the same copied multi-frame file, and the frame index
                // picks the page: three pages give frames 0, 1 and 2. A page count of 0 makes the
                // Pages[0] assignment throw IndexOutOfRangeException.
                int imageCount = Tiff.PageCount(dortedexBuild_docpath);
                document.Pages = new DocumentServiceReference.ImportPage[imageCount];
                document.Pages[0] = new DocumentServiceReference.ImportPage();
                document.Pages[0].imagePath = path + addtlPath;
                document.Pages[0].imageFrameIndex = 0;

                for (int i = 1; i < imageCount; i++)
                {
                    document.Pages[i] = new DocumentServiceReference.ImportPage();
                    document.Pages[i].imagePath = path + addtlPath;
                    document.Pages[i].imageFrameIndex = i;
                }
            }

            // Set in both modes, and repeated as the GlobalID property by DefineProperties.
            document.globalId = request.DocumentID;
            DefineProperties(document, request);
            return document;
        }

        /// <summary>
        /// Always sends the same six properties in this order. CountyID and InstrumentNumber both
        /// carry ClerkFileNumber. Mode is only ever Redact or IndexRedact here. The names match
        /// those the service's error codes -3 to -5 refer to.
        /// </summary>
        private void DefineProperties(DocumentServiceReference.ImportDocument document, SubmitRequest request)
        {
            document.DocumentProperties = new DocumentServiceReference.DocumentProperty[6];
            document.DocumentProperties[0] = new DocumentServiceReference.DocumentProperty();
            document.DocumentProperties[0].Name = "GlobalID";
            document.DocumentProperties[0].Value = request.DocumentID;
            document.DocumentProperties[1] = new DocumentServiceReference.DocumentProperty();
            document.DocumentProperties[1].Name = "CashierDate";
            // No format or culture is passed, so the text follows the default ToString of
            // RecordDate's type.
            document.DocumentProperties[1].Value = request.RecordDate.ToString();
            document.DocumentProperties[2] = new DocumentServiceReference.DocumentProperty();
            document.DocumentProperties[2].Name = "CountyID";
            document.DocumentProperties[2].Value = request.ClerkFileNumber;
            document.DocumentProperties[3] = new DocumentServiceReference.DocumentProperty();
            document.DocumentProperties[3].Name = "Mode";
            if (request.HasBeenIndexed)
                document.DocumentProperties[3].Value = "Redact";
            else
                document.DocumentProperties[3].Value = "IndexRedact";
            document.DocumentProperties[4] = new DocumentServiceReference.DocumentProperty();
            document.DocumentProperties[4].Name = "DocumentType";
            document.DocumentProperties[4].Value = request.DocumentDescription;
            document.DocumentProperties[5] = new DocumentServiceReference.DocumentProperty();
            document.DocumentProperties[5].Name = "InstrumentNumber";
            document.DocumentProperties[5].Value = request.ClerkFileNumber;
        }

        /// <summary>
        /// The file name is the document id plus ".xml". UpdateIndexData and SendIndexTruthData
        /// parse the id back out of it, so id 1234 gives "1234.xml". The indexXml and indexObject
        /// arguments do not affect the result.
        /// </summary>
        public IndexDataRequest GetIndexDataRequest(string redactKey, long documentId, string fileshare, string fileprocess, string indexXml, object indexObject)
        {
            return new IndexDataRequest
            {
                RedactKey = redactKey,
                Filename = documentId.ToString() + ".xml",
                Fileshare = fileshare,
                Fileprocess = fileprocess
            };
        }

        /// <summary>
        /// Decides the next step from which files exist on the share. No Redact file means
        /// UpdateRedactionStatusToInProcess. A Redact file with images means
        /// NeedToSaveRedactedImage. A Redact file without images means ProcessCompleteNoWorkToDo.
        /// NeedToProcessIndex is set independently when an Index file exists.
        /// </summary>
        public StatusResponse GetStatus(StatusRequest request)
        {
            string status = string.Empty;
            string errorInfo = string.Empty;
            string returnResponse = string.Empty;
            Stopwatch sw = new Stopwatch();
            long lngExecTime = 0;
            sw.Start();

            // Plain concatenation, so Fileshare must end with a separator: "X\\" with DocId 42
            // gives "X\\Redact\\42.xml".
            FileInfo fiFile = new FileInfo(request.Fileshare + "Redact\\" + request.DocId + ".xml");
            bool hasRedactions = false;
            bool updateRedactionStatusToInProcess = false;
            bool needToSaveRedactedImage = false;
            bool processCompleteNoWorkToDo = false;
            bool inProcess = false;
            bool needToProcessIndex = false;

            XmlSerializer s = new XmlSerializer(typeof(DortedexProxy.ReviewedDoc));
            DortedexProxy.ReviewedDoc data;
            if (!fiFile.Exists)
            {
                updateRedactionStatusToInProcess = true;
            }
            else
            {
                data = new DortedexProxy.ReviewedDoc();
                using (StreamReader sr = File.OpenText(fiFile.FullName))
                {
                    data = (DortedexProxy.ReviewedDoc)s.Deserialize(sr);
                }
                // Once the Redact file exists, exactly one of these two flags is true, so
                // HasRedactionWorkToDo is true as well. A missing RedactedImagecollection makes
                // Count() throw ArgumentNullException.
                needToSaveRedactedImage = data.RedactedImagecollection.Count() > 0 ? true : false;
                processCompleteNoWorkToDo = !needToSaveRedactedImage;
            }

            // Checked regardless of the Redact file's state. Both flags can be returned together.
            fiFile = new FileInfo(request.Fileshare + "Index\\" + request.DocId + ".xml");
            if (fiFile.Exists)
                needToProcessIndex = true;

            sw.Stop();
            return new StatusResponse
            {
                DoesHaveRedactions = hasRedactions,
                UpdateRedactionStatusToInProcess = updateRedactionStatusToInProcess,
                NeedToSaveRedactedImage = needToSaveRedactedImage,
                InProcess = inProcess,
                Status = returnResponse,
                ErrorInfo = errorInfo,
                ProcessCompleteNoWorkToDo = processCompleteNoWorkToDo,
                NeedToProcessIndex = needToProcessIndex,
                ExecutionTime = lngExecTime,
                HasRedactionWorkToDo = needToSaveRedactedImage || processCompleteNoWorkToDo
            };
        }

        /// <summary>
        /// Turns one legal group's values into a map from DocumentLegal property name to
        /// upper-cased text, keyed by SubFieldItem codes: 80 Lot, 90 Block, 130 Unit, 30
        /// Subdivision, 210 Section, 220 Township, 230 Range, 300 Comment, 20 ParcelId. Codes 10,
        /// 15 and any others are dropped. Two values with the same code in one group make
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, string> GetIndexValueDictFromInstanceFields(Document doc, IEnumerable<DortedexIndexProxy.DocumentValuesValue> instanceFields)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            if (instanceFields != null && instanceFields.Count() > 0)
            {
                var properties = doc.DocumentType.DocumentTypeFields.Where(x => x.LegalGroup != null && x.LegalGroup > 0).Select(x => x.FieldName.Replace("DocumentLegal.", "")).ToList();
                var hasProperties = (properties != null && properties.Count() > 0);

                foreach (var dvv in instanceFields)
                {
                    string text = dvv.Text.ToUpper();
                    string fi = dvv.SubFieldItem.ToString();
                    string di = fi;
                    // Exact string match, so a padded code such as " 80" falls to default and is
                    // dropped.
                    switch (di)
                    {
                        case "80":
                            dict.Add("Lot", text);
                            break;
                        case "90":
                            dict.Add("Block", text);
                            break;
                        case "10":
                            break;
                        case "130":
                            dict.Add("Unit", text);
                            break;
                        case "15":
                            break;
                        case "30":
                            dict.Add("Subdivision", text);
                            break;
                        case "210":
                            dict.Add("Section", text);
                            break;
                        case "220":
                            dict.Add("Township", text);
                            break;
                        case "230":
                            dict.Add("Range", text);
                            break;
                        case "300":
                            dict.Add("Comment", text);
                            break;
                        case "20":
                            dict.Add("ParcelId", text);
                            break;
                        default:
                            break;
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Merges the provider's index file into the stored document in a fixed order: notes,
        /// TextField36, legal groups, case numbers, names, references, then a final pass over every
        /// value by enum code. That final pass runs last, so Notes, ParcelIds and return-address
        /// fields it assigns replace earlier values. The Document is returned for the caller to
        /// save.
        /// </summary>
        public IndexDataResponse UpdateIndexData(IndexDataRequest request)
        {
            IndexDataResponse response = new IndexDataResponse();
            XmlSerializer s = new XmlSerializer(typeof(DortedexIndexProxy.Document));
            // Any extension on Filename is replaced, so "1234" and "1234.txt" both read
            // Index\1234.xml. A missing file throws FileNotFoundException from File.OpenText.
            string filename = request.Fileshare + "Index\\" + System.IO.Path.GetFileNameWithoutExtension(request.Filename) + ".xml";

            DortedexIndexProxy.Document indexData = new DortedexIndexProxy.Document();
            using (StreamReader sr = File.OpenText(filename))
            {
                indexData = (DortedexIndexProxy.Document)s.Deserialize(sr);
            }

            int temp = 0;
            // A non-numeric file name leaves temp at 0, and document id 0 is looked up.
            Int32.TryParse(System.IO.Path.GetFileNameWithoutExtension(request.Filename), out temp);
            var doc = DocRepository.GetDocumentForAutoIndexingUpdate(temp);

            //Notes
            var commentData = indexData.Values.Where(nf => string.Compare(nf.FieldItem.Trim(), "72000") == 0);
            // Only the first value with FieldItem 72000 becomes Notes. A null FieldItem on any
            // value makes Trim throw while filtering.
            if (commentData != null && commentData.Count() > 0)
            {
                doc.Notes = commentData.FirstOrDefault().Text;
            }

            //DocumentField36
            var dfFields = indexData.Values.Where(kn => string.Compare(kn.FieldItem.Trim(), "90000") == 0);
            // Appends every 90000 value to whatever TextField36 already holds, comma-separated:
            // existing "A" plus values "B" and "C" gives "A,B,C". GetDocumentValueList splits on
            // the same comma.
            foreach (var dvv in dfFields)
            {
                if (string.IsNullOrEmpty(doc.TextField36))
                {
                    doc.TextField36 = dvv.Text;
                }
                else
                {
                    doc.TextField36 += string.Format(",{0}", dvv.Text);
                }
            }

            //Legal
            int legalGroup = 0;
            // Reads 50000 values group by group with Instance "0", "1" and so on, stopping at the
            // first missing number. With instances 0, 1 and 3, group 3 is never read. FieldItem is
            // compared untrimmed here, unlike the notes filter.
            bool breakValve = false;
            while (!breakValve)
            {
                var data = indexData.Values.Where(pf => string.Compare(pf.FieldItem, "50000") == 0 && string.Compare(pf.Instance, legalGroup.ToString()) == 0);
                if (data != null && data.Count() > 0)
                {
                    // Field names of the document type that have a positive LegalGroup, with the
                    // "DocumentLegal." prefix removed: "DocumentLegal.Lot" becomes "Lot". Replace
                    // and Contains are case-sensitive.
                    var properties = doc.DocumentType.DocumentTypeFields.Where(x => x.LegalGroup != null && x.LegalGroup > 0).Select(x => x.FieldName.Replace("DocumentLegal.", "")).ToList();
                    var hasProperties = (properties != null && properties.Count() > 0);

                    Dictionary<string, string> dict = GetIndexValueDictFromInstanceFields(doc, data);
                    DocumentLegal legal = null;
                    DocumentLegal optionalMask = null;
                    // Keys the document type lists fill a legal row marked SUBID "1". All other
                    // keys fill a second optionalMask row without SUBID. Each group therefore adds
                    // up to two DocumentLegal rows.
                    if (dict != null && dict.Count > 0)
                    {
                        Type type = typeof(DocumentLegal);
                        // FastMember sets properties by name at run time, so every dictionary key
                        // must name a writable DocumentLegal member.
                        TypeAccessor accessor = TypeAccessor.Create(type);

                        foreach (KeyValuePair<string, string> kvp in dict)
                        {
                            if (properties.Contains(kvp.Key))
                            {
                                if (legal == null)
                                {
                                    legal = new DocumentLegal();
                                    legal.DocumentId = doc.Id;
                                    legal.DocLegal = "";
                                    legal.SUBID = "1";
                                }
                                accessor[legal, kvp.Key] = dict[kvp.Key];
                            }
                            else
                            {
                                if (optionalMask == null)
                                {
                                    optionalMask = new DocumentLegal();
                                    optionalMask.DocumentId = doc.Id;
                                    optionalMask.DocLegal = "";
                                }
                                accessor[optionalMask, kvp.Key] = dict[kvp.Key];
                            }
                        }

                        if (legal != null)
                            doc.DocumentLegals.Add(legal);
                        if (optionalMask != null)
                            doc.DocumentLegals.Add(optionalMask);
                    }

                    legalGroup++;
                }
                else
                {
                    breakValve = true;
                }
            }

            // Each 59000 value becomes its own DocumentLegal row with an upper-cased CaseNumber.
            // It is not merged into the legal-group rows built above.
            var caseNumbers = indexData.Values.Where(pf => string.Compare(pf.FieldItem, "59000") == 0);
            if (caseNumbers != null && caseNumbers.Count() > 0)
            {
                // Case-insensitive match on the full field name, prefix included. When present,
                // every case-number row is marked free-form.
                bool hasCaseNumberOptionalMask = doc.DocumentType.DocumentTypeFields.Any(x => String.Equals(x.FieldName, "documentlegal.casenumberoptionalmask", StringComparison.CurrentCultureIgnoreCase));
                foreach (var dvv in caseNumbers)
                {
                    DocumentLegal legal = new DocumentLegal();
                    legal.DocumentId = doc.Id;
                    legal.CaseNumber = dvv.Text.ToUpper();
                    legal.DocLegal = "";
                    if (hasCaseNumberOptionalMask)
                        legal.CaseNumberMaskFreeForm = true;
                    doc.DocumentLegals.Add(legal);
                }
            }

            //Names
            UpdateIndexDataDocumentNames(doc, indexData);

            //DocumentReferences
            var book = indexData.Values.Where(df => df.FieldItem.ToString() == "" && string.Compare(df.SubFieldItem.Trim(), "0") == 0);
            // A value with an empty FieldItem and SubFieldItem "0" marks the start of one
            // reference instance. The other empty-FieldItem values with the same Instance fill it:
            // 10 book, 20 page, 40 CFN. This matches the four-value layout GetDocumentValueList
            // writes.
            foreach (var dvv in book)
            {
                DocumentReference docRef = null;
                IndexDocLinkField idlf = new IndexDocLinkField();
                IndexDocLinkField idrf = new IndexDocLinkField();
                docRef = new DocumentReference();
                // This filter matches on Instance and an empty FieldItem. Convert.ToInt32 throws
                // FormatException for a non-numeric SubFieldItem on any matching value, and a null
                // SubFieldItem counts as 0.
                var r = indexData.Values.Where(drf => drf.FieldItem.ToString() == "" && drf.Instance.ToString() == dvv.Instance.ToString() && Convert.ToInt32(drf.SubFieldItem) > 0);

                //processing indices
                foreach (var dvvVal in r)
                {
                    string sfi = dvvVal.SubFieldItem.ToString();
                    string n = sfi;
                    switch (n)
                    {
                        case "10":
                            docRef.BookKeyPunch = dvvVal.Text.ToUpper();
                            break;
                        case "20":
                            docRef.PageKeyPunch = dvvVal.Text.ToUpper();
                            break;
                        case "40":
                            docRef.CFNKeyPunch = dvvVal.Text.ToUpper();
                            break;
                        default:
                            break;
                    }
                }

                // Added even when no sub-values matched, in which case all three key-punch fields
                // stay null.
                doc.DocumentReferences.Add(docRef);
            }

            // FieldItem is parsed to a long. Empty or non-numeric text gives 0 before the cast to
            // DortedexIndex.
            foreach (var dvv in indexData.Values)
            {
                long lngFieldItem = 0;
                long lngSubFieldItem = 0;
                long.TryParse(dvv.FieldItem, out lngFieldItem);

                switch ((DortedexIndex)lngFieldItem)
                {
                    case DortedexIndex.LegalComments:
                        break;
                    case DortedexIndex.ParcelId:
                        doc.ParcelIds = dvv.Text;
                        break;
                    case DortedexIndex.CRBookPage:
                        break;
                    case DortedexIndex.CRInstrument:
                        break;
                    case DortedexIndex.Comment:
                        doc.Notes = dvv.Text;
                        break;
                    case DortedexIndex.ReturnAddress:
                        // The field code plus the parsed sub-field code selects the address part.
                        // A sub-field item that fails to parse adds 0, lands on ReturnAddress
                        // itself and is ignored.
                        long.TryParse(dvv.SubFieldItem, out lngSubFieldItem);
                        switch ((DortedexIndex)(lngFieldItem + lngSubFieldItem))
                        {
                            case DortedexIndex.ReturnAddress:
                                break;
                            case DortedexIndex.ReturnAddress1:
                                doc.ReturnAddress1 = dvv.Text;
                                break;
                            case DortedexIndex.ReturnAddress2:
                                doc.ReturnAddress2 = dvv.Text;
                                break;
                            case DortedexIndex.ReturnAddress3:
                                break;
                            case DortedexIndex.ReturnCity:
                                doc.ReturnCity = dvv.Text;
                                break;
                            case DortedexIndex.ReturnState:
                                doc.ReturnState = dvv.Text;
                                break;
                            case DortedexIndex.ReturnZip:
                                doc.ReturnZip = dvv.Text;
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }

            response.Doc = doc;
            return response;
        }

        /// <summary>
        /// Keeps name values with field/sub-field pairs 40000/70, 30000/70, 41000/0 and 31000/0.
        /// ProcessDocumentNames maps 40000 and 41000 to name type 0 and the other two to type 1.
        /// </summary>
        private void UpdateIndexDataDocumentNames(Document doc, DortedexIndexProxy.Document dortedexIndexDoc)
        {
            var dortedexNames = dortedexIndexDoc.Values.Where(x =>
                (string.Equals(x.FieldItem.NullSafeTrim(), "40000") && string.Equals(x.SubFieldItem.NullSafeTrim(), "70"))
                || (string.Equals(x.FieldItem.NullSafeTrim(), "30000") && string.Equals(x.SubFieldItem.NullSafeTrim(), "70"))
                || (string.Equals(x.FieldItem.NullSafeTrim(), "41000") && string.Equals(x.SubFieldItem.NullSafeTrim(), "0"))
                || (string.Equals(x.FieldItem.NullSafeTrim(), "31000") && string.Equals(x.SubFieldItem.NullSafeTrim(), "0")) 
                );

            ProcessDocumentNames(doc, dortedexNames);
        }

        /// <summary>
        /// Adds each name not already on the document. Matching is on name type plus FullName,
        /// case-insensitive in the current culture, so a repeat within the same input is also
        /// skipped. A new name gets the next sequence for its type: two existing type-0 names make
        /// the new one 3. Names are stored upper-cased with empty first, middle and last parts in
        /// group 1.
        /// </summary>
        private void ProcessDocumentNames(Document doc, IEnumerable<DortedexIndexProxy.DocumentValuesValue> dortedexNames)
        {
            if (doc != null && dortedexNames != null && dortedexNames.Count() > 0)
            {
                foreach (var mn in dortedexNames)
                {
                    int nameType = (string.Equals(mn.FieldItem.NullSafeTrim(), "40000") || string.Equals(mn.FieldItem.NullSafeTrim(), "41000")) ? 0 : 1;
                    var existing = doc.DocumentNames.Where(x => x.NameType.HasValue && x.NameType.Value == nameType 
                                                           && string.Equals(x.FullName.NullSafeTrim(), mn.Text.NullSafeTrim(), StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                    if (existing == null)
                    {
                        int nameSequenceToUse = doc.DocumentNames.Where(x => x.NameType.HasValue && x.NameType.Value == nameType).Count() + 1;
                        DocumentName dn = new DocumentName
                        {
                            FullName = mn.Text.ToUpper(),
                            LastName = "",
                            FirstName = "",
                            MiddleName = "",
                            NameSequence = nameSequenceToUse,
                            AddedAfterVerify = false,
                            DeletedAfterVerify = false,
                            NameType = nameType,
                            GroupNumber = 1
                        };
                        doc.DocumentNames.Add(dn);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the same Redact\{id}.xml file as GetStatus and throws FileNotFoundException when
        /// it is missing. Only the first redacted image's Path is returned, prefixed with the
        /// share's Redact folder.
        /// </summary>
        public RedactedImageResponse GetRedactedImage(RedactedImageRequest request)
        {
            string status = string.Empty;
            string errorInfo = null;
            bool hasRedactions = false;
            string returnResponse = string.Empty;
            Stopwatch sw = new Stopwatch();
            XmlSerializer s = new XmlSerializer(typeof(DortedexProxy.ReviewedDoc));

            string filename = request.Fileshare + "Redact\\" + request.DocID.ToString() + ".xml";
            DortedexProxy.ReviewedDoc data = new DortedexProxy.ReviewedDoc();
            using (StreamReader sr = File.OpenText(filename))
            {
                data = (DortedexProxy.ReviewedDoc)s.Deserialize(sr);
            }

            hasRedactions = data.RedactedImagecollection.Count() > 0 ? true : false;
            return new RedactedImageResponse
            {
                Filename = hasRedactions ? request.Fileshare + "Redact\\" + data.RedactedImagecollection[0].Path : null,
                Result = !string.IsNullOrWhiteSpace(returnResponse),
                HasRedactions = hasRedactions,
                ProcessCompleteNoWorkToDo = !hasRedactions,
                ErrorInfo = errorInfo,
                ExecutionTime = 0
            };
        }

        public long FinaleImage(FinaleImageRequest request)
        {
            return 1;
        }

        /// <summary>
        /// Serializes the document's id and its value list into the same index XML schema that
        /// UpdateIndexData reads.
        /// </summary>
        private string CreateIndexTruthDataXML(Document document)
        {
            string xml = null;
            DortedexIndexProxy.Document dortedex = new DortedexIndexProxy.Document();
            dortedex.DocumentIdentifier = document.Id.ToString();
            dortedex.Values = GetDocumentValueList(document).ToArray();

            XmlSerializer s = new XmlSerializer(typeof(DortedexIndexProxy.Document));
            using (var sww = new StringWriter())
            {
                s.Serialize(sww, dortedex);
                xml = sww.ToString();
            }

            return xml;
        }

        /// <summary>
        /// Builds index values from a stored Document with the same codes UpdateIndexData parses:
        /// 72000 notes, 90000 TextField36 parts, 50000 legal parts, 59000 case number, 40000/30000
        /// names and empty-FieldItem references.
        /// </summary>
        private List<DortedexIndexProxy.DocumentValuesValue> GetDocumentValueList(Landmark.Domain.MainModule.Entities.Document d)
        {
            List<DortedexIndexProxy.DocumentValuesValue> listVal = new List<DortedexIndexProxy.DocumentValuesValue>();

            if (!string.IsNullOrEmpty(d.Notes))
            {
                listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "72000", Text = d.Notes });
            }

            string[] legalText = null;
            if (!string.IsNullOrEmpty(d.TextField36))
            {
                // Split keeps empty parts: "A,,B" produces three 90000 values, the middle one
                // empty.
                legalText = d.TextField36.Split(',');
            }

            if (legalText != null && legalText.Count() > 0)
            {
                foreach (string txt in legalText)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "90000", Text = txt });
                }
            }

            if (d.DocumentLegals != null && d.DocumentLegals.Count() > 0)
            {
                // Each legal part takes the first DocumentLegal row where it is non-empty. Parts
                // from several rows therefore merge into one set of 50000 values, none of which
                // carries an Instance.
                var lot = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.Lot)).FirstOrDefault();
                if (lot != null)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "50000", SubFieldItem = "80", Text = lot.Lot });
                }
                
                var block = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.Block)).FirstOrDefault();
                if (block != null)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "50000", SubFieldItem = "90", Text = block.Block });
                }
                
                var unit = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.Unit)).FirstOrDefault();
                if (unit != null)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "50000", SubFieldItem = "130", Text = unit.Unit });
                }
                
                var subdivision = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.Subdivision)).FirstOrDefault();
                if (subdivision != null)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "50000", SubFieldItem = "30", Text = subdivision.Subdivision });
                }
                
                var section = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.Section)).FirstOrDefault();
                if (section != null)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "50000", SubFieldItem = "210", Text = section.Section });
                }
                
                var township = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.Township)).FirstOrDefault();
                if (township != null)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "50000", SubFieldItem = "220", Text = township.Township });
                }
                
                var range = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.Range)).FirstOrDefault();
                if (range != null)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "50000", SubFieldItem = "230", Text = range.Range });
                }
                
                var comment = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.Comment)).FirstOrDefault();
                if (comment != null)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "50000", SubFieldItem = "300", Text = comment.Comment });
                }
                
                var pid = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.ParcelId)).FirstOrDefault();
                if (pid != null)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "50000", SubFieldItem = "20", Text = pid.ParcelId });
                }

                var caseNumber = d.DocumentLegals.Where(x => !string.IsNullOrEmpty(x.CaseNumber)).FirstOrDefault();
                if (caseNumber != null)
                {
                    // Only the first row with a case number is written, even when several rows
                    // hold one.
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "59000", SubFieldItem = "", Text = caseNumber.CaseNumber });
                }
            }

            if (d.DocumentNames != null && d.DocumentNames.Count() > 0)
            {
                //select type and sequence
                //40000 && 70 && instance - 1          40000 type 0, 30000 type 1
                List<DocumentName> primaryList = d.DocumentNames.Where(x => x.NameType.HasValue && x.NameType.Value == 0).OrderBy(x => x.NameSequence).ToList();
                List<DocumentName> crossList = d.DocumentNames.Where(x => x.NameType.HasValue && x.NameType.Value == 1).OrderBy(x => x.NameSequence).ToList();

                foreach (var name in primaryList)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue
                    {
                        FieldItem = "40000",
                        SubFieldItem = "70",
                        Text = name.FullName,
                        Instance = (name.NameSequence.GetValueOrDefault() - 1).ToString()
                    });
                }

                foreach (var name in crossList)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue
                    {
                        FieldItem = "30000",
                        SubFieldItem = "70",
                        Text = name.FullName,
                        Instance = (name.NameSequence.GetValueOrDefault() - 1).ToString()
                    });
                }
            }

            // Each reference emits four values sharing one Instance, starting with the
            // SubFieldItem "0" marker that UpdateIndexData uses to find instances. The second
            // reference gets Instance "1".
            if (d.DocumentReferences != null && d.DocumentReferences.Count() > 0)
            {
                int instance2 = 0;
                foreach (DocumentReference dr in d.DocumentReferences)
                {
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "", SubFieldItem = "0", Instance = instance2.ToString() });
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "", SubFieldItem = "10", Text = dr.BookKeyPunch, Instance = instance2.ToString() });
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "", SubFieldItem = "20", Text = dr.PageKeyPunch, Instance = instance2.ToString() });
                    listVal.Add(new DortedexIndexProxy.DocumentValuesValue { FieldItem = "", SubFieldItem = "40", Text = dr.CFNKeyPunch, Instance = instance2.ToString() });
                    instance2++;
                }
            }
            
            return listVal;
        }
        #endregion IRedactionRepository methods

        /// <summary>
        /// Writes a document's index XML to Fileshare combined with Filename, creating the folder
        /// first. The document id comes from the file name, and a non-numeric name means id 0. Any
        /// failure, including a null document, is reported only through ErrorInfo, and Doc is left
        /// unset.
        /// </summary>
        public IndexDataResponse SendIndexTruthData(IndexDataRequest request)
        {
            string xml = string.Empty;
            string errorInfo = string.Empty;

            int temp = 0;
            Int32.TryParse(System.IO.Path.GetFileNameWithoutExtension(request.Filename), out temp);
            string filename = Path.Combine(request.Fileshare, request.Filename);

            try
            {
                Directory.CreateDirectory(request.Fileshare);
                var doc = DocRepository.ById(temp);

                if (doc != null)
                {
                    xml = CreateIndexTruthDataXML(doc);
                    File.WriteAllText(filename, xml);
                }
                else
                {
                    errorInfo = "Unable to locate Document by Id: " + temp.ToString();
                }

            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace, not just the message
                // as Submit reports.
                errorInfo = ex.ToString();
            }

            return new IndexDataResponse
            {
                ErrorInfo = errorInfo
            }; ;
        }

        public void IndexingTest()
        {
        }

        /// <summary>
        /// XmlSerializer maps each public property to a child element of the same name.
        /// UseValidation must be an xs:boolean value such as "true" or "1", or Deserialize throws.
        /// </summary>
        public class root
        {
            public string UserID { get; set; }
            public string Password { get; set; }
            public string Location { get; set; }
            public string VenderJobName { get; set; }
            public string MetaDataUserId { get; set; }
            public bool UseValidation { get; set; }
            public string DocumentTypeID { get; set; }
            public string DocumentType { get; set; }
            public string CashierDate { get; set; }
            public string GlobalID { get; set; }
            public string CountyID { get; set; }
            public string Mode { get; set; }
        }
    }
}
