/*
 * Export contract: ProcessData turns a DataSet into ExportContent items, and WriteData writes them
 * under a filter to a path, returning a string.
 */
using Landmark.Domain.MainModule.Entities;
using System.Collections.Generic;
using System.Data;

namespace Landmark.Domain.MainModule
{
  public interface IScheduledExportDataProvider
  {
    List<ExportContent> ProcessData(DataSet dataSet);
    string WriteData(ExportFilter filter, List<ExportContent> contents, string fullpath);
  }
}
