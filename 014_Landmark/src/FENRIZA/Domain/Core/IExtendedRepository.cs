/*
 * Extends the generic repository with bulk modification and with queries typed by a subtype of the
 * entity. One repository over a base entity can then fetch, filter, order and page just one
 * derived type. Every query method here takes its filter and ordering as expression trees.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using FENRIZA.Domain.Core.Specification;
using Landmark.Domain.MainModule.Entities.Business;

namespace FENRIZA.Domain.Core
{
  // Entities that depends only on Unit of Work
  public interface IExtendedRepository<TEntity> : IRepository<TEntity> where TEntity : class
  {
    /// <summary>
    /// Overloads the single-item Modify from IRepository to take a collection.
    /// </summary>
    void Modify(ICollection<TEntity> items);
    IEnumerable<KEntity> GetAll<KEntity>() where KEntity : TEntity;
    IEnumerable<KEntity> GetBySpec<KEntity>(ISpecification<KEntity> specification) where KEntity : class, TEntity;
    /// <summary>
    /// K must derive from TEntity, and S is the type of the key that orderByExpression selects.
    /// </summary>
    IEnumerable<K> GetPagedElements<K, S>(int pageIndex, int pageCount, Expression<Func<K, S>> orderByExpression, bool ascending) where K : TEntity;
    IEnumerable<TEntity> GetFilteredElements<S>(Expression<Func<TEntity, bool>> filter, Expression<Func<TEntity, S>> orderByExpression, bool ascending);
    IEnumerable<K> GetFilteredElements<K>(Expression<Func<K, bool>> filter) where K : TEntity;
    IEnumerable<K> GetFilteredElements<K, S>(Expression<Func<K, bool>> filter, Expression<Func<K, S>> orderbyExpression, bool ascending) where K : TEntity;
  }
}
