/*
 * Exposes export, worker, scheduler, redaction, recording-package, assessor and document-info
 * operations by handing each call to an application-layer service. Every method takes the same
 * three steps. It resolves the service contract from the IoC container using this instance's
 * connection key, then passes that same _connection to the service through InitConnection, then
 * calls the service operation of the same name with the caller's arguments in the same order and
 * returns any result unchanged. The only state read is _connection, and no service instance is
 * kept between calls, so each call resolves again. Nothing here checks arguments or catches
 * exceptions, so null or invalid input and any failure reach the caller from the resolved service.
 */
using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.IoC;
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.Scheduler;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaApplicationLayer : ILandmarkPresentationServices
    {
        #region Exports

        /// <summary>
        /// The query sequence, closeout date and location are forwarded untouched. The returned
        /// string is whatever IExportService produces, with no parsing or checking in this layer.
        /// </summary>
        public string ProcessDailyFinanceExport(IEnumerable<Query> queries, DateTime closeoutDate, string location)
        {
            // The container is asked for IExportService under this instance's connection key. The
            // second argument is false here, as in every resolution in this class.
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            // InitConnection runs before the operation so the service already holds this
            // instance's connection when the work starts. Swapping the two calls would run the
            // operation on a service that has not yet been given it.
            service.InitConnection(_connection);

            return service.ProcessDailyFinanceExport(queries, closeoutDate, location);
        }

        /// <summary>
        /// This overload takes a closeout date and a location. For example, a call with a DateTime
        /// and a location string binds here, while a call with a single Query binds to the next
        /// method, which reaches the service overload of the same name.
        /// </summary>
        public LogInfo GetLogInfoForFinanceExport(DateTime closeoutDate, string location)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetLogInfoForFinanceExport(closeoutDate, location);
        }

        /// <summary>
        /// This overload takes a single Query in place of the date and location pair. It returns
        /// the service's LogInfo as received.
        /// </summary>
        public LogInfo GetLogInfoForFinanceExport(Query query)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetLogInfoForFinanceExport(query);
        }

        /// <summary>
        /// This takes one Query, unlike ProcessDailyFinanceExport, which takes a sequence of them.
        /// The string result is passed back as the service produced it.
        /// </summary>
        public string ProcessScheduledExportToProvider(Query query)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.ProcessScheduledExportToProvider(query);
        }

        /// <summary>
        /// The service's list is returned as is, with no copy or filter in this layer. An empty or
        /// null list therefore reaches the caller unchanged.
        /// </summary>
        public List<CustomExportResult> RunCustomExport(Query query)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.RunCustomExport(query);
        }

        #endregion Exports

        #region Workers

        #region WorkerService

        /// <summary>
        /// The method returns nothing, so a caller learns of a failure only through an exception
        /// from resolution, InitConnection or the work itself.
        /// </summary>
        public void DoWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IWorkerService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            service.DoWork();
        }

        /// <summary>
        /// Same void pattern as DoWork; only the IWorkerService operation called differs.
        /// </summary>
        public void DoDocInfoWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IWorkerService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            service.DoDocInfoWork();
        }

        /// <summary>
        /// Same void pattern as DoWork; only the IWorkerService operation called differs.
        /// </summary>
        public void DoBelmeTroWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IWorkerService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            service.DoBelmeTroWork();
        }

        /// <summary>
        /// The email string is forwarded without trimming or validation, so an empty or null value
        /// goes to the service as given.
        /// </summary>
        public void FraudAlertUnsubscribe(string email)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IWorkerService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            service.FraudAlertUnsubscribe(email);
        }

        #endregion WorkerService

        #region SchedulerService

        /// <summary>
        /// Returns the service's whole schedule list. The single-item lookup below asks for one
        /// schedule by id instead.
        /// </summary>
        public List<Schedule> GetScheduleItemsForScheduler()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISchedulerService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetScheduleItemsForScheduler();
        }

        /// <summary>
        /// scheduleId is a long and is not range-checked here, so zero or negative ids reach the
        /// service as given.
        /// </summary>
        public Schedule GetScheduleItemForScheduler(long scheduleId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<ISchedulerService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetScheduleItemForScheduler(scheduleId);
        }

        #endregion SchedulerService

        #region RedactionService

        /// <summary>
        /// The send and receive methods, including the Test variants, share the signature of
        /// settings followed by transferForm. Each differs from the others only in which
        /// IRedactionService operation it calls.
        /// </summary>
        public bool DoSendWork(RedactionRepositorySetting settings, bool transferForm)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoSendWork(settings, transferForm);
        }

        public bool DoSendWorkTest(RedactionRepositorySetting settings, bool transferForm)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoSendWorkTest(settings, transferForm);
        }

        /// <summary>
        /// This is the receive counterpart of DoSendWorkTest, with the same argument order:
        /// settings, then transferForm.
        /// </summary>
        public bool DoReceiveWorkTest(RedactionRepositorySetting settings, bool transferForm)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoReceiveWorkTest(settings, transferForm);
        }

        public bool DoReceiveWork(RedactionRepositorySetting settings, bool transferForm)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoReceiveWork(settings, transferForm);
        }

        /// <summary>
        /// The object returned here has the type that DoSendWork, DoReceiveWork, DoSkipWork and
        /// DoSendTruthDataWork take as input, so it can be passed straight back to them.
        /// </summary>
        public RedactionRepositorySetting GetRedactionSettings()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetRedactionSettings();
        }

        /// <summary>
        /// Unlike the send and receive methods, skip work and truth-data work take only the
        /// settings, with no transfer flag.
        /// </summary>
        public bool DoSkipWork(RedactionRepositorySetting settings)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoSkipWork(settings);
        }

        public bool DoSendTruthDataWork(RedactionRepositorySetting settings)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoSendTruthDataWork(settings);
        }

        #endregion RedactionService

        #region belmeTroService

        /// <summary>
        /// Resolves IBelmeTroService, the contract behind every method in this region. The string
        /// the service returns is passed back as is.
        /// </summary>
        public string TestService()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.TestService();
        }

        /// <summary>
        /// The eight arguments are forwarded in the same order they are received. A change to this
        /// signature must keep that order in step with IBelmeTroService.
        /// </summary>
        public bool Submit_PRIA_Package(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transacionStatus, string errors)
        {
            // This method returns the service's bool. SubmitPackage_1_2, which takes the same
            // eight parameters, returns a string instead.
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.Submit_PRIA_Package(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transacionStatus, errors);
        }

        /// <summary>
        /// The three arguments come in the order agentKey, agentPassword, priaPackage.
        /// Submit_PRIA_Package puts priaPackage first, so a caller moving between the two must
        /// reorder the arguments.
        /// </summary>
        public string SubmitPackage(string agentKey, string agentPassword, string priaPackage)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.SubmitPackage(agentKey, agentPassword, priaPackage);
        }

        /// <summary>
        /// Takes the same eight parameters in the same order as Submit_PRIA_Package, but returns
        /// the service's string result rather than a bool.
        /// </summary>
        public string SubmitPackage_1_2(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.SubmitPackage_1_2(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transactionStatus, errors);
        }

        /// <summary>
        /// Uses the same three-argument order as SubmitPackage: agentKey, agentPassword, then
        /// priaPackage.
        /// </summary>
        public string SubmitPackage_2_4(string agentKey, string agentPassword, string priaPackage)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.SubmitPackage_2_4(agentKey, agentPassword, priaPackage);
        }

        /// <summary>
        /// Looks a package up by integer recording id. RetrievePackage below takes a
        /// cross-reference string instead.
        /// </summary>
        public string Retrieve_PRIA_Package(int recordingId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.Retrieve_PRIA_Package(recordingId);
        }

        public string RetrievePackage(string crossref)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.RetrievePackage(crossref);
        }

        /// <summary>
        /// There are two overloads: one looks up the status by recording id, the other by
        /// cross-reference string. Both forward to the matching IBelmeTroService overload.
        /// </summary>
        public string GetRecordingStatus(int recordingId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetRecordingStatus(recordingId);
        }

        public string GetRecordingStatus(string crossref)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetRecordingStatus(crossref);
        }

        /// <summary>
        /// The service's Setting list is returned unchanged, with no copy or filtering in this
        /// layer.
        /// </summary>
        public List<Setting> GetSettings()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetSettings();
        }

        /// <summary>
        /// Returns a BelmeTroServiceResult. The other BelmeTro work methods in this region,
        /// DoFilingProviderWork and DoXmlFileLoadWork, return a bool instead.
        /// </summary>
        public BelmeTroServiceResult DoServiceWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoServiceWork();
        }

        public bool DoFilingProviderWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoFilingProviderWork();
        }

        /// <summary>
        /// The save flag is forwarded unchanged, and the service decides what it means. The
        /// ReceiptPostParams the service builds is returned as received.
        /// </summary>
        public ReceiptPostParams AddAndSaveOrderReceipt(IBelmeTroOrder belmetro, bool save)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.AddAndSaveOrderReceipt(belmetro, save);
        }

        /// <summary>
        /// Takes the same crossref string as GetRecordingStatus(string) but calls the separate
        /// GetRecordingStatusWithBlackoutCheck operation on the service.
        /// </summary>
        public string GetRecordingStatusWithBlackoutCheck(string crossref)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetRecordingStatusWithBlackoutCheck(crossref);
        }

        public bool DoXmlFileLoadWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoXmlFileLoadWork();
        }

        /// <summary>
        /// Takes no arguments; the service picks which BelmeTro comes next, and its result, null
        /// included, is returned unchanged.
        /// </summary>
        public BelmeTro GetNextBelmeTroTestCall()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetNextBelmeTroTestCall();
        }

        /// <summary>
        /// Both the number and the BelmeTro object go to the service. A null BelmeTro is not caught
        /// here.
        /// </summary>
        public PT61Validation GetPT61Status(string number, BelmeTro belmetro)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetPT61Status(number, belmetro);
        }

        /// <summary>
        /// AcceptPackage and both RejectPackage overloads take a crossref and return GSCCCAReturn.
        /// For example, RejectPackage(crossref) binds to the one-argument service overload, and
        /// RejectPackage(crossref, reason) binds to the two-argument one.
        /// </summary>
        public GSCCCAReturn AcceptPackage(string crossref)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.AcceptPackage(crossref);
        }

        public GSCCCAReturn RejectPackage(string crossref)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.RejectPackage(crossref);
        }

        public GSCCCAReturn RejectPackage(string crossref, string reason)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.RejectPackage(crossref, reason);
        }

        /// <summary>
        /// Takes one GSCCCALog, which can be an entry from the list that GetGSCCCAResults below
        /// returns, and returns the service's string.
        /// </summary>
        public string GetGSCCCAXML(GSCCCALog log)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetGSCCCAXML(log);
        }

        /// <summary>
        /// The filter is passed unchecked, and the resulting GSCCCALog list comes back exactly as
        /// the service built it.
        /// </summary>
        public List<GSCCCALog> GetGSCCCAResults(GSCCCASearchFilter filter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetGSCCCAResults(filter);
        }

        /// <summary>
        /// checkLog is forwarded as is. How it affects the pending test is left to the service.
        /// </summary>
        public bool IsPackageInPendingState(string crossrefnum, bool checkLog)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.IsPackageInPendingState(crossrefnum, checkLog);
        }

        /// <summary>
        /// Returns a string rather than a bool. Both the BelmeTro item and the Order reach the
        /// service unchecked.
        /// </summary>
        public string ValidateBelmeTroParticipants(BelmeTro item, Order order)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.ValidateBelmeTroParticipants(item, order);
        }

        /// <summary>
        /// The crossref string is forwarded untouched. A null result from the service reaches the
        /// caller as null.
        /// </summary>
        public BelmeTro GetBelmeTroFromCrossRefNum(string crossref)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetBelmeTroFromCrossRefNum(crossref);
        }

        #endregion belmeTroService

        #region AssessorService

        /// <summary>
        /// The assessor calls resolve IAssessorService under the same connection key. That contract
        /// extends IInitLandmarkConnection, so the service is handed the connection directly.
        /// </summary>
        public AssessorRepositorySetting GetAssessorSettings()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAssessorService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.GetAssessorSettings();
        }

        /// <summary>
        /// Takes a settings object of the type GetAssessorSettings returns, so the result of that
        /// call can be passed straight in.
        /// </summary>
        public bool DoAssessorWork(AssessorRepositorySetting settings)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAssessorService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoAssessorWork(settings);
        }

        /// <summary>
        /// The request and response objects pass through this layer unchanged.
        /// </summary>
        public ParcelLookupResponse DoParcelLookup(ParcelLookupRequest request)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IAssessorService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoParcelLookup(request);
        }

        #endregion AssessorService

        #region DocumentInfoService

        /// <summary>
        /// Returns nothing, like the WorkerService methods. The purge, update and scheduled-task
        /// methods below return a bool instead.
        /// </summary>
        public void DoDocumentInfoWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            service.DoDocumentInfoWork();
        }

        /// <summary>
        /// The bool from the service is returned untouched. The purge, update and scheduled-task
        /// methods that follow all repeat this shape.
        /// </summary>
        public bool DoMiscDocumentPurgeWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoMiscDocumentPurgeWork();
        }

        public bool DoPendingMarriageAppPurgeWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoPendingMarriageAppPurgeWork();
        }

        public bool DoSuspendedOrderPurgeWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoSuspendedOrderPurgeWork();
        }

        public bool DoUpdateVerifyWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoUpdateVerifyWork();
        }

        public bool DoUpdateRedactThruWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoUpdateRedactThruWork();
        }

        public bool DoScheduledTaskWork()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            service.InitConnection(_connection);

            return service.DoScheduledTaskWork();
        }

        #endregion DocumentInfoService

        #endregion Workers
    }
}
