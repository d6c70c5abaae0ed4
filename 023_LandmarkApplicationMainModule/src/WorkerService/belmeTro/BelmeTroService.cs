/*
 * Runs the BelmeTro work of the worker service in three ways. It pulls BelmeTro entries awaiting
 * processing and handles them. It reads package XML files from a configured input share into new
 * BelmeTro records and moves each file to an output share. For a configured filing provider, it
 * handles one pending package id per call, adding, accepting or rejecting it by its recording
 * status. InitConnection must run before the other methods because it gives the repositories and
 * the order service their connection. The provider loop keeps _pendingPackageIDs and _skipGuid
 * between calls so that each call moves on to the next id.
 */
namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    using Landmark.Application.MainModule.OrderManagementService;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business;
    using Landmark.Domain.MainModule.Entities.Business.Services;
    using Landmark.Infrastructure.CrossCutting.Annotate;
    using Landmark.Infrastructure.CrossCutting.Utility.EMail;
    using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
    using FENRIZA.Domain.Core;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Xml;
    using System.Xml.Serialization;
    using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242;

    public partial class BelmeTroService : IBelmeTroService, IInitLandmarkConnection
    {
        public void InitConnection(LandmarkConnection connection)
		{
            // The same connection is stored and then handed to each repository and service below,
            // so they all work against one database context; any of them used before this call has
            // no connection.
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
            _documentTypeFieldRepository.InitConnection(_connection);
            _belmeTroDocumentTypeRepository.InitConnection(_connection);
            _emailTypeRepository.InitConnection(_connection);
            _rateRepository.InitConnection(connection);
            _jurisdictionRepository.InitConnection(connection);
            _jurisdictionRateRepository.InitConnection(connection);
            _assessorRepository.InitConnection(connection);
            _gSCCCALogRepository.InitConnection(connection);
            _queryManagementservice.InitConnection(_connection);
            _userRepository.InitConnection(_connection);
        }
        #region General area

        public List<Setting> GetSettings()
        {
            // Returns every stored setting, with no filtering or caching.
            var settings = _settingRepository.GetAll().ToList();
            return settings;
        }

        public void DoWork()
        {
            try
            {
                // Once at the start, the whole run is skipped when the enabled setting is off or
                // missing, and only a log line is written.
                if (BelmeTroServiceEnabled())
                {
                    WriteToLandmarkLog("BelmeTroService Checking For Work in Worker Service...");
                    WriteToLandmarkLog("Windows Service version 1.0.32...");
                    WriteToLandmarkLog("Get agents...");
                    // Agents, settings and document types are loaded once per run and kept on the
                    // instance, so the entries processed in the loop below all see the same
                    // snapshot.
                    var agents = _agentRepository.GetAll().ToList();
                    Agents = agents;
                    WriteToLandmarkLog("Get settings...");
                    var settings = _settingRepository.GetAll().ToList();
                    Settings = settings;
                    // The retriever is rebuilt from this run's settings before any entry is
                    // processed.
                    _retriever = new Setting.Retriever(settings);
                    WriteToLandmarkLog("Get doctypes...");
                    var documentTypes = _documentTypeRepository.GetAll().ToList();
                    DocumentTypes = documentTypes;
                    WriteToLandmarkLog("BelmeTro process CreateNew...");
                    // One process object is built per run and shared by every entry handed to
                    // ProcessBelmeTro.
                    var belmeTroProcess = BelmeTroProcess.CreateNew(Setting, documentTypes, agents);

                    WriteToLandmarkLog("Get listing of belmeTroing and loop through...");
                    var continueProcessing = true;
                    // Validation items are set up once, before the first fetch, and are not
                    // refreshed between fetches.
                    InitBelmeTroValidationItems();
                    while (continueProcessing)
                    {
                        var belmeTroEntries = _belmetroRepository.GetForBelmeTroing();
                        // The loop keeps fetching while a fetch returns 10 or more entries. For
                        // example, a fetch of 12 processes all 12 and fetches again, while a fetch
                        // of 7 processes those 7 and then ends the loop.
                        if (belmeTroEntries.Count() < 10)
                        {
                            continueProcessing = false;
                        }
                        foreach (var item in belmeTroEntries)
                        {
                            // The enabled setting is checked again before each entry, so turning
                            // the service off stops the run partway through a batch. The method
                            // then returns at once and leaves the remaining entries for a later
                            // run.
                            if (!BelmeTroServiceEnabled())
                            {
                                return;
                            }
                            ProcessBelmeTro(item, belmeTroProcess);
                        }
                    }
                }
                else
                {
                    WriteToLandmarkLog("BelmeTroService Turned off, BelmeTroServiceEnabled setting is false or not available...");
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading or processing ends the whole run. The remaining
                // entries wait for the next DoWork call.
                WriteErrorLog(ex);
            }
        }

        public BelmeTroServiceResult DoServiceWork()
        {
            // Stays null when the service is disabled or an exception is thrown, so callers
            // receive null in both cases.
            BelmeTroServiceResult sr = null;
            try
            {
                if (BelmeTroServiceEnabled())
                {
                    // Service items are set up before validation items, and both are set up before
                    // the single item is processed.
                    InitBelmeTroServiceItems();
                    InitBelmeTroValidationItems();
                    sr = ProcessBelmeTroItem();
                }
            }
            catch (Exception ex)
            {
                WriteToLandmarkLog(ex.ToString());
            }
            return sr;
        }
        #endregion

        #region File Handling area

        /// <summary>
        /// Builds an unsaved BelmeTro from package XML, or returns null when the XML matches
        /// neither known root type or yields no cross-reference number.
        /// </summary>
        private BelmeTro GetBelmeTroItemForFilePackage(string packageXml, DateTime submitDate)
        {
            BelmeTro belmeTro = null;
            string xmlToSave = null;
            string crossRefNum = null;
            var recordationSerializer = new XmlSerializer(typeof(DOCUMENT_RECORDATION));
            var requestGroupSerializer = new XmlSerializer(typeof(PRIA_REQUEST_GROUP_Type));
            using (TextReader reader = new StringReader(packageXml))
            {
                using (XmlReader x = XmlReader.Create(reader))
                {
                    // CanDeserialize checks the document's root element, so the recordation format
                    // is tried first and the PRIA request group is tried only when the root does
                    // not match it.
                    if (recordationSerializer.CanDeserialize(x))
                    {
                        var p = (DOCUMENT_RECORDATION)recordationSerializer.Deserialize(x);
                        // A recordation package is converted before it is stored, and its packager
                        // number becomes the cross-reference number.
                        xmlToSave = StandardBelmeTro.ConvertThompsonReutersXmlToLandmarkXml(p);
                        crossRefNum = p?.PackagerNum;
                    }
                    else if (requestGroupSerializer.CanDeserialize(x))
                    {
                        var p = (PRIA_REQUEST_GROUP_Type)requestGroupSerializer.Deserialize(x);
                        // A PRIA request group is stored exactly as received, and its
                        // cross-reference number comes from the request group.
                        xmlToSave = packageXml;
                        crossRefNum = p != null ? StandardBelmeTro.GetCrossRefNumFromRequestGroup(p) : null;
                    }                    
                }
            }
            // Both the XML and the cross-reference number must be non-blank. A package that
            // deserializes but has a blank packager number still gives null, and the caller
            // reports that as a failure.
            if (!string.IsNullOrWhiteSpace(xmlToSave) && !string.IsNullOrWhiteSpace(crossRefNum))
            {
                belmeTro = new BelmeTro()
                {
                    CrossRefNum = crossRefNum,
                    PackageSubmittedS = xmlToSave,
                    SubmitDate = submitDate
                };
            }
            return belmeTro;            
        }

        public bool DoXmlFileLoadWorkDorvoVel()
        {
            var continueProcessing = true;
            try
            {
                // Requires the file-load setting and two non-blank share paths that exist when
                // checked. If any check fails, nothing is read and the method returns true.
                if (BelmeTroServiceEnabled() && Setting.BelmeTroLoadFromFiles 
                    && !string.IsNullOrWhiteSpace(Setting.BelmeTroFileLoadInputShare) 
                    && Directory.Exists(Setting.BelmeTroFileLoadInputShare) 
                    && !string.IsNullOrWhiteSpace(Setting.BelmeTroFileLoadOutputShare) 
                    && Directory.Exists(Setting.BelmeTroFileLoadOutputShare))
                {
                    InitBelmeTroServiceItems();
                    //Check the input directory for files to process
                    var inputDirectory = Setting.BelmeTroFileLoadInputShare;
                    var outputDirectory = Setting.BelmeTroFileLoadOutputShare;
                    var batchCount = Setting.BelmeTroFileLoadBatchCount;
                    // The configured batch size is capped at 20 for this format; a setting of 50
                    // becomes 20. Smaller and non-positive values pass through unchanged.
                    if (batchCount > 20)
                    {
                        batchCount = 20;
                    }

                    continueProcessing = ProcessDorvoVelFiles(inputDirectory, outputDirectory, batchCount);
                }
            }
            catch (Exception ex)
            {
                WriteToLandmarkLog(ex.ToString());
            }
            return continueProcessing;
        }

        /// <summary>
        /// The file-format setting picks the handler. When it is set, the other loader does all the
        /// work and this method's own checks are skipped.
        /// </summary>
        public bool DoXmlFileLoadWork()
        {
            if (Setting.BelmeTroFileFormatDorvovel)
            {
                return DoXmlFileLoadWorkDorvoVel();
            }

            var continueProcessing = true;
            try
            {
                if (BelmeTroServiceEnabled() 
                    && Setting.BelmeTroLoadFromFiles 
                    && !string.IsNullOrWhiteSpace(Setting.BelmeTroFileLoadInputShare) 
                    && Directory.Exists(Setting.BelmeTroFileLoadInputShare) 
                    && !string.IsNullOrWhiteSpace(Setting.BelmeTroFileLoadOutputShare) 
                    && Directory.Exists(Setting.BelmeTroFileLoadOutputShare))
                {
                    InitBelmeTroServiceItems();
                    //Check the input directory for files to process
                    var inputDirectory = Setting.BelmeTroFileLoadInputShare;
                    var outputDirectory = Setting.BelmeTroFileLoadOutputShare;
                    // Here a batch count of zero or less means no limit, and there is no upper cap
                    // as there is in the other format.
                    var batchCount = Setting.BelmeTroFileLoadBatchCount;
                    // Only files matching *.xml in the top level of the input share are listed.
                    var fileNames = Directory.GetFiles(inputDirectory, "*.xml").ToList();
                    if (fileNames.Count > 0)
                    {
                        WriteToLandmarkLog($"belmeTro file loader found {fileNames.Count} files to process.");

                        // For example, 35 files with a batch count of 10 process the first 10 in
                        // the order GetFiles returned them. The other 25 stay in the share for the
                        // next call.
                        if (batchCount > 0 && fileNames.Count > batchCount)
                        {
                            var totalCount = fileNames.Count;
                            fileNames = fileNames.Take(batchCount).ToList();
                            WriteToLandmarkLog($"Taking first {batchCount} of {totalCount} to process.");
                        }

                        foreach (var f in fileNames)
                        {
                            ProcessXmlFileLoad(f, outputDirectory);
                        }
                        // Returns false once files were handled and true when the share was empty.
                        // Returns true as well when the checks failed or an exception was thrown
                        // before this line.
                        continueProcessing = false;
                    }
                    else
                    {
                        continueProcessing = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToLandmarkLog(ex.ToString());
            }
            return continueProcessing;
        }

        /// <summary>
        /// Saves a BelmeTro record already built by the caller for one row of a file. Failures are
        /// described by file and row, and this method does not move the input file.
        /// </summary>
        private void ProcessXmlFileLoadDorvovel(string inputFile, string outputDirectory, long row, BelmeTro belmeTro)
        {
            var inputFileSlashLocation = inputFile.LastIndexOf("\\");
            var fileName = inputFile.Substring(inputFileSlashLocation + 1, inputFile.Length - inputFileSlashLocation - 1);
            var submitDate = DateTime.Now;
            var errorMessage = "";

            try
            {
                if (belmeTro != null)
                {
                    // Any existing record with the same cross-reference number blocks a new one,
                    // whatever its status. The duplicate is logged and e-mailed, not saved.
                    if (_belmetroRepository.BelmeTroExistsForCrossRef(belmeTro.CrossRefNum))
                    {
                        //Submit already been processed or already submitted to belmeTro
                        errorMessage = $"Package already exists for file: {inputFile} at Row: {row}";
                        WriteToLandmarkLog(errorMessage);
                    }
                    else
                    {
                        _belmetroRepository.Add(belmeTro);
                        // Each new record is committed alone, so one bad row does not undo rows
                        // that were saved before it.
                        _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                    }
                }
                else
                {
                    errorMessage = $"Could not create belmeTro package from file: {inputFile} at Row: {row}";
                    WriteToLandmarkLog(errorMessage);
                }
            }
            catch (Exception ex)
            {
                errorMessage = $"Error received during XMl file load from file: {inputFile} at Row: {row}";
                WriteToLandmarkLog(ex.ToString());
            }
            finally
            {
                // The e-mail is sent only when one of the branches above set a message, so a
                // successful save sends nothing.
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    SendBelmetroErrorXmlEmail(errorMessage);
                }
            }
        }

        /// <summary>
        /// Handles one input file: reads it, builds and saves one record, and always moves the file
        /// out of the input share, marking it as failed when anything went wrong.
        /// </summary>
        private void ProcessXmlFileLoad(string inputFile, string outputDirectory)
        {
            // The file name is the text after the last backslash. A path with no backslash gives
            // an index of -1, so the whole path is used as the name.
            var inputFileSlashLocation = inputFile.LastIndexOf("\\");
            var fileName = inputFile.Substring(inputFileSlashLocation + 1, inputFile.Length - inputFileSlashLocation - 1);
            var submitDate = DateTime.Now;
            var errorMessage = "";

            try
            {
                var xmlContents = File.ReadAllText(inputFile);
                // A file that is empty or only whitespace is not parsed. It is reported and moved
                // with the error marker.
                if (!string.IsNullOrWhiteSpace(xmlContents))
                {
                    var belmeTro = GetBelmeTroItemForFilePackage(xmlContents, submitDate);
                    if (belmeTro != null)
                    {
                        // Resubmitting a package whose cross-reference number already exists
                        // counts as an error, so the file is moved with the error marker and is
                        // not saved again.
                        if (_belmetroRepository.BelmeTroExistsForCrossRef(belmeTro.CrossRefNum))
                        {
                            //Submit already been processed or already submitted to belmeTro
                            errorMessage = "Package already exists for file: " + inputFile;
                            WriteToLandmarkLog(errorMessage);
                        }
                        else
                        {
                            _belmetroRepository.Add(belmeTro);
                            _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                        }
                    }
                    else
                    {
                        errorMessage = "Could not create belmeTro package from file: " + inputFile;
                        WriteToLandmarkLog(errorMessage);
                    }
                }
                else
                {
                    errorMessage = "Input file " + inputFile + " contains an empty package.";
                    WriteToLandmarkLog(errorMessage);
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error received during XMl file load from file: " + inputFile;
                // The full exception goes to the log, while the e-mail carries only the short
                // message naming the file.
                WriteToLandmarkLog(ex.ToString());
            }
            finally
            {
                //Move file to error folder and notify about a problem.
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    // The e-mail is sent before the move, and SendBelmetroErrorXmlEmail catches
                    // its own failures, so a failed e-mail does not stop the file from being
                    // moved.
                    SendBelmetroErrorXmlEmail(errorMessage);
                }
                // The error flag comes from whether any message was set, so duplicates, unparsable
                // packages, empty files and exceptions all produce an _ERROR file name.
                MoveInputFileToOutputDirectory(inputFile, fileName, outputDirectory, submitDate, !string.IsNullOrWhiteSpace(errorMessage));
            }
        }

        /// <summary>
        /// Sends the message to each configured error recipient using the e-mail template. It
        /// returns without sending when no recipients are configured or the template is missing.
        /// </summary>
        private void SendBelmetroErrorXmlEmail(string message)
        {
            if (string.IsNullOrWhiteSpace(Setting.BelmeTroXMLFileErrorEmail))
            {
                return;
            }

            try
            {
                // Recipients are separated by semicolons and empty entries are dropped, so a value
                // with a doubled or trailing semicolon still gives one send per real address.
                var toEmails = Setting.BelmeTroXMLFileErrorEmail.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                var settings = Setting.GetSMTPSettings();

                // With no "BelmeTroErrorXml" e-mail template defined, nothing is sent and no log is
                // written.
                var temail = _emailTypeRepository.GetFilteredElements(x => x.Code == "BelmeTroErrorXml").FirstOrDefault();
                if (temail is null)
                {
                    return;
                }
                var emailSubject = temail.Subject;
                var emailBody = temail.Body;

                foreach (var emailTo in toEmails)
                {
                    // Each recipient gets a separate message. The body is the template body, a
                    // newline, then the specific error message.
                    EmailClient.SendEmail(emailTo, null, emailSubject, string.Join(Environment.NewLine, emailBody, message), settings, false);
                }

            }
            catch (Exception ex)
            {
                // Send failures are only logged, so callers carry on as though the e-mail went
                // out.
                WriteToLandmarkLog("Failed to send email: " + ex.ToString());
            }
        }

        /// <summary>
        /// Moves the input file to the output share under a new name built from the original name,
        /// an optional error marker and the submit time.
        /// </summary>
        private void MoveInputFileToOutputDirectory(string inputFile, string resultFilename, string outputDirectory, DateTime submitDate, bool errorHit)
        {
            // Only a lowercase .xml ending is stripped. For example, report.xml with an error
            // becomes report_ERROR_ followed by the 14-digit timestamp and .xml, while a file
            // ending in .XML keeps that ending before the added suffix.
            resultFilename = resultFilename.EndsWith(".xml") ? resultFilename.Substring(0, resultFilename.Length - 4) : resultFilename;
            resultFilename = errorHit ? resultFilename + "_ERROR" : resultFilename;
            resultFilename = resultFilename + "_" + submitDate.ToString("yyyyMMddhhmmss") + ".xml";
            var destinationFile = Path.Combine(outputDirectory, resultFilename);
            var success = false;
            var count = 0;
            // The move is tried up to 10 times in a row with no wait between attempts. Only the
            // tenth failure is logged; if the move never succeeds, the file stays in the input
            // share and a later listing picks it up again.
            while (!success && count < 10)
            {
                count++;
                try
                {
                    // A file already at the destination name is deleted first, so a later file
                    // with the same name and timestamp replaces it.
                    if (File.Exists(destinationFile))
                    {
                        File.Delete(destinationFile);
                    }
                    File.Move(inputFile, destinationFile);
                    success = true;
                }
                catch (Exception ex)
                {
                    if (count == 10)
                    {
                        WriteToLandmarkLog("Unable to move file " + inputFile + " to output directory." + Environment.NewLine + ex.ToString());
                    }
                }
            }
        }
        #endregion

        #region Filing Provider area
        /// <summary>
        /// Handles at most one pending provider package per call. It returns true when nothing was
        /// processed, so the caller can tell an idle call from a working one.
        /// </summary>
        public bool DoFilingProviderWork()
        {
            var continueProcessing = true;
            try
            {
                // Nothing happens unless the service is enabled and a provider name is configured.
                if (BelmeTroServiceEnabled() && !string.IsNullOrWhiteSpace(Setting.BelmeTroProvider))
                {
                    InitBelmeTroServiceItems();
                    InitBelmeTroProviderItems();
                    continueProcessing = ProcessNextPendingFiling(GetPendingPackageIDs());
                }
            }
            catch (Exception ex)
            {
                WriteToLandmarkLog(ex.ToString());
            }
            return continueProcessing;
        }

        IEnumerable<string> GetPendingPackageIDs()
        {
            // offer packages for accept / reject respectively if on respective cycle
            if (!Setting.GSCCCAClientAcceptsRejects)
            {
                BelmeTroProviderRepository.GetPendingPackageIDs();
            }

            // if there are any remaining pending items after skip guid, xfer them for processing
            var nextIdAfterSkipIsEmpty = GetNextPendingFilingIdAfterSkip(_pendingPackageIDs, _skipGuid).IsEmpty();

            // clear out the list for refetch when last one was processed
            if (nextIdAfterSkipIsEmpty && _pendingPackageIDs != null)
            {
                _pendingPackageIDs = null;
                return null;
            }
            else if (_pendingPackageIDs == null || _pendingPackageIDs.Count == 0)
            {
                // refetch the pending package list so new items can be picked up for processing
                var pendingPackageIDs = BelmeTroProviderRepository.GetPendingPackageIDs();
                if (pendingPackageIDs != null)
                {
                    _pendingPackageIDs = pendingPackageIDs.ToList();
                }
            }
            return _pendingPackageIDs;
        }

        /// <summary>
        /// Picks the id after the skip id, or wraps to the first id. For example, with ids A, B, C
        /// and skip id C there is no following id, so A is returned.
        /// </summary>
        string GetNextPendingFilingId(IEnumerable<string> pendingIds)
        {
            var id = GetNextPendingFilingIdAfterSkip(pendingIds, _skipGuid);
            if (string.IsNullOrEmpty(id))
                return pendingIds.FirstOrDefault();
            return id;
        }

        /// <summary>
        /// Returns the id right after skipId in the list, or null when the list or skipId is empty,
        /// skipId is not in the list, or skipId is last. With A, B, C: skip A gives B, skip C gives
        /// null and skip X gives null.
        /// </summary>
        string GetNextPendingFilingIdAfterSkip(IEnumerable<string> pendingIds, string skipId)
        {
            string ret = null;
            if (pendingIds != null && pendingIds.Count() > 0 && !string.IsNullOrEmpty(skipId))
            {
                var arr = pendingIds.ToArray();
                var i = Array.IndexOf(arr, skipId);

                // IndexOf gives -1 when skipId is absent, so i + 1 is 0 and fails the first test;
                // the second test stops the index running past the end.
                if (i + 1 > 0 && i + 1 < arr.Count())
                {
                    ret = arr[i + 1];
                }
            }
            return ret;
        }

        /// <summary>
        /// Processes one id and stores it as the skip id so that the next call moves on to the
        /// following entry. Returns false only when an id was processed.
        /// </summary>
        bool ProcessNextPendingFiling(IEnumerable<string> pendingIds)
        {
            var continueProcessing = true;
            if (pendingIds != null && pendingIds.Count() > 0)
            {
                var id = GetNextPendingFilingId(pendingIds);
                if (!string.IsNullOrEmpty(id))
                {
                    ProcessPendingFiling(id);
                    _skipGuid = id;
                    continueProcessing = false;
                }
                else
                {
                    // A blank id at the chosen position clears the skip id, so the next pick
                    // starts from the first entry again.
                    _skipGuid = null;
                    continueProcessing = true;
                }
            }
            return continueProcessing;
        }

        void ProcessPendingFiling(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                // The recording status decides the action. NOT SUBMITTED is sent for recording,
                // PENDING is left alone, ERROR is always rejected, and unknown or blank statuses
                // are ignored.
                var status = GetRecordingStatusInternal(id);
                if (!string.IsNullOrEmpty(status))
                {
                    switch (status)
                    {
                        case "NOT SUBMITTED":
                            ProcessAddPendingFiling(id);
                            break;
                        case "PENDING":
                            break;
                        case "POSTED":
                            // Posted and suspended packages are accepted or rejected here only
                            // when the client does not handle accepts and rejects itself.
                            if (!Setting.GSCCCAClientAcceptsRejects)
                            {
                                ProcessAcceptPendingItem(id);
                            }
                            break;
                        case "SUSPENDED":
                            if (!Setting.GSCCCAClientAcceptsRejects)
                            {
                                ProcessRejectPendingItem(id, "");
                            }
                            break;
                        case "ERROR":
                            ProcessRejectPendingItem(id, "");
                            break;
                        default:
                            break;
                    }
                }
            }
        }


        void ProcessAddPendingFiling(string id)
        {
            try
            {
                var docId = 0L;
                // The provider returns the package text and sets docId. A blank package is skipped
                // without any log entry.
                var package = BelmeTroProviderRepository.GetPendingPackage(id, out docId);
                if (!string.IsNullOrWhiteSpace(package))
                {
                    WriteToLandmarkLog(string.Format("belmeTro crossref: {0} submitting to Landmark", id));
                    // The package is submitted under the configured provider name, with an empty
                    // second argument and the document id taken from the provider.
                    SubmitPackage(Setting.BelmeTroProvider, "", package, true, docId);
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Assembles the recording result for a cross-reference number. It combines the last
        /// processed record, its order's documents with book, page, file number and fees, each
        /// document's images as one multi-page TIFF, and the last logged GetPendingPackage XML.
        /// </summary>
        BelmeTroResponse GetRecordedBelmeTroResponse(string id)
        {
            var belmeTro = GetBelmeTroForReturnForCrossRefNumber(id);
            // An order id of zero is passed when the record has none. A missing processed record
            // makes belmeTro null and this line throws, which the accept path catches and reports.
            var order = _orderService.GetOrder(belmeTro.OrderId ?? 0, false);
            var belmetroResponse = new BelmeTroResponse()
            {
                BelmeTro = belmeTro,
                VendorId = id,
                PackageXML = GetGSCCCAXML(GetGSCCCAPackLogFromBelmeTroId(belmeTro.Id)),
                Documents = new List<BelmeTroResponseDocument>()
            };
            // One response document is added for each order document, in the order's own order,
            // with its vendor document id so the provider can match it.
            foreach (var doc in order.Documents)
            {
                var belmetroDoc = new BelmeTroResponseDocument()
                {
                    VendorId = doc.BelmeTroVendorDocumentId,
                    Book = doc.BookNumber,
                    Page = doc.PageNumber,
                    ClerkFileNumber = doc.ClerkFileNumber,
                    Fees = new List<BelmeTroResponseDocumentFee>()
                };
                foreach(var fee in doc.DocumentFees)
                {
                    belmetroDoc.Fees.Add(new BelmeTroResponseDocumentFee()
                    {
                        Amount = fee.TotalAmount,
                        Description = fee.Description,
                        ProgramControl = fee.ProgramControl
                    });
                }
                // Normal images are always combined, using the document's saved image format.
                // Transfer form images are combined only when the document has at least one, and
                // otherwise TransImageBytes is left unset.
                belmetroDoc.NormalImageBytes = Tiff.FromSinglePagesToMultiPage(doc.NormalImages
                    .Select(x => _orderService.GetImage(x)).ToList(),
                    (int)doc.ImagesSaveFormat);
                if (doc.TransferFormImages != null && doc.TransferFormImages.Count > 0)
                {
                    belmetroDoc.TransImageBytes = Tiff.FromSinglePagesToMultiPage(doc.TransferFormImages
                        .Select(x => _orderService.GetImage(x)).ToList(),
                        (int)doc.ImagesSaveFormat);
                }
                belmetroResponse.Documents.Add(belmetroDoc);
            }

            return belmetroResponse;
        }

        /// <summary>
        /// A public entry point that sets up provider items itself before accepting, so it does not
        /// depend on the polling loop having run first.
        /// </summary>
        public GSCCCAReturn AcceptPackage(string crossref)
        {
            InitBelmeTroProviderItems();
            return ProcessAcceptPendingItem(crossref);
        }

        GSCCCAReturn ProcessAcceptPendingItem(string id)
        {
            GSCCCAReturn msg = null;
            try
            {
                // A false result is turned into an exception so that both failure paths go through
                // the same catch and logging.
                if (BelmeTroProviderRepository.AcceptPendingPackage(GetRecordedBelmeTroResponse(id), out msg))
                {
                    WriteToLandmarkLog(string.Format("belmeTro crossref: {0} accepted", id));
                }
                else
                {
                    throw new Exception("Error accepting belmeTro crossref: " + id);
                }
            }
            catch (Exception ex)
            {
                // A reply already set by the provider is kept. Otherwise the reply is built from
                // the exception, so callers get a description even when the response could not be
                // assembled.
                if (msg == null)
                {
                    msg = new GSCCCAReturn()
                    {
                        Description = ex.Message,
                        RawXML = ex.ToString(),
                    };
                }
                WriteErrorLog(ex);
            }
            return msg;
        }

        public GSCCCAReturn RejectPackage(string crossref, string reason)
        {
            InitBelmeTroProviderItems();
            return ProcessRejectPendingItem(crossref, reason);
        }

        /// <summary>
        /// Rejects with an empty reason.
        /// </summary>
        public GSCCCAReturn RejectPackage(string crossref)
        {
            return RejectPackage(crossref, "");
        }

        GSCCCAReturn ProcessRejectPendingItem(string id, string reason)
        {
            GSCCCAReturn msg = null;
            try
            {
                // The most recent record with this cross-reference number is used, whatever its
                // status. It may be null when no record exists, and it is passed on unchanged.
                var belmeTro = _belmetroRepository.GetFilteredElements(x => x.CrossRefNum == id).LastOrDefault();
                // The rejection reasons are worked out from both the cross-reference number and
                // the reason text, and the text may be empty.
                var reasons = GetFilingRejectionReasons(id, reason);
                if (BelmeTroProviderRepository.RejectPendingPackage(id, reasons, belmeTro, out msg))
                {
                    WriteToLandmarkLog(string.Format("belmeTro crossref: {0} rejected", id));
                }
                else
                {
                    throw new Exception("Error rejecting belmeTro crossref: " + id);
                }
            }
            catch (Exception ex)
            {
                if (msg == null)
                {
                    msg = new GSCCCAReturn()
                    {
                        Description = ex.Message,
                        RawXML = ex.ToString(),
                    };
                }
                WriteErrorLog(ex);
            }
            return msg;
        }

        /// <summary>
        /// Looks up a processed record by its numeric cross-reference id and returns the endorsed
        /// PRIA package. It returns an empty string when no processed record exists and the text
        /// "Error" on any exception.
        /// </summary>
        public string Retrieve_PRIA_Package(int recordingId)
        {
            try
            {
                WriteToLandmarkLog(string.Format("Retrieving PRIA package..."));
                var settingValueLoggingType = _globalRepository.GetSettingValue("LoggingType", "Misc");
                var belmeTro = _belmetroRepository.GetFilteredElements(x => x.CrossRefID == recordingId && x.Status == "Processed").FirstOrDefault();
                var pkg = "";
                if (belmeTro != null)
                {
                    WriteToLandmarkLog(string.Format("Get order for PRIA package..."));
                    var order = Order.CreateNew();
                    // OrderId.Value throws when the processed record has no order, and that lands
                    // in the catch below, which returns "Error".
                    order = _orderService.GetOrder((int)belmeTro.OrderId.Value, false);
                    WriteToLandmarkLog(string.Format("Send PRIA package back to Benchmark..."));
                    pkg = BelmeTroHelper.GetEndorsedPriaPackage(belmeTro, order, _orderService, _logInfoRepository, _globalRepository, settingValueLoggingType);
                    // The returned package is set on the loaded entity; this method does not
                    // commit it.
                    belmeTro.PackageReturnedS = pkg;
                }
                return pkg;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex);
                WriteErrorLog(ex);
                return "Error";
            }
        }

        /// <summary>
        /// When several processed records share the cross-reference number, the last one returned
        /// by the query is used.
        /// </summary>
        public BelmeTro GetBelmeTroForReturnForCrossRefNumber(string crossref)
        {
            return _belmetroRepository.GetFilteredElements(x => x.CrossRefNum == crossref && x.Status == "Processed").LastOrDefault();
        }

        /// <summary>
        /// Finds the last log entry for this record that came from the provider's GetPendingPackage
        /// call; it is null if none was logged.
        /// </summary>
        public GSCCCALog GetGSCCCAPackLogFromBelmeTroId(long id)
        {
            return _gSCCCALogRepository.GetFilteredElements(x => x.BelmeTroId == id && x.EndPoint == "REService.asmx.GetPendingPackage").LastOrDefault();
        }

        public string RetrievePackage(string crossref)
        {
            try
            {
                var settingValueLoggingType = _globalRepository.GetSettingValue("LoggingType", "Misc");
                WriteToLandmarkLog($"Checking status before retrieving standard PRIA package for CrossRefNum: {crossref}.");
                var status = GetRecordingStatus(crossref);
                // Ready means the status equals posted, ignoring case. A TAXDEED cross-reference
                // also counts as ready when its status ends in |posted, so a status of X|POSTED
                // qualifies. A null status with a TAXDEED cross-reference throws and returns
                // "Error".
                if (string.Equals(status, "posted", StringComparison.CurrentCultureIgnoreCase) || (crossref.StartsWith("TAXDEED", StringComparison.CurrentCultureIgnoreCase) && status.EndsWith("|posted", StringComparison.CurrentCultureIgnoreCase)))
                {
                    WriteToLandmarkLog($"Retrieving standard PRIA package for CrossRefNum: {crossref}.");
                    var belmeTro = GetBelmeTroForReturnForCrossRefNumber(crossref);
                    var pkg = "";
                    if (belmeTro != null)
                    {
                        WriteToLandmarkLog($"Get order for standard PRIA package...");
                        var order = _orderService.GetOrder((int)belmeTro.OrderId.Value, false);
                        WriteToLandmarkLog($"Send standard PRIA package to requestor...");
                        pkg = BelmeTroHelper.GetEndorsedStandardPriaPackage(belmeTro, order, _orderService, _logInfoRepository, _globalRepository, settingValueLoggingType);
                        belmeTro.PackageReturnedS = pkg;
                    }
                    // An empty string is returned when the status is posted but no processed
                    // record is found.
                    return pkg;
                }
                else
                {
                    // Statuses that are not ready return this readable message, not an error, so
                    // callers must tell it apart from package XML.
                    return $"Package for CrossRefNum: {crossref} not ready for retrieval, status: {status}";
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex);
                WriteErrorLog(ex);
                return "Error";
            }
        }

        #endregion
    }
}
