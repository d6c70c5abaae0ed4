using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Domain.Core.Specification;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using Landmark.Domain.MainModule.Entities.Business;

namespace FENRIZA.Infrastructure.Data.Core
{
    /// <summary>
    /// Base of the entity repositories: queries run on the unit of work's set of TEntity, and
    /// changes are handed to the unit of work as self-tracking graphs under the connection's user.
    /// </summary>
    public class Repository<TEntity> : IRepository<TEntity> where TEntity : class, IObjectWithChangeTracker
    {
        private readonly IQueryableUnitOfWork _unitOfWork;
        private readonly ITraceManager _traceManager;
        private LandmarkConnection _connection;

        public Repository(IQueryableUnitOfWork unitOfWork, ITraceManager traceManager)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork");
            _unitOfWork = unitOfWork;
            _traceManager = traceManager;
            _traceManager?.TraceInfo(string.Format(CultureInfo.InvariantCulture, "Created repository for {0}", typeof(TEntity).Name));
        }

        public IUnitOfWork UnitOfWork { get { return _unitOfWork; } }

        protected ITraceManager TraceManager { get { return _traceManager; } }

        public LandmarkConnection Connection { get { return _connection; } }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        private long UserId { get { return _connection == null ? 0 : _connection.UserID; } }

        private IQueryable<TEntity> Set { get { return _unitOfWork.CreateSet<TEntity>(); } }

        public virtual void Add(TEntity item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (item.ChangeTracker.State != ObjectState.Added)
            {
                item.ChangeTracker.ChangeTrackingEnabled = true;
                item.ChangeTracker.State = ObjectState.Added;
            }
            _unitOfWork.RegisterChanges(item, UserId);
        }

        public virtual void Remove(TEntity item)
        {
            if (item == null) throw new ArgumentNullException("item");
            item.MarkAsDeleted();
            _unitOfWork.RegisterChanges(item, UserId);
        }

        public virtual void RegisterItem(TEntity item)
        {
            if (item == null) throw new ArgumentNullException("item");
            _unitOfWork.CreateSet<TEntity>().Attach(item);
        }

        public virtual void Modify(TEntity item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (item.ChangeTracker.State == ObjectState.Unchanged)
                item.ChangeTracker.State = ObjectState.Modified;
            _unitOfWork.RegisterChanges(item, UserId);
        }

        public virtual IEnumerable<TEntity> GetAll()
        {
            return Track(Set.ToList());
        }

        public virtual IEnumerable<TEntity> ByFilter(Expression<Func<TEntity, bool>> filter)
        {
            if (filter == null) throw new ArgumentNullException("filter");
            return Track(Set.Where(filter).ToList());
        }

        public virtual IEnumerable<TEntity> GetBySpec(ISpecification<TEntity> specification)
        {
            if (specification == null) throw new ArgumentNullException("specification");
            return Track(Set.Where(specification.SatisfiedBy()).ToList());
        }

        public virtual IEnumerable<TEntity> GetFilteredElements(Expression<Func<TEntity, bool>> filter)
        {
            return ByFilter(filter);
        }

        /// <summary>
        /// The filtered query with its includes, not yet run.
        /// </summary>
        public virtual IQueryable<TEntity> GetFilteredElementsNoList(Expression<Func<TEntity, bool>> filter, params Expression<Func<TEntity, object>>[] includes)
        {
            if (filter == null) throw new ArgumentNullException("filter");
            var query = Set;
            foreach (var include in includes ?? new Expression<Func<TEntity, object>>[0])
                query = query.Include(include);
            return query.Where(filter);
        }

        /// <summary>
        /// The filtered rows read uncommitted, so rows other transactions hold locked are not waited for.
        /// </summary>
        public virtual IQueryable<TEntity> GetFilteredElementsNoListNoLock(Expression<Func<TEntity, bool>> filter, params Expression<Func<TEntity, object>>[] includes)
        {
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                var result = Track(GetFilteredElementsNoList(filter, includes).ToList());
                CommitTransaction(scope);
                return result.AsQueryable();
            }
            catch
            {
                RollBackTransaction(scope);
                throw;
            }
        }

        public virtual IEnumerable<TEntity> GetPagedElements<S>(int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, bool ascending)
        {
            return Page(Set, pageIndex, pageCount, orderByExpression, ascending);
        }

        public virtual IEnumerable<TEntity> GetFilteredElements<S>(Expression<Func<TEntity, bool>> filter, int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, bool ascending)
        {
            if (filter == null) throw new ArgumentNullException("filter");
            return Page(Set.Where(filter), pageIndex, pageCount, orderByExpression, ascending);
        }

        public virtual IEnumerable<TEntity> GetPagedElements<S>(int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, ISpecification<TEntity> specification, bool ascending)
        {
            if (specification == null) throw new ArgumentNullException("specification");
            return Page(Set.Where(specification.SatisfiedBy()), pageIndex, pageCount, orderByExpression, ascending);
        }

        /// <summary>
        /// The entity whose Id equals id, or null.
        /// </summary>
        public virtual TEntity ById(int id)
        {
            return ById((long)id);
        }

        public virtual TEntity ById(long id)
        {
            var x = Expression.Parameter(typeof(TEntity), "x");
            var key = Expression.Property(x, "Id");
            var value = Expression.Constant(Convert.ChangeType(id, Nullable.GetUnderlyingType(key.Type) ?? key.Type, CultureInfo.InvariantCulture), key.Type);
            var item = Set.SingleOrDefault(Expression.Lambda<Func<TEntity, bool>>(Expression.Equal(key, value), x));
            if (item != null)
                item.StartTracking();
            return item;
        }

        /// <summary>
        /// Skips pageIndex pages of pageCount rows in the given order and takes the next page.
        /// </summary>
        protected IEnumerable<TEntity> Page<S>(IQueryable<TEntity> query, int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, bool ascending)
        {
            if (pageIndex < 0) throw new ArgumentOutOfRangeException("pageIndex");
            if (pageCount <= 0) throw new ArgumentOutOfRangeException("pageCount");
            if (orderByExpression == null) throw new ArgumentNullException("orderByExpression");
            return Track(PageQuery(query, pageIndex, pageCount, orderByExpression, ascending).ToList());
        }

        /// <summary>
        /// The paged query itself, before it runs.
        /// </summary>
        protected static IQueryable<TEntity> PageQuery<S>(IQueryable<TEntity> query, int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, bool ascending)
        {
            var ordered = ascending ? query.OrderBy(orderByExpression) : query.OrderByDescending(orderByExpression);
            return ordered.Skip(pageIndex * pageCount).Take(pageCount);
        }

        private static List<TEntity> Track(List<TEntity> items)
        {
            foreach (var item in items)
                item.StartTracking();
            return items;
        }

        public TransactionScope BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.Serializable)
        {
            return _unitOfWork.BeginTransaction(isolationLevel);
        }

        public void CommitTransaction(TransactionScope trans)
        {
            _unitOfWork.CommitTransaction(trans);
        }

        public void RollBackTransaction(TransactionScope trans)
        {
            _unitOfWork.RollBackTransaction(trans);
        }

        public bool PauseUOW
        {
            get { return _unitOfWork.PauseUOW; }
            set { _unitOfWork.PauseUOW = value; }
        }

        /// <summary>
        /// While set, the unit of work's select commands run with OPTION (RECOMPILE).
        /// </summary>
        public bool AddOptionRecompile
        {
            get { return _unitOfWork.AddOptionRecompile; }
            set { _unitOfWork.AddOptionRecompile = value; }
        }
    }
}
