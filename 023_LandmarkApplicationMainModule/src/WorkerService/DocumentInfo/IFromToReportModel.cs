/*
 * Adds a date range, and a DomainErrors call that returns a StringCollection, to the basic report
 * properties and methods.
 */
using System;
using System.Collections.Specialized;

namespace Landmark.Application.MainModule.WorkerService.DocumentInfo
{
    public interface IFromToReportModel : IBasicReportProperties, IBasicReportMethods 
    {
        DateTime dateFrom { get; set; }
        DateTime dateTo { get; set; }

        StringCollection DomainErrors();
    }
}
