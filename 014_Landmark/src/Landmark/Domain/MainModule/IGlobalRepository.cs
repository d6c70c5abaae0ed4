/*
 * Declares two global data-access contracts, each taking its LandmarkConnection through
 * InitConnection. The non-generic one reads the current date and time and looks up setting values
 * by key and optional category. It also turns a service off, logs messages and reads column info
 * for a table list. The generic one serves any change-tracked entity with by-id loads, one of them
 * within a transaction, and get-all loads. Both kinds of load can take include expressions.
 */
using System;
using System.Collections.Generic;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using System.Linq.Expressions;
using Landmark.Domain.MainModule.Entities.Business;


namespace Landmark.Domain.MainModule
{
    public interface IGlobalRepository
    {
        DateTime? GetCurrentDateTime();
        string GetSettingValue(string key, string category = null);
        void TurnServiceOff(string key);
        void LogMessage(string source, string message, string type, string category);
        List<ColumnInfo> GetColumnInfo(string tableList);
        void InitConnection(LandmarkConnection connection);
    }
    public interface IGlobalRepository<TEntity> : IRepository<TEntity> where TEntity : class, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker
    {
        TEntity ById(long id);
        TEntity ByIdWithTransaction(long id);
        IEnumerable<TEntity> GetAll();
        IEnumerable<TEntity> GetAll(params Expression<Func<TEntity, Object>>[] includeProperties);
        TEntity ById(int id, params Expression<Func<TEntity, Object>>[] includeProperties);
        void InitConnection(LandmarkConnection connection);
    }
}
