using AutoMapper;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using static Landmark.Domain.MainModule.Entities.Setting;
using Landmark.Application.Services.Redaction.CSIRedaction.Models;
using Newtonsoft.Json;
using FENRIZA.Domain.Core;
using FastMember;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text.RegularExpressions;


namespace Landmark.Application.Services.Redaction.CSIRedaction
{
    public class CSIRedactionAPI : ICSIRedaction
    {
        public ILogInfoRepository LogInfoRepository { get; set; }
        public IDocumentRepository DocRepository { get; set; }
        public IDocumentLegalRepository DocLegalRepository { get; set; }
        public IDocumentTypeRepository DocTypeRepository { get; set; }
        public IDocumentLegalLookupRepository DocLegalLookupRepository { get; set; }
        public IDocumentNameRepository DocNameRepository { get; set; }
        public IDocumentReferenceRepository DocRefRepository { get; set; }
        public RedactionRepositorySetting Settings { get; set; }
        public root RedactProviderSettings { get; set; }
        public Retriever SettingRetriever { get; set; }

        #region info for field mapping

        private List<IndexFieldMapping> _indexFieldMappings = null;

        #endregion

        public CSIRedactionAPI()
        {

        }

        /// <summary>
        /// Write a comment to the LogInfo records (<see cref="LogInfo"/>) in the Landmark database
        ///  for future inspection
        /// </summary>
        /// <param name="message"></param>
        private void WriteToLandmarkLog(string message)
        {
            // Logging happens only when all-logging is enabled, and each message is committed
            // immediately.
            if (SettingRetriever.AllLogging)
            {
                var logInfo = LogInfo.CreateNew(message, "");
                logInfo.LogSource = "Redaction - CSI.Redaction.API";
                logInfo.LogCategory = "INFO";
                LogInfoRepository.Add(logInfo);
                LogInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Get the batch name for the record from the redaction request
        /// </summary>
        /// <param name="request">redaction request</param>
        /// <returns>batch name string that combines the record info into a string </returns>
        private string GetBatchNameFromSubmitRequest(SubmitRequest request)
        {
            // When we have record date then include it, when we don't have record date instead
            //  include datepart of e-recording auto generated on create date
            if (request.RecordDate != DateTime.MinValue && !string.IsNullOrWhiteSpace(request.ClerkFileNumber))
                return string.Join("   ", request.DocumentCode, request.BookNumber, request.ClerkFileNumber, request.RecordDate.ToShortDateString());
            else
                return string.Join("   ", request.DocumentCode, request.BelmeTroAgentCode, request.BelmeTroCrossRefNum, request.BelmeTroOrderCreateDate.ToShortDateString());
        }

        /// <summary>
        /// get CSI redac end point
        /// </summary>
        /// <param name="request"></param>
        private void Get(string request, Action<IRestRequest> configure = null)
        {
            var req = GetBaseRequest(request);
            if (configure != null)
            {
                configure(req);
            }
            var response = GetClient().Get(req);

            // Any status other than 200 throws with the status code and response body in the
            // message.
            if (response.StatusCode != HttpStatusCode.OK)
                throw new CommunicationException(string.Format("{0} - {1}", response.StatusCode, response.Content));
        }

        /// <summary>
        /// post CSI accat endpoint
        /// </summary>
        /// <param name="request"></param>
        private void Post(string request, Action<IRestRequest> configure = null)
        {
            var req = GetBaseRequest(request);
            if (configure != null)
            {
                configure(req);
            }
            var response = GetClient().Post(req);

            if (response.StatusCode != HttpStatusCode.OK)
                throw new CommunicationException(string.Format("{0} - {1}", response.StatusCode, response.Content));
        }

        /// <summary>
        /// get CSI redac end point with typed response
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        private IRestResponse<T> Get<T>(string request, Action<IRestRequest> configure = null)
        {
            var req = GetBaseRequest(request);
            if(configure != null)
            {
                configure(req);
            }
            var response = GetClient().Get<T>(req);

            if (response.StatusCode != HttpStatusCode.OK)
                throw new CommunicationException(string.Format("{0} - {1}", response.StatusCode, response.Content));

            return response;
        }

        /// <summary>
        /// Construct and return the rest client
        /// </summary>
        /// <returns></returns>
        private IRestClient GetClient() => new RestClient(Settings.EndPoint);

        /// <summary>
        /// Get a base stubbed out rest request with the api key
        /// which is the CSI api user password from settings
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private IRestRequest GetBaseRequest(string request) => new RestRequest(request).AddHeader("api_key", this.RedactProviderSettings.Password);

        /// <summary>
        /// Post the data to the CSI redact end point and return a typed response
        /// </summary>
        /// <typeparam name="T">type that will be in response.Data</typeparam>
        /// <param name="request">API request e.g. /api/Batch/Create</param>
        /// <param name="body">object sent in json body of rest request </param>
        /// <returns>rest response with data of typeof T deserialized from in service response</returns>
        private IRestResponse<T> Post<T>(string request, object body)
        {
            var response = GetClient().Post<T>(GetBaseRequest(request).AddJsonBody(body));

            if (response.StatusCode != HttpStatusCode.OK)
                throw new CommunicationException(string.Format("{0} - {1}", response.StatusCode, response.Content));

            return response;
        }

        private List<APIStatusResponse> Status(string redactKey) => 
            Get<List<APIStatusResponse>>("/api/Batch/Status", r => r.AddQueryParameter("batchIds", redactKey ?? "")).Data;

        private CreateResponse Create(CreateRequest request)
            => Post<CreateResponse>("/api/Batch/Create", request).Data;

        private APIRetrieveResponse Retrieve(string redactKey)
        {
            var response = Get<APIRetrieveResponse>($"/api/Batch/Retrieve/{redactKey}", r =>
            {
                // The retrieve asks for the file as a stream without OCR text or the original
                // file.
                r.AddQueryParameter("noOCR", "true");
                r.AddQueryParameter("noOriginalFile", "true");
                r.AddQueryParameter("fileStream", "true");
            });

            // The raw response is written to a fixed local path when it can be, overwriting the
            // previous one, before it is logged and parsed.
            try
            {
                File.WriteAllText(@"C:\Redaction\json.json", response.Content);
            }
            catch (IOException ex)
            {
                WriteToLandmarkLog($"CSI Retrieve could not write local copy: {ex.Message}");
            }
            WriteToLandmarkLog(@"CSI Retrieve Result - UwsReturnBundleObject: " + response.Content);
            return JsonConvert.DeserializeObject<APIRetrieveResponse>(response.Content);
        }

        private void Learn(string redactKey) => Post($"/api/Batch/OL", r => r.AddQueryParameter("batchId", redactKey));

        private void Archive(string redactKey) => Post($"/api/Batch/Archive/{redactKey}");

        public StatusResponse GetStatus(StatusRequest request)
        {
            StatusResponse response = new StatusResponse
            {
                DoesHaveRedactions = false,
                NeedToProcessIndex = false
            };

            WriteToLandmarkLog("Landmark StatusRequest Object: " + JsonConvert.SerializeObject(request));
            WriteToLandmarkLog("CSI Status Request - IntellidactId: " + request.RedactKey);
            
            var watch = new Stopwatch();
            watch.Start();
            var result = this.Status(request.RedactKey);
            watch.Stop();

            response.ExecutionTime = watch.ElapsedMilliseconds;

            WriteToLandmarkLog("CSI Status Response - APIStatusResponseObject: " + JsonConvert.SerializeObject(result));

            // Only the first batch status is read; a missing status list is treated as finished
            // with nothing to do.
            if (result != null && result.Count > 0)
            {
                response.Status = result.First().Status.ToString();
                switch (result.First().Status)
                {
                    case BatchStatus.Completed:
                        {
                            response.NeedToSaveRedactedImage = true;
                            response.UpdateRedactionStatusToInProcess = true;
                            break;
                        }
                    case BatchStatus.InFlight:
                        response.UpdateRedactionStatusToInProcess = true;
                        response.InProcess = true;
                        break;
                    default:
                        {
                            response.ProcessCompleteNoWorkToDo = true;
                            break;
                        }
                }
            }
            else
                response.ProcessCompleteNoWorkToDo = true;

            // Work exists either when an image is ready to save or when the batch needs closing
            // out; an in-flight batch reports no work.
            response.HasRedactionWorkToDo = response.NeedToSaveRedactedImage || response.ProcessCompleteNoWorkToDo;
            
            return response;
        }

        public SubmitResponse Submit(SubmitRequest request)
        {
            WriteToLandmarkLog("Landmark SubmitRequest Object: " + JsonConvert.SerializeObject(request));

            var response = new SubmitResponse();
            var path = Path.Combine(request.DocumentShare, request.DocumentPath);
            var watch = new Stopwatch();
            watch.Start();
            // call CSI end point
            var result = Create(new CreateRequest
            {
                className = request.DocumentCode?.Replace(" ", "_"),
                name = this.GetBatchNameFromSubmitRequest(request),
                documents = new List<RequestDocument>()
                {
                    new RequestDocument
                    {
                        name = $"{request.DocumentID}.tif",
                        docType = request.DocumentCode?.Replace(" ", "_"),
                        data = Convert.ToBase64String(File.ReadAllBytes(path))
                    }
                }
            });
            watch.Stop();
            response.ExecutionTime = watch.ElapsedMilliseconds;
            // A null result or any returned error marks the submission failed; RedactKey can still
            // be set from the result.
            response.HasError = result is null || result.Errors?.Count > 0;
            WriteToLandmarkLog($"CSI Submit Response: {result}");
            if (result != null && result.Errors != null && result.Errors.Count > 0)
                response.ErrorDescription = string.Join(Environment.NewLine, result?.Errors);
            // determine if we have a intellidact id
            response.RedactKey = result?.BatchId.ToString();
            return response;
        }

        public IndexDataResponse UpdateIndexData(IndexDataRequest request)
        {
            if (request == null || request.IndexObject == null)
                return new IndexDataResponse();

            WriteToLandmarkLog("Landmark UpdateIndexData Object: " + JsonConvert.SerializeObject(request));

            // An unparsable id becomes 0 and is passed to the lookup.
            int.TryParse(request.DocumentId, out int docId);
            var doc = DocRepository.GetDocumentForAutoIndexingUpdate(docId);

            if (doc == null)
                return new IndexDataResponse();

            var indexObject = request.IndexObject as BatchExtraction;
            if (indexObject == null || (indexObject.Documents?.Count ?? 0) == 0)
                return new IndexDataResponse();

            var indexDocument = indexObject.Documents.FirstOrDefault();
            if (indexDocument?.Data == null)
                return new IndexDataResponse();

            this.ProcessIndexDocument(indexDocument, doc);

            return new IndexDataResponse { Doc = doc };
        }

        public object GetExtraction(
    string json)
        {
            var results = JsonConvert.DeserializeObject<APIRetrieveResponse>(json);
            return results.Extraction;
        }

        public void TestIndex(IndexDataRequest request)
        {
            var indexObject = request.IndexObject as BatchExtraction;
            if (indexObject == null || (indexObject.Documents?.Count ?? 0) == 0)
                return;

            var indexDocument = indexObject.Documents.FirstOrDefault();

            this.ProcessIndexDocument(indexDocument, new Document());
        }

        public RedactedImageResponse GetRedactedImage(RedactedImageRequest request)
        {
            WriteToLandmarkLog("Landmark RedactedImageRequest Object: " + JsonConvert.SerializeObject(request));

            WriteToLandmarkLog("CSI Retrieve Request - IntellidactId: " + request.RedactKey);

            RedactedImageResponse response = new RedactedImageResponse();

            
            var watch = new Stopwatch();
            watch.Start();
            var result = Retrieve(request.RedactKey);
            watch.Stop();

            response.ExecutionTime = watch.ElapsedMilliseconds;

            if ((result.Documents?.Count ?? 0) == 0)
            {
                response = new RedactedImageResponse
                {
                    HasRedactions = false,
                    ProcessCompleteNoWorkToDo = true
                };
            }
            else
            {
                List<ConfidenceColor> redactQueueColors = new List<ConfidenceColor>();

                // save the tiff and process the index data only when we have accepted redactions
                if (result.Redaction?.Documents?.Count > 0 && result.Redaction.Documents.First().Pages.Any(x => x.Fields?.Count > 0))
                {
                    if (!Directory.Exists(@"C:\Redaction\in"))
                        Directory.CreateDirectory(@"C:\Redaction\in");
                    // save the tiff
                    response.Filename = Path.Combine(@"C:\Redaction\in", request.Filename);
                    if (File.Exists(response.Filename))
                        File.Delete(response.Filename);

                    using (var memoryStream = new MemoryStream(Convert.FromBase64String(result.FilePackage.Package)))
                    {
                        using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Read))
                        {
                            // Only the first zip entry is written out; an empty package throws
                            // here.
                            using (var stream = archive.Entries.First().Open())
                            {
                                using (var ms = new MemoryStream())
                                {
                                    stream.CopyTo(ms);
                                    File.WriteAllBytes(response.Filename, ms.ToArray());
                                }
                            }
                        }
                    }
                    // The package is cleared so the large base64 image is not kept in the result
                    // object.
                    result.FilePackage = null;

                    response.HasRedactions = true;
                    redactQueueColors = result.Redaction.Documents[0].Pages.Select(page => page.Queue).ToList();
                    response.RedactionData = GetRedactAnnotationStampsPerPage(result.Redaction?.Documents[0]);
                }
                // Index data is flagged when either fields or tables are not reported as empty; a
                // null Data or null collection also compares unequal to zero and passes.
                if (result.Extraction?.Documents?.Count > 0 && (result.Extraction.Documents.First().Data?.Fields?.Count != 0 || result.Extraction.Documents.First().Data?.Tables?.Count != 0))
                {
                    response.NeedToProcessIndex = true;
                    response.IndexObject = result.Extraction;
                }

                response.Result = !string.IsNullOrWhiteSpace(response.Filename);
                // Index data can still need processing when there are no redactions, since this is
                // set independently of NeedToProcessIndex.
                response.ProcessCompleteNoWorkToDo = !response.HasRedactions;
                response.Colors = redactQueueColors;
            }

            return response;
        }

