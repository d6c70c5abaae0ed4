/*
 * Adds seventeen serializable properties to the DocumentGA entity: four text values, three
 * nullable integer durations and ten nullable dates. Each setter does nothing when the incoming
 * value equals the stored one. On a real change it runs a fixed sequence against shared base-class
 * state: PublishChanged receives the old and new values, ChangeTracker records the pre-change
 * value under the property name, the backing field is overwritten, and OnPropertyChanged fires.
 * The tracker and both notifications read or name the value before assignment, so their order
 * relative to the field write matters.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class DocumentGA: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentGA
    {
        /// <summary>
        /// DataMember places the property in the data contract; because the attribute sits on the
        /// property rather than the field, serialization reads and writes go through this getter
        /// and setter.
        /// </summary>
        [DataMember]
        public string DeferredLocation
        {
            // The getter has no side effects; all tracking and notification happens only in the
            // setter.
            get { return _deferredLocation; }
            set
            {
                // String inequality here compares contents ordinally and case-sensitively, so
                // assigning identical text, or null over null, skips publishing, tracking and the
                // change event entirely.
                if (_deferredLocation != value)
                {
                   // PublishChanged runs before the field is overwritten, so it receives the
                   // genuine previous value; moving it below the assignment would pass the new
                   // value twice.
                   PublishChanged("DeferredLocation", _deferredLocation, value);
                    // For a string property the second operand compares the type with itself and
                    // is true, so this branch runs even when the old value is null and the
                    // original is recorded exactly as stored.
                    if (_deferredLocation != null || (typeof(string) == typeof(string)))
                    {
                        // Recording happens before the assignment, so the tracker keeps the
                        // pre-change value, for example "A" when the location changes from "A" to
                        // "B".
                        ChangeTracker.RecordOriginalValue("DeferredLocation", _deferredLocation);
                    }
                    else
                    {
                        var type = _deferredLocation.GetDeclaredType<string>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DeferredLocation", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DeferredLocation", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DeferredLocation", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DeferredLocation", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DeferredLocation", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DeferredLocation", 0M);
                        }
                    }
                    // The assignment comes only after both consumers of the old value have run; it
                    // is the single point where the stored state changes.
                    _deferredLocation = value;
                    // Raised after the assignment, so a PropertyChanged handler that reads
                    // DeferredLocation sees the new value; it fires once per real change and never
                    // on a no-op assignment.
                    OnPropertyChanged("DeferredLocation");
                }
            }
        }
    
        /// <summary>
        /// Nullable integer duration; null means no value is stored, which the setter's tracking
        /// handles separately from zero.
        /// </summary>
        [DataMember]
        public int? DeferredDuration
        {
            get { return _deferredDuration; }
            set
            {
                // Lifted comparison on int?: null against null counts as equal, but null against 0
                // does not, so changing from null to 0 is treated as a real change and is
                // published and tracked.
                if (_deferredDuration != value)
                {
                   // Example: changing from 15 to 20 calls PublishChanged("DeferredDuration", 15,
                   // 20) before anything else happens.
                   PublishChanged("DeferredDuration", _deferredDuration, value);
                    // Unlike the string properties, the type test is false here, so a null old
                    // value falls through to the type-based branch instead of being recorded as
                    // null.
                    if (_deferredDuration != null || (typeof(int?) == typeof(string)))
                    {
                        // A non-null previous value, such as 15 in a change from 15 to 20, is
                        // recorded directly.
                        ChangeTracker.RecordOriginalValue("DeferredDuration", _deferredDuration);
                    }
                    else
                    {
                        // Reached only when the previous value is null; GetDeclaredType<int?>
                        // supplies a type that is checked against six TypeExtensions types in a
                        // fixed order, and the first match decides which default is recorded.
                        var type = _deferredDuration.GetDeclaredType<int?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            // When the declared type matches the nullable-date type,
                            // DateTime.MinValue is recorded in place of null.
                            ChangeTracker.RecordOriginalValue("DeferredDuration", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            // A match on the nullable-boolean type records false in place of null.
                            ChangeTracker.RecordOriginalValue("DeferredDuration", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            // Example: changing from null to 45 with a declared type matching
                            // GetNullableInt records 0 as the original value, then stores 45.
                            ChangeTracker.RecordOriginalValue("DeferredDuration", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            // A long-typed match records 0L, so the boxed original carries the
                            // matching numeric type rather than an int.
                            ChangeTracker.RecordOriginalValue("DeferredDuration", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            // The cast keeps the recorded zero a short, matching the Int16 type it
                            // stands for.
                            ChangeTracker.RecordOriginalValue("DeferredDuration", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            // The decimal branch is the last one; if none of the six types
                            // matches, no original value is recorded, yet the field is still
                            // assigned and the change event still fires.
                            ChangeTracker.RecordOriginalValue("DeferredDuration", 0M);
                        }
                    }
                    // The assignment follows both tracking paths, so the old value is read
                    // correctly whichever branch ran.
                    _deferredDuration = value;
                    // Fires after the new duration is stored, so listeners read the updated value.
                    OnPropertyChanged("DeferredDuration");
                }
            }
        }
    
        /// <summary>
        /// Text location that follows the same change sequence as DeferredLocation, with its own
        /// property name as the tracking and notification key.
        /// </summary>
        [DataMember]
        public string ElectronicRequestLocation
        {
            get { return _electronicRequestLocation; }
            set
            {
                // Ordinal string comparison: changing only letter case, such as "a" to "A", counts
                // as a change.
                if (_electronicRequestLocation != value)
                {
                   // The property name string must match the property exactly, because it is the
                   // key under which publishing and tracking identify the change.
                   PublishChanged("ElectronicRequestLocation", _electronicRequestLocation, value);
                    // Because the type test is true for string, a null old value is recorded as
                    // null here.
                    if (_electronicRequestLocation != null || (typeof(string) == typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("ElectronicRequestLocation", _electronicRequestLocation);
                    }
                    else
                    {
                        var type = _electronicRequestLocation.GetDeclaredType<string>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestLocation", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestLocation", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestLocation", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestLocation", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestLocation", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestLocation", 0M);
                        }
                    }
                    // Stored only after PublishChanged and the tracker have both seen the previous
                    // text.
                    _electronicRequestLocation = value;
                    // The event name matches the property name; a mismatch would notify listeners
                    // about the wrong property.
                    OnPropertyChanged("ElectronicRequestLocation");
                }
            }
        }
    
        /// <summary>
        /// Nullable integer duration with the same null-to-default tracking as DeferredDuration.
        /// </summary>
        [DataMember]
        public int? ElectronicRequestDuration
        {
            get { return _electronicRequestDuration; }
            set
            {
                // Assigning null over null is a no-op, while null over 0 or 0 over null is a
                // change.
                if (_electronicRequestDuration != value)
                {
                   // Example: going from 10 to null publishes the old value 10 and the new value
                   // null.
                   PublishChanged("ElectronicRequestDuration", _electronicRequestDuration, value);
                    // The integer type never equals string, so only a non-null old value takes the
                    // direct recording branch.
                    if (_electronicRequestDuration != null || (typeof(int?) == typeof(string)))
                    {
                        // In the 10 to null example, 10 is recorded as the original value.
                        ChangeTracker.RecordOriginalValue("ElectronicRequestDuration", _electronicRequestDuration);
                    }
                    else
                    {
                        // The declared type is looked up only when there is no previous value to
                        // record.
                        var type = _electronicRequestDuration.GetDeclaredType<int?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestDuration", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestDuration", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            // With a matching int type, a change from null to 5 records 0 as the
                            // original, not null.
                            ChangeTracker.RecordOriginalValue("ElectronicRequestDuration", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestDuration", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ElectronicRequestDuration", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            // Falling past this last check leaves the tracker without an original
                            // value for this change.
                            ChangeTracker.RecordOriginalValue("ElectronicRequestDuration", 0M);
                        }
                    }
                    // The new duration, which may be null, is stored after tracking.
                    _electronicRequestDuration = value;
                    // Notification comes last, after the field holds the new duration.
                    OnPropertyChanged("ElectronicRequestDuration");
                }
            }
        }
    
        /// <summary>
        /// Text location with the same change sequence as DeferredLocation.
        /// </summary>
        [DataMember]
        public string PaperRequestLocation
        {
            get { return _paperRequestLocation; }
            set
            {
                // Setting the same string again, even as a different instance with equal text, is
                // ignored.
                if (_paperRequestLocation != value)
                {
                   // Published before the tracker and the field write, carrying both old and new
                   // text.
                   PublishChanged("PaperRequestLocation", _paperRequestLocation, value);
                    // Always true for a string property, so the original is recorded directly,
                    // even as null.
                    if (_paperRequestLocation != null || (typeof(string) == typeof(string)))
                    {
                        // Example: changing from null to "Desk" records null as the original
                        // value.
                        ChangeTracker.RecordOriginalValue("PaperRequestLocation", _paperRequestLocation);
                    }
                    else
                    {
                        var type = _paperRequestLocation.GetDeclaredType<string>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestLocation", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestLocation", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestLocation", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestLocation", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestLocation", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestLocation", 0M);
                        }
                    }
                    // Overwrites the field only after the previous text has been published and
                    // recorded.
                    _paperRequestLocation = value;
                    // Raised once the new location is readable through the getter.
                    OnPropertyChanged("PaperRequestLocation");
                }
            }
        }
    
        /// <summary>
        /// Nullable integer duration tracked like the other two durations.
        /// </summary>
        [DataMember]
        public int? PaperRequestDuration
        {
            get { return _paperRequestDuration; }
            set
            {
                // Lifted inequality, so a transition between null and any number counts as a
                // change.
                if (_paperRequestDuration != value)
                {
                   // Example: from null to 7 publishes null and 7, then tracking takes the
                   // type-based branch.
                   PublishChanged("PaperRequestDuration", _paperRequestDuration, value);
                    // Selects the direct recording path only for a non-null old value.
                    if (_paperRequestDuration != null || (typeof(int?) == typeof(string)))
                    {
                        // A non-null previous duration is recorded unchanged.
                        ChangeTracker.RecordOriginalValue("PaperRequestDuration", _paperRequestDuration);
                    }
                    else
                    {
                        // With a null previous value the declared type decides the default to
                        // record.
                        var type = _paperRequestDuration.GetDeclaredType<int?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestDuration", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestDuration", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            // Records 0 when the declared type matches the nullable-int type, as
                            // in the null to 7 example.
                            ChangeTracker.RecordOriginalValue("PaperRequestDuration", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestDuration", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestDuration", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PaperRequestDuration", 0M);
                        }
                    }
                    // Stored after tracking, whichever branch ran.
                    _paperRequestDuration = value;
                    // Raised after the assignment so the event reflects the stored value.
                    OnPropertyChanged("PaperRequestDuration");
                }
            }
        }
    
        /// <summary>
        /// Nullable date with the standard tracked-change setter.
        /// </summary>
        [DataMember]
        public DateTime? DateField11
        {
            get { return _dateField11; }
            set
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different DateTimeKind is treated as no change.
                if (_dateField11 != value)
                {
                   // Publishes the date pair before the field changes; both may be null in
                   // opposite positions.
                   PublishChanged("DateField11", _dateField11, value);
                    // A DateTime? type is never string, so a null previous date uses the
                    // type-based branch.
                    if (_dateField11 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        // Example: changing from one non-null date to another records the earlier
                        // date as the original.
                        ChangeTracker.RecordOriginalValue("DateField11", _dateField11);
                    }
                    else
                    {
                        // Queried only when the previous date is null, to choose the default
                        // recorded in its place.
                        var type = _dateField11.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            // With a declared type matching the nullable-date type, a change from
                            // null to a real date records DateTime.MinValue as the original.
                            ChangeTracker.RecordOriginalValue("DateField11", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField11", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField11", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField11", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField11", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField11", 0M);
                        }
                    }
                    // Assigned after publishing and tracking so both saw the prior date.
                    _dateField11 = value;
                    // Listeners are notified once the new date is in place.
                    OnPropertyChanged("DateField11");
                }
            }
        }
    
        /// <summary>
        /// Nullable date tracked the same way as DateField11.
        /// </summary>
        [DataMember]
        public DateTime? DateField12
        {
            get { return _dateField12; }
            set
            {
                // Tick-based comparison; a no-op assignment raises nothing.
                if (_dateField12 != value)
                {
                   // Old and new dates are published before the tracker runs.
                   PublishChanged("DateField12", _dateField12, value);
                    // Only a non-null previous date is recorded directly.
                    if (_dateField12 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("DateField12", _dateField12);
                    }
                    else
                    {
                        var type = _dateField12.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            // A null previous date becomes DateTime.MinValue in the tracker when
                            // the nullable-date type matches.
                            ChangeTracker.RecordOriginalValue("DateField12", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField12", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField12", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField12", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField12", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField12", 0M);
                        }
                    }
                    // The new date is stored after tracking.
                    _dateField12 = value;
                    OnPropertyChanged("DateField12");
                }
            }
        }
    
        /// <summary>
        /// Nullable date with the same setter sequence.
        /// </summary>
        [DataMember]
        public DateTime? DateField13
        {
            get { return _dateField13; }
            set
            {
                // Null to null is no change; null to any date is a change.
                if (_dateField13 != value)
                {
                   PublishChanged("DateField13", _dateField13, value);
                    if (_dateField13 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        // Records the non-null previous date before it is overwritten.
                        ChangeTracker.RecordOriginalValue("DateField13", _dateField13);
                    }
                    else
                    {
                        var type = _dateField13.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DateField13", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField13", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField13", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField13", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField13", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField13", 0M);
                        }
                    }
                    // Assignment follows publishing and tracking.
                    _dateField13 = value;
                    OnPropertyChanged("DateField13");
                }
            }
        }
    
        /// <summary>
        /// Nullable date with the same setter sequence.
        /// </summary>
        [DataMember]
        public DateTime? DateField14
        {
            get { return _dateField14; }
            set
            {
                // Equal ticks mean no change, no event and no tracking entry.
                if (_dateField14 != value)
                {
                   PublishChanged("DateField14", _dateField14, value);
                    if (_dateField14 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        // The previous non-null date is kept as the original value.
                        ChangeTracker.RecordOriginalValue("DateField14", _dateField14);
                    }
                    else
                    {
                        var type = _dateField14.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DateField14", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField14", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField14", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField14", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField14", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField14", 0M);
                        }
                    }
                    // Field write happens after the old date has been recorded.
                    _dateField14 = value;
                    OnPropertyChanged("DateField14");
                }
            }
        }
    
        /// <summary>
        /// Nullable date with the same setter sequence.
        /// </summary>
        [DataMember]
        public DateTime? DateField15
        {
            get { return _dateField15; }
            set
            {
                // Clearing a set date to null counts as a change and is tracked.
                if (_dateField15 != value)
                {
                   PublishChanged("DateField15", _dateField15, value);
                    if (_dateField15 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        // Example: clearing a stored date records that date as the original before
                        // null is stored.
                        ChangeTracker.RecordOriginalValue("DateField15", _dateField15);
                    }
                    else
                    {
                        var type = _dateField15.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DateField15", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField15", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField15", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField15", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField15", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField15", 0M);
                        }
                    }
                    // Stores the new value, possibly null, after tracking.
                    _dateField15 = value;
                    OnPropertyChanged("DateField15");
                }
            }
        }
    
        /// <summary>
        /// Nullable date with the same setter sequence.
        /// </summary>
        [DataMember]
        public DateTime? DateField16
        {
            get { return _dateField16; }
            set
            {
                // No work is done when the stored and incoming dates are equal.
                if (_dateField16 != value)
                {
                   PublishChanged("DateField16", _dateField16, value);
                    if (_dateField16 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("DateField16", _dateField16);
                    }
                    else
                    {
                        var type = _dateField16.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            // DateTime.MinValue is recorded only on the nullable-date match, for a
                            // change away from null.
                            ChangeTracker.RecordOriginalValue("DateField16", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField16", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField16", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField16", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField16", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField16", 0M);
                        }
                    }
                    // Assignment comes after tracking so the original is captured first.
                    _dateField16 = value;
                    OnPropertyChanged("DateField16");
                }
            }
        }
    
        /// <summary>
        /// Nullable date with the same setter sequence.
        /// </summary>
        [DataMember]
        public DateTime? DateField17
        {
            get { return _dateField17; }
            set
            {
                if (_dateField17 != value)
                {
                   // Published with the old date before anything else changes.
                   PublishChanged("DateField17", _dateField17, value);
                    if (_dateField17 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("DateField17", _dateField17);
                    }
                    else
                    {
                        var type = _dateField17.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DateField17", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField17", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField17", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField17", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField17", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField17", 0M);
                        }
                    }
                    // New date stored after both consumers of the old value ran.
                    _dateField17 = value;
                    OnPropertyChanged("DateField17");
                }
            }
        }
    
        /// <summary>
        /// Nullable date with the same setter sequence.
        /// </summary>
        [DataMember]
        public DateTime? DateField18
        {
            get { return _dateField18; }
            set
            {
                // Tick comparison decides whether a change happened.
                if (_dateField18 != value)
                {
                   PublishChanged("DateField18", _dateField18, value);
                    if (_dateField18 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("DateField18", _dateField18);
                    }
                    else
                    {
                        var type = _dateField18.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DateField18", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField18", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField18", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField18", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField18", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField18", 0M);
                        }
                    }
                    // Field overwritten only once the change has been published and tracked.
                    _dateField18 = value;
                    OnPropertyChanged("DateField18");
                }
            }
        }
    
        /// <summary>
        /// Nullable date with the same setter sequence.
        /// </summary>
        [DataMember]
        public DateTime? DateField19
        {
            get { return _dateField19; }
            set
            {
                if (_dateField19 != value)
                {
                   PublishChanged("DateField19", _dateField19, value);
                    if (_dateField19 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        // Direct recording of the previous date when one exists.
                        ChangeTracker.RecordOriginalValue("DateField19", _dateField19);
                    }
                    else
                    {
                        var type = _dateField19.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DateField19", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField19", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField19", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField19", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField19", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField19", 0M);
                        }
                    }
                    // Stored after tracking.
                    _dateField19 = value;
                    OnPropertyChanged("DateField19");
                }
            }
        }
    
        /// <summary>
        /// Nullable date with the same setter sequence.
        /// </summary>
        [DataMember]
        public DateTime? DateField20
        {
            get { return _dateField20; }
            set
            {
                // Lifted inequality on DateTime? gates the whole change sequence.
                if (_dateField20 != value)
                {
                   PublishChanged("DateField20", _dateField20, value);
                    if (_dateField20 != null || (typeof(DateTime?) == typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("DateField20", _dateField20);
                    }
                    else
                    {
                        var type = _dateField20.GetDeclaredType<DateTime?>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DateField20", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DateField20", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField20", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField20", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField20", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField20", 0M);
                        }
                    }
                    // Assignment after publishing and tracking.
                    _dateField20 = value;
                    OnPropertyChanged("DateField20");
                }
            }
        }
    
        /// <summary>
        /// Free-text value with the same setter sequence as the other text properties.
        /// </summary>
        [DataMember]
        public string TextField37
        {
            get { return _textField37; }
            set
            {
                // Case-sensitive ordinal comparison; an empty string and null are different
                // values, so switching between them is a change.
                if (_textField37 != value)
                {
                   // Example: "" to "x" publishes "" and "x", then records "".
                   PublishChanged("TextField37", _textField37, value);
                    // True for string, so the previous text, null or not, is recorded directly.
                    if (_textField37 != null || (typeof(string) == typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("TextField37", _textField37);
                    }
                    else
                    {
                        var type = _textField37.GetDeclaredType<string>();

                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField37", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField37", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField37", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField37", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField37", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField37", 0M);
                        }
                    }
                    // Overwrites the text only after publishing and tracking.
                    _textField37 = value;
                    // Final step of the sequence, raised with the exact property name after the
                    // new text is stored.
                    OnPropertyChanged("TextField37");
                }
            }
        }
    }
}
