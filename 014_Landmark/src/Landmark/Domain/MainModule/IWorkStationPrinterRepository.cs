using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of WorkStationPrinter rows; the data layer's WorkStationPrinterRepository implements it.
    /// </summary>
    public interface IWorkStationPrinterRepository : IRepository<WorkStationPrinter>
    {
        WorkStationPrinter ByIdWithNoLock(int id);
    }
}