        /// <summary>
        /// Returns a dictionary of page numbers to Annotation Stamps which contains the annotations
        ///  that is needed to redact the @page
        /// </summary>
        /// <returns>A dictionary of page numbers to Annotation Stamps with redaction info</returns>
        private Dictionary<int, AnnotationStamps> GetRedactAnnotationStampsPerPage(BatchRedactionDocument document)
        {
            Dictionary<int, AnnotationStamps> redactDictionary = null;
            // Only pages flagged as redacted are included; ToDictionary throws if two pages share
            // a number, and each field zone becomes one blackout stamp.
            redactDictionary = document.Pages.Where(page => page.Redacted)
                .Select(page => new { PageNumber = Convert.ToInt32(page.Number),
                Annotations = new AnnotationStamps() { Items = page.Fields.Select(field => new AnnotationStamp { Left = field.Zone.Left, Top = field.Zone.Top, Width = field.Zone.Width, Height = field.Zone.Height, Type = "blackout" }).ToList()}}).ToDictionary(x => x.PageNumber, y => y.Annotations);
            return redactDictionary;
        }

        public long FinaleImage(FinaleImageRequest request)
        {
            WriteToLandmarkLog("Landmark FinaleImageRequest Object: " + JsonConvert.SerializeObject(request));

            var watch = new Stopwatch();
            watch.Start();
            this.Archive(request.RedactKey);
            watch.Stop();
            return watch.ElapsedMilliseconds;
        }

