using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of EmailQueue rows; the data layer's EmailQueueRepository implements it.
    /// </summary>
    public interface IEmailQueueRepository : IRepository<EmailQueue>
    {
        EmailQueue ByIdWithNoLock(int id);
    }
}
