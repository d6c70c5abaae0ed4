using System.Data.Entity;
using System.Transactions;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;

namespace FENRIZA.Infrastructure.Data.Core
{
    /// <summary>
    /// A unit of work whose entity sets can be queried; the base of IMainModuleUnitOfWork.
    /// </summary>
    public interface IQueryableUnitOfWork : IUnitOfWork
    {
        IDbSet<TEntity> CreateSet<TEntity>() where TEntity : class, IObjectWithChangeTracker;
        TransactionScope BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.Serializable);
        void CommitTransaction(TransactionScope trans);
        void RollBackTransaction(TransactionScope trans);
        bool PauseUOW { get; set; }
        bool AddOptionRecompile { get; set; }
    }
}
