/*
 * Takes pending belmeTro submissions one at a time, turns each package's XML into an order, and
 * writes the outcome back on the belmeTro row. ProcessBelmeTroItem fetches the next item through
 * GetNextBelmeTro, which retries on exceptions, and hands it to ProcessBelmeTro. ProcessBelmeTro
 * parses the XML, runs optional participant validation, then calls AddAndSaveOrderReceipt, which
 * maps the agent, documents, fees and suspense onto an order and saves it with a receipt. The
 * lookup helpers read cached agents, settings and document types, which the Init methods load only
 * while a cache is null or empty. _skipId carries the last handled id into the next fetch, and
 * failures inside order saving come back as an "Error" marker on the receipt rather than as an
 * exception.
 */
namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Entities;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml;

    public partial class BelmeTroService : IBelmeTroService, IInitLandmarkConnection
    {

        /// <summary>
        /// Asks the repository for the next item, passing _skipId, and retries right away after an
        /// exception, for up to DefaultNumberofRetries attempts. A successful call returns at once
        /// even when its result is null. Only the final failed attempt throws, and it wraps the
        /// last exception as the inner one. If the retry count were zero or less the loop would not
        /// run and null would come back.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.BelmeTro GetNextBelmeTro()
        {
            for (int i = 0; i < Landmark.Infrastructure.CrossCutting.Utility.TimeDelay.TimeDelay.DefaultNumberofRetries; i++)
            {
                try
                {
                    var e_record = _belmetroRepository.GetItemForBelmeTroing(_skipId);
                    if (e_record == null)
                    {
                        TraceLogging.LogInfo("Got belmeTro to Process: ID = null");
                        WriteToLandmarkLog("Got belmeTro to Process: ID = null");
                    }
                    else
                    {
                        TraceLogging.LogInfo(string.Format(
                            "Got belmeTro to Process: ID = {0}  ServiceHost = {1}",
                            e_record.Id, e_record.ServiceHost));
                        WriteToLandmarkLog(string.Format("Got belmeTro to Process: ID = {0}  ServiceHost = {1}",
                            e_record.Id, e_record.ServiceHost));
                    }

                    return e_record;
                }
                catch (Exception e)
                {
                    TraceLogging.LogInfo(string.Format(
                        "Failed to get belmeTro to Process (retry={0}) due to error={1}",
                        i, e.ToString()));
                    // On the last attempt, logging has its own try, so a logging failure is
                    // ignored and the original error is still rethrown as the inner exception.
                    if (i == Landmark.Infrastructure.CrossCutting.Utility.TimeDelay.TimeDelay.DefaultNumberofRetries - 1)
                    {
                        try
                        {
                            TraceLogging.LogInfo("Failed to get belmeTro to Process (MAXED RETRIES) due to error=" +
                                                 e);
                            WriteToLandmarkLog("Failed to get belmeTro to Process (MAXED RETRIES) due to error=" + e);
                        }
                        catch
                        {
                            // ignored
                        }

                        throw new Exception("GetNextBelmeTro - Could not get next belmetro for this reason : " + e, e);
                    }
                }
            }

            return null;
        }



        /// <summary>
        /// Processes at most one item and tells the caller whether to stop: StopStatus is false
        /// only when an item with a positive Id was fetched. Errors from ProcessBelmeTro are caught
        /// and returned in the result. An exception from GetNextBelmeTro is not caught here and
        /// leaves this method.
        /// </summary>
        private BelmeTroServiceResult ProcessBelmeTroItem()
        {
            var result = new BelmeTroServiceResult { StopStatus = true };
            var item = GetNextBelmeTro();
            if (item != null && item.Id > 0)
            {
                result.belmeTroId = item.Id;
                try
                {
                    // A fresh BelmeTroProcess is built for each item from the current Setting,
                    // DocumentTypes and Agents caches.
                    var process = BelmeTroProcess.CreateNew(Setting, DocumentTypes, Agents);
                    ProcessBelmeTro(item, process);
                }
                catch (Exception e)
                {
                    result.Exception = e;
                    result.Error = "An error occurred processing this item.";
                }

                // _skipId moves to the handled item's id whether or not processing failed, and it
                // goes into the next GetNextBelmeTro call. For example, after item 42 fails, the
                // next fetch is made with 42.
                _skipId = item.Id;
                result.StopStatus = false;
            }
            else
            {
                // Finding nothing resets _skipId to 0, so the next round fetches with 0 again.
                _skipId = 0;
                result.StopStatus = true;
            }

            return result;
        }



        /// <summary>
        /// Loads agents from the repository only when the cache is null or empty, and reuses a
        /// populated list as it is. Agent rows changed after the first load are therefore not
        /// picked up here, and an empty table makes the query run again on every call.
        /// </summary>
        private void InitAgents()
        {
            if (Agents == null || Agents.Count == 0)
            {
                WriteToLandmarkLog("Get agents...");
                var agents = _agentRepository.GetAll().ToList();
                Agents = agents;
            }
        }



        /// <summary>
        /// Uses the same load-once pattern as InitAgents, for the settings list.
        /// </summary>
        private void InitSettings()
        {
            if (Settings == null || Settings.Count == 0)
            {
                WriteToLandmarkLog("Get settings...");
                var settings = _settingRepository.GetAll().ToList();
                Settings = settings;
            }
        }



        /// <summary>
        /// Uses the same load-once pattern for the general document types, which both document-type
        /// lookups and CheckToAutoPost read.
        /// </summary>
        private void InitDocumentTypes()
        {
            if (DocumentTypes == null || DocumentTypes.Count == 0)
            {
                WriteToLandmarkLog("Get doctypes...");
                var documentTypes = _documentTypeRepository.GetAll().ToList();
                DocumentTypes = documentTypes;
            }
        }


        /// <summary>
        /// Uses the same load-once pattern for the agent-to-code mappings used by
        /// GetBelmeTroDocumentTypeForCodeAndAgentId.
        /// </summary>
        private void InitBelmeTroDocumentTypes()
        {
            if (BelmeTroDocumentTypes == null || BelmeTroDocumentTypes.Count == 0)
            {
                WriteToLandmarkLog("Get belmetro doctypes...");
                var documentTypes = _belmeTroDocumentTypeRepository.GetAll().ToList();
                BelmeTroDocumentTypes = documentTypes;
            }
        }


        /// <summary>
        /// Fills all four caches. AddAndSaveOrderReceipt calls this first because its agent,
        /// settings and document-type lookups read these lists directly.
        /// </summary>
        private void InitBelmeTroServiceItems()
        {
            InitAgents();
            InitSettings();
            InitDocumentTypes();
            InitBelmeTroDocumentTypes();
        }

        /// <summary>
        /// Returns text instead of throwing: the string form of the provider's answer, the
        /// exception message if the provider call fails, or a fixed message when either setting is
        /// null or empty. Unlike CheckToValidateBelmeTroParticipants, this method does not look at
        /// GSCCCAAutoValidateParticipants.
        /// </summary>
        public string ValidateBelmeTroParticipants(
            Landmark.Domain.MainModule.Entities.BelmeTro item,
            Landmark.Domain.MainModule.Entities.Order order)
        {
            if (!string.IsNullOrEmpty(Setting.BelmeTroValidationProvider)
                && !string.IsNullOrEmpty(Setting.BelmeTroValidationEndpoint))
            {
                InitBelmeTroValidationItems();
                // Both items were properly configured
                try
                {
                    var validated = BelmeTroValidationProviderRepository.ValidateParticipants(item, order,
                        new Landmark.Domain.MainModule.BelmeTroProvider.GSCCCALogger(LogGSCCCACAll));

                    return validated.ToString();
                }
                catch (Exception ex)
                {
                    // The error is logged and its message is returned, so callers receive it as an
                    // ordinary result.
                    WriteErrorLog(ex);
                    return ex.Message;
                }
            }
            else
            {
                return "Settings: BelmeTroValidationProvider and/or BelmeTroValidationEndpoint are not configured properly.";
            }
        }

        /// <summary>
        /// Decides whether the package may go on to order creation. It returns true without calling
        /// the provider when auto-validation is off, or when the provider or endpoint setting is
        /// null or empty. Otherwise the result follows the provider, and a false result appends
        /// errors to belmetroing.Errors. validationServiceDown is set only when the provider call
        /// threw.
        /// </summary>
        private bool CheckToValidateBelmeTroParticipants(Landmark.Domain.MainModule.Entities.IBelmeTroOrder belmetroing
            , out bool validationServiceDown)
        {
            bool isBelmeTroingEnabled = false;
            validationServiceDown = false;
            if (!Setting.GSCCCAAutoValidateParticipants)
            {
                return true;
            }

            if (!string.IsNullOrEmpty(Setting.BelmeTroValidationProvider) &&
                !string.IsNullOrEmpty(Setting.BelmeTroValidationEndpoint))
            {
                bool validated = false;
                string validationException = null;
                // Both items were properly configured
                try
                {
                    validated = BelmeTroValidationProviderRepository.ValidateParticipants(belmetroing,
                        new Landmark.Domain.MainModule.BelmeTroProvider.GSCCCALogger(LogGSCCCACAll));
                }
                catch (Exception ex)
                {
                    // A thrown call leaves validated false, so this path also enters the error
                    // branch below and adds a single exception error rather than per-participant
                    // errors.
                    WriteErrorLog(ex);
                    validationException = ex.Message;
                    validationServiceDown = true;
                }

                if (!validated)
                {
                    // In this case, validation returned a non-validation
                    if (belmetroing.Errors == null)
                    {
                        belmetroing.Errors = new List<IBelmeTroError>();
                    }

                    if (!string.IsNullOrWhiteSpace(validationException))
                    {
                        belmetroing.Errors.Add(new BelmeTroErrors()
                        {
                            ErrorDescription = "Package for reference# " + belmetroing.CrossRef + " encountered a validation exception: " + validationException
                            + "."
                        });
                    }
                    else
                    {
                        // Example: a rejection with three prepared parties, two of them not
                        // validated, adds three errors: the package rejection plus one for each
                        // failing participant.
                        belmetroing.Errors.Add(new BelmeTroErrors()
                        {
                            ErrorDescription = "Package for reference# " + belmetroing.CrossRef + " rejected."
                        });
                        foreach (var item in belmetroing.PreparedParties)
                        {
                            if (!item.Validated)
                            {
                                belmetroing.Errors.Add(new BelmeTroErrors()
                                {
                                    ErrorDescription = "Invalid participant detected for ParticipantID: " + item.ParticipantId
                                        + "."
                                });
                            }
                        }
                    }
                }
                else
                {
                    isBelmeTroingEnabled = true;
                }
            }
            else
            {
                isBelmeTroingEnabled = true;
            }

            return isBelmeTroingEnabled;
        }


        /// <summary>
        /// Takes one belmeTro from its stored XML to an order and writes the outcome back.
        /// Unparsable XML saves only an error text. An empty or unparsed package, participant
        /// errors, and order save errors each set Status to "Error" and commit. A provider
        /// exception during validation returns without saving anything. Success marks the row
        /// processed with the new order id.
        /// </summary>
        public void ProcessBelmeTro(Landmark.Domain.MainModule.Entities.BelmeTro belmetro
            , Landmark.Domain.MainModule.Entities.BelmeTroProcess process)
        {

            WriteToLandmarkLog("BelmeTro PackageSubmitted...");
            string xml = belmetro.PackageSubmittedS;
            WriteToLandmarkLog("Processing BelmeTro...");
            Landmark.Domain.MainModule.Entities.IBelmeTroOrder belmetroing = null;
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.LoadXml(xml);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex);
                    belmetro.Errors = "Invalid Package XML!";
                    // Only Errors is set here, so the row keeps its current Status.
                    _belmetroRepository.Modify(belmetro);
                    _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                    return;
                }

                // GetElementsByTagName searches the whole document, so a REQUEST_GROUP element at
                // any depth selects the standard parser, which also takes the document-type cache.
                // Any other XML goes to the benchmark parser.
                var requestGroupNodes = doc.GetElementsByTagName("REQUEST_GROUP");
                if (requestGroupNodes != null && requestGroupNodes.Count > 0)
                {
                    WriteToLandmarkLog("Process GetBelmeTroEntityFromStandard...");
                    var docTypes = DocumentTypes;
                    belmetroing = process.GetBelmeTroEntityFromStandard(xml, docTypes);
                }
                else
                {
                    WriteToLandmarkLog("Process GetBelmeTroEntityFromBenchmark...");
                    belmetroing = process.GetBelmeTroEntityFromBenchmark(xml);
                }
            }
            else
            {
                // Nothing is saved here. belmetroing stays null, so the final else branch records
                // the empty-package error.
                WriteToLandmarkLog(string.Format("Error retrieving xml for belmeTro ID {0}. PackageSubmittedS is empty.", belmetro.Id));
            }

            if (belmetroing != null)
            {
                belmetroing.belmeTroId = belmetro.Id;
                // A missing OrderId becomes 0, which makes AddAndSaveOrderReceipt create a new
                // order instead of loading an existing one.
                belmetroing.OrderId = belmetro.OrderId.GetValueOrDefault();
                bool thrownexception = false;
                bool validationResult = CheckToValidateBelmeTroParticipants(belmetroing, out thrownexception);
                if (thrownexception)
                {
                    // Don't update the record - just return and it will look for items that are still pending 
                    // after this process has finished
                    return;
                }

                // The submit date is copied before any error handling, because the error path
                // below overwrites belmetro.SubmitDate with the current time.
                belmetroing.SubmitDate = belmetro.SubmitDate;
                if (belmetroing.Errors != null && belmetroing.Errors.Count > 0)
                {
                    WriteToLandmarkLog(belmetroing.Errors[0].ErrorDescription);
                    belmetro.SubmitDate = DateTime.Now;
                    belmetro.Status = "Error";
                    var msg = "";
                    // Each error description is followed by CRLF, so errors "A" and "B" are saved
                    // as "A\r\nB\r\n".
                    foreach (var error in belmetroing.Errors)
                    {
                        msg += error.ErrorDescription + "\r\n";
                    }

                    belmetro.Errors = msg;
                    _belmetroRepository.Modify(belmetro);
                    _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                    // Errors are saved on the belmeTro either way, but processing stops only when
                    // participant validation failed. Errors with validationResult true still go on
                    // to create the order, so the saved Error status may later be replaced by the
                    // processed update.
                    if (!validationResult)
                    {
                        return;
                    }
                }

                WriteToLandmarkLog("Add order...");
                // Passing true makes AddAndSaveOrderReceipt save the order and receipt as well as
                // build them.
                var returnRct = AddAndSaveOrderReceipt(belmetroing, true);
                // A null result returns without touching the belmeTro, so it keeps its current
                // state.
                if (returnRct == null)
                {
                    return;
                }

                // AddAndSaveOrderReceipt signals failure by setting Address1 to "Error". The
                // order's marker is checked first, and its Address2 becomes the saved error text;
                // otherwise the receipt's Address2, which holds the exception message, is saved.
                if (returnRct.Order.Address1 == "Error" || returnRct?.Receipt?.Address1 == "Error")
                {
                    WriteToLandmarkLog("Error saving order for belmeTro CrossReferenceValue = " +
                                       belmetro.CrossReferenceValue + ". See belmeTro table.");
                    belmetro.SubmitDate = DateTime.Now;
                    belmetro.Status = "Error";
                    if (returnRct.Order.Address1 == "Error")
                    {
                        belmetro.Errors = returnRct.Order.Address2;
                    }
                    else
                    {
                        belmetro.Errors = returnRct.Receipt.Address2;
                    }

                    _belmetroRepository.Modify(belmetro);
                    _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                    WriteToLandmarkLog("Error saving complete for belmeTro CrossReferenceValue = " +
                                       belmetro.CrossReferenceValue);
                    return;
                }

                WriteToLandmarkLog(string.Format(
                    "Updating belmetro status for belmeTro CrossReferenceValue = {0} order Id= {1}",
                    belmetro.CrossReferenceValue, returnRct.Order.Id));
                // Reached only after the order saved without the "Error" marker. This ties the
                // belmeTro to the new order id.
                _belmetroRepository.UpdateBelmeTroAsProcessed(belmetro.Id, returnRct.Order.Id, belmetro);
                WriteToLandmarkLog(string.Format(
                    "Completed belmeTro status update for belmeTro Id = {0}, CrossReferenceValue = {1}, OrderId = {2}",
                    belmetro.Id, belmetro.CrossReferenceValue, returnRct.Order.Id));
            }
            else
            {
                // Reached when the XML was empty or when either parser returned null.
                belmetro.Status = "Error";
                belmetro.Errors = "Empty xml package for belmeTro submission";
                _belmetroRepository.Modify(belmetro);
                _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }



        /// <summary>
        /// Loads the agent cache if needed, then returns the Id of the first matching agent cast to
        /// int. A null or empty code skips the lookup entirely.
        /// </summary>
        protected int GetAgentIdFromAgentCode(string agentCode)
        {
            var agentId = 0;
            if (!string.IsNullOrEmpty(agentCode))
            {
                this.InitAgents();
                // Matching ignores case, and only active agents allowed to submit belmeTroings
                // qualify. 0 means no usable agent.
                var agent = this.Agents.FirstOrDefault(x =>
                string.Compare(x.Code, agentCode, true) == 0 && x.Active == true && x.AllowBelmeTroSubmission == true);
                if ((agent != null) && (agent.Id > 0))
                {
                    agentId = (int)agent.Id;
                }
            }

            return agentId;
        }


        /// <summary>
        /// Writes the exception text as an Error entry under the "Landmark" event source. Any
        /// failure while writing is swallowed, so this call never throws.
        /// </summary>
        private void WriteToEventLog(Exception ex)
        {
            try
            {
                EventLog.WriteEntry("Landmark", ex.ToString(), EventLogEntryType.Error);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Prefers a mapping registered for this agent, then falls back to one with no agent
        /// (AgentId null or 0). Codes are trimmed on both sides and compared ignoring case under
        /// the current culture. A blank code or an agentId of 0 or less returns null, and
        /// BelmeTroDocumentTypes must already be loaded. Example: code " DEED" with agent 7 matches
        /// an agent-7 "deed" row before a generic "DEED" row.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.BelmeTroDocumentType GetBelmeTroDocumentTypeForCodeAndAgentId(string code, long agentId)
        {
            Landmark.Domain.MainModule.Entities.BelmeTroDocumentType result = null;
            if (!string.IsNullOrWhiteSpace(code) && agentId > 0)
            {
                result = BelmeTroDocumentTypes.FirstOrDefault(x =>
                    x.AgentId.GetValueOrDefault() == agentId &&
                    string.Equals(x.Code.Trim(), code.Trim(), StringComparison.CurrentCultureIgnoreCase));
                if (result == null)
                {
                    result = BelmeTroDocumentTypes.FirstOrDefault(x =>
                        x.AgentId.GetValueOrDefault() == 0 &&
                        string.Equals(x.Code.Trim(), code.Trim(), StringComparison.CurrentCultureIgnoreCase));
                }
            }

            return result;
        }


        /// <summary>
        /// A mapping with a positive DocumentTypeId selects that document type by id, without
        /// checking Active. With no mapping, or one whose DocumentTypeId is null or 0, the first
        /// active document type whose trimmed code matches ignoring case is used. Returns null when
        /// nothing matches.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.DocumentType GetDocumentTypeFromBelmeTroDocumentTypeOrCode(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType belmeTroDocType, string code)
        {
            Landmark.Domain.MainModule.Entities.DocumentType result = null;
            if ((belmeTroDocType != null) && (belmeTroDocType.DocumentTypeId.GetValueOrDefault() > 0))
            {
                result = DocumentTypes.FirstOrDefault(x => x.Id == belmeTroDocType.DocumentTypeId.Value);
            }
            else
            {
                result = DocumentTypes.FirstOrDefault(x => (x.Active == true) &&
                                                    string.Equals(x.Code.Trim(), code.Trim(), StringComparison.CurrentCultureIgnoreCase));
            }
            return result;
        }


        /// <summary>
        /// Chains the two lookups: agent-specific mapping, then generic mapping, then a plain code
        /// match on active document types. A blank code or an agentId of 0 or less returns null
        /// without searching.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.DocumentType GetDocumentTypeForBelmeTroCodeAndAgent(string code, long agentId)
        {
            Landmark.Domain.MainModule.Entities.DocumentType result = null;
            if (!string.IsNullOrWhiteSpace(code) && agentId > 0)
            {
                // Get the belmetro specific document type for the agent
                var eRecDocType = GetBelmeTroDocumentTypeForCodeAndAgentId(code, agentId);

                // Use this doctype
                result = GetDocumentTypeFromBelmeTroDocumentTypeOrCode(eRecDocType, code);
            }

            return result;
        }



        /// <summary>
        /// Builds an order and receipt wrapper from a parsed belmeTro. When save is true, it also
        /// persists them and runs the payment, merge and auto-post steps. Exceptions are not thrown
        /// to the caller; they become the receipt error marker, and the same item is returned. With
        /// save false the order is only built in memory.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ReceiptPostParams AddAndSaveOrderReceipt(Landmark.Domain.MainModule.Entities.IBelmeTroOrder belmetro, bool save)
        {
            this.InitBelmeTroServiceItems();
            WriteToLandmarkLog("New receipt...");
            var item = new ReceiptPostParams();
            item.GLOperation = ReceiptGLOperation.None; // do not autopost
            try
            {
                Order order = null;
                // An OrderId above 0 loads that existing order and adds it to item.Orders;
                // otherwise the item supplies a new order.
                if (belmetro.OrderId > 0)
                {
                    // We are processing offline processing here...
                    WriteToLandmarkLog("Get existing order...");
                    order = _orderService.GetOrder(belmetro.OrderId, false);
                    if (item.Orders == null)
                    {
                        item.Orders = new List<Order>();
                    }

                    item.Orders.Add(order);
                }
                else
                {
                    // New order for belmeTroing
                    WriteToLandmarkLog("Get new order...");
                    order = item.GetNewOrder();
                }
                order.DoNotPrintAgentMailLabel = Setting.GetDefaultPrintAgentLabelOff();

                WriteToLandmarkLog("Map data...");
                Landmark.Domain.MainModule.Entities.Agent processingAgent = null;
                // An AgentId of 0 or less means only a code is available, so the agent is matched
                // by trimmed code. This comparison is case-sensitive, unlike
                // GetAgentIdFromAgentCode.
                if (belmetro.AgentId <= 0)
                {
                    // Get by agent code
                    processingAgent = Agents.Where(t => t.Code.NullSafeTrim() == belmetro.AgentCode.NullSafeTrim())
                                    .FirstOrDefault();
                }
                else
                {
                    // Get by id
                    processingAgent = Agents.Where(t => t.Id == belmetro.AgentId)
                                    .FirstOrDefault();
                }

                // An unmatched agent falls back to the agent whose trimmed code is "CRIMINAL".
                if ((processingAgent == null))
                {
                    // fallback to "criminal"
                    WriteToLandmarkLog("Agent not found for code " + belmetro.AgentCode + ", setting to CRIMINAL.");
                    processingAgent = Agents.Where(t => t.Code.NullSafeTrim() == "CRIMINAL")
                                .FirstOrDefault();
                }

                order.AgentId = processingAgent.Id;

                // The agent's contact and mailing details become the order's details, and the
                // order is flagged and labelled as coming from belmeTroing.
                order.ContactName = processingAgent.AgentName;
                order.Address1 = processingAgent.Address1;
                order.Address2 = processingAgent.Address2;
                order.City = processingAgent.City;
                order.State = processingAgent.State;
                order.Zip = processingAgent.Zip;
                order.WillCall = processingAgent.WillCall;
                order.AttentionTo = processingAgent.AttentionTo;
                order.Email = processingAgent.Email;
                order.BelmeTroOrder = true;
                order.OrderSource = "BelmeTroing";
                order.ReturnCode = "BelmeTroing";
                order.Department = processingAgent?.Department;


                WriteToLandmarkLog("Setup document...");
                var saveProps =
                    new Landmark.Domain.MainModule.Entities.DocumentImageSaveProps(Settings.ToList());
                WriteToLandmarkLog("Loop through documents...");
                // Prepared parties are applied to the order before any documents are added.
                ProcessValidatedPrepareParties(order, belmetro);
                // Only the first return party is used, and the same one is applied to every
                // resulting document.
                var returnParty = belmetro.ReturnParties.FirstOrDefault();
                int eRecDocSequence = 0;
                InitFeeCalculationClass(false);
                // The ecertification fee is looked up once by its trimmed, lowercased
                // ProgramControl and reused for every document flagged for eCertification.
                Landmark.Domain.MainModule.Entities.Fee eCertFee = FeeCalculation.Fees.FirstOrDefault(t => t.ProgramControl.NullSafeTrimToLower() == "ecertification");
                foreach (var belmeTroDocument in belmetro.Documents)
                {
                    // eRecDocSequence counts submitted documents from 1, while DocumentSequence
                    // below counts the resulting documents.
                    eRecDocSequence++;
                    var documents = this.ProcessBelmeTroDocument(belmeTroDocument, belmetro, processingAgent, saveProps, eRecDocSequence);
                    foreach (var document in documents)
                    {
                        // The sequence is the 1-based position in the whole order, not within one
                        // submitted document, because one belmeTro document can expand into
                        // several. For example, two submitted documents giving 2 and 1 documents
                        // are numbered 1, 2, 3.
                        document.DocumentSequence = order.Documents.Count + 1;
                        ProcessExiseTaxParcelAndJurisdiction(document);
                        order.Documents.Add(document);
                        DocTypeChanged(order, document, 0);
                        document.UpdateFees();
                        if (belmeTroDocument.eCertification)
                        {
                            if (eCertFee != null && eCertFee.Id > 0)
                            {
                                Landmark.Domain.MainModule.Entities.DocumentFee docFee =
                                    Landmark.Domain.MainModule.Entities.DocumentFee.CreateNew();
                                docFee.FeeId = eCertFee.Id;
                                document.DocumentFees.Add(docFee);
                                FeeCalculation.CheckDocumentFee(docFee);
                                // The eCertification quantity is the page count, so a 5-page
                                // document gets quantity 5 and a missing page count gives 0. Fees
                                // are then recalculated with it included.
                                docFee.Quantity = (decimal)(document.PageCount.GetValueOrDefault(0));
                                document.UpdateFees();
                            }
                        }

                        // Zeroing runs after all fees, including eCertification, have been
                        // computed for this document, so the submitted flags decide those fee
                        // types last.
                        document.ZeroOutDocStampsAndIntangibleTaxFeesAsNeeded(belmeTroDocument.ZeroOutDocStampsFees,
                            belmeTroDocument.ZeroOutIntangibleTaxFees);

                        ProcessReturnPartyForDocument(document, returnParty);
                    }
                }

                // Add a suspense for the pre-payment
                if (belmetro.AddPrePaymentSuspense)
                {
                    // Look for an existing suspense
                    Landmark.Domain.MainModule.Entities.Suspense suspense = order.Suspenses.FirstOrDefault(t => t.Reason.NullSafeTrimToLower() ==
                                                                Landmark.Domain.MainModule.Entities.Suspense.PrePaymentSuspenseText.NullSafeTrimToLower());
                    // A new pre-payment suspense is added only when no suspense with the same
                    // reason already exists, comparing trimmed and lowercased text. This keeps a
                    // loaded existing order from getting a second one.
                    if ((suspense == null) ||
                        (suspense.Reason.NullSafeTrimToLower() != Landmark.Domain.MainModule.Entities.Suspense.PrePaymentSuspenseText.NullSafeTrimToLower()))
                    {
                        suspense = Landmark.Domain.MainModule.Entities.Suspense.CreateNew(this._connection.UserID);
                        suspense.Reason = Landmark.Domain.MainModule.Entities.Suspense.PrePaymentSuspenseText;
                        order.AddSuspense(suspense, this._connection.UserID);
                    }
                }
                if (save)
                {
                    // RACE TO RECORD CHANGE
                    if (Setting.CanRaceToRecord)
                    {
                        // With race-to-record on, the receipt is posted with RaceToRecord. If the
                        // order has no id yet it is saved first, and a receipt is created when the
                        // wrapper has none.
                        item.GLOperation = ReceiptGLOperation.RaceToRecord;
                        // You need to save the Order first, otherwise the receipt won't attach properly
                        if (item.Order.Id <= 0)
                        {
                            _orderService.SaveOrder(item.Order);
                        }

                        // Create a Receipt
                        if (item.Receipt == null)
                            item.Receipt = Landmark.Domain.MainModule.Entities.Receipt.CreateNew(order);
                    }


                    // The order and receipt are saved before ProcessAgentPayment, the merge step
                    // and auto-post, all of which then run against the same item.
                    _orderService.SaveOrderReceipt(item);
                    Landmark.Infrastructure.CrossCutting.Utility.Logging.TraceLogging.LogInfo("BelmeTroService.AddAndSaveOrderReceipt: ProcessAgentPayment");
                    ProcessAgentPayment(item, belmetro, processingAgent);

                    if (Setting.BelmeTroFileFormatDorvovel)
                    {
                        Landmark.Infrastructure.CrossCutting.Utility.Logging.TraceLogging.LogInfo("BelmeTroService.AddAndSaveOrderReceipt: ProcessDorvovelMergeDocs=" + item.Order.Id.ToString());
                    }
                    if (Setting.BelmeTroFileFormatDorvovel)
                    {
                        // The merge runs only for the agent whose code, trimmed and lowercased,
                        // equals BelmeTroFileAgentCode.
                        if ((processingAgent?.Code).NullSafeTrimToLower() == Setting.BelmeTroFileAgentCode.NullSafeTrimToLower())
                        {
                            Landmark.Infrastructure.CrossCutting.Utility.Logging.TraceLogging.LogInfo("BelmeTroService.AddAndSaveOrderReceipt: OrderId=" + item.Order.Id.ToString());
                            ProcessDorvovelMergeDocs(item);
                        }
                    }

                    // Auto post the belmetro if applicable
                    CheckToAutoPost(item);
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported through the receipt instead of being thrown: Address1
                // "Error", Address2 the message, City the stack trace. ProcessBelmeTro checks for
                // this marker.
                Landmark.Infrastructure.CrossCutting.Utility.Logging.TraceLogging.LogInfo("BelmeTro.AddAndSaveOrderReceipt: Exception=" + ex.ToString());
                // The message is also kept on PassedExceptionMessage. A receipt is created when
                // missing, so the marker always has somewhere to go.
                item.PassedExceptionMessage = ex.Message;
                WriteErrorLog(ex);
                if (item.Receipt == null)
                {
                    item.Receipt = new Landmark.Domain.MainModule.Entities.Receipt();
                }

                item.Receipt.Address1 = "Error";
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    item.Receipt.Address2 = ex.Message;
                }
                else
                {
                    item.Receipt.Address2 = "Unknown";
                }

                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    item.Receipt.City = ex.StackTrace;
                }
                else
                {
                    item.Receipt.City = "Unknown";
                }
            }

            return item;
        }



        /// <summary>
        /// Finishes the order automatically only when every document passes these checks. Each
        /// document needs a resolvable document type and must pass CanRecordDoc. No recordable
        /// document may have a type that CanBelmeTroAutoPost rejects. At least one recordable
        /// document must have a type it accepts. Any failed check returns without posting. Example:
        /// a recordable document with an accepted type plus a non-recordable one that passes
        /// CanRecordDoc leads to a post.
        /// </summary>
        private void CheckToAutoPost(Landmark.Domain.MainModule.Entities.ReceiptPostParams item)
        {
            // A missing order, no documents, or an empty DocTypeIDsToAutoBelmeTro setting ends the
            // check without posting.
            if (item == null || item.Order == null || item.Order.Documents == null || Setting.DocTypeIDsToAutoBelmeTro.IsEmpty())
            {
                return;
            }

            bool isARecordableDoc = false;
            foreach (var doc in item.Order.Documents)
            {
                if (doc.DocType == null)
                {
                    // A document without its DocType is resolved from the cached list by
                    // DocumentTypeId; one that still has none stops auto-posting.
                    doc.DocType = DocumentTypes.FirstOrDefault(t => t.Id == doc.DocumentTypeId);
                }

                if (doc.DocType == null)
                {
                    return;
                }

                var isAutoBelmeTroDocType = this.CanBelmeTroAutoPost(doc.DocType);

                // We aren't dealing with belmetroable items here, like bankruptcies...
                if (doc.IsARecordableDoc && !isAutoBelmeTroDocType)
                {
                    return;
                }

                if (doc.IsARecordableDoc && isAutoBelmeTroDocType)
                {
                    isARecordableDoc = true;
                }

                if (!CanRecordDoc(doc))
                {
                    return;
                }
            }

            // Must be at least one belmetroabledoc...
            if (!isARecordableDoc)
            {
                return;
            }

            // The receipt is saved a second time with FinishOrder, then GLOperation goes back to
            // None so the returned item does not carry the finishing operation.
            item.GLOperation = ReceiptGLOperation.FinishOrder;
            _orderService.SaveOrderReceipt(item);
            item.GLOperation = ReceiptGLOperation.None;
        }
    }
}