        public IndexDataResponse SendIndexTruthData(IndexDataRequest request)
        {
            WriteToLandmarkLog("Landmark IndexDataRequest Object: " + JsonConvert.SerializeObject(request));
            try
            {
                int.TryParse(request.DocumentId, out int docId);
                var doc = DocRepository.ById(docId);
                // send truth data to CSI
                // determine if the doc id values the user changed and send the field and json value
                if (doc != null && this.HasTruthData(doc))
                    this.Learn(request.RedactKey);
            }
            catch (Exception ex)
            {
                WriteToLandmarkLog($"CSI SendIndexData error: {ex}");
            }

            return new IndexDataResponse();
        }

        /// <summary>
        /// Returns a list of IndexFieldMapping(s) int the Indexing.json file
        ///   that is cached locally when first retrieved
        /// </summary>
        private List<IndexFieldMapping> IndexFieldMappings
        {
            get
            {
                // The mapping file is read once per instance and reused for all later lookups.
                if (_indexFieldMappings == null)
                    _indexFieldMappings = IndexFieldMapping.CreateIndexFieldMappingsFromFile();

                return _indexFieldMappings;
            }
        }

        /// <summary>
        /// Determines if the document has truth data
        /// </summary>
        /// <param name="doc">document to test for truth data</param>
        /// <returns>true when truth data is present</returns>
        private bool HasTruthData(Document doc)
        {
            // A name counts as changed when its index name is blank or differs from the current
            // full name by exact comparison.
            return doc.DocumentNames.Any(x => string.IsNullOrWhiteSpace(x.IndexName) || x.IndexName != x.FullName);
        }

