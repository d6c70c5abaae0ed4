using FastMember;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using static Landmark.Domain.MainModule.Entities.Setting;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using UwsWebServLib;
using UwsWebServLib.Enums;
using UwsWebServLib.UwsObjects;

namespace Landmark.Application.Services.Redaction.CSIRedaction
{
    public class CSIRedactionLBX : ICSIRedaction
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

        private List<IndexFieldMapping> _indexFieldMappings = null;

        #region loggin

        /// <summary>
        /// logging method
        /// </summary>
        /// <param name="message"></param>
        private void WriteToLandmarkLog(string message)
        {
            // Logging is skipped entirely unless the all-logging setting is on. When it is on,
            // each message is committed on its own.
            if (SettingRetriever.AllLogging)
            {
                LogInfo msg = LogInfo.CreateNew(message, "");
                msg.LogSource = "Redaction - CSI.Redaction.LBX";
                msg.LogCategory = "INFO";

                LogInfoRepository.Add(msg);
                LogInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }
        #endregion

        /// <summary>
        /// Creates the batch name
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private string GetBatchNameFromSubmitRequest(SubmitRequest request)
        {
            // In LBX 5.2 the BatchName is a required field.
            string batchName = null;
            // Recorded documents are named by code, book, clerk file number and record date.
            // Anything else falls back to the e-record fields. For example, "DEED   12
            // 2020012345   1/2/2020", with three spaces between parts.
            if (request.RecordDate != DateTime.MinValue && !string.IsNullOrWhiteSpace(request.ClerkFileNumber))
            {
                // Null parts become empty strings in Join, leaving adjacent separators.
                batchName = string.Join("   ", new string[] { request.DocumentCode, request.BookNumber, request.ClerkFileNumber, request.RecordDate.ToShortDateString() });
            }
            else
            {
                batchName = string.Join("   ", new string[] { request.DocumentCode, request.BelmeTroAgentCode, request.BelmeTroCrossRefNum, request.BelmeTroOrderCreateDate.ToShortDateString() });
            }

            return batchName;
        }

        /// <summary>
        /// Creates the UwsServiceInterface object
        /// </summary>
        /// <returns></returns>
        private UwsServiceInterface GetServiceInterface()
        {
            UwsServiceInterface svcInterface = null;

            Binding binding = null;

            // Build binding for https connection endpoint
            if (Settings.EndPoint.ToLower().StartsWith("https"))
            {
                binding = new BasicHttpsBinding()
                {
                    SendTimeout = new TimeSpan(0, 5, 0),
                    OpenTimeout = new TimeSpan(0, 5, 0),
                    CloseTimeout = new TimeSpan(0, 5, 0),

                    MaxReceivedMessageSize = 2147483647,
                    MaxBufferPoolSize = System.Int64.MaxValue,
                    MaxBufferSize = Int32.MaxValue
                };
            }

            svcInterface = new UwsServiceInterface(RedactProviderSettings.SubscriberID, RedactProviderSettings.UserID, RedactProviderSettings.Password, Settings.EndPoint, binding);

            return svcInterface;
        }

        /// <summary>
        /// 1.) The Status method is used to determine the status of a specific workload based upon the given 
        /// job number.  This job number can be retrieved by the submit method.  Any of the six defined 
        /// status’s may be returned by the call.
        /// 
        /// If the workload has been processed and contains redacted areas, the 
        /// “HasRedactionsToVerify” status will be returned and the job may then be retrieved by the 
        /// “Retrieve” method mention below.  Any workload returning “Error”, “ErrorDocsToVerify”, or 
        /// “ErrorDocsToDownload” indicates that there was a problem in processing the document and it 
        /// will not be returned.  If JPEG2000 is the output type, the status will never be completed until 
        /// the FinalImage is called
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StatusResponse GetStatus(StatusRequest request)
        {
            string status = string.Empty;
            string errorInfo = string.Empty;
            long returnExecutionTime = 0;
            string vendorStatus = string.Empty;

            // Output any logging info
            WriteToLandmarkLog("Landmark StatusRequest Object: " + JsonConvert.SerializeObject(request));
            WriteToLandmarkLog("CSI Status Request - IntellidactId: " + request.RedactKey);

            Stopwatch stopwatch = new Stopwatch();
            UwsStatusResponseObject response = null;
            using (var service = GetServiceInterface())
            {
                stopwatch.Start();
                response = service.Status(request.RedactKey);
                stopwatch.Stop();

                returnExecutionTime = stopwatch.ElapsedMilliseconds;
            }

            // Output any logging info
            if (response != null)
                WriteToLandmarkLog("CSI Status Response - UwsStatusResponseObject: " + JsonConvert.SerializeObject(response));

            // Set flags
            bool doesHaveRedactions = false;
            bool updateRedactionStatusToInProcess = false;
            bool needToSaveRedactedImage = false;
            bool docCompletedNoWorkToDo = false;
            bool docInProcess = false;
            bool needToProcessIndex = false;
            string indexXml = null;

            // Get the document status and set the vendor status.  Set the flags from the vendor status.
            if (response != null &&
                response.UwsDocumentStatuses != null &&
                response.UwsDocumentStatuses.Count > 0)
            {
                // The status list may hold several documents. Only the one whose id matches the
                // requested key is used.
                UwsDocumentStatusObject docStatus = response.UwsDocumentStatuses.FirstOrDefault(x => x.IntellidactId == request.RedactKey);
                if (docStatus != null)
                {
                    vendorStatus = docStatus.Status.ToString();

                    // Set flag based on vendor status
                    switch (docStatus.Status)
                    {
                        // Document is completed, it does have redactions and it needs saved to our system
                        case DocumentStatus.NeedsImageRetrieval:
                            needToSaveRedactedImage = true;
                            // An image waiting for retrieval is also reported as in process, so
                            // the record stays in process until the image is saved.
                            updateRedactionStatusToInProcess = true;
                            break;

                        // Document process is in process
                        case DocumentStatus.InProgress:
                            updateRedactionStatusToInProcess = true;
                            docInProcess = true;
                            break;

                        // Document is completed, but it does NOT have redactions.
                        case DocumentStatus.CompletedNoRedactions:
                            docCompletedNoWorkToDo = true;
                            break;
                    }
                }
            }

            UwsIndexDataSendObject indexData = null;

            // Index data is fetched on every status check, independent of the image status above.
            try
            {
                // Output any logging info
                WriteToLandmarkLog("CSI GetIndexData Request - IntellidactId: " + request.RedactKey);

                using (var service = GetServiceInterface())
                {
                    indexData = service.GetIndexData(request.RedactKey);
                }

                // Output any logging info
                if (indexData != null)
                    WriteToLandmarkLog("CSI GetIndexData Response - UwxDataSendObject: " + JsonConvert.SerializeObject(indexData));
            }
            catch (System.Exception ex)
            {
                // A failure here is only logged. The status result is still returned, with no
                // index to process, so the next pass can try again.
                WriteToLandmarkLog($"CSI GetIndexData Exception. This may indicate index data is incomplete. The system will check again on another pass. -- {ex}");
            }

            // Index processing is flagged only when at least one document came back.
            if (indexData != null &&
                indexData.Documents != null &&
                indexData.Documents.Count > 0)
            {
                needToProcessIndex = true;
                indexXml = indexData.ToXmlString();
            }


            StatusResponse result = new StatusResponse
            {
                DoesHaveRedactions = doesHaveRedactions,
                UpdateRedactionStatusToInProcess = updateRedactionStatusToInProcess,
                NeedToSaveRedactedImage = needToSaveRedactedImage,
                InProcess = docInProcess,
                Status = vendorStatus,
                ErrorInfo = errorInfo,
                ProcessCompleteNoWorkToDo = docCompletedNoWorkToDo,
                ExecutionTime = returnExecutionTime,
                HasRedactionWorkToDo = needToSaveRedactedImage | docCompletedNoWorkToDo,
                NeedToProcessIndex = needToProcessIndex,
                IndexXml = indexXml,
                IndexObject = indexData
            };

            // Output any logging info
            WriteToLandmarkLog("Landmark StatusResponse Object: " + JsonConvert.SerializeObject(result));

            return result;
        }

        /// <summary>
        /// 2.) The submit method allows the user to submit a TIFF file to the system for retrieval
        /// at a later time.  The user submits the request along with additional request data and 
        /// the system will return a unique key that can be used to access any status related to the
        /// submission.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SubmitResponse Submit(SubmitRequest request)
        {
            // Output any logging info
            WriteToLandmarkLog("Landmark SubmitRequest Object: " + JsonConvert.SerializeObject(request));

            // The image path is the document share joined with the document's relative path.
            string fullPathFile = Path.Combine(request.DocumentShare, request.DocumentPath);

            // Make call to the service interface
            string redactKey = null;
            string errorDescription = null;
            long returnExecutionTime = 0;

            using (var service = GetServiceInterface())
            {

                // Always submitted as a TIFF file.
                UwsDocumentObject doc = new UwsDocumentObject(fullPathFile, "tif", true);
                UwsMetadataObject metaData = new UwsMetadataObject()
                {
                    VendorJobName = request.DocumentCode,
                    UserId = RedactProviderSettings.MetaDataUserId,
                    BatchName = GetBatchNameFromSubmitRequest(request),
                    CollectionId = "",  // Unused field
                    DocumentCode = request.DocumentCode,
                    DocumentObjectId = request.DocumentID,
                    Location = RedactProviderSettings.Location
                };

                UwsBundleObject bundle = new UwsBundleObject(doc)
                {
                    UwsMetadataObject = metaData
                };

                // Output any logging info
                WriteToLandmarkLog("CSI Submit Request - UwsBundleObject: " + JsonConvert.SerializeObject(bundle));

                Stopwatch stopwatch = new Stopwatch();

                stopwatch.Start();

                redactKey = service.Submit(RedactProviderSettings.UseValidation, bundle);

                stopwatch.Stop();

                returnExecutionTime = stopwatch.ElapsedMilliseconds;
            }

            // Output any logging info
            WriteToLandmarkLog("CSI Submit Response: " + redactKey);

            var result = new SubmitResponse
            {
                HasError = string.IsNullOrWhiteSpace(redactKey) || !string.IsNullOrWhiteSpace(errorDescription),
                ErrorDescription = errorDescription,
                RedactKey = redactKey,
                ExecutionTime = returnExecutionTime
            };

            // Output any logging info
            WriteToLandmarkLog("Landmark SubmitResponse Object: " + JsonConvert.SerializeObject(result));


            return result;
        }


        /// <summary>
        /// 5.) The Index Data method is used to send data from the redaction engine.  If any index data was sent with the file,
        /// the Vendor with give landmark any extracted data from the documents.  Data is categorized into the following groups.  Data fields are index by name.
        /// LineItem, Book, DistrictLegalLine, Grantee, Rider, RecordingPageCount, NeedAll, AdditionalFields, Grantor, Legal, DistrictLegal, DocumentType, SubItem, Book&Page,Clerk,StateDocumentType
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IndexDataResponse UpdateIndexData(IndexDataRequest request)
        {
            // Get doc
            int indexIdVal = 0;
            // A non-numeric document id parses to 0, which is then used for the lookup.
            Int32.TryParse(request.DocumentId, out indexIdVal);
            Document doc = DocRepository.GetDocumentForAutoIndexingUpdate(indexIdVal);

            var result = new IndexDataResponse();

            // Process the index results
            if (request != null &&
                request.IndexObject != null)
            {
                var indexObj = request.IndexObject as UwsIndexDataSendObject;


                if (indexObj != null &&
                    indexObj.Documents != null &&
                    indexObj.Documents.Count > 0)
                {
                    if (doc != null)
                    {
                        // Only handling one document at a time
                        var indexDoc = indexObj.Documents.FirstOrDefault();

                        if (indexDoc != null &&
                            indexDoc.Fields != null)
                        {
                            ProcessIndexDocument(indexDoc, doc);
                        }
                    }
                }
            }

            // The document is returned even when no index data was applied.
            result.Doc = doc;

            return result;
        }


        /// <summary>
        /// 3.) The retrieve method is used to retrieve a previously submitted bundle.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public RedactedImageResponse GetRedactedImage(RedactedImageRequest request)
        {
            WriteToLandmarkLog("Landmark RedactedImageRequest Object: " + JsonConvert.SerializeObject(request));

            string vendorStatus = string.Empty;
            string errorInfo = null;
            bool hasRedactions = false;
            string localRedFilename = string.Empty;
            long returnExecutionTime = 0;
            Stopwatch stopwatch = new Stopwatch();

            // Perform the Retrieve
            UwsReturnBundleObject retrievedResult = null;
            WriteToLandmarkLog("CSI Retrieve Request - IntellidactId: " + request.RedactKey);

            using (var service = GetServiceInterface())
            {
                stopwatch.Start();

                retrievedResult = service.Retrieve(request.RedactKey);

                returnExecutionTime = stopwatch.ElapsedMilliseconds;
            }
            stopwatch.Stop();

            // Log it
            if (retrievedResult != null)
                WriteToLandmarkLog("CSI Retrieve Result - UwsReturnBundleObject: " + JsonConvert.SerializeObject(retrievedResult));

            // Set return data
            if (retrievedResult == null ||
               retrievedResult.UwsReturnDocumentObjects == null ||
               retrievedResult.UwsReturnDocumentObjects.Count == 0)
            {
                // No redacted files
                return new RedactedImageResponse
                {
                    HasRedactions = false,
                    ProcessCompleteNoWorkToDo = true
                };
            }

            // Save the file
            string inDir = @"C:\Redaction\in";
            if (!Directory.Exists(inDir))
            {
                Directory.CreateDirectory(inDir);
            }
            localRedFilename = Path.Combine(inDir, request.Filename);

            // Any earlier copy with the same name is deleted first, so the saved file is always
            // the newly retrieved image.
            if (File.Exists(localRedFilename)) File.Delete(localRedFilename);

            // Only the first returned document is saved.
            var foundDocument = retrievedResult.UwsReturnDocumentObjects[0];
            foundDocument.SaveImageToFile(localRedFilename);

            // Process the redaction metadata
            UwsIntellidactDataObject intNuggets = retrievedResult.UwsIntellidactDataObject;
            List<ConfidenceColor> colors = new List<ConfidenceColor>();
            if (intNuggets != null)
            {
                hasRedactions = intNuggets.Redacted;

                colors = intNuggets.Pages.Select(x =>
                {
                    ConfidenceColor color;
                    // A color name that does not parse gives the enum's default value, so the
                    // color list keeps one entry per page.
                    Enum.TryParse(x.Color, out color);
                    return color;
                }).ToList();
            }

            // Returns null when there is no redaction data or nothing was redacted.
            var redactionsPerPage = GetRedactAnnotationStampsPerPage(intNuggets);
            var result = new RedactedImageResponse
            {
                Filename = localRedFilename,
                Result = !string.IsNullOrWhiteSpace(localRedFilename),
                HasRedactions = hasRedactions,
                ProcessCompleteNoWorkToDo = !hasRedactions,
                ErrorInfo = errorInfo,
                ExecutionTime = returnExecutionTime,
                RedactionData = redactionsPerPage,
                Colors = colors
            };

            WriteToLandmarkLog("Landmark RedactedImageResponse Object: " + JsonConvert.SerializeObject(result));

            return result;
        }


        private Dictionary<int, AnnotationStamps> GetRedactAnnotationStampsPerPage(
            UwsIntellidactDataObject intellidactData)
        {
            Dictionary<int, AnnotationStamps> redactAnnotationStampsPerPage = null;
            if (intellidactData != null
                && intellidactData.Redacted)
            {
                redactAnnotationStampsPerPage =
                    intellidactData.Pages.Select(
                        x =>
                            new
                            {
                                PageNumber = Convert.ToInt32(x.Number),
                                Annotations =
                                    new AnnotationStamps()
                                    {
                                        Items = x.Coordinates.Select(c =>
                                            new AnnotationStamp()
                                            {
                                                Left = c.Region.xPosition,
                                                Top = c.Region.yPosition,
                                                Width = c.Region.Width,
                                                Height = c.Region.Height,
                                                Type = "blackout"
                                            }).ToList()

                                    }
                            })
                        .ToDictionary(x => x.PageNumber, y => y.Annotations);
            }

            return redactAnnotationStampsPerPage;
        }



        /// <summary>
        /// 4.) The Final Image method is used by the source to notify the system that the image has properly been processed.
        /// 
        /// This method must be called when the ImageStatus is “PortalPublishedWithCorrection”, 
        /// “PortalPublishedNoCorrection’, “EPublishedNoPortal” or “EPublishedNoPortalRejectCorrect” or “PortRejectCorect” or "EPublishedRedPortal".
        /// 
        /// ImageStatus ‘PortalPublishedWithCorrection’ means the image was sent to the vendor portal for review and the user 
        /// has submitted corrections tags.  In this case, the corrected must be pulled into your system via the retrieve method.
        /// </summary>
        /// <param name="request"></param>
        public long FinaleImage(FinaleImageRequest request)
        {
            long returnProcessTime;

            Stopwatch stopwatch = new Stopwatch();

            // Output any logging info
            WriteToLandmarkLog("Landmark FinaleImageRequest Object: " + JsonConvert.SerializeObject(request));

            // The status is mapped to the vendor enum by name. A name with no match leaves the
            // enum's default value.
            DocumentAcceptance status = default(DocumentAcceptance);
            string statusString = request.Status.ToString();
            Enum.TryParse(statusString, out status);

            WriteToLandmarkLog("CSI FinaleImage Request - IntellidactId: "
                + request.RedactKey + ", Status: "
                + statusString
                + ", RejectReason: " + request.Message);

            // Perform the finale
            using (var service = GetServiceInterface())
            {
                stopwatch.Start();

                service.Finale(request.RedactKey, status, request.Message);

                // The elapsed time is read while the stopwatch is still running, right after the
                // call returns.
                returnProcessTime = stopwatch.ElapsedMilliseconds;
            }

            stopwatch.Stop();

            WriteToLandmarkLog($"Landmark FinaleImage complete time: {returnProcessTime} ms");

            return returnProcessTime;
        }


        /// <summary>
        /// 5.) The Index Data method is used to send data from the redaction engine.  If any index data was sent with the file,
        /// the Vendor with give landmark any extracted data from the documents.  Data is categorized into the following groups.  Data fields are index by name.
        /// LineItem, Book, DistrictLegalLine, Grantee, Rider, RecordingPageCount, NeedAll, AdditionalFields, Grantor, Legal, DistrictLegal, DocumentType, SubItem, Book&Page,Clerk,StateDocumentType
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IndexDataResponse SendIndexTruthData(IndexDataRequest request)
        {
            // Output any logging info
            WriteToLandmarkLog("Landmark IndexDataRequest Object: " + JsonConvert.SerializeObject(request));

            string errorInfo = string.Empty;

            // Grab doc
            try
            {
                int indexIdVal = 0;
                Int32.TryParse(request.DocumentId, out indexIdVal);
                // A non-numeric document id parses to 0. If no document is found, nothing is sent
                // and no error is reported.
                var document = DocRepository.ById(indexIdVal);

                if (document != null)
                {
                    // Get Request
                    UwsIndexDataRecvObject uwsIndexData = CreateIndexTruthData(document, request.RedactKey);

                    // Output any logging info
                    WriteToLandmarkLog("CSI SendIndexDataRequest - IntellidactId: " + request.RedactKey + ", uwsIndexData: " + JsonConvert.SerializeObject(uwsIndexData));

                    // Send Data
                    using (var service = GetServiceInterface())
                    {
                        service.SendIndexData(request.RedactKey, uwsIndexData);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are returned in ErrorInfo instead of being thrown, so callers must check
                // that field.
                errorInfo = e.ToString();
                WriteToLandmarkLog($"CSI SendIndexData error: {e}");
            }

            var result = new IndexDataResponse
            {
                ErrorInfo = errorInfo
            };

            // Output any logging info
            WriteToLandmarkLog("Landmark IndexDataResponse Object: " + JsonConvert.SerializeObject(result));

            return result;
        }


        #region Index Data processing

        private List<IndexFieldMapping> IndexFieldMappings
        {
            get
            {
                // The mapping file is read once per instance, on first use, and reused for every
                // later field.
                if (_indexFieldMappings == null)
                    _indexFieldMappings = IndexFieldMapping.CreateIndexFieldMappingsFromFile();

                return _indexFieldMappings;
            }
        }


        private UwsIndexDataRecvObject CreateIndexTruthData(Document doc, string intelliDactId)
        {
            UwsIndexDataRecvDocument indexDoc = new UwsIndexDataRecvDocument
            {
                IntellidactId = intelliDactId,
                Fields = new List<UwsIndexDataRecvField>()
            };

            // Names
            AddNamesToIndexTruthData(doc, indexDoc);

            // Legals
            AddDocumentLegalsToIndexTruthData(doc, indexDoc);

            return new UwsIndexDataRecvObject
            {
                Documents = new List<UwsIndexDataRecvDocument> { indexDoc }
            };
        }

        private void AddNamesToIndexTruthData(Document doc, UwsIndexDataRecvDocument indexDoc)
        {
            // Name type 0 is sent as "grantor" and 1 as "grantee".
            UwsIndexDataRecvField grantor = CreateIndexDataNameTableForNameType(doc, 0);
            UwsIndexDataRecvField grantee = CreateIndexDataNameTableForNameType(doc, 1);

            indexDoc.Fields.Add(grantor);
            indexDoc.Fields.Add(grantee);
        }

        private UwsIndexDataRecvField CreateIndexDataNameTableForNameType(Document doc, int nameType)
        {
            var filteredNames = doc.DocumentNames.Where(x => x.NameType == nameType).ToList();

            var nameField = new UwsIndexDataRecvField
            {
                IsTable = true,
                MapTo = (nameType == 0 ? "grantor" : "grantee"),
                Rows = new List<UwsIndexDataRecvRow>()
            };

            foreach (var name in filteredNames)
            {
                var nameRow = new UwsIndexDataRecvRow();
                nameRow.Columns = new List<UwsIndexDataRecvColumn>();
                nameRow.Columns.Add(new UwsIndexDataRecvColumn()
                {
                    MapTo = "party_unparsed",
                    Value = name.FullName
                });

                // Known names are sent marked as unchanged.
                nameRow.Status = IndexDataRowStatus.NoChange;

                nameField.Rows.Add(nameRow);
            }

            return nameField;
        }

        private void AddDocumentLegalsToIndexTruthData(Document doc, UwsIndexDataRecvDocument indexDoc)
        {
            // Not Implemented
        }

        #endregion


        #region Update Document methods
        /// <summary>
        /// Return the value of a document property stored in a string
        /// </summary>
        /// <param name="document"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private string GetFieldValueByDocumentPropertyName(Document document, string propertyName)
        {
            string retVal = null;
            if (!string.IsNullOrEmpty(propertyName))
            {
                PropertyInfo propInfo = document.GetType().GetProperty(propertyName);
                if (propInfo != null)
                {
                    retVal = Convert.ToString(propInfo.GetValue(document, null));
                }
            }
            return retVal;
        }


        /// <summary>
        /// Set document property
        /// </summary>
        /// <param name="indexDocument"></param>
        /// <param name="doc"></param>
        private void ProcessIndexDocument(UwsIndexDataSendDocument indexDocument, Document doc)
        {
            var groupedLegal = (DocumentLegal)null;

            // Collects the DocumentLegal member names configured with a legal group, with the
            // "DocumentLegal." prefix removed. For example, "DocumentLegal.Lot" becomes "Lot".
            var legalTableFields = doc.DocumentType.DocumentTypeFields.Where(x => x.LegalGroup != null && x.LegalGroup > 0).Select(x => x.FieldName.Replace("DocumentLegal.", "")).ToList();
            bool groupedLegalFieldsExist = (legalTableFields != null) ? legalTableFields.Count() > 0 : false;

            // Set up all the fields
            foreach (var indexField in indexDocument.Fields)
            {
                // groupedLegal is reset to null by every call, so no legal is carried from one
                // field to the next.
                ProcessIndexField(indexField, doc, out groupedLegal, legalTableFields);
            }
        }

        /// <summary>
        /// Get mapping from vendor field name and table name
        /// </summary>
        private IndexFieldMapping GetIndexFieldMappingByMapToNameAndTableName(string psMapToName, string psTableName)
        {
            // Used for table columns, where the column's MapTo must be resolved within a fixed
            // table.
            return IndexFieldMappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, psMapToName, StringComparison.CurrentCultureIgnoreCase)
                                                                                                        && string.Equals(x.TableName, psTableName, StringComparison.CurrentCultureIgnoreCase));
        }


        /// <summary>
        /// Incoming data from vendor contains a MapTo field, which in theory contains the mapped name of the corresponding field to our system.  The following method
        /// grabs the IndexFieldMapping object from the system cache
        /// </summary>
        /// <param name="indexField"></param>
        /// <returns></returns>
        private IndexFieldMapping GetIndexFieldMapping(UwsIndexDataSendField indexField)
        {
            // Matches on vendor field name only, ignoring case. When several tables share a vendor
            // name, the first mapping in the file decides the target table.
            return IndexFieldMappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, indexField.MapTo, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Each field value received from the vendor contains information mapping it to its corresponding field in our system.  The following method goes through each
        /// value in the incoming field list and applies it to the correct mapped field in our system
        /// </summary>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="groupedLegal"></param>
        /// <param name="groupedLegalFields"></param>
        private void ProcessIndexField(UwsIndexDataSendField indexField, Document doc, out DocumentLegal groupedLegal, List<string> groupedLegalFields)
        {
            groupedLegal = null;

            if (indexField != null &&
                doc != null)
            {
                IndexFieldMapping indexFieldMapping = GetIndexFieldMapping(indexField);

                if (indexFieldMapping != null)
                {
                    // Fields whose mapping has no table type, or a table type other than the four
                    // below, are ignored.
                    Type doType = indexFieldMapping.TableType;
                    if (doType != null)
                    {
                        var typeAccess = TypeAccessor.Create(doType);
                        if (typeAccess != null)
                        {
                            // Determine type of information that needs to be updated
                            if (doType == typeof(DocumentLegal))
                            {
                                ProcessIndexFieldLegal(indexFieldMapping, indexField, doc, typeAccess, groupedLegalFields);
                            }
                            else if (doType == typeof(DocumentName))
                            {
                                ProcessIndexFieldName(indexField, doc, typeAccess);
                            }
                            else if (doType == typeof(Document))
                            {
                                ProcessIndexFieldDocument(indexField, doc, typeAccess);
                            }
                            else if (doType == typeof(DocumentReference))
                            {
                                ProcessIndexFieldReference(indexFieldMapping, indexField, doc, typeAccess);
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Set the value of the object's field
        /// </summary>
        /// <param name="typeAccess"></param>
        /// <param name="lmTableName"></param>
        /// <param name="csiFieldName"></param>
        /// <param name="value"></param>
        /// <param name="objectToUpdate"></param>
        private void SetObjectFieldValueByMapping(TypeAccessor typeAccess, string lmTableName, string csiFieldName, string value, object objectToUpdate)
        {
            if (!string.IsNullOrEmpty(lmTableName))
            {
                IndexFieldMapping fieldMapping = IndexFieldMappings.FirstOrDefault(x => string.Equals(x.TableName, lmTableName, StringComparison.CurrentCultureIgnoreCase)
                                                                        && string.Equals(x.VendorFieldName, csiFieldName, StringComparison.CurrentCultureIgnoreCase));
                if (fieldMapping != null && !string.IsNullOrEmpty(fieldMapping.FieldName))
                {
                    // Looks up the mapping by both table and vendor name, so the same vendor field
                    // can map to different members in different tables.
                    typeAccess[objectToUpdate, fieldMapping.FieldName] = value;
                }
            }
        }
        /// <summary>
        /// Update a specified field in an object to a specified value
        /// </summary>
        private void SetObjectFieldValue(TypeAccessor typeAccess, string mapTo, string value, object objectToUpdate)
        {
            // Only the part after the last dot names the member. For example,
            // "DocumentLegal.CaseNumber" sets "CaseNumber". A value with no dot gives -1 here, so
            // the whole string is used.
            int lastOccurrenceOfSpace = mapTo.LastIndexOf(".");

            string fieldmappingkey = mapTo.Substring(lastOccurrenceOfSpace + 1, mapTo.Length - lastOccurrenceOfSpace - 1);

            // The member is set by name through FastMember with a string value. The target member
            // must exist on the object and accept a string, or the assignment throws.
            typeAccess[objectToUpdate, fieldmappingkey] = value;
        }

        /// <summary>
        /// Handles updating the DocumentLegal object.  Separate methods are needed if the information being updated is in a single value or is in a table field.
        /// </summary>
        /// <param name="indexFieldMapping"></param>
        /// <param name="field"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        /// <param name="groupedLegalFields"></param>
        private void ProcessIndexFieldLegal(IndexFieldMapping indexFieldMapping, UwsIndexDataSendField field, Document doc, TypeAccessor typeAccess, List<string> groupedLegalFields)
        {
            DocumentLegal groupedLegal = null;

            if (field != null)
            {
                if (field.IsTable)
                {
                    ProcessIndexFieldLegalTable(field, doc, typeAccess, groupedLegalFields);
                }
                else
                {
                    // Single values always pass a null grouped legal, so the target legal is
                    // chosen by the lookup in ProcessIndexFieldLegalSingle.
                    ProcessIndexFieldLegalSingle(indexFieldMapping, field.Value, doc, groupedLegal, typeAccess, groupedLegalFields);
                }
            }
        }

        /// <summary>
        /// Updates the DocumentLegal object when the value being set is NOT in a table
        /// </summary>
        /// <param name="indexFieldMapping"></param>
        /// <param name="vendorFieldValue"></param>
        /// <param name="doc"></param>
        /// <param name="groupedLegal"></param>
        /// <param name="typeAccess"></param>
        /// <param name="groupedLegalFields"></param>
        private void ProcessIndexFieldLegalSingle(IndexFieldMapping indexFieldMapping, string vendorFieldValue, Document doc, DocumentLegal groupedLegal, TypeAccessor typeAccess, List<string> groupedLegalFields)
        {
            // Blank vendor values are skipped, so they never overwrite or create a legal.
            if (!string.IsNullOrWhiteSpace(indexFieldMapping?.VendorFieldName)
                && !string.IsNullOrWhiteSpace(vendorFieldValue))
            {
                DocumentLegal legal = null;

                if (groupedLegal != null)
                {
                    legal = groupedLegal;
                }
                else
                {
                    // Determine the correct legal to update
                    switch (indexFieldMapping.FieldName.ToLower())
                    {
                        case "casenumber":
                            // Reuses the first legal whose case number is exactly an empty string.
                            // A null value does not match, and in that case a new legal is created
                            // below.
                            legal = doc.DocumentLegals.FirstOrDefault(x => x.CaseNumber == string.Empty);
                            break;
                        case "parcelid":
                            legal = doc.DocumentLegals.FirstOrDefault(x => x.ParcelId == string.Empty);
                            break;
                        case "legaldescription":
                            legal = doc.DocumentLegals.FirstOrDefault(x => x.Legal == string.Empty);
                            break;
                    }

                    // If a proper legal was not determined, create one
                    if (legal == null)
                    {
                        // A new legal is added both to the document's collection and to the
                        // repository, so it is saved with the document and visible to later
                        // lookups in this same pass.
                        var legalAdd = new DocumentLegal()
                        {
                            DocumentId = doc.Id,
                            DocLegal = string.Empty
                        };
                        doc.DocumentLegals.Add(legalAdd);
                        DocLegalRepository.Add(legalAdd);

                        legal = legalAdd;
                    }
                }

                if (legal != null)
                {
                    // Table rows pass their own new legal as groupedLegal, so their columns all
                    // land on that one object instead of being spread over existing legals.
                    SetObjectFieldValue(typeAccess, indexFieldMapping.FieldName, vendorFieldValue, legal);

                    // Handle fields that do not map directly to our system with special handling
                    if (String.Equals(indexFieldMapping.FieldName, "caseNumber", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Allows case numbers to be manually adjusted after auto-indexing when the document type
                        // has the CaseNumberOptionalMask field.
                        var caseNumberMaskTypeField = doc.DocumentType.DocumentTypeFields.Any(x => String.Equals(x.FieldName, @"DocumentLegal.CaseNumberOptionalMask", StringComparison.CurrentCultureIgnoreCase));
                        // Marking the case number as free-form lets users adjust it by hand later.
                        // This applies only when the document type defines the
                        // CaseNumberOptionalMask field.
                        if (caseNumberMaskTypeField) legal.CaseNumberMaskFreeForm = true;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the DocumentLegal object when the value being set is in a table
        /// </summary>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        /// <param name="groupedLegalFields"></param>
        private void ProcessIndexFieldLegalTable(UwsIndexDataSendField indexField, Document doc, TypeAccessor typeAccess, List<string> groupedLegalFields)
        {
            if (indexField != null && indexField.IsTable &&
                indexField.Rows != null && indexField.Rows.Count > 0)
            {
                // Assumption is made where each row is going to be separate legal object for a document
                foreach (var row in indexField.Rows)
                {
                    // Make sure the row has columns
                    if (row.Columns?.Count > 0)
                    {
                        // Each table row becomes a new legal with SUBID "1". A row that has
                        // columns is added even if none of its columns map to a DocumentLegal
                        // member.
                        var legalAdd = new DocumentLegal()
                        {
                            DocumentId = doc.Id,
                            DocLegal = string.Empty,
                            SUBID = "1"
                        };

                        foreach (var col in row.Columns)
                        {
                            // Columns are resolved within the DocumentLegal table only, so a
                            // column name mapped for another table is ignored here.
                            IndexFieldMapping fieldMapping = GetIndexFieldMappingByMapToNameAndTableName(col.MapTo, "DocumentLegal");

                            // Break out the fields to the legal in DocumentLegal
                            if (fieldMapping != null)
                            {
                                ProcessIndexFieldLegalSingle(fieldMapping, col.Value, doc, legalAdd, typeAccess, groupedLegalFields);
                            }
                        }

                        if (legalAdd != null)
                        {
                            doc.DocumentLegals.Add(legalAdd);
                            DocLegalRepository.Add(legalAdd);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Processes an incoming index field to check if it should update a DocumentName object
        /// </summary>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        private void ProcessIndexFieldName(UwsIndexDataSendField indexField, Document doc, TypeAccessor typeAccess)
        {
            if (indexField != null)
            {
                if (indexField.IsTable)
                {
                    ProcessIndexFieldNameTable(indexField, doc, typeAccess);
                }
            }
        }


        /// <summary>
        /// Each field value received from the vendor contains information mapping it to its corresponding field in our system.  The following method goes through each
        /// value in the incoming field list and applies it to a new DocumentName object
        /// </summary>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        private void ProcessIndexFieldNameTable(UwsIndexDataSendField indexField, Document doc, TypeAccessor typeAccess)
        {
            if (indexField != null && indexField.IsTable &&
                indexField.Rows != null && indexField.Rows.Count > 0)
            {
                // Field ids other than "grantee" resolve to name type 0, the same value used for
                // grantors.
                int nameType = GetNameTypeForIndexField(indexField);

                // Grab name index mapping
                var legalIndexFieldMapping = IndexFieldMappings.Where(x => x.TableName == "DocumentName" && !string.IsNullOrEmpty(x.FieldName)).ToList();

                // Process each name into a new object
                foreach (var row in indexField.Rows)
                {

                    var nameAdd = new DocumentName()
                    {
                        NameType = nameType,
                        NameSequence = doc.DocumentNames.Where(x => x.NameType.HasValue && x.NameType.Value == nameType).Count() + 1,
                        MiddleName = string.Empty,
                        GroupNumber = 1
                    };



                    // Process the detailed naming information into a single qualified party name
                    bool isBusinessName = false;
                    // A party marked "Company" skips the LAST, FIRST reordering in
                    // PerformNameTransformations. Any other value, or no indicator, is treated as
                    // a person.
                    var partyIndicator = row.Columns.FirstOrDefault(x => string.Equals(x.Id, "party_indicator", StringComparison.CurrentCultureIgnoreCase));

                    if (partyIndicator != null)
                    {
                        isBusinessName = string.Equals(partyIndicator.Value, "Company", StringComparison.CurrentCultureIgnoreCase);
                    }

                    // The capacity value is the vendor's definition and is not translated or validated
                    string capacity = row.Columns.SelectMany(x => x.Roles).FirstOrDefault(x => string.Equals(x.Schema, "capacity", StringComparison.CurrentCultureIgnoreCase))?.Name;

                    // Grab full name mapping
                    var fullNameMapping = legalIndexFieldMapping.FirstOrDefault(x => string.Equals(x.TableName, "documentname", StringComparison.CurrentCultureIgnoreCase) && string.Equals(x.FieldName, "fullname", StringComparison.CurrentCultureIgnoreCase));


                    // Without a FullName mapping for DocumentName in the mapping file, the name
                    // row is still considered, but with an empty FullName.
                    if (fullNameMapping != null)
                    {
                        // Grab the combined party name
                        var partyNameField = row.Columns.FirstOrDefault(x => string.Equals(x.Id, "party_unparsed", StringComparison.CurrentCultureIgnoreCase));

                        string partyFullName = string.Empty;
                        // The suppress setting is read per row so that the assembled-name branch
                        // below can override it for that row alone.
                        bool suppressTransformations = this.SettingRetriever.SuppressAutoIndexDataTransformations;

                        if (partyNameField != null)
                        {
                            partyFullName = partyNameField.Value;
                        }
                        else
                        {
                            // Combine the following fields together as the full party name.
                            var firstName = row.Columns.FirstOrDefault(x => string.Equals(x.Id, "firstname", StringComparison.CurrentCultureIgnoreCase))?.Value;
                            var middleName = row.Columns.FirstOrDefault(x => string.Equals(x.Id, "middlename", StringComparison.CurrentCultureIgnoreCase))?.Value;
                            var lastName = row.Columns.FirstOrDefault(x => string.Equals(x.Id, "lastname", StringComparison.CurrentCultureIgnoreCase))?.Value;
                            var suffix = row.Columns.FirstOrDefault(x => string.Equals(x.Id, "suffixname", StringComparison.CurrentCultureIgnoreCase))?.Value;

                            // Builds "LAST, FIRST MIDDLE SUFFIX" from the parsed columns. For
                            // example, last "SMITH", first "JOHN", no middle and suffix "JR" gives
                            // "SMITH, JOHN  JR", and the single Replace pass turns it into "SMITH,
                            // JOHN JR". Trim removes the trailing spaces left when middle and
                            // suffix are both absent.
                            partyFullName = (lastName + ", " + firstName + " " + middleName + " " + suffix).Trim().Replace("  ", " ");
                            // A name assembled from parsed parts always goes through the
                            // transformations, whatever the suppress setting says. The setting
                            // only applies to the vendor's unparsed name.
                            suppressTransformations = false;
                        }

                        // Does the full name have a value assigned
                        if (!string.IsNullOrWhiteSpace(partyFullName))
                        {
                            // Check config file setting if the system should suppress any transformations
                            if (!suppressTransformations)
                            {
                                partyFullName = PerformNameTransformations(partyFullName, capacity, isBusinessName);
                            }

                            // Party names are always stored upper-case, after any transformation.
                            SetObjectFieldValue(typeAccess, "FullName", partyFullName.ToUpper(), nameAdd);
                        }
                    }

                    // Add the name to the document if it is unique.  Using case invariant compare.
                    if (!doc.DocumentNames.Any(x => x.NameType == nameType && string.Equals(StringExtensions.NullSafeTrim(x.FullName), StringExtensions.NullSafeTrim(nameAdd.FullName), StringComparison.CurrentCultureIgnoreCase)))
                    {
                        doc.DocumentNames.Add(nameAdd);
                        DocNameRepository.Add(nameAdd);
                    }
                }
            }
        }


        /// <summary>
        /// Validates the values in the vendor constants object and returns a corresponding integer value
        /// </summary>
        /// <param name="indexField"></param>
        /// <returns></returns>
        private int GetNameTypeForIndexField(UwsIndexDataSendField indexField)
        {
            int nameType = 0;
            // Matching on the field id ignores case. An unknown id leaves the default of 0.
            if (string.Equals(indexField.Id, "grantor", StringComparison.CurrentCultureIgnoreCase))
            {
                nameType = 0;
            }
            else if (string.Equals(indexField.Id, "grantee", StringComparison.CurrentCultureIgnoreCase))
            {
                nameType = 1;
            }
            return nameType;
        }

        /// <summary>
        /// Converts a name in FIRST LAST to the format LAST, FIRST
        /// </summary>
        /// <param name="name"></param>
        private string ReformatPersonName(string name)
        {
            string tempName = name;

            // Only person names which aren't already ordered with last name and comma
            if (!tempName.Contains(","))
            {
                string[] tempParts = tempName.Split(' ');
                if (tempParts != null && tempParts.Count() > 0)
                {
                    // The last space-separated word is taken as the last name. For example, "JOHN
                    // A SMITH" becomes "SMITH, JOHN A".
                    string lastName = tempParts.Last();

                    // Perform replacement.
                    tempName = lastName + ", " + Landmark.Domain.MainModule.Entities.StringExtensions.NullSafeTrim(tempName.Substring(0, tempName.Length - lastName.Length));
                }
            }

            return tempName;
        }


        /// <summary>
        /// Checks the washer setting from the config to determine how/if the system should
        /// process commas in the auto indexed field.  Default behavior is to remove them.
        /// </summary>
        /// <param name="name"></param>
        private string ProcessNameCommas(string name)
        {
            // With no settings retriever, the name is returned with its commas untouched.
            if (this.SettingRetriever != null)
            {
                // LBXReadCommaNames="False" means don't read comma, which will then be stripped as well.
                // LBXTrimNamesBetweenCommas="False" means don't trim whitespace between commas, "True" means that is to be trimmed.
                bool LBXReadCommaNames = this.SettingRetriever.GetCommaInNames();
                bool LBXTrimNamesBetweenComas = this.SettingRetriever.TrimNamesBetweenComas;

                // When commas are kept and trimming is on, "SMITH , JOHN" becomes "SMITH,JOHN".
                // When commas are kept without trimming, the name is unchanged.
                if (LBXReadCommaNames) //true means DO keep comma as client expects
                {
                    if (LBXTrimNamesBetweenComas)
                    {
                        name = name.Replace(", ", ",").Replace(" ,", ",");
                    }
                }
                else
                {
                    // Commas are replaced by single spaces in order from widest to narrowest
                    // pattern. For example, "SMITH, JOHN" becomes "SMITH JOHN" and "SMITH,JOHN"
                    // becomes "SMITH JOHN".
                    name = name.Replace(" , ", " ").Replace(", ", " ").Replace(" ,", " ").Replace(",", " ");
                }
            }

            return name;
        }


        /// <summary>
        /// Performs formatting and cleansing on a party name prior to committing it to the document.  
        /// The processor passes in the fields already parsed by the vendor (same as the system does) so we don't have to parse again
        /// </summary>
        /// <param name="fullName"></param>
        /// <param name="capacity"></param>
        /// <param name="isBusinessName"></param>
        /// <returns></returns>
        private string PerformNameTransformations(string fullName, string capacity, bool isBusinessName)
        {
            // Reordering must run before comma handling. ReformatPersonName skips any name that
            // already contains a comma, and ProcessNameCommas may strip or keep that comma.
            if (!isBusinessName)
            {
                fullName = ReformatPersonName(fullName);
            }

            fullName = ProcessNameCommas(fullName);

            // Capacity is appended after comma processing, so commas inside it are left untouched.
            // For example, "SMITH, JOHN" with capacity "TRUSTEE" gives "SMITH, JOHN TRUSTEE".
            if (!string.IsNullOrWhiteSpace(capacity))
            {
                fullName = fullName + " " + capacity;
            }

            return fullName;
        }

        /// <summary>
        /// Processes an incoming index field to check if it should update the Document object
        /// </summary>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        private void ProcessIndexFieldDocument(UwsIndexDataSendField indexField, Document doc, TypeAccessor typeAccess)
        {
            if (indexField != null)
            {
                if (indexField.IsTable)
                {
                    ProcessIndexFieldDocumentTable(indexField, doc, typeAccess);
                }
                else
                {
                    IndexFieldMapping fieldMapping = GetIndexFieldMapping(indexField);

                    // Blank values and unmapped fields leave the document property unchanged.
                    if (!string.IsNullOrWhiteSpace(fieldMapping?.FieldName) && !string.IsNullOrWhiteSpace(indexField.Value))
                    {
                        SetObjectFieldValue(typeAccess, fieldMapping.FieldName, indexField.Value, doc);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the Document object from each mapped column of a table field
        /// </summary>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        private void ProcessIndexFieldDocumentTable(UwsIndexDataSendField indexField, Document doc, TypeAccessor typeAccess)
        {
            if (indexField != null && indexField.IsTable &&
                indexField.Rows != null && indexField.Rows.Count > 0)
            {
                foreach (var row in indexField.Rows)
                {
                    // Every mapped column is written onto the one document. When several rows
                    // carry the same field, the last row's value is the one kept.
                    foreach (var col in row.Columns)
                    {
                        if (!string.IsNullOrWhiteSpace(col.MapTo))
                        {
                            IndexFieldMapping fieldMapping = IndexFieldMappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, col.MapTo, StringComparison.CurrentCultureIgnoreCase));

                            if (!string.IsNullOrWhiteSpace(fieldMapping?.FieldName) && !string.IsNullOrWhiteSpace(col.Value))
                            {
                                SetObjectFieldValue(typeAccess, fieldMapping.FieldName, col.Value, doc);
                            }
                        }
                    }
                }
            }
        }

        #endregion


        #region Update Document Reference methods
        /// <summary>
        /// Processes an incoming index field to check if it should update a DocumentReference object
        /// </summary>
        /// <param name="indexFieldMapping"></param>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        private void ProcessIndexFieldReference(IndexFieldMapping indexFieldMapping, UwsIndexDataSendField indexField, Document doc, TypeAccessor typeAccess)
        {
            if (indexField != null)
            {
                // Slightly different handling of references since they have no unique key in the
                // index table of cross reference fields.  Each field associated to the vendor file is
                // just mapped to associated field from the XRef object table
                if (indexField.IsTable)
                {
                    ProcessIndexFieldReferenceTable(indexField, doc, typeAccess);
                }
                else if (!string.IsNullOrWhiteSpace(indexField.Value))
                {
                    ProcessIndexFieldReferenceSingle(indexFieldMapping, indexField.Value, doc, null, typeAccess);
                }

                // Resolve each cross reference on the document to a known document
                foreach (var docRef in doc.DocumentReferences)
                {
                    Document refDoc = null;

                    if (!string.IsNullOrWhiteSpace(docRef.CFNKeyPunch))
                    {
                        // Strip non-alpha numeric
                        var charReplacer = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9]");
                        // Clerk file numbers are compared with punctuation removed. For example,
                        // "2020-012345" becomes "2020012345" before the lookup.
                        docRef.CFNKeyPunch = charReplacer.Replace(docRef.CFNKeyPunch, string.Empty);
                        docRef.DisplayText = docRef.CFNKeyPunch;

                        // Find the referenced document
                        refDoc = DocRepository.GetFilteredElements(x => x.ClerkFileNumber == docRef.CFNKeyPunch).FirstOrDefault();
                    }
                    else if (!string.IsNullOrWhiteSpace(docRef.BookKeyPunch) &&
                        !string.IsNullOrWhiteSpace(docRef.PageKeyPunch))
                    {
                        // Assign display text using the legacy behavior
                        docRef.DisplayText = docRef.BookKeyPunch + " / " + docRef.PageKeyPunch;

                        // Find the referenced document
                        refDoc = DocRepository.GetFilteredElements(x => x.PageNumber == docRef.PageKeyPunch && x.BookNumber == docRef.BookKeyPunch).FirstOrDefault();

                        if (!string.IsNullOrWhiteSpace(refDoc?.BookType))
                        {
                            // When the referenced document has a book type, it is prefixed to the
                            // display text. For example, "OR 123 / 45".
                            docRef.DisplayText = refDoc.BookType + " " + docRef.DisplayText;
                        }
                    }


                    // -1 marks a reference that could not be matched to a known document. Such
                    // references are shown with a leading "- ".
                    docRef.DocumentRefId = (refDoc != null) ? refDoc.Id : -1;
                    if (docRef.DocumentRefId == -1)
                        docRef.DisplayText = "- " + docRef.DisplayText;
                }
            }
        }


        /// <summary>
        /// Updates the DocumentReference object when the value being set is in a table
        /// </summary>
        /// <param name="indexField"></param>
        /// <param name="doc"></param>
        /// <param name="typeAccess"></param>
        private void ProcessIndexFieldReferenceTable(UwsIndexDataSendField indexField, Document doc, TypeAccessor typeAccess)
        {
            if (indexField != null && indexField.IsTable &&
                indexField.Rows != null && indexField.Rows.Count > 0)
            {
                // Assumption is made where each row is going to be separate reference object for a document
                foreach (var row in indexField.Rows)
                {
                    // Make sure the row has columns
                    if (row.Columns?.Count > 0)
                    {
                        // Each row with columns becomes a new reference for this document, even if
                        // none of its columns map.
                        var addDocRef = new DocumentReference();
                        addDocRef.DocumentId = doc.Id;

                        foreach (var col in row.Columns)
                        {
                            // Columns are resolved within the DocumentReference table only.
                            IndexFieldMapping fieldMapping = GetIndexFieldMappingByMapToNameAndTableName(col.MapTo, "DocumentReference");

                            // Break out the fields to the reference in DocumentReference
                            if (fieldMapping != null)
                            {
                                ProcessIndexFieldReferenceSingle(fieldMapping, col.Value, doc, addDocRef, typeAccess);
                            }
                        }


                        if (addDocRef != null)
                        {
                            doc.DocumentReferences.Add(addDocRef);
                            DocRefRepository.Add(addDocRef);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets a mapped field on the given document reference, creating a new reference when none is given.
        /// </summary>
        /// <param name="indexFieldMapping"></param>
        /// <param name="vendorFieldValue"></param>
        /// <param name="doc"></param>
        /// <param name="existingDocRef"></param>
        /// <param name="typeAccess"></param>
        private void ProcessIndexFieldReferenceSingle(IndexFieldMapping indexFieldMapping, string vendorFieldValue, Document doc, DocumentReference existingDocRef, TypeAccessor typeAccess)
        {
            if (!string.IsNullOrWhiteSpace(indexFieldMapping?.VendorFieldName)
                && !string.IsNullOrWhiteSpace(vendorFieldValue))
            {
                DocumentReference dr = null;

                if (existingDocRef != null)
                {
                    dr = existingDocRef;
                }
                else
                {
                    // With no existing reference given, every single value creates its own new
                    // reference. Two single reference fields therefore produce two references.
                    var drAdd = new DocumentReference
                    {
                        // Always link to the existing document
                        DocumentId = doc.Id
                    };
                    doc.DocumentReferences.Add(drAdd);
                    DocRefRepository.Add(drAdd);

                    dr = drAdd;
                }

                if (dr != null)
                {
                    SetObjectFieldValue(typeAccess, indexFieldMapping.FieldName, vendorFieldValue, dr);
                }
            }
        }
        #endregion

        public void IndexingTest()
        {
            
        }
    }
}
