/*
 * Two void report methods that the from/to and escrow report interfaces inherit.
 */
namespace Landmark.Application.MainModule.WorkerService.DocumentInfo
{
    public interface IBasicReportMethods
    {
        void CallFromAllPublicMethods();
        void InformationMessagesAsHtmlDiv(string msg);

    }
}
