using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Transactions;
using Dapper;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.Model;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;

namespace Landmark.Infrastructure.Data.MainModule.UnitOfWork
{
    public partial class RecordingMainModuleUnitOfWork : DbContext, IMainModuleUnitOfWork
    {
        /// <summary>
        /// BULKSIZE is not read by any code in this class; the bulk path sends every queued row in
        /// a single SqlBulkCopy call.
        /// </summary>
        private const int BULKSIZE = 0;

        /// <summary>
        /// Only entity sets whose EF set name appears here can take the bulk path. The match is by
        /// EntitySet.Name, not by CLR type name, so a new entry has to use the set name exactly as
        /// it is spelled.
        /// </summary>
        private readonly HashSet<string> validBulkTypes = new HashSet<string>
        {
            "DocumentNames",
            "Audits"
        };

        /// <summary>
        /// Every constructor calls LoadCache before Initialize. The view cache factory is
        /// registered on the first context that gets built, and the static flag keeps later
        /// contexts from registering it again.
        /// </summary>
        public RecordingMainModuleUnitOfWork()
            : base("name=RecordingMainModuleUnitOfWork")
        {
            LoadCache();
            Initialize();
        }

        /// <summary>
        /// The argument is passed straight to DbContext, so either a "name=..." entry or a full
        /// connection string will work.
        /// </summary>
        public RecordingMainModuleUnitOfWork(string connectionString)
            : base(connectionString)
        {
            LoadCache();
            Initialize();
        }

        /// <summary>
        /// Initialize the unit of work for admin data manipulation
        /// </summary>
        /// <param name="connection">Required to create editing contextestablished connection</param>
        public RecordingMainModuleUnitOfWork(EntityConnection connection)
            : base(connection.ConnectionString)
        {
            LoadCache();
            Initialize();
        }

        /// <summary>
        /// Gets the current objectcontext.  Performs the cast to IObjectContextAdapter
        /// </summary>
        /// <value>The object context.</value>
        private ObjectContext ObjectContext
        {
            // Every access goes through IObjectContextAdapter. Hooks and options set here apply to
            // the same ObjectContext that DbContext uses underneath.
            get { return ((IObjectContextAdapter)this).ObjectContext; }
        }

        /// <summary>
        /// Initializes this context.
        /// </summary>
        private void Initialize()
        {
            // Each flag is set on both DbContext.Configuration and ObjectContext.ContextOptions so
            // the two APIs agree. With proxies and lazy loading off, every entity is the plain
            // self-tracking type, and navigation properties load only through explicit Include or
            // Load.
            Configuration.ProxyCreationEnabled = ObjectContext.ContextOptions.ProxyCreationEnabled = false;
            Configuration.LazyLoadingEnabled = ObjectContext.ContextOptions.LazyLoadingEnabled = false;
            // This handler runs for every materialized entity, so anything read from the database
            // starts out Unchanged in its own tracker.
            ObjectContext.ObjectMaterialized += HandleObjectMaterialized;
        }

        /// <summary>
        /// This is static, so it is set once per AppDomain. It is set before the setup attempt,
        /// which means a failed attempt is never retried.
        /// </summary>
        private static bool _cacheLoaded = false; // Cache is a one-time thing...
        private static readonly object _syncLock = new object();
        private static Setting.Retriever _retriever = null;

        /// <summary>
        /// Checks to see if we have a file-based DB cache already that we can use in Entity Framework
        /// </summary>
        private void LoadCache()
        {
            // Lock-free check first; the check inside the lock stops two constructors that race
            // here from both registering a factory.
            if (_cacheLoaded) return;

            lock (_syncLock)
            {
                if (_cacheLoaded) return;
                _cacheLoaded = true; // Cache is a one-time thing...
                     
                // Any failure is swallowed, for example a read-only execution folder. In that case
                // EF generates its mapping views in memory on each start instead of reading them
                // from the file.
                try
                {
                    string executionFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    string cacheFolder = System.IO.Path.Combine(executionFolder, "Cache");
                    var cacheFile = System.IO.Path.Combine(cacheFolder, "db.xml");
                    System.IO.Directory.CreateDirectory(cacheFolder);

                    // Appending an empty string creates db.xml if it is missing and leaves an
                    // existing file untouched.
                    System.IO.File.AppendAllText(cacheFile, "");                                // We want this file to exist...
                    InteractivePreGeneratedViews.InteractiveViews.SetViewCacheFactory(this, new InteractivePreGeneratedViews.FileViewCacheFactory(cacheFile));  // Use this file        
                }
                catch { }
            }
        }

