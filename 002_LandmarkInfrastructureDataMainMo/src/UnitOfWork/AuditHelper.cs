/*
 * Turns pending entity changes into Audit rows and stages them in the given DbSet.
 * SaveAuditRecords filters the change list, then chooses by entity state between a full XML
 * snapshot built by reflection (SerializeObject, for inserts and deletes) and a field-by-field XML
 * comparison of original and current values (SerializeModified, for updates). FastMember's
 * TypeAccessor reads property values by name in both paths. The Type fields are lazily filled
 * caches used only by the snapshot's property filter.
 */
using FastMember;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Message;
using Newtonsoft.Json;
using FENRIZA.Domain.Core.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Landmark.Infrastructure.Data.MainModule.UnitOfWork
{
    #region Audit Helpers
    internal static class AuditHelper
    {
        /// <summary>
        /// Filled on first use by the getters below; since typeof always yields the same Type, a
        /// concurrent first call only rewrites an equal value.
        /// </summary>
        private static Type _DataMemberAttribute;
        private static Type _DoNotSerialize;

        private static Type _ByteArray;
        private static Type _Response;
        private static Type _ObjectChangeTracker;

        public static List<Audit> SaveAuditRecords(List<LandmarkEntityChange> entities, DbSet<Audit> audits)
        {
            // Keeps inserts, deletes and any entity with recorded original values, and drops
            // Audit, LogInfo and GSCCCALog entities so those rows are not themselves audited.
            var entitiesRecord = entities.Where(e =>
            (e.Entity.ChangeTracker.State == ObjectState.Added ||
             e.Entity.ChangeTracker.State == ObjectState.Deleted ||
             e.Entity.ChangeTracker.OriginalValues.Count > 0) &&
            e.Entity.GetType() != typeof(Audit) &&
            e.Entity.GetType() != typeof(LogInfo) &&
            e.Entity.GetType() != typeof(GSCCCALog));

            if (!entitiesRecord.Any()) return new List<Audit>();

            var saved = entitiesRecord.Select(entity =>
            {
                var audit = new Audit
                {
                    TableName = entity.Entity.GetType().Name,
                    TableId = ((IPublisher)entity.Entity).Id,
                    CreateByUserId = entity.Entity.ModifyByUserId > 0 ? entity.Entity.ModifyByUserId.Value : entity.Entity.CreateByUserId
                };

                TypeAccessor typeAccess = TypeAccessor.Create(entity.Entity.GetType());

                switch (entity.Entity.ChangeTracker.State)
                {
                    case ObjectState.Added:
                        audit.Action = ObjectState.Added.ToString();
                        audit.NewValue = SerializeObject(entity.Entity, audit.TableName, typeAccess);
                        // For inserts, both user ids are the user set above: ModifyByUserId when it
                        // is positive, otherwise the entity's creator.
                        audit.ModifyByUserId = audit.CreateByUserId;
                        break;
                    case ObjectState.Deleted:
                        audit.Action = ObjectState.Deleted.ToString();
                        audit.OldValue = SerializeObject(entity.Entity, audit.TableName, typeAccess);
                        audit.ModifyByUserId = entity.Entity.ModifyByUserId;
                        var deleteUser = entity.Entity as IPublisher;
                        // A positive delete user overrides both user ids on the audit row;
                        // otherwise the entity's ModifyByUserId stays.
                        var deleteByUser = deleteUser?.GetDeleteByUserId() ?? 0;

                        if (deleteByUser > 0)
                            audit.ModifyByUserId = audit.CreateByUserId = deleteByUser;

                        break;

                    default:
                        audit.Action = ObjectState.Modified.ToString();
                        // Both sides list the same keys, those in OriginalValues minus
                        // _ignoreFields; the old side takes the stored original, the new side
                        // reads the live property through typeAccess.
                        audit.OldValue = SerializeModified(audit.TableName, entity.Entity.ChangeTracker.OriginalValues, x => x.Value);
                        audit.NewValue = SerializeModified(audit.TableName, entity.Entity.ChangeTracker.OriginalValues, x => typeAccess[entity.Entity, x.Key]);
                        audit.ModifyByUserId = entity.Entity.ModifyByUserId;

                        // Identical XML means no audited field changed, e.g. only ModifyDate was
                        // touched so both sides are an empty element; the entity is then dropped
                        // by the Where below.
                        if (audit.OldValue == audit.NewValue)
                            return null;
                        break;
                }

                return audit;
            }).Where(x => x != null);

            // Materializing once runs the serialization lambda a single time, so the rows added to
            // the set are the same instances returned.
            var audits_list = saved.ToList();

            // AddRange only marks the rows as added in the context; nothing here calls
            // SaveChanges.
            audits.AddRange(audits_list);

            return audits_list;
        }

        /// <summary>
        /// Applies only to update diffs; full snapshots for inserts and deletes still include these
        /// fields.
        /// </summary>
        static readonly HashSet<string> _ignoreFields = new HashSet<string> { "ImageBytes", "ModifyByUserId", "ModifyDate", "CreateDate", "CreateByUserId", "CertifiedBarCodeNumber", "RegisteredBarCodeNumber" };

        private static string SerializeModified(string name, OriginalValuesDictionary originalValues, Func<KeyValuePair<string, object>, object> getValue)
        {
            return new XElement(name, originalValues
                .Where(t => !_ignoreFields.Contains(t.Key))
                .Select(x => new XElement(x.Key, getValue(x)))).ToString();
        }

        #region Reflection

        private static Type GetDataMemberAttribute()
        {
            return _DataMemberAttribute ?? (_DataMemberAttribute = typeof(DataMemberAttribute));
        }

        private static Type GetDoNotSerialize()
        {
            return _DoNotSerialize ?? (_DoNotSerialize = typeof(DoNotSerialize));
        }

        private static Type GetByteArray()
        {
            return _ByteArray ?? (_ByteArray = typeof(Byte[]));
        }

        private static Type GetResponse()
        {
            return _Response ?? (_Response = typeof(Response));
        }

        private static Type GetObjectChangeTracker()
        {
            return _ObjectChangeTracker ?? (_ObjectChangeTracker = typeof(ObjectChangeTracker));
        }

        #endregion

        private static string SerializeObject(IObjectWithChangeTracker entity, string tableName, TypeAccessor typeAccess)
        {
            // DeclaredOnly skips inherited properties, so only data members declared on the
            // entity's own type are written, minus Response, ObjectChangeTracker, byte[] and
            // DoNotSerialize-marked ones; each becomes a child element named after the property.
            return new XElement(tableName, entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(x =>
                Attribute.IsDefined(x, GetDataMemberAttribute())
                && x.PropertyType != GetResponse()
                && x.PropertyType != GetObjectChangeTracker()
                && !Attribute.IsDefined(x, GetDoNotSerialize())

                && x.PropertyType != GetByteArray())
                .Select(x => new XElement(x.Name, typeAccess[entity, x.Name]))).ToString();
        }

        #endregion
    }
}
