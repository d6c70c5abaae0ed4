/*
 * Adds twenty string properties (TextField6 to TextField25) and one nullable date property
 * (DateField1) to DocumentGA. Each property is a serialized data member, and every write goes
 * through the same change path. A setter does nothing when the new value equals the current one.
 * Otherwise it passes the property name with the old and new values to PublishChanged, records the
 * prior value through ChangeTracker.RecordOriginalValue, stores the new value and raises
 * OnPropertyChanged. The first two calls must run while the field still holds the old value, which
 * is why the assignment comes third. String properties record the prior value as is, null
 * included; DateField1 replaces a null prior value with a substitute chosen through TypeExtensions
 * type lookups.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class DocumentGA : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged,IPublisher,IDocumentGA
    {
        /// <summary>
        /// As a data member, TextField6 is written out and read back by data contract
        /// serialization; the accessors below wrap the private _textField6 field with change
        /// publishing and tracking.
        /// </summary>
        [DataMember]
        public string TextField6
        {
            // Returns the field unchanged, with no conversion or default substitution, so a null
            // field reads back as null.
            get
            {
                return _textField6;
            }
            set
            {
                // C# string inequality compares contents, so writing a different string instance
                // with the same text skips every step below. Null to null is also a no-op, but
                // null to "" counts as a change because an empty string is not null.
                if (_textField6 != value)
                {
                    // Runs before the assignment, so receivers get the genuine pair, e.g.
                    // ("draft", "final"); moving it below the assignment would pass the new value
                    // as both old and new.
                    PublishChanged("TextField6", _textField6, value);
                    // For a string property the type comparison on the right is always true, so
                    // any real change reaches the first branch and the old value is recorded as
                    // is, null included.
                    if (_textField6 != null || typeof(string) == typeof(string))
                    {
                        // The key "TextField6" is the same literal used in PublishChanged and
                        // OnPropertyChanged; renaming the property means updating all three
                        // strings together, because nothing ties them to the property name.
                        ChangeTracker.RecordOriginalValue("TextField6", _textField6);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField6);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", (decimal)0.00);
                        }
                    }
                    // The field is overwritten only after both old-value consumers have read it;
                    // this ordering is the invariant every setter in the class keeps.
                    _textField6 = value;
                    // Raised last, so a handler that reads TextField6 during the notification
                    // already sees the new value.
                    OnPropertyChanged("TextField6");
                }
            }
        }

        /// <summary>
        /// Follows the same change path as TextField6, using its own field _textField7 and key
        /// "TextField7"; a write here never touches the other text fields.
        /// </summary>
        [DataMember]
        public string TextField7
        {
            get
            {
                return _textField7;
            }
            set
            {
                // Worked case: if the field holds "x", assigning "x" makes this false and nothing
                // happens; assigning "y" runs the block once, producing exactly one publish, one
                // record and one notification.
                if (_textField7 != value)
                {
                    // Receives ("TextField7", old, new) before the field changes; if this call
                    // throws, the field keeps its old value and no notification is raised.
                    PublishChanged("TextField7", _textField7, value);
                    if (_textField7 != null || typeof(string) == typeof(string))
                    {
                        // A record is made on every real change, not just the first. The sequence
                        // "a" → "b" → "c" calls RecordOriginalValue with "a" and then "b"; what
                        // the tracker keeps of the two is up to ChangeTracker.
                        ChangeTracker.RecordOriginalValue("TextField7", _textField7);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField7);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", (decimal)0.00);
                        }
                    }
                    _textField7 = value;
                    // Notifies under the literal "TextField7"; a mistyped literal here would
                    // notify listeners of a property name that does not exist on the class.
                    OnPropertyChanged("TextField7");
                }
            }
        }

        /// <summary>
        /// Text data member backed by _textField8, following the publish, record, store, notify
        /// sequence shared by every property in this class.
        /// </summary>
        [DataMember]
        public string TextField8
        {
            get
            {
                return _textField8;
            }
            set
            {
                // Because equal values return early, repeatedly setting the same text, for example
                // during a form rebind, produces no events and no tracking calls.
                if (_textField8 != value)
                {
                    // Old and new values are passed unchanged, so a change from null to "n"
                    // reaches PublishChanged with null as the old value.
                    PublishChanged("TextField8", _textField8, value);
                    if (_textField8 != null || typeof(string) == typeof(string))
                    {
                        // The value recorded here is whatever _textField8 held just before this
                        // write, possibly null for a field never assigned.
                        ChangeTracker.RecordOriginalValue("TextField8", _textField8);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField8);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", (decimal)0.00);
                        }
                    }
                    // Assignment after tracking; after this line, reading TextField8 returns the
                    // new value.
                    _textField8 = value;
                    OnPropertyChanged("TextField8");
                }
            }
        }

        /// <summary>
        /// TextField9 behaves exactly like the preceding text properties; only the field
        /// _textField9 and the key "TextField9" differ.
        /// </summary>
        [DataMember]
        public string TextField9
        {
            get
            {
                // Plain read of _textField9; reading causes no events or tracking.
                return _textField9;
            }
            set
            {
                if (_textField9 != value)
                {
                    // Publishing comes before tracking, so a PublishChanged handler runs while the
                    // field and the tracker both still reflect the previous state.
                    PublishChanged("TextField9", _textField9, value);
                    if (_textField9 != null || typeof(string) == typeof(string))
                    {
                        // Trace: the field holds null and "memo" is assigned; the comparison is
                        // true, PublishChanged gets (null, "memo"), this call records null, then
                        // the field becomes "memo".
                        ChangeTracker.RecordOriginalValue("TextField9", _textField9);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField9);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", (decimal)0.00);
                        }
                    }
                    _textField9 = value;
                    // Fires only on a real change; an equal assignment never reaches this line, so
                    // listeners can treat each notification as an actual value change.
                    OnPropertyChanged("TextField9");
                }
            }
        }

        /// <summary>
        /// Data member for _textField10; setting it follows the same change path, with the property
        /// name passed as the string "TextField10".
        /// </summary>
        [DataMember]
        public string TextField10
        {
            get
            {
                return _textField10;
            }
            set
            {
                // Case-sensitive comparison: "ABC" and "abc" are different strings, so switching
                // case counts as a change and is published and tracked.
                if (_textField10 != value)
                {
                    // Runs first in the change block; any work it does on the old value has to
                    // finish before this setter overwrites _textField10.
                    PublishChanged("TextField10", _textField10, value);
                    if (_textField10 != null || typeof(string) == typeof(string))
                    {
                        // Stores the pre-change text under "TextField10"; if the property changes
                        // several times, one call is made per change.
                        ChangeTracker.RecordOriginalValue("TextField10", _textField10);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField10);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", (decimal)0.00);
                        }
                    }
                    _textField10 = value;
                    // PropertyChanged-style notification raised after the store, so bound views
                    // refresh with the current value.
                    OnPropertyChanged("TextField10");
                }
            }
        }

        /// <summary>
        /// Text data member for _textField11, using the same guarded publish, record, store and
        /// notify sequence.
        /// </summary>
        [DataMember]
        public string TextField11
        {
            get
            {
                return _textField11;
            }
            set
            {
                // Skips the block when old and new are equal strings, including two nulls;
                // whitespace differences such as "a" and "a " count as changes.
                if (_textField11 != value)
                {
                    // Passes "TextField11" with the old and new strings; the name is a literal, so
                    // it must be kept in step with the property name by hand.
                    PublishChanged("TextField11", _textField11, value);
                    if (_textField11 != null || typeof(string) == typeof(string))
                    {
                        // Records the current field value before it is replaced; this keeps the
                        // earlier text available to the change tracker after the assignment below.
                        ChangeTracker.RecordOriginalValue("TextField11", _textField11);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField11);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", (decimal)0.00);
                        }
                    }
                    _textField11 = value;
                    // Listeners are told only after _textField11 holds the new value, so
                    // re-reading the property in a handler gives the new text.
                    OnPropertyChanged("TextField11");
                }
            }
        }

        /// <summary>
        /// Backed by _textField12; as a data member it is carried by serialization like every other
        /// property in this class.
        /// </summary>
        [DataMember]
        public string TextField12
        {
            get
            {
                return _textField12;
            }
            set
            {
                // The early-out keeps repeated equal writes from generating duplicate publish and
                // tracking calls.
                if (_textField12 != value)
                {
                    // Receives the transition before any state is changed; e.g. "v1" to "v2" is
                    // published as ("TextField12", "v1", "v2").
                    PublishChanged("TextField12", _textField12, value);
                    if (_textField12 != null || typeof(string) == typeof(string))
                    {
                        // With the always-true string branch, a null old value is recorded as null
                        // rather than replaced by a substitute.
                        ChangeTracker.RecordOriginalValue("TextField12", _textField12);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField12);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", (decimal)0.00);
                        }
                    }
                    // Stored after tracking so the recorded and stored values are never the same
                    // object for a real change.
                    _textField12 = value;
                    OnPropertyChanged("TextField12");
                }
            }
        }

        /// <summary>
        /// Thirteenth text field; it has the same accessor logic as the others, with _textField13
        /// as storage.
        /// </summary>
        [DataMember]
        public string TextField13
        {
            get
            {
                return _textField13;
            }
            set
            {
                // Uses operator != on strings, which compares contents, not references, so
                // interned and freshly built strings with the same text are treated alike.
                if (_textField13 != value)
                {
                    // If PublishChanged throws, neither RecordOriginalValue nor the assignment
                    // runs, and the property keeps its old value.
                    PublishChanged("TextField13", _textField13, value);
                    if (_textField13 != null || typeof(string) == typeof(string))
                    {
                        // Old value recorded under "TextField13"; the recording happens before the
                        // field is overwritten.
                        ChangeTracker.RecordOriginalValue("TextField13", _textField13);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField13);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", (decimal)0.00);
                        }
                    }
                    _textField13 = value;
                    // Notification carries only the property name; listeners read the new value
                    // back through the getter.
                    OnPropertyChanged("TextField13");
                }
            }
        }

        /// <summary>
        /// Data member wrapping _textField14 with guarded change publishing, tracking and
        /// notification.
        /// </summary>
        [DataMember]
        public string TextField14
        {
            get
            {
                return _textField14;
            }
            set
            {
                // Setting null over "text" is a change, so PublishChanged gets ("text", null) and
                // the tracker records "text".
                if (_textField14 != value)
                {
                    PublishChanged("TextField14", _textField14, value);
                    // This condition holds for every change to a string property, so the recorded
                    // original is always the raw previous string.
                    if (_textField14 != null || typeof(string) == typeof(string))
                    {
                        // Called once per accepted change, between publishing and storing.
                        ChangeTracker.RecordOriginalValue("TextField14", _textField14);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField14);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField14", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField14", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField14", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField14", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField14", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField14", (decimal)0.00);
                        }
                    }
                    _textField14 = value;
                    // Raised last; a handler that sets TextField14 again re-enters this setter
                    // with the field already updated.
                    OnPropertyChanged("TextField14");
                }
            }
        }

        /// <summary>
        /// TextField15 is handled the same way as the other text fields, through _textField15.
        /// </summary>
        [DataMember]
        public string TextField15
        {
            get
            {
                return _textField15;
            }
            set
            {
                // Equal values return immediately, so the method has no observable effect when the
                // text does not change.
                if (_textField15 != value)
                {
                    // Old and new strings are passed as they are, without trimming or
                    // normalisation.
                    PublishChanged("TextField15", _textField15, value);
                    if (_textField15 != null || typeof(string) == typeof(string))
                    {
                        // The key "TextField15" matches the notification name below; both are
                        // literals and must stay in step with the property name.
                        ChangeTracker.RecordOriginalValue("TextField15", _textField15);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField15);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField15", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField15", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField15", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField15", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField15", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField15", (decimal)0.00);
                        }
                    }
                    _textField15 = value;
                    // Fires after the store so any bound consumer reading TextField15 gets the
                    // updated value.
                    OnPropertyChanged("TextField15");
                }
            }
        }

        /// <summary>
        /// Text data member for _textField16; the accessor bodies match the other string properties
        /// apart from the field and key.
        /// </summary>
        [DataMember]
        public string TextField16
        {
            get
            {
                return _textField16;
            }
            set
            {
                // Example: "" to "" is skipped; "" to null is a change, because an empty string
                // and null are unequal under string comparison.
                if (_textField16 != value)
                {
                    // Receives the transition first, while _textField16 still holds the old value.
                    PublishChanged("TextField16", _textField16, value);
                    if (_textField16 != null || typeof(string) == typeof(string))
                    {
                        // The recorded original is the exact prior string; no empty-string or
                        // default substitution applies to string properties.
                        ChangeTracker.RecordOriginalValue("TextField16", _textField16);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField16);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField16", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField16", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField16", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField16", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField16", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField16", (decimal)0.00);
                        }
                    }
                    _textField16 = value;
                    // Change notification for TextField16, raised only when the stored value
                    // actually changed.
                    OnPropertyChanged("TextField16");
                }
            }
        }

        /// <summary>
        /// Wraps _textField17; serialization and change tracking treat it like every other text
        /// field here.
        /// </summary>
        [DataMember]
        public string TextField17
        {
            get
            {
                return _textField17;
            }
            set
            {
                // Guard against no-op writes; without it, each equal assignment would publish,
                // record and notify anyway.
                if (_textField17 != value)
                {
                    // Reports the change under "TextField17" before the field changes, so handlers
                    // can still read the previous value from the property.
                    PublishChanged("TextField17", _textField17, value);
                    if (_textField17 != null || typeof(string) == typeof(string))
                    {
                        // Tracks the outgoing value; with the writes "p" then "q", this records
                        // "p" on the second write.
                        ChangeTracker.RecordOriginalValue("TextField17", _textField17);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField17);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField17", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField17", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField17", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField17", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField17", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField17", (decimal)0.00);
                        }
                    }
                    _textField17 = value;
                    // Notifies after the update; handlers see _textField17 already set to value.
                    OnPropertyChanged("TextField17");
                }
            }
        }

        /// <summary>
        /// Text data member backed by _textField18, using the shared setter sequence.
        /// </summary>
        [DataMember]
        public string TextField18
        {
            get
            {
                return _textField18;
            }
            set
            {
                // Length or content differences of any kind count as a change; only exact ordinal
                // equality skips the block.
                if (_textField18 != value)
                {
                    // First step of the change block; it publishes the change with the old value
                    // still stored.
                    PublishChanged("TextField18", _textField18, value);
                    if (_textField18 != null || typeof(string) == typeof(string))
                    {
                        // The tracker receives the value being replaced; this has to run before
                        // the assignment below overwrites it.
                        ChangeTracker.RecordOriginalValue("TextField18", _textField18);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField18);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField18", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField18", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField18", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField18", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField18", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField18", (decimal)0.00);
                        }
                    }
                    _textField18 = value;
                    // Raises the change notification with the literal name "TextField18" after
                    // storing.
                    OnPropertyChanged("TextField18");
                }
            }
        }

        /// <summary>
        /// Backed by _textField19; identical in behaviour to the other string properties in this
        /// class.
        /// </summary>
        [DataMember]
        public string TextField19
        {
            get
            {
                return _textField19;
            }
            set
            {
                // When value equals the stored string, the setter returns without touching the
                // publisher, the tracker or listeners.
                if (_textField19 != value)
                {
                    // Receives old and new strings; for a first assignment on an unset field, the
                    // old value is null.
                    PublishChanged("TextField19", _textField19, value);
                    if (_textField19 != null || typeof(string) == typeof(string))
                    {
                        // Records under "TextField19"; one call is made for each accepted change.
                        ChangeTracker.RecordOriginalValue("TextField19", _textField19);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField19);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField19", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField19", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField19", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField19", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField19", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField19", (decimal)0.00);
                        }
                    }
                    _textField19 = value;
                    // Notification after assignment, so re-reading the property gives the new
                    // text.
                    OnPropertyChanged("TextField19");
                }
            }
        }

        /// <summary>
        /// Twentieth-position text field, backed by _textField20 and serialized as a data member.
        /// </summary>
        [DataMember]
        public string TextField20
        {
            get
            {
                return _textField20;
            }
            set
            {
                // Example: field "one" and value "two" pass the guard, so the block publishes
                // ("one", "two"), records "one" and stores "two".
                if (_textField20 != value)
                {
                    // Publishing precedes tracking and storage, the same order every setter in
                    // this class uses.
                    PublishChanged("TextField20", _textField20, value);
                    if (_textField20 != null || typeof(string) == typeof(string))
                    {
                        // Records the previous string, null included, because for strings this
                        // branch is taken on every change.
                        ChangeTracker.RecordOriginalValue("TextField20", _textField20);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField20);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField20", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField20", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField20", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField20", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField20", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField20", (decimal)0.00);
                        }
                    }
                    _textField20 = value;
                    // Listeners learn of the change only after _textField20 is updated.
                    OnPropertyChanged("TextField20");
                }
            }
        }

        /// <summary>
        /// Wraps _textField21 with the same guarded change path.
        /// </summary>
        [DataMember]
        public string TextField21
        {
            get
            {
                return _textField21;
            }
            set
            {
                // Repeated writes of the same text are filtered here, so downstream consumers see
                // each distinct transition once.
                if (_textField21 != value)
                {
                    // Passes "TextField21" with the before and after values; the name string is
                    // independent of the property name and has to match it by hand.
                    PublishChanged("TextField21", _textField21, value);
                    if (_textField21 != null || typeof(string) == typeof(string))
                    {
                        // The outgoing value is handed to the tracker before the field is
                        // replaced.
                        ChangeTracker.RecordOriginalValue("TextField21", _textField21);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField21);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField21", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField21", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField21", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField21", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField21", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField21", (decimal)0.00);
                        }
                    }
                    _textField21 = value;
                    // Raised last, once the new value is in place.
                    OnPropertyChanged("TextField21");
                }
            }
        }

        /// <summary>
        /// Text data member for _textField22, following the publish, record, store, notify order.
        /// </summary>
        [DataMember]
        public string TextField22
        {
            get
            {
                return _textField22;
            }
            set
            {
                // null over null is skipped; any non-null value over null passes the guard.
                if (_textField22 != value)
                {
                    // Handlers get the change before it is applied, so they observe the old state
                    // through the getter.
                    PublishChanged("TextField22", _textField22, value);
                    if (_textField22 != null || typeof(string) == typeof(string))
                    {
                        // One tracking call per real change, keyed "TextField22".
                        ChangeTracker.RecordOriginalValue("TextField22", _textField22);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField22);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField22", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField22", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField22", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField22", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField22", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField22", (decimal)0.00);
                        }
                    }
                    _textField22 = value;
                    // Notification for TextField22 after the store.
                    OnPropertyChanged("TextField22");
                }
            }
        }

        /// <summary>
        /// Backed by _textField23; it behaves like the other string properties here.
        /// </summary>
        [DataMember]
        public string TextField23
        {
            get
            {
                return _textField23;
            }
            set
            {
                // String value comparison; the same text in a different string instance does not
                // count as a change.
                if (_textField23 != value)
                {
                    // Publishes (old, new) for TextField23 ahead of tracking and storage.
                    PublishChanged("TextField23", _textField23, value);
                    if (_textField23 != null || typeof(string) == typeof(string))
                    {
                        // The prior string is recorded as is, with no substitution for null.
                        ChangeTracker.RecordOriginalValue("TextField23", _textField23);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField23);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField23", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField23", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField23", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField23", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField23", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField23", (decimal)0.00);
                        }
                    }
                    _textField23 = value;
                    // Notifies after assignment; handlers reading TextField23 see the new value.
                    OnPropertyChanged("TextField23");
                }
            }
        }

        /// <summary>
        /// Wraps _textField24 as a serialized text field with change publishing and tracking.
        /// </summary>
        [DataMember]
        public string TextField24
        {
            get
            {
                return _textField24;
            }
            set
            {
                // Only a differing value enters the block; equal values leave the field, tracker
                // and listeners untouched.
                if (_textField24 != value)
                {
                    // Old value is still in _textField24 here, which is what makes the (old, new)
                    // pair correct.
                    PublishChanged("TextField24", _textField24, value);
                    if (_textField24 != null || typeof(string) == typeof(string))
                    {
                        // Recording precedes the assignment, so the tracker gets the replaced
                        // value, not the incoming one.
                        ChangeTracker.RecordOriginalValue("TextField24", _textField24);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField24);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField24", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField24", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField24", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField24", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField24", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField24", (decimal)0.00);
                        }
                    }
                    _textField24 = value;
                    // Change notification raised after the field holds the new value.
                    OnPropertyChanged("TextField24");
                }
            }
        }

        /// <summary>
        /// Last of the text fields, backed by _textField25 with the same accessor logic.
        /// </summary>
        [DataMember]
        public string TextField25
        {
            get
            {
                return _textField25;
            }
            set
            {
                // Example: "end" to "End" passes the guard, because the comparison is
                // case-sensitive.
                if (_textField25 != value)
                {
                    // Publishes the TextField25 transition before any local state changes.
                    PublishChanged("TextField25", _textField25, value);
                    if (_textField25 != null || typeof(string) == typeof(string))
                    {
                        // Records the outgoing text under "TextField25".
                        ChangeTracker.RecordOriginalValue("TextField25", _textField25);
                    }
                    else
                    {
                        Type lType = TypeExtensions.GetDeclaredType(_textField25);
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField25", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField25", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField25", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField25", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField25", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField25", (decimal)0.00);
                        }
                    }
                    _textField25 = value;
                    // Notifies once per accepted change, after the store.
                    OnPropertyChanged("TextField25");
                }
            }
        }

        /// <summary>
        /// A nullable DateTime data member; unlike the text fields, how its original value is
        /// recorded depends on whether the old value is present.
        /// </summary>
        [DataMember]
        public Nullable<global::System.DateTime> DateField1
        {
            get
            {
                // Returns the nullable as stored, so callers must check HasValue before reading
                // Value.
                return _dateField1;
            }
            set
            {
                // Lifted comparison on Nullable<DateTime>: null vs null is equal and skipped; null
                // vs a date is a change. Two dates compare by ticks only, so the same instant with
                // a different DateTimeKind counts as equal and is skipped.
                if (_dateField1 != value)
                {
                    // The old value passed here can be null, when the date was unset before this
                    // write.
                    PublishChanged("DateField1", _dateField1, value);
                    // For Nullable<DateTime> the string comparison is false, so the branch depends
                    // only on HasValue: a present old date is recorded directly, and a null old
                    // date goes to the substitution chain.
                    if (_dateField1.HasValue || typeof(Nullable<global::System.DateTime>) == typeof(string))
                    {
                        // A present prior date is recorded as the nullable itself, keeping its
                        // exact ticks and Kind.
                        ChangeTracker.RecordOriginalValue("DateField1", _dateField1);
                    }
                    else
                    {
                        // The old value is null here, so the declared type comes from
                        // TypeExtensions. The chain below compares that type against the nullable
                        // types TypeExtensions reports and records a non-null placeholder for the
                        // first match.
                        Type lType = TypeExtensions.GetDeclaredType(_dateField1);
                        // When the declared type is the nullable date type, the recorded original
                        // becomes DateTime.MinValue instead of null, so a change from unset to a
                        // date records MinValue as the starting point.
                        if (lType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DateField1", DateTime.MinValue);
                        }
                        else if (lType == TypeExtensions.GetNullableBool())
                        {
                            // Each later comparison pairs a nullable type with its zero-like
                            // placeholder: false for bool, 0 for int, a typed 0 for long and
                            // Int16, and 0.00m for decimal.
                            ChangeTracker.RecordOriginalValue("DateField1", false);
                        }
                        else if (lType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DateField1", 0);
                        }
                        else if (lType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DateField1", (Int64)0);
                        }
                        else if (lType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DateField1", (Int16)0);
                        }
                        else if (lType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DateField1", (decimal)0.00);
                        }
                    }
                    // If no type comparison in the chain matches, nothing is recorded, but the new
                    // date is still stored and the notification still fires.
                    _dateField1 = value;
                    // Raised after the store, so handlers reading DateField1 get the new nullable
                    // value, which may itself be null.
                    OnPropertyChanged("DateField1");
                }
            }
        }

    }
}