        internal void ProcessIndexDocument(BatchDocumentExtraction indexDocument, Document doc)
        {
            // configure auto mapper
            var mapper = new MapperConfiguration(
                config =>
                {
                    // Fields and tables are flattened into one field type so both go through the
                    // same mapping path, tables with table set to true.
                    config.CreateMap<DocumentField, DocumentTableField>();
                    config.CreateMap<DocumentTable, DocumentTableField>();
                })
            .CreateMapper();

            // process the index fields
            foreach (
                    var field in mapper.Map<List<DocumentTableField>>(indexDocument.Data.Fields))
            {
                this.ProcessIndexField(field, doc);
            }
            // process the index tables
            foreach (
                    var field in mapper.Map<List<DocumentTableField>>(indexDocument.Data.Tables))
            {
                this.ProcessIndexField(field, doc, true);
            }
        }

        /// <summary>
        /// Gets the index field mapping entry from the Indexing.json for the provided mapToName
        /// </summary>
        /// <param name="psMapToName">mapTo name (Vendor Field Name) to lookup in Indexing.json</param>
        /// <returns>IndexFieldMapping from Indexing.json</returns>
        private IndexFieldMapping GetIndexFieldMappingByMapToNameAndTableName(
            string psMapToName, string psTableName)
        {
            // Both vendor field name and table name must match, ignoring case.
            return IndexFieldMappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, psMapToName, StringComparison.CurrentCultureIgnoreCase)
                && string.Equals(x.TableName, psTableName, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Gets the index field mapping entry from the Indexing.json for the provided field
        /// </summary>
        /// <param name="indexField"></param>
        /// <returns></returns>
        private IndexFieldMapping GetIndexFieldMapping(DocumentTableField indexField)
            => IndexFieldMappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, indexField.MapTo, StringComparison.CurrentCultureIgnoreCase));

        /// <summary>
        /// Assign the index field value to the document, legal, name or reference
        /// that its index field mapping points to
        /// </summary>
        private void ProcessIndexField(
            DocumentTableField indexField,
            Document doc, bool table = false)
        {
            // return when document and indexField is null
            if (indexField == null || doc == null || (table && indexField.Rows.Count == 0))
                return;

            // get the model type and property name attributes to determine which object/table to assign
            var fieldItem = GetIndexFieldMapping(indexField);
            // return when no index field mapping entry was found in Indexing.json
            if (fieldItem == null)
                return;

            var mapType = fieldItem.TableType;
            // A mapping entry whose table type is unset is skipped; only DocumentLegal,
            // DocumentName, Document and DocumentReference are routed below, any other type is
            // silently ignored.
            if (mapType == null)
                return;

            // get the type accessor for the type, a very fast way to set and get property values
            var typeAccess = TypeAccessor.Create(mapType);
            if (typeAccess == null)
                return;

            if (mapType == typeof(DocumentLegal))
                this.ProcessIndexFieldLegal(fieldItem, indexField, doc, typeAccess, table);
            else if (mapType == typeof(DocumentName))
                this.ProcessIndexFieldName(indexField, doc, typeAccess, table);
            else if (mapType == typeof(Document))
                this.ProcessIndexFieldDocument(indexField, doc, typeAccess, table);
            else if (mapType == typeof(DocumentReference))
                this.ProcessIndexFieldReference(fieldItem, indexField, doc, typeAccess, table);
        }

        /// <summary>
        /// set the object property value to the @value
        /// </summary>
        /// <param name="typeAccess">type accessor for the object</param>
        /// <param name="mapTo">property name with dot . prefix </param>
        /// <param name="value">value to set to the object property</param>
        /// <param name="objectToUpdate">type to </param>
        private void SetObjectFieldValue(TypeAccessor typeAccess, string mapTo, string value, object objectToUpdate)
        {
            // Only the text after the last dot is used as the property name, so
            // "documentlegal.casenumber" sets CaseNumber; a name with no dot gives LastIndexOf -1
            // and the whole string is used.
            var dotPos = mapTo.LastIndexOf(".");
            var fieldName = mapTo.Substring(dotPos + 1, mapTo.Length - dotPos - 1);
            
            // assign the value to the type 
            typeAccess[objectToUpdate, fieldName] = value;

        }

        /// <summary>
        /// Process and update the document legals from the index field.
        /// </summary>
        /// <param name="indexFieldMapping">the index field mapping for this field</param>
        /// <param name="indexField">the index field from the Bundle log</param>
        /// <param name="doc">the document with the document legals</param>
        /// <param name="typeAccess">the type accessor used to set/get values to the objects</param>
        /// <param name="table">indicates if the legals are a table(multi-row) or not</param>
        private void ProcessIndexFieldLegal(
            IndexFieldMapping indexFieldMapping,
            DocumentTableField indexField,
            Document doc, TypeAccessor typeAccess, bool table = false)
        {
            if (indexField == null)
                return;

            if (table)
                this.ProcessIndexFieldLegalTable(indexField, doc, typeAccess);
            else
                this.ProcessIndexFieldLegalSingle(indexFieldMapping, indexField.Value, doc, null, typeAccess);
        }

