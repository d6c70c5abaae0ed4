namespace FENRIZA.Domain.Core.Entities
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The state of a self-tracking entity; Unchanged | Deleted marks a deleted entity already saved.
    /// </summary>
    [Flags]
    [DataContract]
    public enum ObjectState
    {
        [EnumMember] Unchanged = 0x1,
        [EnumMember] Added = 0x2,
        [EnumMember] Modified = 0x4,
        [EnumMember] Deleted = 0x8
    }

    /// <summary>
    /// Raised by <see cref="ObjectChangeTracker"/> before its state changes.
    /// </summary>
    public class ObjectStateChangingEventArgs : EventArgs
    {
        public ObjectState NewState { get; set; }
    }

    /// <summary>
    /// An entity that carries its own change tracker.
    /// </summary>
    public interface IObjectWithChangeTracker
    {
        ObjectChangeTracker ChangeTracker { get; }

        // read by the data layer's save and audit (RecordingMainModuleUnitOfWork, AuditHelper)
        bool Dirty { get; set; }
        long CreateByUserId { get; set; }
        long? ModifyByUserId { get; set; }
        // shown by the client's administration grids (AdminGridRow)
        DateTime CreateDate { get; set; }
        DateTime? ModifyDate { get; set; }
    }
}
