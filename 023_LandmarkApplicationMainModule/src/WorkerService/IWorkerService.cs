/*
 * Worker entry points that take no arguments and return nothing, plus an unsubscribe call keyed by
 * an email string.
 */
namespace Landmark.Application.MainModule.WorkerService
{
    public interface IWorkerService : IInitLandmarkConnection
    {
        void DoWork();
        void DoDocInfoWork();
        void DoBelmeTroWork();
        void FraudAlertUnsubscribe(string email);
    }
}
