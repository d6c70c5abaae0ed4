using System;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of ExportFile rows; the data layer's ExportFileRepository implements it.
    /// </summary>
    public interface IExportFileRepository : IRepository<ExportFile>
    {
        ExportFile ByIdWithNoLock(Int32 id);
    }
}
