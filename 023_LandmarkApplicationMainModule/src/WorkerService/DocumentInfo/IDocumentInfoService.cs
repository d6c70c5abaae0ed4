/*
 * Groups background jobs: one void entry point, a set of bool-returning job methods with no
 * arguments, a scheduled-task runner driven by an ExportFilter, and a fraud alert lookup.
 */
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.WorkerService.DocumentInfo
{
    public interface IDocumentInfoService :IInitLandmarkConnection
    {
        void DoDocumentInfoWork();
        bool DoMiscDocumentPurgeWork();
        bool DoPendingMarriageAppPurgeWork();
        bool DoSuspendedOrderPurgeWork();
        bool DoUpdateVerifyWork();
        bool DoUpdateRedactThruWork();
        bool DoScheduledTaskWork();
        bool DoFraudAlertWork();
        bool DoMarriageEmailWork();
        bool DoOverdueDeferredTransactionsWork();
        bool DoEmailWork();
        bool DoMonthAgentReportWork();
        bool RunScheduleTask(ExportFilter filter);
        /// <summary>
        /// Takes and returns a FraudAlert, so the same type serves as both the probe and the match.
        /// </summary>
        FraudAlert GetMatchingFraudAlert(FraudAlert fa);
    }

}
