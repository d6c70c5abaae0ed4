/*
 * A from/to date report that adds an agent code and agent id, with parameters set from a Query.
 */
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.WorkerService.DocumentInfo
{
    public interface IEscrowReport : IFromToReportModel, IBasicReportProperties, IBasicReportMethods 
    {

        string agentCode { get; set; }
        string agentID { get; set; }
        /// <summary>
        /// This qualified name resolves through the enclosing Landmark namespace to the same Query
        /// type the using directive imports.
        /// </summary>
        void UpdateReportParameters(Domain.MainModule.Entities.Query query);

    }
}