        /// <summary>
        /// Handles the object materialized event from the object context.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The <see cref="System.Data.Entity.Core.Objects.ObjectMaterializedEventArgs"/> instance containing the event data.</param>
        private void HandleObjectMaterialized(object sender, ObjectMaterializedEventArgs e)
        {
            // Entities that do not implement IObjectWithChangeTracker are left as EF materialized
            // them.
            var entity = e.Entity as IObjectWithChangeTracker;

            // set change-tracking proxies to unchanged after materialization in Entity Framework
            if (entity != null)
            {
                // MarkAsUnchanged may change the tracking flag, so the caller's setting is saved
                // here and restored in finally, even if the call throws.
                var changeTrackingEnabled = entity.ChangeTracker.ChangeTrackingEnabled;
                try
                {
                    entity.MarkAsUnchanged();
                }
                finally
                {
                    entity.ChangeTracker.ChangeTrackingEnabled = changeTrackingEnabled;
                }

                // This records the foreign-key values as loaded, so later ApplyChanges calls can
                // compare against them.
                ObjectContext.StoreReferenceKeyValues(entity);
            }
        }

        /// <summary>
        /// Creates a set of objects for the specified entity type.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity to create a query for.</typeparam>
        public IDbSet<TEntity> CreateSet<TEntity>() where TEntity : class, IObjectWithChangeTracker
        {
            return Set<TEntity>();
        }

        /// <summary>
        /// Applies an item onto the data source.
        /// </summary>
        /// <param name="item">The item to register.</param>
        /// <param name="userID">UserID of the user who is performing the operation.</param>
        /// <typeparam name="TEntity">The type of the entity to register.</typeparam>
        public void RegisterChanges<TEntity>(TEntity item, long userID) where TEntity : class, IObjectWithChangeTracker
        {
            // ApplyChanges with userID is an extension method, not part of EF. It merges the
            // object graph's self-tracking states into this context.
            ObjectContext.CreateObjectSet<TEntity>().ApplyChanges(item, userID);
        }


        /// <summary>
        /// Gets all changes made in the context.
        /// </summary>
        /// <returns>An array of ObjectStateEntry objects that have pending changes in the context.</returns>
        private List<LandmarkEntityChange> GetChanges()
        {
            // This gets all changes regardless of State
            var entries = ObjectContext.ObjectStateManager.GetObjectStateEntries(EntityState.Modified | EntityState.Added | EntityState.Deleted)
                .Select(x => new LandmarkEntityChange()
                {
                    Entity = x.Entity as IObjectWithChangeTracker,
                    Entry = x
                })
                .Where(x => x.Entity != null).ToList();

            return entries;
        }

        /// <summary>
        /// Saves all changes made in this context to the underlying database with Audits
        /// </summary>
        /// <exception cref="System.Data.Entity.DbUpdateException">An error occurred sending updates to the database.</exception>
        /// <exception cref="System.Data.Entity.DbUpdateConcurrencyException">A database command did not affect the expected number of rows. This usually indicates an optimistic
        /// concurrency violation; that is, a row has been changed in the database since it was queried.</exception>
        /// <exception cref="System.Data.Entity.Infrastructure.DbUnexpectedValidationException">Validation failed. This exception can only be thrown when the framework is not configured to
        /// automatically check and raise errors if validation fails.</exception>
        /// <exception cref="System.Data.Entity.Validation.DbEntityValidationException">Validation failed for one or more entities. This exception can only be thrown when the framework is configured to
        /// automatically validate and raise an error when validation fails.</exception>
        public void CommitAndRefreshChangesAudit(bool saveAudit = true)
        {
            if (LandmarkConnection.ReadOnlyUser) return;
            try
            {
                HandleChanges();
            }
            catch (DbUpdateConcurrencyException ex)
            {
                TraceLogging.LogInfo("CommitAndRefreshChangesAudit - OptimisticConcurrencyException " + ex.ToString());
                // Refresh Objects from the original DB
                ObjectContext.Refresh(RefreshMode.ClientWins, ex.Entries.Select(se => se.Entity));

                // Save Again
                HandleChanges();
                TraceLogging.LogInfo("CommitAndRefreshChangesAudit - OptimisticConcurrencyException - Recovery");
            }
        }

