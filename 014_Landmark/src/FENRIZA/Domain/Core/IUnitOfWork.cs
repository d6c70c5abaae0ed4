/*
 * Unit-of-work contract that combines raw SQL access from ISQL with committing, rolling back and
 * registering changes, and that can be disposed.
 */
using System;
using System.Collections.Generic;
using FENRIZA.Domain.Core.Entities;

namespace FENRIZA.Domain.Core
{
  public interface IUnitOfWork : ISQL, IDisposable
  {
    void Commit();
    void CommitAndRefreshChanges();
    // Rolling back already existing entities
    void RollbackChanges<TEntity>(IEnumerable<TEntity> entities) where TEntity : class, IObjectWithChangeTracker;
    /// <summary>
    /// Both change methods require IObjectWithChangeTracker entities, and registration also takes a
    /// user id.
    /// </summary>
    void RegisterChanges<TEntity>(TEntity item, long userID) where TEntity : class, IObjectWithChangeTracker;
  }
}