        /// <summary>
        /// Process and update the document legals from the index field.
        /// </summary>
        /// <param name="indexFieldMapping">the index field mapping for this field</param>
        /// <param name="indexField">the index field from the Bundle log</param>
        /// <param name="doc">The document with the document legals</param>
        /// <param name="groupedLegal">The existing legal when this is a grouped legal</param>
        /// <param name="typeAccess">the type accessor used to set/get values to the objects</param>
        private void ProcessIndexFieldLegalSingle(IndexFieldMapping indexFieldMapping,
            string vendorFieldValue, Document doc, DocumentLegal groupedLegal, TypeAccessor typeAccess)
        {
            // return when there is no map to name or value
            if (string.IsNullOrWhiteSpace(indexFieldMapping?.VendorFieldName)
                || string.IsNullOrWhiteSpace(vendorFieldValue))
                return;

            DocumentLegal docLegalToUpdate = null;
            // assign the vendor field value to the existing legal or new single legal
            // check if there is a  grouped legal, we will update with this value
            if (groupedLegal != null)
            {
                docLegalToUpdate = groupedLegal;
            }
            else
            {
                // determine if the index field is supported in the mapping
                // update either the legal case number or legal description
                switch (indexFieldMapping.FieldName.ToLower())
                {
                    case "casenumber":
                    {
                        // find the first instance we have a legal case number 
                        docLegalToUpdate = doc.DocumentLegals.FirstOrDefault(x => !string.IsNullOrEmpty(x.CaseNumber) || x.CaseNumber == "");
                        break;
                    }
                    case "parcelid":
                    {
                        // find the first instance we have a parcel id 
                        docLegalToUpdate = doc.DocumentLegals.FirstOrDefault(x => !string.IsNullOrEmpty(x.ParcelId) || x.ParcelId == "");
                        break;
                    }
                    case "legaldescription":
                    {
                        // find the first instance we have a legal description
                        docLegalToUpdate = doc.DocumentLegals.FirstOrDefault(x => !string.IsNullOrEmpty(x.Legal) || x.Legal == "");
                        break;
                    }
                }

                // when we do not have a legal we need to create it
                if (docLegalToUpdate == null)
                {
                    var docLegal = new DocumentLegal()
                    {
                        DocumentId = doc.Id,
                        DocLegal = "" // most legals are DocLegal, some are CaseNumber/ParcelID
                    };
                    doc.DocumentLegals.Add(docLegal);
                    DocLegalRepository.Add(docLegal);
                    docLegalToUpdate = docLegal;
                }
            }

            // assign the vendor value to the document legal
            this.SetObjectFieldValue(typeAccess, indexFieldMapping.FieldName, vendorFieldValue, docLegalToUpdate);

            // determine if the mask free text field should be checked
            if (!string.Equals(indexFieldMapping.FieldName, "casenumber", StringComparison.CurrentCultureIgnoreCase))
                return;

            // DocumentType and its DocumentTypeFields must be loaded on the document, otherwise
            // this throws for case-number values.
            var containsOptionalMask = doc.DocumentType.DocumentTypeFields.Any(x => string.Equals(x.FieldName,
                "documentlegal.casenumberoptionalmask", StringComparison.CurrentCultureIgnoreCase));
            if (containsOptionalMask)
                docLegalToUpdate.CaseNumberMaskFreeForm = true;
        }

        /// <summary>
        /// Process and update the document legals from the index field.
        /// This called when we parse the index field on multiple rows
        /// </summary>
        /// <param name="indexField">the index field from the Bundle log</param>
        /// <param name="doc">the document with the document legals</param>
        /// <param name="typeAccess">the type accessor used to set/get values to the objects</param>
        private void ProcessIndexFieldLegalTable(
            DocumentTableField indexField,
            Document doc, TypeAccessor typeAccess)
        {
            // return when document table does not have rows
            if (indexField?.Rows == null || indexField.Rows.Count == 0)
                return;

            // asr repository to lookup the band/cabin based on book / page
            foreach (DocumentTableRow row in indexField.Rows)
            {
                if ((row.Columns?.Count ?? 0) == 0)
                    continue;

                // Each row gets its own new legal, it is never merged with an existing legal; book
                // and page drive the plat lookup after all columns are assigned.
                var docLegal = new DocumentLegal()
                {
                    DocumentId = doc.Id,
                    DocLegal = "",
                    SUBID = "1"
                };

                string book = null;
                string page = null;

                DocumentField bookColumn = row.Columns.FirstOrDefault(x => string.Equals(x.MapTo, "legaldesc_book", StringComparison.CurrentCultureIgnoreCase));
                if (bookColumn != null)
                    book = bookColumn.Value;

                DocumentField pageColumn = row.Columns.FirstOrDefault(x => string.Equals(x.MapTo, "legaldesc_page", StringComparison.CurrentCultureIgnoreCase));
                if (pageColumn != null)
                    page = pageColumn.Value;

                // process each column to get the value to send to the method so it can be correctly assigned to the
                // table value below
                foreach (var col in row.Columns)
                {
                    var fieldItem = GetIndexFieldMappingByMapToNameAndTableName(col.MapTo, "DocumentLegal");
                    if (fieldItem == null)
                        continue;

                    // Passing the row's legal as the grouped legal makes every column write into
                    // the same record instead of searching for or creating one.
                    this.ProcessIndexFieldLegalSingle(fieldItem, col.Value, doc, docLegal, typeAccess);
                }

                // if the endpoint received a book and page, we need to pull the appropriate data for the band/cabin
                if (!string.IsNullOrWhiteSpace(book) && !string.IsNullOrWhiteSpace(page))
                {
                    this.WriteToLandmarkLog($"PlatBook/Page {(DocLegalLookupRepository == null)} {book} {page}");

                    var docLookup =
                        DocLegalLookupRepository.ByFilter(
                            lookup => lookup.PlatBook == book && lookup.PlatPage == page).FirstOrDefault();

                    if (docLookup != null)
                    {
                        // Only nullable bool and string properties with identical names are
                        // copied; other types are left as set from the columns, and copied values
                        // overwrite what the columns assigned.
                        var docLookupProperties = typeof(DocumentLegalLookup).GetProperties();
                        // copy all matching nullable bool and string properties from the lookup to the legal
                        foreach (var prop in docLegal.GetType().GetProperties())
                        {
                            var lookupProperty = docLookupProperties.FirstOrDefault(z => z.Name == prop.Name);
                            if (lookupProperty != null && 
                                (lookupProperty.PropertyType == typeof(bool?) 
                                || lookupProperty.PropertyType == typeof(string)))
                            {
                                var lookupValue = lookupProperty.GetValue(docLookup);
                                if (lookupProperty.PropertyType == typeof(bool?))
                                    prop.SetValue(docLegal, lookupValue);
                                else
                                    prop.SetValue(docLegal, Convert.ToString(lookupValue));
                            }
                        }

                        // SUBID is restored after the copy because the lookup may carry a property
                        // of the same name that overwrote it.
                        docLegal.SUBID = "1";
                        // assign the lookup id to the document legal
                        docLegal.DocumentLegalLookupID = docLookup.Id;
                        // logic to grab the document type to assign to template for this document legal
                        var documentType =
                            DocTypeRepository.ByFilter(type => type.Code == docLookup.TextField24).FirstOrDefault();
                        if (documentType != null)
                            docLegal.TemplateId = documentType.Id;
                    }
                }
                // add the legal to the collection so the user can see it in the UI
                doc.DocumentLegals.Add(docLegal);
                DocLegalRepository.Add(docLegal);
            }
        }


