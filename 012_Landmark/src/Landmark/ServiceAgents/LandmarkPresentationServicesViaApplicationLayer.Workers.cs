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
        /// The result and any exception from the export service pass through unchanged. Nothing
        /// here catches, retries or checks the arguments.
        /// </summary>
        public string ProcessDailyFinanceExport(IEnumerable<Query> queries, DateTime closeoutDate, string location)
        {
            // Every member follows the same pattern. It resolves the service registered under the
            // current connection key, hands that connection to the service, then forwards the
            // call. _connection must be set before any call, or reading ConnectionKey throws a
            // NullReferenceException before anything is resolved.
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            // InitConnection has to run first so the service works against the caller's
            // connection. Moving the forwarded call above it would run it without that connection
            // being handed over.
            return _.ProcessDailyFinanceExport(queries, closeoutDate, location);
        }

        /// <summary>
        /// This overload looks up the log by closeout date and location. The overload below takes a
        /// Query instead. Both use the same resolve-and-initialise steps.
        /// </summary>
        public LogInfo GetLogInfoForFinanceExport(DateTime closeoutDate, string location)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetLogInfoForFinanceExport(closeoutDate, location);
        }

        public LogInfo GetLogInfoForFinanceExport(Query query)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetLogInfoForFinanceExport(query);
        }

        public string ProcessScheduledExportToProvider(Query query)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.ProcessScheduledExportToProvider(query);
        }

        public List<CustomExportResult> RunCustomExport(Query query)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IExportService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.RunCustomExport(query);
        }

        #endregion Exports

        #region Workers

        #region WorkerService

        public void DoWork()
        {
            // Every worker entry point resolves its own service reference and initialises it with
            // the current connection. Nothing resolved here is reused across calls.
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IWorkerService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            // The return type is void, so a caller learns of a failure only through an exception
            // raised by the worker service.
            _.DoWork();
        }

        public void DoDocInfoWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IWorkerService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            _.DoDocInfoWork();
        }

        public void DoBelmeTroWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IWorkerService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            _.DoBelmeTroWork();
        }

        public void FraudAlertUnsubscribe(string email)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IWorkerService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            // The email is passed on as given. Empty or null values are left for the worker
            // service to handle.
            _.FraudAlertUnsubscribe(email);
        }

        #endregion WorkerService

        #region SchedulerService

        public List<Schedule> GetScheduleItemsForScheduler()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<ISchedulerService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetScheduleItemsForScheduler();
        }

        /// <summary>
        /// The schedule id is forwarded untouched. Any handling of an id with no matching schedule,
        /// including what comes back, belongs to the scheduler service.
        /// </summary>
        public Schedule GetScheduleItemForScheduler(long scheduleId)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<ISchedulerService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetScheduleItemForScheduler(scheduleId);
        }

        #endregion SchedulerService

        #region RedactionService

        /// <summary>
        /// The redaction calls pass the caller's settings object straight through.
        /// GetRedactionSettings is the shown way to obtain one from the same service.
        /// </summary>
        public bool DoSendWork(RedactionRepositorySetting settings, bool transferForm)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoSendWork(settings, transferForm);
        }

        /// <summary>
        /// The Test variants go through the same resolve-and-initialise path as the real send and
        /// receive calls. They differ only in which service method is invoked.
        /// </summary>
        public bool DoSendWorkTest(RedactionRepositorySetting settings, bool transferForm)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoSendWorkTest(settings, transferForm);
        }

        public bool DoReceiveWorkTest(RedactionRepositorySetting settings, bool transferForm)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoReceiveWorkTest(settings, transferForm);
        }

        public bool DoReceiveWork(RedactionRepositorySetting settings, bool transferForm)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoReceiveWork(settings, transferForm);
        }

        public RedactionRepositorySetting GetRedactionSettings()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetRedactionSettings();
        }

        public bool DoSkipWork(RedactionRepositorySetting settings)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoSkipWork(settings);
        }

        public bool DoSendTruthDataWork(RedactionRepositorySetting settings)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IRedactionService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoSendTruthDataWork(settings);
        }

        #endregion RedactionService

        #region belmeTroService

        public string TestService()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.TestService();
        }

        /// <summary>
        /// The eight arguments are forwarded in the same order they are received. A change to this
        /// signature must keep that order in step with IBelmeTroService.
        /// </summary>
        public bool Submit_PRIA_Package(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transacionStatus, string errors)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.Submit_PRIA_Package(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transacionStatus, errors);
        }

        public string SubmitPackage(string agentKey, string agentPassword, string priaPackage)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.SubmitPackage(agentKey, agentPassword, priaPackage);
        }

        /// <summary>
        /// This has the same parameter list as Submit_PRIA_Package but returns a string instead of
        /// a bool.
        /// </summary>
        public string SubmitPackage_1_2(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.SubmitPackage_1_2(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transactionStatus, errors);
        }

        /// <summary>
        /// This takes agentKey, agentPassword and priaPackage in that order, like SubmitPackage.
        /// That differs from Submit_PRIA_Package and SubmitPackage_1_2, where the package comes
        /// first.
        /// </summary>
        public string SubmitPackage_2_4(string agentKey, string agentPassword, string priaPackage)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.SubmitPackage_2_4(agentKey, agentPassword, priaPackage);
        }

        public string Retrieve_PRIA_Package(int recordingId)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.Retrieve_PRIA_Package(recordingId);
        }

        public string RetrievePackage(string crossref)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.RetrievePackage(crossref);
        }

        /// <summary>
        /// There are two overloads: one looks up the status by recording id, the other by
        /// cross-reference string. Both forward to the matching IBelmeTroService overload.
        /// </summary>
        public string GetRecordingStatus(int recordingId)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetRecordingStatus(recordingId);
        }

        public string GetRecordingStatus(string crossref)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetRecordingStatus(crossref);
        }

        public List<Setting> GetSettings()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetSettings();
        }

        public BelmeTroServiceResult DoServiceWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoServiceWork();
        }

        public bool DoFilingProviderWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoFilingProviderWork();
        }

        /// <summary>
        /// The save flag goes straight to the service. Whether the receipt is saved is decided
        /// there, not in this layer.
        /// </summary>
        public ReceiptPostParams AddAndSaveOrderReceipt(IBelmeTroOrder belmetro, bool save)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.AddAndSaveOrderReceipt(belmetro, save);
        }

        /// <summary>
        /// This is a separate service method from GetRecordingStatus(string). The blackout check
        /// happens inside the service, not in this layer.
        /// </summary>
        public string GetRecordingStatusWithBlackoutCheck(string crossref)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetRecordingStatusWithBlackoutCheck(crossref);
        }

        public bool DoXmlFileLoadWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoXmlFileLoadWork();
        }

        public BelmeTro GetNextBelmeTroTestCall()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetNextBelmeTroTestCall();
        }

        public PT61Validation GetPT61Status(string number, BelmeTro belmetro)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetPT61Status(number, belmetro);
        }

        public GSCCCAReturn AcceptPackage(string crossref)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.AcceptPackage(crossref);
        }

        /// <summary>
        /// There are overloads with and without a reason. This one forwards only the
        /// cross-reference, so the reason is not supplied.
        /// </summary>
        public GSCCCAReturn RejectPackage(string crossref)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.RejectPackage(crossref);
        }

        public GSCCCAReturn RejectPackage(string crossref, string reason)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.RejectPackage(crossref, reason);
        }

        public string GetGSCCCAXML(GSCCCALog log)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetGSCCCAXML(log);
        }

        public List<GSCCCALog> GetGSCCCAResults(GSCCCASearchFilter filter)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetGSCCCAResults(filter);
        }

        /// <summary>
        /// checkLog is forwarded as given. What it changes in the pending-state check is decided by
        /// the service.
        /// </summary>
        public bool IsPackageInPendingState(string crossrefnum, bool checkLog)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.IsPackageInPendingState(crossrefnum, checkLog);
        }

        public string ValidateBelmeTroParticipants(BelmeTro item, Order order)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.ValidateBelmeTroParticipants(item, order);
        }

        public BelmeTro GetBelmeTroFromCrossRefNum(string crossref)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IBelmeTroService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetBelmeTroFromCrossRefNum(crossref);
        }

        #endregion belmeTroService

        #region AssessorService

        /// <summary>
        /// The assessor calls resolve IAssessorService under the same connection key. That service
        /// must also implement IInitLandmarkConnection for the cast below to succeed.
        /// </summary>
        public AssessorRepositorySetting GetAssessorSettings()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IAssessorService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.GetAssessorSettings();
        }

        public bool DoAssessorWork(AssessorRepositorySetting settings)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IAssessorService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoAssessorWork(settings);
        }

        /// <summary>
        /// The request is passed through unchanged, and the response comes back as the service
        /// returns it.
        /// </summary>
        public ParcelLookupResponse DoParcelLookup(ParcelLookupRequest request)
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IAssessorService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoParcelLookup(request);
        }

        #endregion AssessorService

        #region DocumentInfoService

        /// <summary>
        /// The document-info calls resolve IDocumentInfoService, not IWorkerService. DoDocInfoWork
        /// above goes through the worker service instead.
        /// </summary>
        public void DoDocumentInfoWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            _.DoDocumentInfoWork();
        }

        /// <summary>
        /// The purge methods return the bool from the service unchanged. This layer adds no meaning
        /// to true or false.
        /// </summary>
        public bool DoMiscDocumentPurgeWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoMiscDocumentPurgeWork();
        }

        public bool DoPendingMarriageAppPurgeWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoPendingMarriageAppPurgeWork();
        }

        public bool DoSuspendedOrderPurgeWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoSuspendedOrderPurgeWork();
        }

        public bool DoUpdateVerifyWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoUpdateVerifyWork();
        }

        public bool DoUpdateRedactThruWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoUpdateRedactThruWork();
        }

        public bool DoScheduledTaskWork()
        {
            var _ = IoCFactory.Instance.CurrentContainer.Resolve<IDocumentInfoService>(_connection.ConnectionKey, false);
            ((IInitLandmarkConnection)_).InitConnection(_connection);

            return _.DoScheduledTaskWork();
        }

        #endregion DocumentInfoService

        #endregion Workers
    }
}