        /// <summary>
        /// The value is cached in a static field, so it is read from the Settings table once per
        /// process. If the row is missing, FirstOrDefault gives null and Convert.ToBoolean(null)
        /// gives false.
        /// </summary>
        private bool BulkUpdate
        {
            get
            {
                if (!_bulkUpdate.HasValue)
                    _bulkUpdate = Convert.ToBoolean(Settings.FirstOrDefault(x => x.SettingKey == "UseBulkOperations")?.SettingValue);
                return _bulkUpdate.Value;
            }
        }

        /// <summary>
        /// The order of these steps matters. Detection runs first, then false-positive edits are
        /// reverted, and only real changes go to SaveNewChanges. Audits are built from the same
        /// list before AcceptSavedChanges resets the entries to Unchanged.
        /// </summary>
        private void HandleChanges()
        {
            ObjectContext.DetectChanges();

            var changes = GetNonModifiedChanges();

            // Nothing to save, so the save is skipped and no audit row is written.
            if (changes.Count == 0)
                return;

            // Both flags stay switched off on this context after the save; nothing here turns them
            // back on.
            Configuration.AutoDetectChangesEnabled = false;
            Configuration.ValidateOnSaveEnabled = false;

            SaveNewChanges(changes);

            HandleAudits(changes);

            AcceptSavedChanges(changes);
        }

        /// <summary>
        /// This function updates changes, checks and remove any modified changes only
        /// </summary>
        /// <returns></returns>
        private List<LandmarkEntityChange> GetNonModifiedChanges()
        {
            var changes = GetChanges();
            if (changes.Count == 0)
                return changes;

            foreach (var change in changes)
            {
                // If there was only a change on the ModifyDate
                // assume that this is a FalsePositive and null out the change on the ModifyDate
                // as well as the ModifyByUserId
                var props = change.Entry.GetModifiedProperties().ToList();
                // The first branch needs the Modified state, but the two-property branch does not
                // check state. An entry with exactly those two properties in any state is reverted
                // as well.
                if ((change.Entry.State == EntityState.Modified &&
                     props.Count == 1 &&
                     props[0] == "ModifyDate") ||
                    (props.Count == 2 &&
                     props.Contains("ModifyDate") &&
                     props.Contains("ModifyByUserId")))
                {
                    change.Entry.RejectPropertyChanges("ModifyDate");
                    if (props.Count > 1)
                        change.Entry.RejectPropertyChanges("ModifyByUserId");
                }
            }

            // The list is queried again because rejected entries may now be Unchanged and need to
            // drop out.
            return GetChanges();
        }

        private void SaveNewChanges(List<LandmarkEntityChange> steEntities)
        {
            // The loop walks backwards so that removing the current item does not skip the one
            // after it.
            for (int index = steEntities.Count - 1; index >= 0; index--)
            {
                if (!SetEntityState(steEntities[index]))
                    steEntities.Remove(steEntities[index]);
            }
            base.SaveChanges();
        }

