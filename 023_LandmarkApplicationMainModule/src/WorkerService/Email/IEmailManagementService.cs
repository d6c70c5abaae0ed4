/*
 * Pairs adding an EmailQueue item with a parameterless send of pending emails, and builds report
 * HTML from a Query.
 */
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.WorkerService.Email

{
    public interface IEmailManagementService : IInitLandmarkConnection
    {
        void SendPendingEmails();
        void AddEmailToQueue(EmailQueue email);
        string GetReportHtml(Query query);

    }
}
