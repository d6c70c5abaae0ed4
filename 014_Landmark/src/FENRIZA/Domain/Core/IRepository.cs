/*
 * Generic repository contract that joins a unit of work with add, remove, modify and query
 * operations over one entity type, plus connection and transaction handling. Filters, orderings
 * and include paths are passed as LINQ expression trees, not delegates, so an implementation can
 * read them. A connection arrives through InitConnection. BeginTransaction hands back a
 * TransactionScope, and the caller passes that same scope to CommitTransaction or
 * RollBackTransaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Specification;
using Landmark.Domain.MainModule.Entities.Business;

namespace FENRIZA.Domain.Core
{
  public interface IRepository<TEntity> where TEntity : class
  {
    IUnitOfWork UnitOfWork { get; }

    // Queries
    void Add(TEntity item);
    void Remove(TEntity item);
    void RegisterItem(TEntity item);
    void Modify(TEntity item);
    IEnumerable<TEntity> GetAll();
    IEnumerable<TEntity> ByFilter(Expression<Func<TEntity, bool>> filter);
    IEnumerable<TEntity> GetBySpec(ISpecification<TEntity> specification);
    IEnumerable<TEntity> GetPagedElements<S>(int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, bool ascending);
    IEnumerable<TEntity> GetFilteredElements(Expression<Func<TEntity, bool>> filter);
    /// <summary>
    /// Returns IQueryable rather than a finished sequence, so callers can keep composing the query.
    /// Because includes is a params array, it may be left empty.
    /// </summary>
    IQueryable<TEntity> GetFilteredElementsNoList(Expression<Func<TEntity, bool>> filter, params Expression<Func<TEntity, object>>[] includes);
    IQueryable<TEntity> GetFilteredElementsNoListNoLock(Expression<Func<TEntity, bool>> filter, params Expression<Func<TEntity, object>>[] includes);
    IEnumerable<TEntity> GetFilteredElements<S>(Expression<Func<TEntity, bool>> filter, int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, bool ascending);
    /// <summary>
    /// This overload of the paged query also takes an ISpecification next to the ordering.
    /// </summary>
    IEnumerable<TEntity> GetPagedElements<S>(int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, ISpecification<TEntity> specification, bool ascending);
    /// <summary>
    /// Takes an int key, while several derived contracts use long ids.
    /// </summary>
    TEntity ById(int id);

    LandmarkConnection Connection { get; }
    void InitConnection(LandmarkConnection connection);
    /// <summary>
    /// The isolation level defaults to Serializable when omitted.
    /// </summary>
    TransactionScope BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.Serializable);
    void CommitTransaction(TransactionScope trans);
    void RollBackTransaction(TransactionScope trans);
    bool PauseUOW { get; set; }
  }
}