        private bool SetEntityState(LandmarkEntityChange ste)
        {
            // A Deleted entity whose IPublisher Id is 0 was never stored, so it is detached
            // instead of sending a DELETE. Entities that are not IPublisher give null here, which
            // is not equal to 0, so this branch skips them.
            if (ste.Entry.State == EntityState.Deleted
                && (ste.Entity as IPublisher)?.Id == 0)
            {
                DetachEntity(ste);
                return false;
            }

            // Tracking is turned off so that setting State does not trigger the tracker's own
            // change logic. The earlier flag is restored afterwards.
            var changed = ste.Entity.ChangeTracker.ChangeTrackingEnabled;
            ste.Entity.ChangeTracker.ChangeTrackingEnabled = false;
            switch (ste.Entry.State)
            {
                case EntityState.Added:
                    ste.Entity.ChangeTracker.State = ObjectState.Added;
                    break;
                case EntityState.Deleted:
                    ste.Entity.ChangeTracker.State = ObjectState.Deleted;
                    break;
                case EntityState.Modified:
                    ste.Entity.ChangeTracker.State = ObjectState.Modified;
                    break;
            }
            ste.Entity.ChangeTracker.ChangeTrackingEnabled = changed;

            return true;
        }

        private void DetachEntity(LandmarkEntityChange ste)
        {
            ste.Entity.AcceptChanges();
            ObjectContext.Detach(ste.Entity);
            // The combined Unchanged|Deleted flag marks an entity that is now gone from the
            // context, and callers can test for it.
            ste.Entity.ChangeTracker.State = ObjectState.Unchanged | ObjectState.Deleted;
        }

        private void AcceptSavedChanges(List<LandmarkEntityChange> steEntities)
        {
            foreach (var change in steEntities)
            {
                // Detached entries are the unsaved deletes that SetEntityState already removed
                // from the context.
                if (change.Entry.State == EntityState.Detached)
                {
                    change.Entity.AcceptChanges();
                    change.Entity.ChangeTracker.State = ObjectState.Unchanged | ObjectState.Deleted;
                }
                else if (change.Entry.State == EntityState.Deleted)
                    DetachEntity(change);
                else
                {
                    // Dirty is cleared before the state reset so the entity reports clean to its
                    // callers.
                    change.Entity.Dirty = false;
                    change.Entity.MarkAsUnchanged();
                    ObjectContext.ObjectStateManager.ChangeObjectState(change.Entity, EntityState.Unchanged);
                }
            }
        }

        /// <summary>
        /// Audit rows are added to Audits and saved in a second SaveChanges, then detached so a
        /// later commit does not save them again.
        /// </summary>
        public void HandleAudits(List<LandmarkEntityChange> steEntities)
        {
            // AuditRecords should not be tracked by the UOW
            var recs = AuditHelper.SaveAuditRecords(steEntities, Audits);
            base.SaveChanges();
            foreach (var auditRec in recs)
                ObjectContext.Detach(auditRec);
        }

        /// <summary>
        /// Returns the changes still left for the normal save. Items handled by bulk are removed
        /// from the returned copy, and the input list is never changed.
        /// </summary>
        private List<LandmarkEntityChange> HandleBulkUpdate(List<LandmarkEntityChange> steEntities)
        {
            if (!BulkUpdate)
                return steEntities;

            var changes = new List<LandmarkEntityChange>(steEntities);
            var bulkTypes = steEntities.Where(x => (x.Entry.State == EntityState.Modified
                                                   || x.Entry.State == EntityState.Added)
                                                   && validBulkTypes.Contains(x.Entry.EntitySet.Name))
                                                    .GroupBy(x => x.Entity.GetType())
                                                    .ToDictionary(x => x.Key, x => x.AsEnumerable());

            foreach (var bulkType in bulkTypes)
            {
                // Modified rows are merged first, then Added rows are bulk-inserted.
                BulkUpdateForType(bulkType.Key, bulkType.Value, changes);
                BulkUpdateForType(bulkType.Key, bulkType.Value, changes, true);
            }

            return changes;
        }

        private void BulkUpdateForType(
            Type t,
            IEnumerable<LandmarkEntityChange> stes,
            List<LandmarkEntityChange> bulkItems,
            bool add = false,
            bool audit = false)
        {
            var items = add
                ? stes.Where(x => x.Entity.ChangeTracker.State == ObjectState.Added).ToList()
                : stes.Where(x => x.Entity.ChangeTracker.State == ObjectState.Modified).ToList();

            if (items.Count > 0)
                DoBulk(t, bulkItems, add, audit, items);
        }