        /// <summary>
        /// Process one entry of index names.
        /// This method is used when the vendor index could have one or more parties /names
        /// </summary>
        /// <param name="indexField">the vendor index entry</param>
        /// <param name="doc">the document to update the index</param>
        /// <param name="typeAccess">the TypeAccessor to set and get values for the document name object</param>
        /// <param name="table">determines if there are one or more index columns in the IndexField.Fields</param>
        private void ProcessIndexFieldName(DocumentTableField indexField, Document doc, TypeAccessor typeAccess, bool table = false)
        {
            if (indexField == null)
                return;

            // Non-table name fields are ignored.
            if (table)
                this.ProcessIndexFieldNameTable(indexField, doc, typeAccess);
        }

        /// <summary>
        /// Returns the document name nametype for the indexField
        /// </summary>
        /// <param name="indexField"></param>
        /// <returns></returns>
        private int GetNameTypeForIndexField(DocumentTableField indexField)
            => string.Equals(indexField.MapTo, "grantee", StringComparison.CurrentCultureIgnoreCase) ? 1 : 0;

        /// <summary>
        /// Reformat the provided person name when there is not already a comma
        /// to reformat FirstName MiddleName LastName to LastName, FirstName MiddleName
        /// </summary>
        /// <param name="name">full name of a person to parse and reformat</param>
        /// <returns>Returns the name formatted as Last, First Middle </returns>
        private string ReformatPersonName(string name)
        {
            if (name.Contains(","))
                return name;

            // Empty parts from leading, trailing or consecutive spaces are dropped, so the length
            // check below guards a name with no words.
            var nameParts = name.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (nameParts.Length == 0)
                return name;

            var LastName = nameParts.Last();
            // Only the final word is taken as the surname; all earlier words form the rest.
            var restOfName = string.Join(" ", nameParts.Take(nameParts.Length - 1)).Trim();

            return $"{LastName}, {restOfName}";
        }

        /// <summary>
        /// Remove spaces around commas (,) in the full name, if there are commas in the full name
        /// </summary>
        /// <param name="name">full name of the person to update</param>
        /// <returns>Full name typically of person without the commas around a space, only the name is returned
        /// when there is data in the first part of the name</returns>
        private string ProcessNameCommas(string name)
        {
            // Without a settings retriever the name is returned unchanged, no comma handling is
            // applied.
            if(SettingRetriever == null)
            {
                return name;
            }

            var removeCommas = !SettingRetriever.GetCommaInNames();
            var trimNameBetweenCommas = SettingRetriever.TrimNamesBetweenComas;
            
            if (!removeCommas)
            {
                // Comma setting kept: only spaces touching a comma are removed when trimming is
                // on, e.g. "DOE , JANE" becomes "DOE,JANE".
                name = trimNameBetweenCommas ? name.Replace(", ", ",").Replace(" ,", ",") : name;
            }
            else
            {
                // cleanup: get rid of all the extra commas and space and leave only the name parts
                name = name.Replace(" , ", " ").Replace(", ", " ").Replace(" ,", " ").Replace(",", " ");
            }
            return name;
        }

        /// <summary>
        /// Performs Name Transformations from the CSI values to
        /// suite the SS/Landmark process. This consists of a couple things
        /// comma handling (per client request) and name format.
        /// It also adds the capacity string.
        /// </summary>
        /// <param name="fullName"></param>
        /// <param name="capacity"></param>
        /// <param name="isBusinessName"></param>
        /// <returns></returns>
        private string PerformNameTransformations(string fullName, string capacity, bool isBusinessName)
        {
            // When it is not a business name reformat the logic the person name to Last, First MI
            if (!isBusinessName)
                fullName = ReformatPersonName(fullName);

            // process the name commas
            fullName = ProcessNameCommas(fullName);
            // Append capacity if there is any capacity
            if (!string.IsNullOrWhiteSpace(capacity))
                fullName = fullName + " " + capacity; 

            return fullName;
        }

