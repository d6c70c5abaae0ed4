using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Domain.Core.Specification;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Tests.Application
{
    /// <summary>In-memory repository that is its own unit of work; members no test path calls throw.</summary>
    public class FakeRepository<T> : IRepository<T>, IUnitOfWork where T : class
    {
        public List<T> Items = new List<T>();
        public List<string> Log = new List<string>();

        public FakeRepository(params T[] items) { Items.AddRange(items); }

        public IUnitOfWork UnitOfWork => this;
        public void Add(T item) { Items.Add(item); Log.Add("add"); }
        public void Remove(T item) { Items.Remove(item); Log.Add("remove " + item); }
        public void Modify(T item) => Log.Add("modify");
        public void CommitAndRefreshChanges() => Log.Add("commit");
        public IEnumerable<T> GetAll() => Items.ToList();
        public IEnumerable<T> ByFilter(Expression<Func<T, bool>> filter) => Items.Where(filter.Compile()).ToList();
        public IEnumerable<T> GetFilteredElements(Expression<Func<T, bool>> filter) => ByFilter(filter);
        public void InitConnection(LandmarkConnection connection) { }
        public T ByIdWithNoLock(int id) => throw new NotImplementedException();

        public void RegisterItem(T item) => throw new NotImplementedException();
        public IEnumerable<T> GetBySpec(ISpecification<T> specification) => throw new NotImplementedException();
        public IEnumerable<T> GetPagedElements<S>(int pageIndex, int pageCount, Expression<Func<T, S>> orderByExpression, bool ascending) => throw new NotImplementedException();
        public IQueryable<T> GetFilteredElementsNoList(Expression<Func<T, bool>> filter, params Expression<Func<T, object>>[] includes) => throw new NotImplementedException();
        public IQueryable<T> GetFilteredElementsNoListNoLock(Expression<Func<T, bool>> filter, params Expression<Func<T, object>>[] includes) => throw new NotImplementedException();
        public IEnumerable<T> GetFilteredElements<S>(Expression<Func<T, bool>> filter, int pageIndex, int pageCount, Expression<Func<T, S>> orderByExpression, bool ascending) => throw new NotImplementedException();
        public IEnumerable<T> GetPagedElements<S>(int pageIndex, int pageCount, Expression<Func<T, S>> orderByExpression, ISpecification<T> specification, bool ascending) => throw new NotImplementedException();
        public T ById(int id) => throw new NotImplementedException();
        public LandmarkConnection Connection => throw new NotImplementedException();
        public TransactionScope BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.Serializable) => throw new NotImplementedException();
        public void CommitTransaction(TransactionScope trans) => throw new NotImplementedException();
        public void RollBackTransaction(TransactionScope trans) => throw new NotImplementedException();
        public bool PauseUOW { get => false; set => throw new NotImplementedException(); }

        public void Commit() => throw new NotImplementedException();
        public void RollbackChanges<TEntity>(IEnumerable<TEntity> entities) where TEntity : class, IObjectWithChangeTracker => throw new NotImplementedException();
        public void RegisterChanges<TEntity>(TEntity item, long userID) where TEntity : class, IObjectWithChangeTracker => throw new NotImplementedException();
        public IEnumerable<TEntity> ExecuteQuery<TEntity>(string sqlQuery, params object[] parameters) => throw new NotImplementedException();
        public int ExecuteCommand(string sqlCommand, params object[] parameters) => throw new NotImplementedException();
        public int ExecuteLongCommand(string sqlCommand, params object[] parameters) => throw new NotImplementedException();
        public void Dispose() { }
    }

    public class FakeGlobalRepository<T> : FakeRepository<T>, IGlobalRepository<T> where T : class, IObjectWithChangeTracker
    {
        public FakeGlobalRepository(params T[] items) : base(items) { }
        public T ById(long id) => throw new NotImplementedException();
        public T ByIdWithTransaction(long id) => throw new NotImplementedException();
        public IEnumerable<T> GetAll(params Expression<Func<T, object>>[] includeProperties) => throw new NotImplementedException();
        public T ById(int id, params Expression<Func<T, object>>[] includeProperties) => throw new NotImplementedException();
    }

    public class FakeRightRepository : FakeRepository<Right>, IRightRepository { public FakeRightRepository(params Right[] r) : base(r) { } }
    public class FakeRoleRepository : FakeRepository<Role>, IRoleRepository { public FakeRoleRepository(params Role[] r) : base(r) { } }
    public class FakeUserRepository : FakeRepository<User>, IUserRepository
    {
        public FakeUserRepository(params User[] u) : base(u) { }
        public IEnumerable<User> GetAllUserRightsRole() => throw new NotImplementedException();
    }
    public class FakeRoleRightRepository : FakeRepository<RoleRight>, IRoleRightRepository { }
    public class FakeUserRoleRepository : FakeRepository<UserRole>, IUserRoleRepository { }
    public class FakeFeeRepository : FakeRepository<Fee>, IFeeRepository { public FakeFeeRepository(params Fee[] f) : base(f) { } }
    public class FakeDocumentTypeFeeRepository : FakeRepository<DocumentTypeFee>, IDocumentTypeFeeRepository { }
    public class FakeSettingRepository : FakeRepository<Setting>, ISettingRepository { public FakeSettingRepository(params Setting[] s) : base(s) { } }
    public class FakeRateRepository : FakeRepository<Rate>, IRateRepository { }
    public class FakeJurisdictionRepository : FakeRepository<Jurisdiction>, IJurisdictionRepository { }
    public class FakeJurisdictionRateRepository : FakeRepository<JurisdictionRate>, IJurisdictionRateRepository { }
    public class FakePaymentTypeRepository : FakeRepository<PaymentType>, IPaymentTypeRepository { }
    public class FakeQueueRepository : FakeRepository<Queue>, IQueueRepository
    {
        public FakeQueueRepository(params Queue[] q) : base(q) { }
        public IEnumerable<Queue> GetAllQueueItems(bool UseFilingDateForSearch, QueueItemType type) => throw new NotImplementedException();
    }
    public class FakeOverrideRepository : FakeRepository<Override>, IOverrideRepository { }
    public class FakeAppVersionRepository : FakeRepository<AppVersion>, IAppVersionRepository { }
    public class FakeUserPreferenceRepository : FakeRepository<UserPreference>, IUserPreferenceRepository { }
    public class FakeAgentRepository : FakeRepository<Agent>, IAgentRepository { }
    public class FakeWebUserRepository : FakeRepository<WebUser>, IWebUserRepository
    {
        public WebUser GetByEMail(string email) => throw new NotImplementedException();
        public List<WebUser> GetSubAccounts(long masterId) => throw new NotImplementedException();
        public List<WebUser> GetBySearchText(string text) => throw new NotImplementedException();
    }
    public class FakeDBChangesRepository : IDBChangesRepository
    {
        public bool MakeDBChanges(long domainVersion) => throw new NotImplementedException();
        public void InitConnection(LandmarkConnection connection) => throw new NotImplementedException();
        public string GetstringWindowsVersion() => throw new NotImplementedException();
    }
}