        private void DoBulk(Type t, List<LandmarkEntityChange> bulkItems, bool add, bool audit, List<LandmarkEntityChange> items)
        {
            // A Modified batch is copied into a session temp table and merged from there. An Added
            // batch is copied straight into the real table.
            var tempName = add ? t.Name : "#temp" + t.Name;
            // Only string and value-type properties marked [DataMember] become columns; navigation
            // and collection properties are left out.
            var props = t.GetProperties()
                .Where(x => (x.PropertyType == typeof(string) || x.PropertyType.IsValueType)
                            && x.GetCustomAttribute(typeof(System.Runtime.Serialization.DataMemberAttribute)) != null)
                .ToList();
            var updateProps = props.Where(x => x.Name != "Id").ToList();
            var updateSql = string.Join(",", updateProps.Select(x => "Target." + x.Name + "=Source." + x.Name));
            var conn = (SqlConnection)((System.Data.Entity.Core.EntityClient.EntityConnection)ObjectContext.Connection).StoreConnection;
            // Inserts leave out Id so the database can assign it; merges need Id to match rows.
            var bulkProps = add ? updateProps : props;

            using (var cmd = new SqlCommand("", conn))
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                // Column info is read by table name only. If a table with the same name exists in
                // another schema, its columns are returned as well.
                var retTypes = conn.Query<TempTableColumn>(
                    "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TableName", new { TableName = t.Name });
                if (!add)
                {
                    cmd.CommandText = "create table " + tempName + " (" + string.Join(",", retTypes.Select(x => x.DataType)) + ")";
                    cmd.ExecuteNonQuery();
                }

                DataTable newSet = new DataTable(tempName);
                using (SqlBulkCopy bcp = new SqlBulkCopy(conn))
                {
                    foreach (var prop in bulkProps)
                    {
                        newSet.Columns.Add(prop.Name);
                        bcp.ColumnMappings.Add(prop.Name, prop.Name);
                    }
                    foreach (var item in items)
                    {
                        if (!audit)
                        {
                            // The item is taken out of the normal-save list so EF does not write
                            // it a second time.
                            bulkItems.Remove(item);
                            SetEntityState(item);
                        }
                        // Values are written in bulkProps order, which matches the columns added
                        // above.
                        newSet.Rows.Add(bulkProps.Select(x => x.GetValue(item.Entity)).ToArray());
                    }
                    bcp.DestinationTableName = tempName;
                    bcp.WriteToServer(newSet);
                }
                if (!add)
                {
                    cmd.CommandText =
                        $"merge into {t.Name} as Target using {tempName} as Source on Target.Id = Source.Id when matched then update set {updateSql};";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "drop table " + tempName;
                    cmd.ExecuteNonQuery();
                }
                // This closes EF's store connection even if EF opened it. EF reopens it on its
                // next command.
                conn.Close();
            }
        }

        public void CommitAndRefreshChanges()
        {
            // When PauseUOW is true, the log still records the call but nothing is written.
            TraceLogging.LogInfo("&&&& CommitAndRefreshChanges &&&& " + (PauseUOW ? "(SKIPPING DB CALL)" : "[SAVING TO DB]"));
            if (PauseUOW) return;

            CommitAndRefreshChangesAudit();
        }

        public void Commit()
        {
            CommitAndRefreshChanges();
        }

        /// <summary>
        /// StoreWins reloads the current database values over the in-memory values of these
        /// entities. Entities that no longer exist in the database raise an error.
        /// </summary>
        public void RollbackChanges<TEntity>(IEnumerable<TEntity> items)
            where TEntity : class, IObjectWithChangeTracker
        {
            // RefreshMode.ClientWins doesn't actually revert all changes in the object context
            ObjectContext.Refresh(RefreshMode.StoreWins, items);
        }