        /// <summary>
        /// Create the appropriate document name record /name entry based on the vendor indexField
        /// </summary>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        private void ProcessIndexFieldNameTable(
            DocumentTableField indexField,
            Document doc, TypeAccessor typeAccess)
        {
            // return when index field is null or there are no rows
            if (indexField?.Rows == null || indexField.Rows.Count == 0)
                return;

            // determine the landmark nametype value from the vendor indexField
            int nameType = GetNameTypeForIndexField(indexField);

            // create an entry in the doc name for each index field entry (company or attorney record per row)
            foreach (var row in indexField.Rows)
            {
                var docName = new DocumentName()
                {
                    NameType = nameType,
                    NameSequence =
                    // 0 or more increment // 1, 2, 3 etc
                    doc
                        .DocumentNames.Count(x => x.NameType.HasValue && x.NameType.Value == nameType) + 1,

                    MiddleName = string.Empty,
                    GroupNumber = 1
                };

                // determine if the name is for a person or an business by determining if there is a column
                // that the server tagged with a Company role
                var isBusinessName = row.Columns.Any(col => col.Roles.Any(role => string.Equals(role, "Company", StringComparison.CurrentCultureIgnoreCase)));

                // get the capacity to add to the name
                var capacity =
                    row.Columns.FirstOrDefault(col => col.Roles.Any(role => string.Equals(role, "capacity", StringComparison.CurrentCultureIgnoreCase)))?.Value;

                // process the rows to determine the first, middle, last and suffix names
                    // try for the mp name before putting together
                DocumentField column =
                    row.Columns.FirstOrDefault(x => x.MapTo?.IndexOf("party_unparsed", StringComparison.CurrentCultureIgnoreCase) >= 0);
                string name = string.Empty;
                bool suppressAutoDataTransformations = SettingRetriever.SuppressAutoIndexDataTransformations;

                // check for a column with party_unparsed in the column
                if (column != null)
                {
                    name = column.Value;
                }
                else
                {
                    var first = row.Columns.FirstOrDefault(x => string.Equals(x.MapTo, "firstname", StringComparison.CurrentCultureIgnoreCase))?.Value;
                    var middle = row.Columns.FirstOrDefault(x => string.Equals(x.MapTo, "middlename", StringComparison.CurrentCultureIgnoreCase))?.Value;
                    var last = row.Columns.FirstOrDefault(x => string.Equals(x.MapTo, "lastname", StringComparison.CurrentCultureIgnoreCase))?.Value;
                    var suffix = row.Columns.FirstOrDefault(x => string.Equals(x.MapTo, "suffixname", StringComparison.CurrentCultureIgnoreCase))?.Value;
                    // With parts missing the joined text keeps stray separators, e.g. last "DOE",
                    // first "JANE", no middle or suffix gives "DOE, JANE" after Trim and the
                    // double-space collapse; only one pass of double-space removal is made, so
                    // three blanks in a row leave two.
                    name = (last + ", " + first + " " + middle + " " + suffix).Trim()
                        .Replace("  ", " ");
                    // Names built from parsed parts always go through the transformations, the
                    // suppression setting applies only to an unparsed party value taken as-is.
                    suppressAutoDataTransformations = false;
                }
                
                if (!string.IsNullOrWhiteSpace(name))
                {
                    if(!suppressAutoDataTransformations)
                    {
                        name = PerformNameTransformations(name, capacity, isBusinessName);
                    }
                    // assign the property value to the doc name, creating a new name
                    this.SetObjectFieldValue(typeAccess, "FullName", name.ToUpper(), docName);
                }

                // add the name to the collection or when we haven't already added a matching name
                if (!doc.DocumentNames.Any(x => x.NameType == nameType &&
                string.Equals(x.FullName.NullSafeTrim(),
                    docName.FullName.NullSafeTrim(), StringComparison.CurrentCultureIgnoreCase)))
                {
                    doc.DocumentNames.Add(docName);
                    DocNameRepository.Add(docName);
                }

            }
        }

        /// <summary>
        /// Nonly supports the document/table/field type image index and original index
        /// </summary>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        /// <param name="table">indicates if the vendorfield is a table</param>
        private void ProcessIndexFieldDocument(DocumentTableField indexField, Document doc, TypeAccessor typeAccess, bool table = false)
        {
            if (indexField == null)
                return;

            if (table)
            {
                // process as document table
                this.ProcessIndexFieldDocumentTable(indexField, doc, typeAccess);
            }
            else
            {
                IndexFieldMapping fieldItem =
                    IndexFieldMappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, indexField.MapTo, StringComparison.CurrentCultureIgnoreCase));
                if (fieldItem != null && !string.IsNullOrWhiteSpace(fieldItem.FieldName)
                    && !string.IsNullOrWhiteSpace(indexField.Value))
                {
                    this.SetObjectFieldValue(typeAccess, fieldItem.FieldName, indexField.Value, doc);
                }
            }
        }

        /// <summary>
        /// Processes the rows of the indexField, assigning each mapped column value to the document
        /// </summary>
        /// <param name="indexField">the vendor index field</param>
        /// <param name="doc">the document to update the index values</param>
        /// <param name="typeAccess">the TypeAccessor to set and get values for the document object</param>
        private void ProcessIndexFieldDocumentTable(DocumentTableField indexField,
            Document doc, TypeAccessor typeAccess)
        {
            // return when indexField or rows are null or there are no row(s)
            if (indexField?.Rows == null || indexField.Rows.Count == 0)
                return;

            //loops through the rows
            foreach (DocumentTableRow fieldRow in indexField.Rows)
            {
                //loops through the columns and sets the mapped document field value for each
                foreach (var col in fieldRow.Columns)
                {
                    // check when we have an index map and the value is not null
                    if (string.IsNullOrWhiteSpace(col.MapTo))
                        continue;

                    IndexFieldMapping fieldItem =
                        IndexFieldMappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, col.MapTo, StringComparison.CurrentCultureIgnoreCase));
                    if (fieldItem != null && !string.IsNullOrWhiteSpace(fieldItem.FieldName)
                        && !string.IsNullOrWhiteSpace(col.Value))
                    {
                        this.SetObjectFieldValue(typeAccess, fieldItem.FieldName, col.Value, doc);
                    }
                }
            }
        }


        /// <summary>
        /// Process and update the document references from the index field.
        /// </summary>
        /// <param name="indexField">the index field from the Bundle log</param>
        /// <param name="doc">the document with the document legals</param>
        /// <param name="typeAccess">the type accessor used to set/get values to the objects</param>
        /// <param name="table">indicates if the legals are a table(multi-row) or not</param>
        private void ProcessIndexFieldReference(
            IndexFieldMapping indexFieldMapping,
            DocumentTableField indexField,
            Document doc, TypeAccessor typeAccess, bool table = false)
        {
            if (indexField == null)
                return;

            if (table)
                this.ProcessIndexFieldReferenceTable(indexField, doc, typeAccess);
            else
            {
                if (!string.IsNullOrWhiteSpace(indexField.Value))
                    this.ProcessIndexFieldReferenceSingle(
                        indexFieldMapping, indexField.Value, doc, null, typeAccess);
            }

            // go through each document reference and see if we have a valid OFFICIAL RECORDS BOOK PAGE or Clerk File Number
            // and the original source is kePunch (we don't have a bdsys so no bkpg -> use official fields)
            // resulting in a Reference to Image and Recorded document view
            // we are happy with the record either being the official record or the CLERK FILE NUMBER
            // we prefer the official
            // Not a Match for Image button appearing next to the legal description
            foreach (
                DocumentReference dr in
                    doc.DocumentReferences)
            {
                // only process reference for clerk file number or book and page
                Document fileDoc = null;
                // A clerk file number takes precedence over book and page; non-alphanumeric
                // characters are removed before matching, e.g. "2019-0012 3" becomes "201900123".
                if (!string.IsNullOrWhiteSpace(dr.CFNKeyPunch))
                {
                    // remove any punctuation from the CFN and display text diplaying the CFN
                    var CFNFormat = new Regex("[^a-zA-Z0-9]");
                    dr.CFNKeyPunch = CFNFormat.Replace(dr.CFNKeyPunch, string.Empty);
                    dr.DisplayText = dr.CFNKeyPunch;
                    fileDoc =
                        DocRepository.GetFilteredElements(x => x.ClerkFileNumber == dr.CFNKeyPunch)
                            .FirstOrDefault();
                }
                else if (!string.IsNullOrWhiteSpace(dr.BookKeyPunch)
                         && !string.IsNullOrWhiteSpace(dr.PageKeyPunch))
                {
                    dr.DisplayText = dr.BookKeyPunch + " / " + dr.PageKeyPunch;

                    fileDoc =
                        DocRepository.GetFilteredElements(
                            x =>
                                x.PageNumber == dr.PageKeyPunch &&
                                x.BookNumber == dr.BookKeyPunch).FirstOrDefault();
                    if (!string.IsNullOrWhiteSpace(fileDoc?.BookType))
                        dr.DisplayText = fileDoc.BookType + " " + dr.DisplayText;
                }
                // -1 marks a reference with no matching recorded document and its display text
                // gets a "- " prefix.
                dr.DocumentRefId = fileDoc != null ? fileDoc.Id : -1;
                if (dr.DocumentRefId == -1)
                    dr.DisplayText = "- " + dr.DisplayText;
            }
        }


        /// <summary>
        /// Possibly processes index items as more than one document reference, based on table or not
        /// </summary>
        /// <param name="indexField">the index field from the Bundle log</param>
        /// <param name="doc">the document with the document legals</param>
        /// <param name="typeAccess">the type accessor used to set/get values to the objects</param>
        private void ProcessIndexFieldReferenceTable(
            DocumentTableField indexField,
            Document doc, TypeAccessor typeAccess)
        {
            // return when document table does not have rows
            if (indexField?.Rows == null || indexField.Rows.Count == 0)
                return;

            //assign output for table types
            foreach (DocumentTableRow row in indexField.Rows)
            {
                if ((row.Columns?.Count ?? 0) == 0)
                    continue;

                // Table rows create one reference per row and all its mapped columns fill that
                // same reference.
                var docRef = new DocumentReference()
                {
                    DocumentId = doc.Id
                };

                //assignment
                foreach (var col in row.Columns)
                {
                    var fieldItem = GetIndexFieldMappingByMapToNameAndTableName(col.MapTo, "DocumentReference");
                    if (fieldItem == null)
                        continue;

                    // assign the value to the field using the type accessor
                    this.ProcessIndexFieldReferenceSingle(fieldItem, col.Value, doc, docRef, typeAccess);
                }

                doc.DocumentReferences.Add(docRef);
                DocRefRepository.Add(docRef);
            }
        }


        /// <summary>
        /// Process and update the document references from the index field.
        /// </summary>
        /// <param name="indexFieldMapping">the index field mapping for this field</param>
        /// <param name="vendorFieldValue">the value of the field to assign to the document reference object</param>
        /// <param name="doc">The document with the document legals</param>
        /// <param name="existingDocRef">The existing legal when this is a grouped legal</param>
        /// <param name="typeAccess">the type accessor used to set/get values to the objects</param>
        private void ProcessIndexFieldReferenceSingle(IndexFieldMapping indexFieldMapping,
            string vendorFieldValue, Document doc, DocumentReference existingDocRef, TypeAccessor typeAccess)
        {
            // return when there is no map to name or value
            if (string.IsNullOrWhiteSpace(indexFieldMapping?.VendorFieldName)
                || string.IsNullOrWhiteSpace(vendorFieldValue))
                return;

            DocumentReference docRef;

            // check if there is a reference being used to add the document legal to
            if (existingDocRef != null)
            {
                docRef = existingDocRef;
            }
            else
            {
                // create the new single document reference and
                // add it to the document references of the document object
                // and to the DocRefRepository
                var docReference = new DocumentReference()
                {
                    DocumentId = doc.Id
                };
                doc.DocumentReferences.Add(docReference);
                DocRefRepository.Add(docReference);
                docRef = docReference;
            }

            // assign the vendor value to the document reference
            this.SetObjectFieldValue(typeAccess, indexFieldMapping.FieldName, vendorFieldValue, docRef);
        }


        public void IndexingTest()
        {
        }
    }
}
