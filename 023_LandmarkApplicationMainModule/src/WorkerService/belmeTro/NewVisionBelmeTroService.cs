/*
 * Accepts NewVision PRIA packages and answers status requests for them, converting between the
 * NewVision XML classes and the Landmark PRIA 2.4.1 classes kept in the belmeTro repository. On
 * submission, a header and package XML are parsed and checked for a packet id, an unused cross
 * reference and a known agent. The package is rebuilt as a Landmark request group, serialized, and
 * stored with the packet id as its cross reference number. On retrieval, the stored cross
 * reference's recording status is turned into a one-letter NewVision code, which picks a plain
 * status reply, an error reply, or a full recorded package with images, endorsement data and fees.
 * Both public entry points catch every exception and always return serialized XML instead of
 * throwing.
 */
namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    using Landmark.Application.MainModule.OrderManagementService;
    using Landmark.Application.MainModule.QueryManagementService;
    using Landmark.Application.MainModule.WorkerService;
    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Assessor;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business;
    using NewVision = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.NewVision;
    using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242;
    using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.pria24;
    using PRIA_DOCUMENT_Type = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242.PRIA_DOCUMENT_Type;
    using PRIA_GRANTOR_Type = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242.PRIA_GRANTOR_Type;
    using PRIA_GRANTEE_Type = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242.PRIA_GRANTEE_Type;
    using PRIA_EMBEDDED_FILE_Type = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242.PRIA_EMBEDDED_FILE_Type;
    using Landmark.Domain.MainModule.BelmeTroValidation;
    using Landmark.Infrastructure.CrossCutting.Annotate.Wcf;
    using Landmark.Infrastructure.CrossCutting.Utility;
    using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Service behind the NewVision belmeTro endpoints. Each instance keeps its own lazily built
    /// status table. All other state comes from the repositories and settings passed to the base
    /// class.
    /// </summary>
    public class NewVisionBelmeTroService : BelmeTroService, INewVisionBelmeTroService, IInitLandmarkConnection
    {
        /// <summary>
        /// One-letter NewVision status codes. They are the keys of NewVisionStatuses and the values
        /// GetStatusCodeFromLandmarkStatusMessage can return. Only U, R, V and P are produced from
        /// a Landmark status message; A and D are listed but never derived in this class.
        /// </summary>
        private const string StatusUnknown = "U";
        private const string StatusRejected = "R";
        private const string StatusValidated = "V";
        private const string StatusVerifiedAndPendingRecording = "A";
        private const string StatusDoNotResubmit = "D";
        private const string StatusVerifiedAndRecorded = "P";
        private const string StatusUnknownMessage = "Unknown";
        /// <summary>
        /// Descriptions sent as the STATUS _Description for plain status replies, looked up by code
        /// through NewVisionStatuses. The verified-and-recorded text is also used directly in the
        /// recorded package reply.
        /// </summary>
        private const string StatusRejectedMessage = "eRejected: Batch is not in compliance with established rules.";
        private const string StatusValidatedMessage = "eValidated: Batch has been parsed and s in compliance with automated validation rules";
        private const string StatusVerifiedAndPendingRecordingMessage = "Batch has been verified by a clerk and is pending recording";
        private const string StatusDoNotResubmitMessage = "DO NOT resubmit this batch. A system related problem has been identified and has been suspended until the cause has been found and a solution enacted.";
        private const string StatusVerifiedAndRecordedMessage = "Verified and recorded";
        /// <summary>
        /// Backing field for NewVisionStatuses; it stays null until the property is first read.
        /// </summary>
        private Dictionary<string, string> _NewVisionStatuses;

        /// <summary>
        /// Maps each status code to its description. It is built on first access and then reused
        /// for the life of the instance, so later reads return the same dictionary.
        /// </summary>
        private Dictionary<string, string> NewVisionStatuses
        {
            get
            {
                // Dictionary.Add throws on a duplicate key, so each status constant has to stay
                // distinct for this table to build.
                if (_NewVisionStatuses == null)
                {
                    _NewVisionStatuses = new Dictionary<string, string>();
                    _NewVisionStatuses.Add(StatusUnknown, StatusUnknownMessage);
                    _NewVisionStatuses.Add(StatusRejected, StatusRejectedMessage);
                    _NewVisionStatuses.Add(StatusValidated, StatusValidatedMessage);
                    _NewVisionStatuses.Add(StatusVerifiedAndPendingRecording, StatusVerifiedAndPendingRecordingMessage);
                    _NewVisionStatuses.Add(StatusDoNotResubmit, StatusDoNotResubmitMessage);
                    _NewVisionStatuses.Add(StatusVerifiedAndRecorded, StatusVerifiedAndRecordedMessage);
                }
                return _NewVisionStatuses;
            }
        }

        /// <summary>
        /// Takes every repository and service the base class needs and forwards them all unchanged.
        /// The arguments are passed to the base in a different order than the parameter list, so a
        /// change to either list has to match the base constructor's signature by position.
        /// </summary>
        public NewVisionBelmeTroService(
            ILogInfoRepository logInfoRepository,
            ISettingRepository settingRepository,
            IDocumentTypeRepository documentTypeRepository,
            IBelmeTroRepository belmetroRepository,
            IOrderService orderService,
            IAgentRepository agentRepository,
            IGlobalRepository globalRepository,
            IPaymentTypeRepository paymentTypeRepository,
            IFeeRepository feeRepository,
            IDocumentTypeFeeRepository documentTypeFeeRepository,
            ILookupListRepository LookupListRepository,
            IBelmeTroValidationRepository belmeTroValidationRepository,
            IDocumentTypeFieldRepository DocumentTypeFieldRepository,
            IBelmeTroDocumentTypeRepository belmeTroDocumentTypeRepository,
            IRateRepository rateRepository,
            IJurisdictionRepository jurisdictionRepository,
            IJurisdictionRateRepository jurisdictionRateRepository,
            IAssessorRepository assessorRepository,
            IEmailTypeRepository emailTypeRepository,
            IGSCCCALogRepository gSCCCALogRepository,
            IQueryManagementservice queryManagementservice,
            IUserRepository userRepository) : base(
                logInfoRepository,
                settingRepository,
                documentTypeRepository,
                belmetroRepository,
                agentRepository,
                orderService,
                globalRepository,
                paymentTypeRepository,
                feeRepository,
                documentTypeFeeRepository,
                LookupListRepository,
                DocumentTypeFieldRepository,
                belmeTroDocumentTypeRepository,
                emailTypeRepository,
                rateRepository,
                jurisdictionRepository,
                jurisdictionRateRepository,
                assessorRepository,
                gSCCCALogRepository,
                queryManagementservice,
                userRepository,
                belmeTroValidationRepository)
        {
        }

        /// <summary>
        /// Handles one package submission and always returns a serialized NewVisionRequestResponse.
        /// Each failed check sets a single error message and skips the remaining steps; that
        /// message becomes the response with ERROR_CODE "-1". When nothing fails, the package is
        /// stored and ERROR_CODE "0" is returned. Exceptions are logged and their message is
        /// returned the same way.
        /// </summary>
        public string NewVision_SubmitPackage(string input_header, string input_xml)
        {
            string error = null;
            Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business.NewVisionRequestResponse nvSubmitResponse;

            try
            {
                WriteToLandmarkLog("Submitting NewVision PRIA Package...");

                // The raw input is written to disk, when enabled, before any parsing. This means
                // malformed submissions are kept as well, and a failure while writing only gets
                // logged.
                SaveSubmissionFiles(input_header, input_xml);

                // The header is parsed on its own, separately from the package body. Its PacketId
                // becomes the cross reference number for everything stored and looked up later.
                var nvInputHeader = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business.NewVision.GetNewVisionInputHeaderFromXmlString(input_header);

                // A missing header or a blank PacketId or PacketFrom gives the generic
                // invalid-header error without the package body ever being read.
                if (nvInputHeader != null && !string.IsNullOrWhiteSpace(nvInputHeader.PacketId) && !string.IsNullOrWhiteSpace(nvInputHeader.PacketFrom))
                {
                    // Rejects a PacketId that is already stored as a cross reference, so one
                    // packet id cannot be saved twice. A resubmission gets an error and nothing is
                    // written.
                    if (_belmetroRepository.BelmeTroExistsForCrossRef(nvInputHeader.PacketId))
                    {
                        WriteToLandmarkLog($"belmeTro item already exists for CrossRefNum {nvInputHeader.PacketId}...");
                        error = $"Package already exists for identifier: {nvInputHeader.PacketId}";
                    }
                    else
                    {
                        // The helper returns null only for blank input. Malformed XML makes the
                        // serializer throw instead, and that ends up in the catch below with the
                        // serializer's message returned to the caller.
                        var nvInputXml = GetNewVisionRequestGroupFromXmlString(input_xml);

                        if (nvInputXml != null)
                        {
                            var agentCode = GetAgentCodeFromNewVisionRequestGroup(nvInputXml);

                            // The agent code comes from REQUEST.InternalAccountIdentifier in the
                            // package, not from the header. A blank code or one that resolves to
                            // no agent id stops the submission.
                            if (!IsAgentCodeValidForBelmeTro(agentCode))
                            {
                                WriteToLandmarkLog($"Invalid or inactive agent code: {agentCode}");
                                error = $"Package {nvInputHeader.PacketId} is from an invalid agent ({agentCode}) and cannot be submitted.";
                            }
                            else
                            {
                                // The package is stored as the converted Landmark XML, not the
                                // original NewVision text, with the packet id set as the package
                                // identifier inside it and also as the record's cross reference.
                                var packageXml = ConvertNewVisionPackageToLandmarkFormat(nvInputXml, nvInputHeader.PacketId, agentCode);
                                SaveBelmetro(packageXml, nvInputHeader.PacketId);
                            }
                        }
                        else
                        {
                            error = $"Package {nvInputHeader.PacketId} is of an invalid format and cannot be submitted.";
                        }
                    }

                }
                else
                {
                    error = $"Invalid header included in submission.";
                }
            }
            catch (Exception ex)
            {
                // Any failure in parsing, conversion or the repository ends up here. The exception
                // message becomes the response message, so the caller still gets a well-formed XML
                // reply.
                WriteErrorLog(ex);
                error = ex.Message;
            }

            // A null or whitespace error means success. For example, after a duplicate the reply
            // is ERROR_CODE "-1" with "Package already exists for identifier: X".
            nvSubmitResponse = GetNewVisionRequestResponse(error);

            WriteToLandmarkLog("Finished processing NewVision PRIA package submission.");

            // Uses the local serializer, which leaves out the XML declaration and namespace
            // attributes. Replies from the retrieve path go through SerializerExtensionMethods
            // instead.
            return SerializeToXmlString<Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business.NewVisionRequestResponse>(nvSubmitResponse);
        }

        /// <summary>
        /// Answers a status request for one packet. Empty input, an unparseable request, a missing
        /// PACKET_ID or any exception all produce an error reply with status U and blank cross
        /// reference and vendor fields. Valid requests are answered by GetResponseString from the
        /// stored recording status.
        /// </summary>
        [WcfInfiniteTimeout]
        public string NewVision_RetrievePackage(string input_xml)
        {
            string response = null;
            try
            {
                // Empty input is answered before anything is saved to disk. The message text goes
                // into STATUS/ERROR/_Description.
                if (string.IsNullOrWhiteSpace(input_xml))
                {
                    response = GetErrorResponse(string.Empty, string.Empty, StatusUnknown, "input_xml is empty");
                }
                else
                {
                    // The request is saved, when enabled, before it is parsed, so requests that
                    // fail validation are still kept.
                    SaveResponseRequest(input_xml);
                    var nsStatusRequest = Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business.NewVision.GetNewVisionStatusRequestFromXmlString(input_xml);
                    // Returns null when the request is usable, meaning it is non-null and has a
                    // PacketId. PacketFrom is not required here, unlike on submission.
                    var error = GetValidationErrorsForNewVisionStatusRequest(nsStatusRequest);

                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        response = GetErrorResponse(string.Empty, string.Empty, StatusUnknown, error);
                    }
                    else
                    {
                        // GetResponseString gets a non-null status object back from
                        // GetStatusForCrossRef, whose code defaults to U.
                        response = GetResponseString(nsStatusRequest);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
                // The exception message is sent back as the error description, with status U.
                response = GetErrorResponse(string.Empty, string.Empty, StatusUnknown, ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Deserializes the package body into the NewVision request group. Blank input returns
        /// null; any other input is handed to XmlSerializer, which throws on XML that does not
        /// match the type.
        /// </summary>
        private NewVision.REQUEST_GROUP GetNewVisionRequestGroupFromXmlString(string nvXml)
        {
            NewVision.REQUEST_GROUP nvRequestGroup = null;

            if (!string.IsNullOrWhiteSpace(nvXml))
            {
                // The default namespace given here is applied to elements with no namespace of
                // their own, so submitted elements have to be in this namespace to bind.
                var serializer = new XmlSerializer(typeof(NewVision.REQUEST_GROUP), "http://www.pria.us");

                using (TextReader reader = new StringReader(nvXml))
                {
                    nvRequestGroup = (NewVision.REQUEST_GROUP)serializer.Deserialize(reader);
                }
            }

            return nvRequestGroup;
        }

        /// <summary>
        /// Null-safe chain that returns null when the group or its REQUEST is missing.
        /// IsAgentCodeValidForBelmeTro treats that null as invalid.
        /// </summary>
        private string GetAgentCodeFromNewVisionRequestGroup(NewVision.REQUEST_GROUP nvRequestGroup) => nvRequestGroup?.REQUEST?.InternalAccountIdentifier;

        /// <summary>
        /// ERROR_CODE is "0" with the fixed success message when errorInfo is null or whitespace.
        /// Otherwise it is "-1" with errorInfo as MESSAGE.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business.NewVisionRequestResponse GetNewVisionRequestResponse(string errorInfo)
        {
            return new Domain.MainModule.Entities.Business.Services.BelmeTro.Business.NewVisionRequestResponse()
            {
                ERROR_CODE = !string.IsNullOrWhiteSpace(errorInfo) ? "-1" : "0",
                MESSAGE = !string.IsNullOrWhiteSpace(errorInfo) ? errorInfo : "DATA UPLOADED SUCCESSFULLY"
            };
        }

        /// <summary>
        /// Adds a new belmeTro row holding the converted package and commits it at once. The
        /// crossRef written here is what BelmeTroExistsForCrossRef checks on later submissions and
        /// what the retrieve path looks up.
        /// </summary>
        private void SaveBelmetro(string xml, string crossRef)
        {
            // DateTime.Now is read once, so CreateDate and SubmitDate get the same value.
            var now = DateTime.Now;
            var belmetro = new BelmeTro()
            {
                CrossRefNum = crossRef,
                PackageSubmittedS = xml,
                CreateDate = now,
                SubmitDate = now
            };

            WriteToLandmarkLog($"Adding package {crossRef} to belmetro repository...");
            _belmetroRepository.Add(belmetro);
            // The row is committed right away, so a later duplicate check within the same process
            // can see it.
            _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// A code is valid only when it is non-blank and GetAgentIdFromAgentCode returns an id
        /// greater than zero. Zero or a negative id counts as unknown.
        /// </summary>
        private bool IsAgentCodeValidForBelmeTro(string agentCode)
        {
            var isValid = false;

            if (!string.IsNullOrWhiteSpace(agentCode))
            {
                isValid = GetAgentIdFromAgentCode(agentCode) > 0;
            }

            return isValid;
        }

        /// <summary>
        /// Reads the SaveXml app setting. A missing key or any text that bool.TryParse does not
        /// accept (for example "yes") leaves canSave false, so saving is off by default.
        /// </summary>
        private bool SaveXmlRequests()
        {
            bool.TryParse(ConfigurationManager.AppSettings["SaveXml"], out bool canSave);

            return canSave;
        }

        /// <summary>
        /// Writes the raw header and package to XmlSavePath when saving is enabled, creating the
        /// folder when it does not exist. Any I/O error is logged and swallowed so the submission
        /// carries on.
        /// </summary>
        private void SaveSubmissionFiles(string input_header, string input_xml)
        {
            if (SaveXmlRequests())
            {
                try
                {
                    var savePath = ConfigurationManager.AppSettings["XmlSavePath"];

                    if (!Directory.Exists(savePath))
                    {
                        Directory.CreateDirectory(savePath);
                    }

                    // A fresh GUID prefix pairs the two files of one submission, for example
                    // "<guid>_submit_hdr.xml" and "<guid>_submit_pkg.xml", and keeps concurrent
                    // submissions from overwriting each other.
                    var guid = Guid.NewGuid().ToString();
                    var headerFile = guid + "_submit_hdr.xml";
                    var packageFile = guid + "_submit_pkg.xml";
                    // Only the package body is reformatted before saving; the header is written
                    // exactly as received.
                    var packageXml = Landmark.Domain.MainModule.Entities.StandardBelmeTro.FormatXml(input_xml);

                    File.WriteAllText(Path.Combine(savePath, headerFile), input_header);
                    File.WriteAllText(Path.Combine(savePath, packageFile), packageXml);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Same saving scheme as SaveSubmissionFiles but for retrieve requests: one
        /// "&lt;guid&gt;_retrieve.xml" per call, written only when SaveXml is true, with errors
        /// logged and ignored.
        /// </summary>
        private void SaveResponseRequest(string input_xml)
        {
            if (SaveXmlRequests())
            {
                try
                {
                    var savePath = ConfigurationManager.AppSettings["XmlSavePath"];

                    if (!Directory.Exists(savePath))
                    {
                        Directory.CreateDirectory(savePath);
                    }

                    var guid = Guid.NewGuid().ToString();
                    var requestFile = guid + "_retrieve.xml";

                    File.WriteAllText(Path.Combine(savePath, requestFile), input_xml);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// The Landmark submitting party is identified only by the agent code taken from the
        /// package, placed in a single-element array.
        /// </summary>
        private PRIA_SUBMITTING_PARTY_Type[] GetLandmarkSubmittingParty(string agentCode)
        {
            return new PRIA_SUBMITTING_PARTY_Type[]
            {
                new PRIA_SUBMITTING_PARTY_Type()
                {
                    LoginAccountIdentifier = agentCode
                }
            };
        }

        /// <summary>
        /// Starts the chain of converters that copy the NewVision tree level by level (request,
        /// PRIA request, package, document). Each level always returns a one-element array. When
        /// its input part is missing, that element is null rather than the array being empty.
        /// </summary>
        private REQUEST_Type[] GetLandmarkRequestForNewVisionRequestGroup(NewVision.REQUEST_GROUP nvRequestGroup, string crossRef)
        {
            REQUEST_Type request = null;

            if (nvRequestGroup?.REQUEST != null)
            {
                request = new REQUEST_Type()
                {
                    RequestDateTime = DateTime.Now.ToString("s"),
                    PRIA_REQUEST = GetLandmarkPriaRequestForNewVisionRequest(nvRequestGroup.REQUEST, crossRef)
                };
            }

            return new REQUEST_Type[] { request };
        }

        /// <summary>
        /// Wraps the converted package in a single PRIA request. The element is null when the
        /// NewVision request has no PRIA_REQUEST.
        /// </summary>
        private PRIA_REQUEST_Type[] GetLandmarkPriaRequestForNewVisionRequest(NewVision.REQUEST_GROUPREQUEST nvRequest, string crossRef)
        {
            PRIA_REQUEST_Type priaRequest = null;
            if (nvRequest?.PRIA_REQUEST != null)
            {
                priaRequest = new PRIA_REQUEST_Type()
                {
                    PACKAGE = GetLandmarkPackageForNewVisionPriaRequest(nvRequest.PRIA_REQUEST, crossRef)
                };
            }

            return new PRIA_REQUEST_Type[] { priaRequest };
        }

        /// <summary>
        /// The package identifier is set to the caller's crossRef (the header's PacketId), not to
        /// any id inside the NewVision package.
        /// </summary>
        private PRIA_PACKAGE_Type[] GetLandmarkPackageForNewVisionPriaRequest(NewVision.REQUEST_GROUPREQUESTPRIA_REQUEST nvPriaRequest, string crossRef)
        {
            PRIA_PACKAGE_Type package = null;

            if (nvPriaRequest?.PACKAGE != null)
            {
                package = new PRIA_PACKAGE_Type()
                {
                    _Identifier = crossRef,
                    PRIA_DOCUMENT = GetLandmarkPriaDocumentForNewVisionPackage(nvPriaRequest.PACKAGE)
                };
            }

            return new PRIA_PACKAGE_Type[] { package };
        }

        /// <summary>
        /// Only the NewVision package's single PRIA_DOCUMENT is converted, so the Landmark package
        /// always has one document with sequence "1". The version, recordable flag and sequence are
        /// fixed values, while the document type fills both RecordableDocumentType and _Code.
        /// </summary>
        private PRIA_DOCUMENT_Type[] GetLandmarkPriaDocumentForNewVisionPackage(NewVision.REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGE nvPackage)
        {
            PRIA_DOCUMENT_Type priaDocument = null;

            if (nvPackage?.PRIA_DOCUMENT != null)
            {
                priaDocument = new PRIA_DOCUMENT_Type()
                {
                    PRIAVersionIdentifier = "2.4.1",
                    DocumentNonRecordableIndicator = "N",
                    RecordableDocumentSequenceIdentifier = "1",
                    RecordableDocumentType = nvPackage.PRIA_DOCUMENT._Type,
                    _Code = nvPackage.PRIA_DOCUMENT._Type,
                    RecordableDocumentTypeOtherDescription = nvPackage.PRIA_DOCUMENT._TypeOtherDescription,
                    GRANTOR = GetLandmarkGrantorsForNewVisionPriaDocument(nvPackage.PRIA_DOCUMENT),
                    GRANTEE = GetLandmarkGranteesForNewVisionPriaDocument(nvPackage.PRIA_DOCUMENT),
                    EMBEDDED_FILE = GetLandmarkEmbeddedFileForNewVisionPriaDocument(nvPackage.PRIA_DOCUMENT),
                    CONSIDERATION = GetLandmarkConsiderationForNewVisionPriaDocument(nvPackage.PRIA_DOCUMENT),
                    KEY = GetLandmarkCaseNumberKeyForNewVisionPriaDocument(nvPackage.PRIA_DOCUMENT)
                };
            }

            return new PRIA_DOCUMENT_Type[] { priaDocument };
        }

        /// <summary>
        /// Emits one key named "DocumentLegal.CaseNumber" only when the document has a non-blank
        /// case number. Otherwise it returns null, so the KEY element is left out rather than sent
        /// empty.
        /// </summary>
        private PRIA_KEY_Type[] GetLandmarkCaseNumberKeyForNewVisionPriaDocument(NewVision.REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENT nvPriaDocument)
        {
            PRIA_KEY_Type[] caseNumberKey = null;

            if (!string.IsNullOrWhiteSpace(nvPriaDocument?._CaseNumber))
            {
                caseNumberKey = new PRIA_KEY_Type[]
                {
                    new PRIA_KEY_Type()
                    {
                        _Name = "DocumentLegal.CaseNumber",
                        _Value = nvPriaDocument._CaseNumber
                    }
                };
            }

            return caseNumberKey;
        }

        /// <summary>
        /// Consideration is included only for an amount above zero. A missing CONSIDERATION or a
        /// zero or negative amount leaves it null.
        /// </summary>
        private PRIA_CONSIDERATION_Type[] GetLandmarkConsiderationForNewVisionPriaDocument(NewVision.REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENT nvPriaDocument)
        {
            PRIA_CONSIDERATION_Type[] consideration = null;

            if (nvPriaDocument != null)
            {
                if (nvPriaDocument.CONSIDERATION?._Amount > 0)
                {
                    consideration = new PRIA_CONSIDERATION_Type[]
                    {
                        new PRIA_CONSIDERATION_Type()
                        {
                            // Format "N" uses the current culture's group separators and two
                            // decimals, for example 1234.5 becomes "1,234.50" under en-US.
                            _Amount = nvPriaDocument.CONSIDERATION._Amount.ToString("N")
                        }
                    };
                }
            }

            return consideration;
        }

        /// <summary>
        /// Converts every NewVision grantor one for one and keeps its entity indicator. With no
        /// grantors, or a null document, it returns null rather than an empty array.
        /// </summary>
        private PRIA_GRANTOR_Type[] GetLandmarkGrantorsForNewVisionPriaDocument(NewVision.REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENT nvPriaDocument)
        {
            var grantorsCount = nvPriaDocument?.GRANTOR?.Length ?? 0;
            PRIA_GRANTOR_Type[] grantors = null;

            if (grantorsCount > 0)
            {
                grantors = new PRIA_GRANTOR_Type[grantorsCount];

                if (grantorsCount > 0)
                {
                    grantors = nvPriaDocument.GRANTOR.Select(x =>
                    {
                        return new PRIA_GRANTOR_Type()
                        {
                            _UnparsedName = !string.IsNullOrWhiteSpace(x._UnparsedName) ? x._UnparsedName : (x._LastName + ", " + x._FirstName),
                            _FirstName = x._FirstName,
                            _LastName = x._LastName,
                            NonPersonEntityIndicator = x._NonPersonEntityIndicator
                        };
                    }).ToArray();
                }
            }

            return grantors;
        }

        /// <summary>
        /// Same one-for-one conversion as the grantors, including the "Last, First" fallback for a
        /// blank unparsed name. It returns null when there are no grantees.
        /// </summary>
        private PRIA_GRANTEE_Type[] GetLandmarkGranteesForNewVisionPriaDocument(NewVision.REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENT nvPriaDocument)
        {
            var granteesCount = nvPriaDocument?.GRANTEE?.Length ?? 0;
            PRIA_GRANTEE_Type[] grantees = null;

            if (granteesCount > 0)
            {
                grantees = nvPriaDocument.GRANTEE.Select(x =>
                {
                    return new PRIA_GRANTEE_Type()
                    {
                        _UnparsedName = !string.IsNullOrWhiteSpace(x._UnparsedName) ? x._UnparsedName : (x._LastName + ", " + x._FirstName),
                        _FirstName = x._FirstName,
                        _LastName = x._LastName,
                        NonPersonEntityIndicator = x._NonPersonEntityIndicator
                    };
                }).ToArray();
            }

            return grantees;
        }

        /// <summary>
        /// Copies the base64 document text into a Landmark embedded file. The returned array always
        /// has one element, and that element is null when there is no EMBEDDED_FILE or its DOCUMENT
        /// is blank.
        /// </summary>
        private PRIA_EMBEDDED_FILE_Type[] GetLandmarkEmbeddedFileForNewVisionPriaDocument(NewVision.REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENT nvPriaDocument)
        {
            PRIA_EMBEDDED_FILE_Type fileType = null;

            if (nvPriaDocument?.EMBEDDED_FILE != null)
            {
                // A blank DOCUMENT counts the same as a missing file, so no empty image gets
                // passed on.
                if (!string.IsNullOrWhiteSpace(nvPriaDocument?.EMBEDDED_FILE?.DOCUMENT))
                {
                    fileType = new PRIA_EMBEDDED_FILE_Type()
                    {
                        FileDescription = nvPriaDocument.EMBEDDED_FILE._Name,
                        FileEncodingType = "Base64",
                        MIMEType = "TIF",
                        EmbeddedFileType = "Image",
                        EmbeddedFileName = nvPriaDocument.EMBEDDED_FILE._Name,
                        DOCUMENT = new DOCUMENT_Type()
                        {
                            DocumentNonRecordableIndicator = "N",
                            _Code = nvPriaDocument._Type,
                            Value = nvPriaDocument.EMBEDDED_FILE.DOCUMENT
                        }
                    };
                }
            }

            return new PRIA_EMBEDDED_FILE_Type[] { fileType };
        }

        /// <summary>
        /// Builds the Landmark request group from the NewVision group and serializes it to UTF-8
        /// XML. That string is what SaveBelmetro stores. A null group returns null.
        /// </summary>
        private string ConvertNewVisionPackageToLandmarkFormat(NewVision.REQUEST_GROUP nvRequestGroup, string crossRef, string agentCode)
        {
            string packageXml = null;

            if (nvRequestGroup != null)
            {
                var priaPackage = new PRIA_REQUEST_GROUP_Type()
                {
                    PRIAVersionIdentifier = "2.4.1",
                    SUBMITTING_PARTY = GetLandmarkSubmittingParty(agentCode),
                    REQUEST = GetLandmarkRequestForNewVisionRequestGroup(nvRequestGroup, crossRef)
                };

                // The helper name says UTF-8; its exact output is set by the serializer extension,
                // not here.
                packageXml = SerializerExtensionMethods.SerializeResponseUtf8<PRIA_REQUEST_GROUP_Type>(priaPackage);
            }

            return packageXml;
        }

        /// <summary>
        /// Chooses the reply for a valid status request from the mapped status code. R sends back
        /// the stored Landmark message as an error. P sends the full recorded package. Every other
        /// code sends a plain status with the description from the status table.
        /// </summary>
        private string GetResponseString(Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business.NewVisionStatusRequest newVisionStatusRequest)
        {
            string response = null;
            var vendorCode = newVisionStatusRequest.PacketFrom;
            var crossRef = newVisionStatusRequest.PacketId;
            var newVisionStatusInfo = GetStatusForCrossRef(crossRef);

            if (newVisionStatusInfo != null)
            {
                // The switch compares the upper-cased code, but the table lookups use the code as
                // stored. Both are the same for the codes GetStatusCodeFromLandmarkStatusMessage
                // produces, since all the constants are upper case.
                switch (newVisionStatusInfo.NewVisionStatusCode.ToUpper())
                {
                    case StatusUnknown:
                    case StatusValidated:
                    case StatusVerifiedAndPendingRecording:
                    case StatusDoNotResubmit:
                        response = GetStatusResponse(newVisionStatusInfo.NewVisionStatusCode, NewVisionStatuses[newVisionStatusInfo.NewVisionStatusCode]);
                        break;
                    // For a rejection, the reply carries the cross reference and PacketFrom, and
                    // the stored Landmark status text (for example one starting "Suspended") as
                    // the error description.
                    case StatusRejected:
                        response = GetErrorResponse(crossRef, vendorCode, newVisionStatusInfo.NewVisionStatusCode, newVisionStatusInfo.LandmarkStatusMessage);
                        break;
                    // Only a recorded package gets document data back. This call can return null
                    // when no belmeTro record is found for return.
                    case StatusVerifiedAndRecorded:
                        response = GetRecordedPackage(crossRef);
                        break;
                    default:
                        response = GetStatusResponse(newVisionStatusInfo.NewVisionStatusCode, NewVisionStatuses[newVisionStatusInfo.NewVisionStatusCode]);
                        break;
                }
            }

            return response;
        }

        /// <summary>
        /// Returns the first problem found, or null when the request is usable. A null request
        /// (input that did not parse) is reported before a missing PacketId.
        /// </summary>
        private string GetValidationErrorsForNewVisionStatusRequest(Domain.MainModule.Entities.Business.Services.BelmeTro.Business.NewVisionStatusRequest newVisionStatusRequest)
        {
            string error = null;

            if (newVisionStatusRequest == null)
            {
                error = "invalid input_xml";
            }
            else if (string.IsNullOrWhiteSpace(newVisionStatusRequest.PacketId))
            {
                error = "input_xml does not contain a PACKET_ID";
            }

            return error;
        }

        /// <summary>
        /// Builds the NewVision reply for a recorded packet: every returnable document of the
        /// linked order with its names, recording endorsement, fees and merged TIFF image. It
        /// returns null when no belmeTro record is found for the cross reference.
        /// </summary>
        private string GetRecordedPackage(string crossRef)
        {
            string recordedPackageXml = null;
            var returnOriginals = Setting.BelmeTroReturnOriginalImages;

            WriteToLandmarkLog("Retrieving endorsed NewVision PRIA package for CrossRefNum: " + crossRef + ".");

            // The lookup is by cross reference number, which is the PacketId stored at submission.
            var belmetro = GetBelmeTroForReturnForCrossRefNumber(crossRef);

            if (belmetro != null)
            {
                // A record with no OrderId passes 0 to GetOrder. GetPriaDocumentsForOrder returns
                // an empty list for a null order.
                var order = _orderService.GetOrder(belmetro.OrderId.GetValueOrDefault(), false);
                var pria_documents = GetPriaDocumentsForOrder(order);

                // The status is always P with the recorded message here, and the transaction
                // identifier echoes the stored cross reference under type "BELMETRO".
                var recordedResponse = new NewVision.RESPONSE_GROUP()
                {
                    PRIAVersionID = "2.0",
                    RESPONDING_PARTY = null,
                    RESPOND_TO_PARTY = null,
                    RESPONSE = new NewVision.RESPONSE()
                    {
                        PRIA_RESPONSE = new NewVision.PRIA_RESPONSE()
                        {
                            PACKAGE = new NewVision.PACKAGE()
                            {
                                PRIA_DOCUMENT = pria_documents.ToArray()
                            },
                            STATUS = new NewVision.STATUS()
                            {
                                _Code = StatusVerifiedAndRecorded,
                                _Description = StatusVerifiedAndRecordedMessage
                            },
                            TRANSACTION_IDENTIFIER = new NewVision.TRANSACTION_IDENTIFIER()
                            {
                                _Type = "BELMETRO",
                                _Value = belmetro.CrossRefNum
                            }
                        }
                    }
                };

                recordedPackageXml = SerializerExtensionMethods.SerializeResponseUtf8<NewVision.RESPONSE_GROUP>(recordedResponse);
            }

            return recordedPackageXml;
        }

        /// <summary>
        /// Converts the order's primary documents in order and returns an empty list for a null
        /// order or one with no documents. Search, child and copy-CFN documents are skipped here;
        /// copy-CFN documents' fees are added to their parent in
        /// GetRecordingEndorsementFeesForDocument.
        /// </summary>
        private List<NewVision.PRIA_DOCUMENT> GetPriaDocumentsForOrder(Order order)
        {
            var priaDocuments = new List<NewVision.PRIA_DOCUMENT>();

            if (order != null)
            {
                if (order.Documents?.Count > 0)
                {
                    // A document appears in the reply only if it passes all three filters, so each
                    // returned PRIA_DOCUMENT matches one top-level recorded item.
                    foreach (var doc in order.Documents.Where(x => !x.IsSearchDoc() && !x.IsChildDoc && !x.IsCopyCfnDoc))
                    {
                        var priaDocument = GetResponsePriaDocumentForDocument(doc);
                        priaDocuments.Add(priaDocument);
                    }
                }
            }

            return priaDocuments;
        }

        /// <summary>
        /// Splits the document's names into grantors and grantees and then attaches the endorsement
        /// and the embedded image. The return-to party is always sent empty and EXECUTION is always
        /// null.
        /// </summary>
        private NewVision.PRIA_DOCUMENT GetResponsePriaDocumentForDocument(Document doc)
        {
            var grantors = new List<NewVision.GRANTOR>();
            var grantees = new List<NewVision.GRANTEE>();
            foreach (var docName in doc.DocumentNames)
            {
                // NameType 0 becomes a grantor and 1 a grantee. Any other value is dropped from
                // the reply.
                switch (docName.NameType)
                {
                    case 0:
                        grantors.Add(GetGrantorForDocumentName(docName));
                        break;
                    case 1:
                        grantees.Add(GetGranteeForDocumentName(docName));
                        break;
                    default:
                        break;
                }
            }
            var parties = new NewVision.PARTIES()
            {
                _RETURN_TO_PARTY = new NewVision.RETURN_TO_PARTY()
            };
            var docEndorsement = GetRecordingEndorsementForDocument(doc);
            var embeddedFile = GetEmbeddedFileForDocument(doc);

            return new NewVision.PRIA_DOCUMENT()
            {
                GRANTOR = grantors.ToArray(),
                GRANTEE = grantees.ToArray(),
                PARTIES = parties,
                EXECUTION = null,
                RECORDING_ENDORSEMENT = docEndorsement,
                EMBEDDED_FILE = embeddedFile
            };
        }

        /// <summary>
        /// Loads every image of the document and merges them into one base64 multi-page TIFF. If
        /// any image fails to load, meaning GetImageBytes returns null, it returns null and no
        /// partial file is sent.
        /// </summary>
        private NewVision.EMBEDDED_FILE GetEmbeddedFileForDocument(Document doc)
        {
            NewVision.EMBEDDED_FILE embeddedFile = null;
            List<byte[]> imgBytes = null;
            var hasErrors = false;

            bool returnOriginals = Setting.BelmeTroReturnOriginalImages;
            // The BelmeTroReturnOriginalImages setting picks between the original image set and
            // the normal images. Only one of the two sets is read per call.
            if (returnOriginals)
            {
                imgBytes = doc.OriginalImageSet.Select(x =>
                {
                    return _orderService.GetImageBytes(x, true);
                }).ToList();
            }
            else
            {
                imgBytes = doc.NormalImages.Select(x =>
                {
                    return _orderService.GetImageBytes(x, true);
                }).ToList();
            }

            // A single missing page drops the whole file, so the page count sent never disagrees
            // with the image.
            if (imgBytes.Any(x => x == null))
            {
                hasErrors = true;
            }

            if (!hasErrors)
            {
                embeddedFile = new NewVision.EMBEDDED_FILE()
                {
                    DOCUMENT = Convert.ToBase64String(Tiff.FromSinglePagesToMultiPage(imgBytes, (int)doc.ImagesSaveFormat)),
                    _EncodingType = "BASE64",
                    _MIMEType = "TIFF",
                    _NumberOfPages = imgBytes.Count.ToString()
                };
            }

            return embeddedFile;
        }

        /// <summary>
        /// Returns an endorsement only for a document that reports itself recorded. A null document
        /// or an unrecorded one gives null, so no RECORDING_ENDORSEMENT is sent.
        /// </summary>
        private NewVision.RECORDING_ENDORSEMENT GetRecordingEndorsementForDocument(Document doc)
        {
            NewVision.RECORDING_ENDORSEMENT endorsement = null;

            // Comparing with true covers both a null document and a false result in one test.
            if (doc?.IsRecorded() == true)
            {
                var fees = GetRecordingEndorsementFeesForDocument(doc);
                endorsement = new NewVision.RECORDING_ENDORSEMENT()
                {
                    _Number = doc.ClerkFileNumber,
                    _NumberOfPages = doc.PageCount.GetValueOrDefault().ToString(),
                    _RecordedDate = doc.RecordDate.GetValueOrDefault().ToString("yyyy-MM-dd"),
                    _RecordedTime = doc.RecordDate.GetValueOrDefault().ToString("hh:mm:ss tt"),
                    _Volume = doc.BookNumber,
                    _VOLUME_PAGE = new NewVision.VOLUME_PAGE() { _Number = doc.PageNumber },
                    _FEES = fees
                };
                endorsement._Number = doc.ClerkFileNumber;
            }

            return endorsement;
        }

        /// <summary>
        /// Lists the document's fees, plus the fees of copy-CFN documents pointing at it, as
        /// numbered FEE entries with their total. When intangible tax is isolated, fees whose
        /// ProgramControl is INTANGIBLETAX are replaced by one "Intangible Tax" entry taken from
        /// the document's IntangibleTax.
        /// </summary>
        private NewVision.FEES GetRecordingEndorsementFeesForDocument(Document doc)
        {
            var feeList = new NewVision.FEES();
            var documentFees = doc.DocumentFees.ToList();
            var newVisionFees = new List<NewVision.FEE>();
            // Copy-CFN documents are found through the parent order by CopyCfnDocumentId, which is
            // why GetPriaDocumentsForOrder can drop them without losing their fees.
            var returnDocs = doc.Order.Documents.Where(x => x.CopyCfnDocumentId == doc.Id).ToList();

            if (returnDocs.Count() > 0)
            {
                var childFees = returnDocs.SelectMany(x => x.DocumentFees).ToList();
                documentFees.AddRange(childFees);
            }

            int index = 0;
            decimal totalFee = 0.00M;
            var isolateIntangible = Setting.IsolateIntangibleTaxOnReturn;
            // Example: fees 10.00, 5.50 and an INTANGIBLETAX fee of 2.00, with IntangibleTax 2.00,
            // give entries 1 at 10.00 and 2 at 5.50, then 3 "Intangible Tax" at 2.00, with a total
            // of "17.50".
            if (isolateIntangible)
            {
                documentFees = documentFees.Where(x => !string.Equals(x.ProgramControl, "INTANGIBLETAX", StringComparison.CurrentCultureIgnoreCase)).ToList();
            }
            // Sequence identifiers start at "1" and follow list order, with parent fees before
            // child fees. "F" gives two decimals, for example 5.5 becomes "5.50".
            foreach (var fee in documentFees)
            {
                var nvFee = new NewVision.FEE()
                {
                    _SequenceIdentifier = (index + 1).ToString(),
                    _Amount = fee.TotalAmount.ToString("F"),
                    _Description = fee.Description
                };
                newVisionFees.Add(nvFee);

                totalFee += fee.TotalAmount;
                index++;
            }
            // The intangible entry is added whenever the setting is on, even when IntangibleTax is
            // zero, and it always comes last.
            if (isolateIntangible)
            {
                var intangibleFeeAmt = doc.IntangibleTax;
                var nvIntangibleFee = new NewVision.FEE()
                {
                    _SequenceIdentifier = (index + 1).ToString(),
                    _Amount = intangibleFeeAmt.ToString("F"),
                    _Description = "Intangible Tax"
                };
                newVisionFees.Add(nvIntangibleFee);

                totalFee += intangibleFeeAmt;
                index++;
            }

            feeList._FEE = newVisionFees.ToArray();
            // The total is the sum of the listed amounts, so it matches the FEE entries exactly.
            feeList._TotalAmount = totalFee.ToString("F");

            return feeList;
        }

        /// <summary>
        /// Decides between sending the full name as an entity and sending the name in parts as a
        /// person. With BelmeTroAlwaysUseFullName on, every name goes out as an entity with its
        /// full name.
        /// </summary>
        private NewVision.GRANTOR GetGrantorForDocumentName(DocumentName documentName)
        {
            NewVision.GRANTOR grantor = new NewVision.GRANTOR();
            var alwaysUseFull = Setting.BelmeTroAlwaysUseFullName;

            // Otherwise a name counts as an entity when the first name is blank and the last name
            // equals the full name ignoring case. For example FirstName "", LastName "ACME LLC",
            // FullName "Acme LLC" gives "Y" and an unparsed "Acme LLC".
            if (alwaysUseFull || (string.IsNullOrWhiteSpace(documentName.FirstName) && string.Equals(documentName.LastName, documentName.FullName, StringComparison.CurrentCultureIgnoreCase)))
            {
                grantor._NonPersonEntityIndicator = "Y";
                grantor._UnparsedName = documentName.FullName;
            }
            else
            {
                grantor._NonPersonEntityIndicator = "N";
                grantor._FirstName = documentName.FirstName;
                grantor._MiddleName = documentName.MiddleName;
                grantor._LastName = documentName.LastName;
            }

            return grantor;
        }

        /// <summary>
        /// Same rule as GetGrantorForDocumentName, applied to grantees: full name with "Y" when
        /// forced by the setting or when the name looks like an entity, otherwise first, middle and
        /// last with "N".
        /// </summary>
        private NewVision.GRANTEE GetGranteeForDocumentName(DocumentName documentName)
        {
            NewVision.GRANTEE grantee = new NewVision.GRANTEE();
            var alwaysUseFull = Setting.BelmeTroAlwaysUseFullName;

            if (alwaysUseFull || (string.IsNullOrWhiteSpace(documentName.FirstName) && string.Equals(documentName.LastName, documentName.FullName, StringComparison.CurrentCultureIgnoreCase)))
            {
                grantee._NonPersonEntityIndicator = "Y";
                grantee._UnparsedName = documentName.FullName;
            }
            else
            {
                grantee._NonPersonEntityIndicator = "N";
                grantee._FirstName = documentName.FirstName;
                grantee._MiddleName = documentName.MiddleName;
                grantee._LastName = documentName.LastName;
            }

            return grantee;
        }

        /// <summary>
        /// Minimal reply with only the status code and description; it has no package, transaction
        /// identifier or account identifier.
        /// </summary>
        private string GetStatusResponse(string statusCode, string statusMessage)
        {
            var response = new NewVision.RESPONSE_GROUP()
            {
                RESPONSE = new NewVision.RESPONSE()
                {
                    PRIA_RESPONSE = new NewVision.PRIA_RESPONSE()
                    {
                        PACKAGE = null,
                        STATUS = new NewVision.STATUS()
                        {
                            _Code = statusCode,
                            _Description = statusMessage
                        }
                    }
                }
            };

            return SerializerExtensionMethods.SerializeResponseUtf8<NewVision.RESPONSE_GROUP>(response);
        }

        /// <summary>
        /// Error reply carrying the vendor code as InternalAccountIdentifier, the cross reference
        /// under type "BELMETRO", and the message in STATUS/ERROR. The retrieve path calls it with
        /// blank cross reference and vendor code for input errors.
        /// </summary>
        private string GetErrorResponse(string crossRef, string vendorCode, string errorCode, string errorMessage)
        {
            var response = new NewVision.RESPONSE_GROUP()
            {
                RESPONSE = new NewVision.RESPONSE()
                {
                    InternalAccountIdentifier = vendorCode
                }
            };
            response.RESPONSE.PRIA_RESPONSE = new NewVision.PRIA_RESPONSE()
            {
                PACKAGE = new NewVision.PACKAGE(),
                TRANSACTION_IDENTIFIER = new NewVision.TRANSACTION_IDENTIFIER()
                {
                    _Type = "BELMETRO",
                    _Value = crossRef
                },
                STATUS = new NewVision.STATUS()
                {
                    _Code = errorCode,
                    ERROR = new NewVision.ERROR()
                    {
                        _Description = errorMessage
                    }
                }
            };

            // The package always holds one placeholder document with blank code and type and an
            // empty return-to party, even though no document is actually being returned.
            response.RESPONSE.PRIA_RESPONSE.PACKAGE.PRIA_DOCUMENT = new NewVision.PRIA_DOCUMENT[]
            {
                new Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.NewVision.PRIA_DOCUMENT()
                {
                    _Code = string.Empty,
                    _Type = string.Empty,
                    GRANTOR = null,
                    GRANTEE = null,
                    PARTIES = new NewVision.PARTIES()
                    {
                        _RETURN_TO_PARTY = new NewVision.RETURN_TO_PARTY()
                    }
                }
            };

            return SerializerExtensionMethods.SerializeResponseUtf8<NewVision.RESPONSE_GROUP>(response);
        }

        /// <summary>
        /// Starts from code U with no message and fills both fields only when GetRecordingStatus
        /// returns non-blank text for a non-blank cross reference. It never returns null.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business.LandmarkNewVisionStatus GetStatusForCrossRef(string crossRef)
        {
            var newVisionStatus = new Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business.LandmarkNewVisionStatus()
            {
                NewVisionStatusCode = StatusUnknown
            };

            if (!string.IsNullOrWhiteSpace(crossRef))
            {
                var status = GetRecordingStatus(crossRef);

                if (!string.IsNullOrWhiteSpace(status))
                {
                    newVisionStatus.LandmarkStatusMessage = status;
                    newVisionStatus.NewVisionStatusCode = GetStatusCodeFromLandmarkStatusMessage(status);
                }
            }

            return newVisionStatus;
        }

        /// <summary>
        /// Maps Landmark status text to a NewVision code, checked in order. Text starting "error"
        /// or "suspended" gives R, text starting "posted" gives P, text equal to "pending" gives V,
        /// and anything else stays U. All comparisons ignore case.
        /// </summary>
        private string GetStatusCodeFromLandmarkStatusMessage(string landmarkStatusMessage)
        {
            var newVisionStatusCode = StatusUnknown;

            if (!string.IsNullOrWhiteSpace(landmarkStatusMessage))
            {
                if (IsLandmarkStatusRejected(landmarkStatusMessage))
                {
                    newVisionStatusCode = StatusRejected;
                }
                else if (landmarkStatusMessage.StartsWith("posted", StringComparison.CurrentCultureIgnoreCase))
                {
                    newVisionStatusCode = StatusVerifiedAndRecorded;
                }
                else if (string.Equals(landmarkStatusMessage, "pending", StringComparison.CurrentCultureIgnoreCase))
                {
                    newVisionStatusCode = StatusValidated;
                }
            }

            return newVisionStatusCode;
        }

        /// <summary>
        /// A status counts as rejected when it starts with "error" or "suspended" in any case, for
        /// example "Suspended: missing page". Blank text is never rejected.
        /// </summary>
        private bool IsLandmarkStatusRejected(string landmarkStatusMessage)
        {
            var isRejected = false;

            if (!string.IsNullOrWhiteSpace(landmarkStatusMessage))
            {
                if (landmarkStatusMessage.StartsWith("error", StringComparison.CurrentCultureIgnoreCase) ||
                    landmarkStatusMessage.StartsWith("suspended", StringComparison.CurrentCultureIgnoreCase))
                {
                    isRejected = true;
                }
            }

            return isRejected;
        }

        /// <summary>
        /// Serializes the value by its runtime type into indented XML with no declaration. It is
        /// used only for the submit response.
        /// </summary>
        private string SerializeToXmlString<T>(T value)
        {
            string xmlString = null;
            // An empty namespace list stops XmlSerializer from adding the default xsi and xsd
            // namespace declarations to the root element.
            var ns = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            var xmlSerializer = new XmlSerializer(value.GetType());
            // Leaving out the declaration means the returned string starts directly with the root
            // element.
            var xmlWriterSettings = new XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = true
            };

            using (StringWriter stringWriter = new StringWriter())
            {
                using (var xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings))
                {
                    xmlSerializer.Serialize(xmlWriter, value, ns);
                    xmlString = stringWriter.ToString();
                }
            }

            return xmlString;
        }
    }
}