        /// <summary>
        /// Creates raw SQL query that will return elements as instances of the given type.
        /// </summary>
        /// <typeparam name="TEntity">The type of object returned by the query.</typeparam>
        /// <param name="sqlQuery">SQL query.</param>
        /// <param name="parameters">The parameters to apply to the SQL query string.</param>
        /// <returns></returns>
        public IEnumerable<TEntity> ExecuteQuery<TEntity>(string sqlQuery, params object[] parameters)
        {
            // CommandTimeout is left at 360 seconds on the shared ObjectContext, so it also
            // applies to later EF commands from this context.
            ObjectContext.CommandTimeout = 360;
            return ObjectContext.ExecuteStoreQuery<TEntity>(sqlQuery, parameters);
        }

        /// <summary>
        /// Executes the given DDL/DML command against the database.
        /// </summary>
        /// <param name="sqlCommand">SQL command.</param>
        /// <param name="parameters">The parameters to apply to the SQL query string.</param>
        /// <returns></returns>
        public int ExecuteCommand(string sqlCommand, params object[] parameters)
        {
            // A read-only user gets 0 rows affected and the command is never sent.
            if (LandmarkConnection.ReadOnlyUser) return 0;

            ObjectContext.CommandTimeout = 360;
            return ObjectContext.ExecuteStoreCommand(sqlCommand, parameters);
        }

        /// <summary>
        /// Executes the given DDL/DML command against the database.
        /// </summary>
        /// <param name="sqlCommand">SQL command.</param>
        /// <param name="parameters">The parameters to apply to the SQL query string.</param>
        /// <returns></returns>
        public int ExecuteLongCommand(string sqlCommand, params object[] parameters)
        {
            if (LandmarkConnection.ReadOnlyUser) return 0;

            // 1800 seconds is 30 minutes. The timeout stays at this value for every command that
            // follows until something changes it.
            ObjectContext.CommandTimeout = 1800;
            return ObjectContext.ExecuteStoreCommand(sqlCommand, parameters);
        }

        /// <summary>
        /// Gets all the settings from the database
        /// </summary>
        public Setting.Retriever Setting
        {
            // The retriever is static, so settings are loaded once per process, and rows changed
            // later are not seen until a restart. The null check is not locked, so two threads
            // starting at once may each load the settings.
            get
            {
                if (_retriever == null)
                    _retriever = new Setting.Retriever(GetSettings());
                return _retriever;
            }
        }

        private List<Setting> GetSettings()
        {
            // NOLOCK allows uncommitted setting rows to be read.
            return ExecuteQuery<Setting>("select * from setting with (nolock)").ToList();
        }

        /// <summary>
        /// The default is Serializable with the machine's maximum timeout, so a long scope can hold
        /// range locks for that whole time.
        /// </summary>
        public TransactionScope BeginTransaction(System.Transactions.IsolationLevel isolationLevel = System.Transactions.IsolationLevel.Serializable)
        {
            TraceLogging.LogInfo("ContextTrans.BeginTransaction - Start");
            try
            {
                var tso = new TransactionOptions
                {
                    IsolationLevel = isolationLevel,
                    Timeout = System.Transactions.TransactionManager.MaximumTimeout
                };

                return new TransactionScope(TransactionScopeOption.Required, tso);
            }
            finally
            {
                TraceLogging.LogInfo("ContextTrans.BeginTransaction - End");
            }
        }

        /// <summary>
        /// Complete and Dispose are both called here, so this scope cannot be used again by the
        /// caller.
        /// </summary>
        public void CommitTransaction(TransactionScope trans)
        {
            TraceLogging.LogInfo("ContextTrans.CommitTransaction - Start");
            trans.Complete();
            trans.Dispose();
            TraceLogging.LogInfo("ContextTrans.CommitTransaction - End");
        }

        /// <summary>
        /// Disposing without Complete rolls the transaction back.
        /// </summary>
        public void RollBackTransaction(TransactionScope trans)
        {
            TraceLogging.LogInfo("ContextTrans.RollBackTransaction - Start");
            trans.Dispose();
            TraceLogging.LogInfo("ContextTrans.RollBackTransaction - End");
        }

        public bool PauseUOW { get; set; }

        public bool IsTransaction { get; set; }

        public bool AddOptionRecompile { get; set; }

        /// <summary>
        /// Static and null until first read, shared by every context instance.
        /// </summary>
        private static bool? _bulkUpdate;
    }
}
