/*
 * Accepts, stores and reports on electronic recording packages submitted as XML through the OnCore
 * calls. Submission checks the agent key against active agents allowed to submit, stamps that key
 * into the package, saves it as a new BelmeTro row tied to a new Order, and hands back the order
 * id as the clerk's transaction number. That number is later used in two ways. One fetches the
 * endorsed package, which is namespace-adjusted and saved back on the row. The other derives a
 * status from the row's errors and the order's posting, suspension and image endorsement. Database
 * logging depends on the LoggingType setting, which is read on each log call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Domain.MainModule.BelmeTroValidation;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
using System.Xml;
using System.Diagnostics;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Application.MainModule.WorkerService.belmeTro.OnCore
{
    /// <summary>
    /// Public operations report failure through a false return and an Errors string; exceptions
    /// raised in their try blocks are caught and turned into that text.
    /// </summary>
    public class OnCoreBelmeTroService : IOnCoreBelmeTroService, IInitLandmarkConnection
    {
        LandmarkConnection _connection;
        private IBelmeTroValidationProviderRepository _belmeTroValidationProviderRepository;
        private ILogInfoRepository _logInfoRepository;
        private ISettingRepository _settingRepository;
        private IDocumentTypeRepository _documentTypeRepository;
        private IBelmeTroRepository _belmetroRepository;
        private IOrderService _orderService;
        private IAgentRepository _agentRepository;
        private IGlobalRepository _globalRepository;
        private IPaymentTypeRepository _paymentTypeRepository;
        private IFeeRepository _feeRepository;
        private IDocumentTypeFeeRepository _documentTypeFeeRepository;
        private ILookupListRepository _lookupListRepository;
        private IBelmeTroValidationRepository _belmeTroValidationRepository;
        /// <summary>
        /// Static, so one retriever built from the full setting list is shared by every instance
        /// for the life of the process.
        /// </summary>
        private static Setting.Retriever _retriever;

        /// <summary>
        /// Cache of all agents, filled on demand by GetAgentIdFromAgentCode and refetched whenever
        /// it is null or empty.
        /// </summary>
        public List<Agent> Agents
        {
            get;
            set;
        }

        public List<DocumentType> DocumentTypes
        {
            get;
            set;
        }

        public List<Setting> Settings
        {
            get;
            set;
        }

        /// <summary>
        /// Resolved on first use from the provider name held in the settings retriever, then reused
        /// for this instance.
        /// </summary>
        IBelmeTroValidationProviderRepository BelmeTroValidationProviderRepository
        {
            get
            {
                if (_belmeTroValidationProviderRepository == null)
                {
                    _belmeTroValidationProviderRepository = _belmeTroValidationRepository.GetBelmeTroValidationProvider(Setting.BelmeTroValidationProvider);
                }
                return _belmeTroValidationProviderRepository;
            }
        }

        /// <summary>
        /// Forwards one connection to the listed repositories and the order service, so the
        /// operations below work against whatever connection was given here.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;

            _logInfoRepository.InitConnection(_connection);
            _settingRepository.InitConnection(_connection);
            _documentTypeRepository.InitConnection(_connection);
            _belmetroRepository.InitConnection(_connection);
            _orderService.InitConnection(_connection);
            _globalRepository.InitConnection(_connection);
            _paymentTypeRepository.InitConnection(_connection);
            _feeRepository.InitConnection(_connection);
            _documentTypeFeeRepository.InitConnection(_connection);
            _lookupListRepository.InitConnection(_connection);
        }

        /// <summary>
        /// Only stores the dependencies; no connection is set until InitConnection runs.
        /// </summary>
        public OnCoreBelmeTroService(ILogInfoRepository logInfoRepository, ISettingRepository settingRepository, IDocumentTypeRepository documentTypeRepository, IBelmeTroRepository belmetroRepository, IOrderService orderService, IAgentRepository agentRepository, IGlobalRepository globalRepository, IPaymentTypeRepository paymentTypeRepository, IFeeRepository feeRepository, IDocumentTypeFeeRepository documentTypeFeeRepository, ILookupListRepository LookupListRepository, IBelmeTroValidationRepository belmeTroValidationRepository)
        {
            this._logInfoRepository = logInfoRepository;
            this._settingRepository = settingRepository;
            this._documentTypeRepository = documentTypeRepository;
            this._belmetroRepository = belmetroRepository;
            this._orderService = orderService;
            this._agentRepository = agentRepository;
            this._globalRepository = globalRepository;
            this._paymentTypeRepository = paymentTypeRepository;
            this._feeRepository = feeRepository;
            this._documentTypeFeeRepository = documentTypeFeeRepository;
            this._lookupListRepository = LookupListRepository;
            this._belmeTroValidationRepository = belmeTroValidationRepository;
        }

        /// <summary>
        /// Writes an informational entry only when LoggingType equals all, ignoring case; for
        /// example All or ALL logs, while error or an empty value skips it. Each entry is tagged
        /// with the machine name and committed immediately.
        /// </summary>
        private void WriteToLandmarkLog(string message)
        {
            bool writeToLog = false;
            string loggingType = _globalRepository.GetSettingValue("LoggingType", "Misc");
            if (!String.IsNullOrEmpty(loggingType))
                if (String.Compare(loggingType, "all", true) == 0)
                    writeToLog = true;

            if (writeToLog)
            {
                LogInfo log = LogInfo.CreateNew(message, "");
                log.LogSource = "BelmeTro Service: " + OSVersionInfo.ComputerName();
                _logInfoRepository.Add(log);
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Logs when LoggingType is error or all, ignoring case, so an error-level setting still
        /// records failures that WriteToLandmarkLog would skip. The entry holds the full exception
        /// text, the stack trace separately and type ERROR, and is committed at once.
        /// </summary>
        private void WriteErrorLog(Exception ex)
        {
            bool writeToLog = false;
            string loggingType = _globalRepository.GetSettingValue("LoggingType", "Misc");
            if (!String.IsNullOrEmpty(loggingType))
            {
                if (String.Compare(loggingType, "error", true) == 0 ||
                    String.Compare(loggingType, "all", true) == 0)
                {
                    writeToLog = true;
                }
            }

            if (writeToLog)
            {
                LogInfo log = LogInfo.CreateNew(ex.ToString(), "");
                log.LogSource = "BelmeTro Service: " + OSVersionInfo.ComputerName();
                log.LogStack = ex.StackTrace;
                log.LogType = "ERROR";
                _logInfoRepository.Add(log);
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Lazily builds the shared static retriever from every setting on first access; later
        /// accesses from any instance reuse it.
        /// </summary>
        Setting.Retriever Setting
        {
            get
            {
                if (_retriever == null)
                {
                    _retriever = new Setting.Retriever(_settingRepository.GetAll().ToList());
                }
                return _retriever;
            }
        }

        /// <summary>
        /// Builds a fresh settings object on each call from the rows whose key is
        /// BelmeTroValidationEndpoint.
        /// </summary>
        public BelmeTroValidationSetting GetBelmeTroValidationSettings()
        {
            return new BelmeTroValidationSetting(_settingRepository.GetFilteredElements(x => x.SettingKey == "BelmeTroValidationEndpoint"));
        }

        /// <summary>
        /// Initializes the validation provider with the endpoint settings only when a provider name
        /// is configured; with no name nothing happens.
        /// </summary>
        private void InitBelmeTroValidationItems()
        {
            if (!string.IsNullOrEmpty(Setting.BelmeTroValidationProvider))
            {
                BelmeTroValidationProviderRepository.Init(GetBelmeTroValidationSettings());
            }
        }



        /// <summary>
        /// Maps an agent code to its id, returning 0 when the code is null or empty, unknown, or
        /// belongs to an agent that is inactive or whose submission flag is missing or false.
        /// Matching ignores case and the first qualifying agent wins; for example code ab matches
        /// an active agent AB with AllowBelmeTroSubmission true and returns its Id.
        /// </summary>
        private int GetAgentIdFromAgentCode(String agentCode)
        {
            // An empty list counts as not loaded, so when there are no agents the repository is
            // queried again on every call.
            if (Agents == null || Agents.Count() == 0)
            {
                Agents = _agentRepository.GetAll().ToList();
            }

            int agentId = 0;
            if (!string.IsNullOrEmpty(agentCode))
            {
                var agent = Agents.Where(x => {
                    if (string.Compare(x.Code, agentCode, true) == 0)
                    {
                        // The conditional operator binds last, so the whole && chain is its
                        // condition: an active agent with a submission flag present yields that
                        // flag, anything else false.
                        return x.Active.HasValue && x.Active.Value && x.AllowBelmeTroSubmission.HasValue ? x.AllowBelmeTroSubmission.Value : false;
                    }
                    else
                    {
                        return false;
                    }
                }).FirstOrDefault();

                // Ids of 0 or less are treated as no match, which the caller rejects.
                if (agent != null && agent.Id > 0)
                    agentId = (int)agent.Id;
            }

            return agentId;
        }

        /// <summary>
        /// Returns the package as text with the agent key stamped on the first TRANSACTION_INFO
        /// element. If the node is already an XmlDocument it is edited in place, so the caller's
        /// ref node also gains the attribute; any other node is copied by reparsing its OuterXml.
        /// For example &lt;TRANSACTION_INFO/&gt; with key AB becomes &lt;TRANSACTION_INFO
        /// _AgentKey="AB"/&gt;. An existing _AgentKey is left as is, and a package without that
        /// element comes back unchanged.
        /// </summary>
        private string PrepareXmlPackageForLandmark(XmlNode priaPackage, string agentKey)
        {
            XmlDocument priaDoc = priaPackage as XmlDocument;
            if (priaDoc == null)
            {
                priaDoc = new XmlDocument();
                priaDoc.LoadXml(priaPackage.OuterXml);
            }
            XmlNodeList transInfoNodeList = priaDoc.GetElementsByTagName("TRANSACTION_INFO");
            if (transInfoNodeList != null && transInfoNodeList.Count > 0 && transInfoNodeList[0].Attributes["_AgentKey"] == null)
            {
                XmlAttribute agentKeyAttr = priaDoc.CreateAttribute("_AgentKey");
                agentKeyAttr.Value = agentKey;
                transInfoNodeList[0].Attributes.Append(agentKeyAttr);
            }

            return priaDoc.OuterXml;
        }


        /// <summary>
        /// Validates inputs, saves the package, creates the order, and returns the new order id as
        /// ClerksTransactionNumber with status AwaitingValidation. Every out value is set first so
        /// the early returns leave defined values; a null package, key or password returns false
        /// with a message and no database work.
        /// </summary>
        public bool OnCore_Submit_PRIA_Package(ref XmlNode PriaPackage, string AgentKey, string AgentPassword, out int ClerksTransactionNumber, out bool DigitallySigned, out enTransactionStatus TransactionStatus, out string Errors, bool DoNotWait)
        {
            ClerksTransactionNumber = 0;
            DigitallySigned = false;
            TransactionStatus = enTransactionStatus.Unknown;
            Errors = null;

            bool result = false;

            XmlElement retMessage = null;

            if (PriaPackage == null)
            {
                Errors = "XMLPriaPackage is missing in OnCore_Submit_PRIA_Package()";
                return false;
            }
            if (AgentKey == null | String.Compare(AgentKey, "", false) == 0)
            {
                Errors = "AgentKey is missing in OnCore_Submit_PRIA_Package()";
                return false;
            }
            if (AgentPassword == null | String.Compare(AgentPassword, "", false) == 0)
            {
                Errors = "AgentPassword is missing in OnCore_Submit_PRIA_Package()";
                return false;
            }

            try
            {
                WriteToLandmarkLog("Submitting OnCore PRIA package...");


                //validation of AgentKey
                WriteToLandmarkLog("Validating AgentKey...");
                // A key that matches no active agent allowed to submit throws, so the catch turns
                // it into the Errors text and a false return.
                int agentId = GetAgentIdFromAgentCode(AgentKey);
                if (agentId <= 0)
                {
                    throw new Exception("Invalid AgentKey! AgentKey: " + AgentKey + " is not associated to an active Agent that allows belmeTro submissions!");
                }

                // Make a 2-byte representation of the PriaPackage instead of the usual UTF-8 for use at the SQL Server
                UnicodeEncoding unicodeConverter = new UnicodeEncoding();

                // Update belmeTro item
                WriteToLandmarkLog("BelmeTro item = new BelmeTro()");
                BelmeTro belmeTroItem = new BelmeTro();
                String xmlPackage = PrepareXmlPackageForLandmark(PriaPackage, AgentKey);
                // The UTF-16 bytes are decoded again with the same encoder, so PackageSubmittedS
                // receives the prepared package text.
                byte[] priaPackageBytes = unicodeConverter.GetBytes(xmlPackage);
                String s = unicodeConverter.GetString(priaPackageBytes);
                belmeTroItem.PackageSubmittedS = s;

                // The submitting agent's id is recorded as the creator of the row.
                belmeTroItem.CreateByUserId = agentId;
                belmeTroItem.SubmitDate = _globalRepository.GetCurrentDateTime();

                // Create a New Order
                belmeTroItem.Order = Order.CreateNew();

                WriteToLandmarkLog("Adding to belmetro repository...");
                // The first commit saves the row and its new order; the code then reads OrderId,
                // expecting this commit to have populated it.
                _belmetroRepository.Add(belmeTroItem);

                WriteToLandmarkLog("Commit changes...");
                _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                //Update CrossRef using the ID of the new order
                belmeTroItem.CrossRefID = belmeTroItem.OrderId;
                belmeTroItem.CrossRefNum = belmeTroItem.OrderId.GetValueOrDefault().ToString();
                _belmetroRepository.Modify(belmeTroItem);

                // A second commit is needed because the cross-reference values can only be set
                // after the first commit.
                _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                // A missing order id yields 0 here.
                ClerksTransactionNumber = (int)belmeTroItem.OrderId.GetValueOrDefault();
                TransactionStatus = enTransactionStatus.AwaitingValidation;
                result = true;
                WriteToLandmarkLog("Changes saved");
            }
            catch (Exception ex)
            {
                Errors =
                    "OnCore_Submit_PRIA_Package failed:\r\n" + ex;
                result = false;
            }
            finally
            {
                if (retMessage != null)
                {
                    Errors = retMessage.InnerXml + "\r\n";
                }
            }

            return result;
        }

        /// <summary>
        /// Looks up the order by the clerk's transaction number. When the order has at least one
        /// BelmeTro row, builds the endorsed package from the first row, stores it on that row and
        /// returns its root element. An order without rows leaves PriaPackage null and returns
        /// false with no Errors. Failures also go to the Windows event log and the error log.
        /// </summary>
        public bool OnCore_Get_PRIA_Package(out XmlNode PriaPackage, string AgentKey, string AgentPassword, int ClerksTransactionNumber, out bool DigitallySigned, out enTransactionStatus TransactionStatus, out string Errors)
        {
            PriaPackage = null;
            DigitallySigned = false;
            TransactionStatus = enTransactionStatus.Unknown;
            Errors = null;

            bool result = false;

            XmlElement retMessage = null;

            try
            {
                WriteToLandmarkLog("Retrieving OnCore PRIA package...");

                // The logging type is read once here and passed to the helper that builds the
                // endorsed package.
                string _loggingType = _globalRepository.GetSettingValue("LoggingType", "Misc");
                var order = _orderService.GetOrder(ClerksTransactionNumber, false);

                string returnPack = null;
                if (order != null && order.BelmeTros != null && order.BelmeTros.Count > 0)
                {
                    BelmeTro belmeTroItem = order.BelmeTros[0];

                    WriteToLandmarkLog("Send OnCore PRIA package back to caller...");
                    returnPack = BelmeTroHelper.GetEndorsedPriaPackage(belmeTroItem, order, _orderService, _logInfoRepository, _globalRepository, _loggingType);

                    // Ensure the returned package carries the namespaces OnCore expects
                    returnPack = returnPack.Replace("xmlns=\"\"", "");
                    // The replacement matches only this exact opening tag, with these attributes
                    // in this order and spacing; any other form of the root is left as produced.
                    // Empty xmlns declarations were stripped just before, and DOCUMENT_RECORDATION
                    // then gets the PRIA namespace as its default.
                    returnPack = returnPack.Replace("<ONCORE_BELMETRO xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://pria.org\">", "<ONCORE_BELMETRO xmlns=\"http://aptitudesolutions.com\">");
                    returnPack = returnPack.Replace("<DOCUMENT_RECORDATION>", "<DOCUMENT_RECORDATION xmlns=\"http://pria.org\">");

                    if (string.IsNullOrEmpty(returnPack))
                    {
                        throw new Exception(string.Format("Empty return package encountered for belmeTro Id: {0}!", belmeTroItem.Id));
                    }

                    WriteToLandmarkLog("return returnPack = " + returnPack);

                    // The returned text is saved before it is parsed, so the stored copy is kept
                    // even if parsing below throws.
                    belmeTroItem.PackageReturnedS = returnPack;
                    _belmetroRepository.Modify(belmeTroItem);
                    _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();

                    // Parsing into a new document makes its root element the out value; malformed
                    // text throws into the catch, giving false with Errors set.
                    XmlDocument xmltest = new XmlDocument();
                    xmltest.LoadXml(returnPack);
                    PriaPackage = xmltest.DocumentElement;
                    result = true;
                }

                return result;
            }
            catch (Exception ex)
            {
                // The event log write swallows its own failures, so the database error log is
                // still attempted.
                WriteToEventLog(ex);
                WriteErrorLog(ex);

                Errors =
                    "OnCore_Get_PRIA_Package failed:\r\n" + ex;
                result = false;
            }
            finally
            {
                if (retMessage != null)
                {
                    Errors = retMessage.InnerXml;
                }
            }

            return result;
        }

        /// <summary>
        /// Derives a status from the stored row and its order, and returns true unless an exception
        /// occurs, so NotFound and Unknown are still successful answers. Checks run in order: no
        /// row or order id gives NotFound; stored errors give Unrecordable; a posted order with
        /// documents is pending or fully endorsed; a suspended order gives Suspended with its
        /// reasons; otherwise ValidatedPendingRecording. A missing order leaves Unknown.
        /// </summary>
        public bool OnCore_Get_Transaction_Status(string AgentKey, string AgentPassword, int piClerksTransactionNumber, out enTransactionStatus TransactionStatus, out string Errors)
        {
            TransactionStatus = enTransactionStatus.Unknown;
            Errors = null;

            bool result = false;

            XmlElement retMessage = null;

            try
            {
                // Held as long for the comparison with CrossRefID, which submission set from the
                // order id.
                long crossRef = piClerksTransactionNumber;

                BelmeTro belmeTro = _belmetroRepository.GetFilteredElements(x => x.CrossRefID.HasValue && x.CrossRefID.Value == crossRef).FirstOrDefault();
                if (belmeTro != null && belmeTro.OrderId != null && belmeTro.OrderId > 0)
                {
                    // Errors stored on the row take precedence over the order's state.
                    if (!string.IsNullOrEmpty(belmeTro.Errors))
                    {
                        TransactionStatus = enTransactionStatus.Unrecordable;
                        Errors = belmeTro.Errors;
                    }
                    else
                    {
                        Order order =_orderService.GetOrder(crossRef, false);
                        if (order != null)
                        {
                            if (order.IsPosted() && order.Documents != null)
                            {
                                // The flag turns true when a recorded document has a normal image
                                // whose Endorsed is false or null, which yields
                                // RecordedPendingEndorsement; with none found the status is
                                // RecordedImagesEndorsed.
                                bool isImageEndorsed = false;

                                foreach (Document document in order.Documents)
                                {
                                    // Once an unendorsed image is found, later documents are not
                                    // examined.
                                    if (document.IsRecorded() & !isImageEndorsed)
                                    {
                                        // Images qualify when their trimmed, lower-cased ImageType
                                        // is normal, so "Normal " also counts.
                                        foreach (DocumentImage t in document.DocumentImages.Where(x => x.ImageType.NullSafeTrim().ToLower() == "normal"))
                                        {
                                            if (!t.Endorsed.GetValueOrDefault())
                                            {
                                                isImageEndorsed = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                TransactionStatus = isImageEndorsed ? enTransactionStatus.RecordedPendingEndorsement : enTransactionStatus.RecordedImagesEndorsed;
                            }
                            else if (order.IsSuspended)
                            {
                                TransactionStatus = enTransactionStatus.Suspended;

                                // Reasons are joined with " | " and wrapped in an ERRORS element;
                                // for example reasons A and B give <ERRORS>A | B</ERRORS>. Setting
                                // InnerText escapes markup characters in the reasons.
                                String errors = string.Empty;
                                foreach (Suspense suspense in order.Suspenses)
                                {
                                    if (string.IsNullOrEmpty(errors))
                                    {
                                        errors += suspense.Reason;
                                    }
                                    else
                                    {
                                        errors += " | " + suspense.Reason;
                                    }
                                }
                                var doc  = new XmlDocument();
                                var errorsElement = doc.CreateElement("ERRORS");
                                doc.AppendChild(errorsElement);
                                errorsElement.InnerText =  errors;
                                Errors = doc.ChildNodes.Item(0).OuterXml;
                            }
                            else
                            {
                                // Reached when the order is neither posted with documents nor
                                // suspended, including a posted order whose Documents is null.
                                TransactionStatus = enTransactionStatus.ValidatedPendingRecording;
                            }
                        }
                    }
                }
                else
                {
                    TransactionStatus = enTransactionStatus.NotFound;
                }

                result = true;
            }
            catch (Exception ex)
            {
                Errors =            
                    "Get_Transaction_Status Failed:\r\n" + ex;
                result = false;
            }
            finally
            {
                if (retMessage != null)
                {
                    Errors = retMessage.InnerXml;
                }
            }

            return result;
        }


        /// <summary>
        /// Writes an error entry under the event source Landmark. Any failure, such as an
        /// unregistered source or missing permission, is ignored so it cannot replace the exception
        /// being reported.
        /// </summary>
        private void WriteToEventLog(Exception ex)
        {
            try
            {
               EventLog.WriteEntry("Landmark", ex.ToString(), EventLogEntryType.Error);
            }
            catch
            {
                //ignore all error            
            }
        }


        /// <summary>
        /// Reads every setting fresh on each call, unlike the static retriever, which is built
        /// once.
        /// </summary>
        public List<Setting> GetSettings()
        {
            return _settingRepository.GetAll().ToList();
        }
    }
}
