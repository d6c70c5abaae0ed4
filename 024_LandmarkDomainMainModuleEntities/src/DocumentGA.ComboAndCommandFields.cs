/*
 * Defines nineteen serializable properties of the partial DocumentGA entity. Nine are nullable
 * booleans: BitField9, BitField10 and CommandField1 to CommandField7. Ten are strings: ComboField1
 * to ComboField10. Every setter follows one fixed sequence. It skips a value equal to the current
 * one, then hands the name with the old and new values to PublishChanged. Next it gives the prior
 * value to ChangeTracker.RecordOriginalValue, stores the new value in its backing field, and
 * finally calls OnPropertyChanged. The order matters: the first two calls need the old value,
 * which the assignment overwrites, and the last call comes after the field already holds the new
 * value.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    
    public partial class DocumentGA : Publisher, global::FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, global::System.ComponentModel.INotifyPropertyChanged, IPublisher, IDocumentGA
    {
        /// <summary>
        /// DataMemberAttribute marks the property for data-contract serialization. The serializer
        /// reads through the getter and writes through the setter, so deserializing into an
        /// existing instance also runs the change sequence below.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? BitField9
        {
            // Returns the backing field directly; reading never triggers publishing or tracking.
            get { return _bitField9; }
            // The setter runs four steps in a fixed order: publish the change, record the original
            // value, assign, notify. Moving the assignment earlier would make both PublishChanged
            // and RecordOriginalValue see the new value as the old one.
            set
            {
                // Lifted comparison on bool? treats null as a distinct value. With old null and
                // new false, the values differ and the body runs. With null and null, or true and
                // true, they are equal and the whole setter does nothing: no publish, no tracking,
                // no notification.
                if (_bitField9 != value)
                {
                    // Called before the field changes, so it receives the real previous value. For
                    // example, a change from null to true passes ("BitField9", null, true).
                    PublishChanged("BitField9",_bitField9,value);
                    // The typeof test compares bool? with string and is false here, so the
                    // decision rests only on whether the old value is null. A non-null old value
                    // (true or false) is recorded as is. A null old value goes to the placeholder
                    // branch below.
                    if (_bitField9 != null || typeof(bool?) == typeof(string))
                        ChangeTracker.RecordOriginalValue("BitField9", _bitField9);
                    else
                    {
                        // Reached only when the old value is null. The type reported by
                        // GetDeclaredType for the field selects which typed placeholder stands in
                        // for null in the tracker.
                        Type propertyType = _bitField9.GetDeclaredType();
                        // The chain tests six nullable types in order. The first match records
                        // that type's zero-like value: DateTime.MinValue, false, 0, 0L, (short)0
                        // or 0M. If the reported type matches none of them, nothing is recorded
                        // for this change.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("BitField9", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("BitField9", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("BitField9", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("BitField9", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("BitField9", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("BitField9", 0M);
                    }
                    // Assigned only after publishing and recording, which both needed the prior
                    // value.
                    _bitField9 = value;
                    // Called last, so anything it reaches that reads BitField9 gets the new value.
                    OnPropertyChanged("BitField9");
                }
            }
        }


        /// <summary>
        /// Serialized like the other members here. A deserializer setting it goes through the same
        /// publish-and-track path as any caller.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? BitField10
        {
            // Plain read of the backing field with no side effects.
            get { return _bitField10; }
            // Same four-step sequence as BitField9. Keep the order intact when editing, because
            // the old value must still be in the field for the first two steps.
            set
            {
                // Example: old true, new null gives true != null, so the body runs. Old null, new
                // null compares equal and exits with no calls at all.
                if (_bitField10 != value)
                {
                    // Receives old and new before assignment. For a change from false to true it
                    // gets ("BitField10", false, true).
                    PublishChanged("BitField10",_bitField10,value);
                    // For bool? the type comparison is false. A true or false old value is
                    // recorded directly, while a null one falls through to pick a typed
                    // placeholder.
                    if (_bitField10 != null || typeof(bool?) == typeof(string))
                        ChangeTracker.RecordOriginalValue("BitField10", _bitField10);
                    else
                    {
                        // Runs only for a null old value. The declared type obtained here steers
                        // the placeholder chain below.
                        Type propertyType = _bitField10.GetDeclaredType();
                        // When the reported type is the nullable bool type, false is what the
                        // tracker stores as the original in place of null. Other matches store
                        // DateTime.MinValue or a zero of the matching numeric type.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("BitField10", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("BitField10", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("BitField10", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("BitField10", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("BitField10", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("BitField10", 0M);
                    }
                    // Stores the new value once the old one has been published and recorded.
                    _bitField10 = value;
                    // Notification follows the assignment, so listeners observe the updated
                    // BitField10.
                    OnPropertyChanged("BitField10");
                }
            }
        }


        /// <summary>
        /// String member included in data-contract serialization; values set during deserialization
        /// pass through the setter's change logic.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField1
        {
            // Returns the stored string, null included, without side effects.
            get { return _comboField1; }
            // Follows the shared sequence: equality check, publish, record original, assign,
            // notify.
            set
            {
                // String != compares contents, not references. Two distinct string instances
                // holding the same characters count as equal and cause no change. The comparison
                // null != "" is true, so switching between null and empty does run the body.
                if (_comboField1 != value)
                {
                    // Gets the previous text and the new text before the field is overwritten. For
                    // example, ("ComboField1", null, "A") when first set.
                    PublishChanged("ComboField1",_comboField1,value);
                    // With string as the property type, typeof(string) == typeof(string) holds.
                    // The current value is therefore passed straight to RecordOriginalValue, even
                    // when it is null.
                    if (_comboField1 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField1", _comboField1);
                    else
                    {
                        // The placeholder selection mirrors the nullable-boolean properties, keyed
                        // on the type reported by GetDeclaredType.
                        Type propertyType = _comboField1.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField1", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField1", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField1", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField1", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField1", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField1", 0M);
                    }
                    // Overwrites the stored text only after the old text has been published and
                    // recorded.
                    _comboField1 = value;
                    // Raised after assignment, so a handler reading ComboField1 sees the value
                    // just set.
                    OnPropertyChanged("ComboField1");
                }
            }
        }

        /// <summary>
        /// Marked for data-contract serialization like the other Combo fields.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField2
        {
            // Direct return of the backing string.
            get { return _comboField2; }
            // Uses the same ordered steps as ComboField1. Each call references the literal name
            // "ComboField2", so renaming the property requires updating all the strings too.
            set
            {
                // Equal text, or null replaced by null, leaves the setter with no side effects.
                if (_comboField2 != value)
                {
                    // Old value first, new value second. The string name identifies which property
                    // changed.
                    PublishChanged("ComboField2",_comboField2,value);
                    // The string-type test makes this condition true whatever the old value is. A
                    // previous null is recorded as null rather than replaced by a placeholder.
                    if (_comboField2 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField2", _comboField2);
                    else
                    {
                        // Type lookup that feeds the placeholder chain, sharing its shape with
                        // every other property in the class.
                        Type propertyType = _comboField2.GetDeclaredType();
                        // Tests run top to bottom and stop at the first matching nullable type.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField2", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField2", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField2", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField2", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField2", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField2", 0M);
                    }
                    // Assignment comes after tracking so the recorded original is the pre-change
                    // text.
                    _comboField2 = value;
                    // Notifies with the literal name "ComboField2", which must match the property
                    // name for name-based listeners.
                    OnPropertyChanged("ComboField2");
                }
            }
        }

        /// <summary>
        /// Serializable string member following the common pattern.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField3
        {
            // Returns _comboField3 unchanged.
            get { return _comboField3; }
            // Sequence: compare, publish, record, assign, notify. Skipping the compare would
            // publish and track no-op writes.
            set
            {
                // Example: old "x", new "y" differ and run the body. Old "x", new "x" are equal
                // and do nothing.
                if (_comboField3 != value)
                {
                    // Publishes ("ComboField3", "x", "y") in the example above, before the field
                    // changes.
                    PublishChanged("ComboField3",_comboField3,value);
                    // Always takes the direct-record path for this string property, so the tracker
                    // receives the exact prior text or null.
                    if (_comboField3 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField3", _comboField3);
                    else
                    {
                        // Same type-based lookup used across all the properties here.
                        Type propertyType = _comboField3.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField3", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField3", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField3", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField3", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField3", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField3", 0M);
                    }
                    // Stored after the original has been captured.
                    _comboField3 = value;
                    // Fires after the update so consumers read the current value.
                    OnPropertyChanged("ComboField3");
                }
            }
        }

        /// <summary>
        /// Included in data-contract serialization.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField4
        {
            // Returns the stored string.
            get { return _comboField4; }
            // Repeats the fixed change sequence shared by every property here.
            set
            {
                // Content comparison: an update to identical text is ignored entirely, including
                // tracking.
                if (_comboField4 != value)
                {
                    // Called with the previous text while the field still holds it.
                    PublishChanged("ComboField4",_comboField4,value);
                    // The type comparison is true for strings, so the original value, null or not,
                    // goes straight to the tracker.
                    if (_comboField4 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField4", _comboField4);
                    else
                    {
                        // Mirrors the placeholder lookup of the nullable-boolean properties.
                        Type propertyType = _comboField4.GetDeclaredType();
                        // Six ordered checks, each with its own zero-like value.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField4", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField4", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField4", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField4", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField4", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField4", 0M);
                    }
                    // New text stored only after publishing and recording.
                    _comboField4 = value;
                    // Notification follows assignment, keeping listeners in step with the stored
                    // value.
                    OnPropertyChanged("ComboField4");
                }
            }
        }

        /// <summary>
        /// Serialized member; deserialization triggers the setter logic.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField5
        {
            // Returns _comboField5 with no side effects.
            get { return _comboField5; }
            // Same four-step order. The old value must be read before the assignment line.
            set
            {
                // From "" to null the values differ and the body runs. Between two identical
                // strings it does not.
                if (_comboField5 != value)
                {
                    // Passes name, old text and new text before mutation.
                    PublishChanged("ComboField5",_comboField5,value);
                    // Condition holds for a string property, so the prior value is recorded
                    // exactly.
                    if (_comboField5 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField5", _comboField5);
                    else
                    {
                        // Type lookup for the placeholder chain, in the shared shape.
                        Type propertyType = _comboField5.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField5", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField5", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField5", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField5", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField5", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField5", 0M);
                    }
                    // Stores the new value once tracking has the old one.
                    _comboField5 = value;
                    // Raised after the field holds the new value.
                    OnPropertyChanged("ComboField5");
                }
            }
        }

        /// <summary>
        /// Data-contract member like its neighbours.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField6
        {
            // Returns the backing string.
            get { return _comboField6; }
            // Same ordered sequence as the other Combo fields, keyed by the literal "ComboField6".
            set
            {
                // No change in content means no publish, no tracking and no notification.
                if (_comboField6 != value)
                {
                    // Old and new text are handed over while the old text is still stored.
                    PublishChanged("ComboField6",_comboField6,value);
                    // Strings always take this branch here, and null originals are recorded as
                    // null.
                    if (_comboField6 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField6", _comboField6);
                    else
                    {
                        // Type-based placeholder selection identical to the other properties.
                        Type propertyType = _comboField6.GetDeclaredType();
                        // Ordered type tests with matching zero-like values.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField6", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField6", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField6", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField6", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField6", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField6", 0M);
                    }
                    // Assignment after capture of the original.
                    _comboField6 = value;
                    // Notification last, after the update.
                    OnPropertyChanged("ComboField6");
                }
            }
        }

        /// <summary>
        /// Serialized through the data-contract attribute.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField7
        {
            // Direct read of _comboField7.
            get { return _comboField7; }
            // Compare, publish, record, assign, notify, in that order.
            set
            {
                // Example: null to "B" differs and runs. "B" to "B" is equal and is skipped.
                if (_comboField7 != value)
                {
                    // For null to "B" this publishes ("ComboField7", null, "B").
                    PublishChanged("ComboField7",_comboField7,value);
                    // True for string type, so the null in that example is what gets recorded as
                    // the original.
                    if (_comboField7 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField7", _comboField7);
                    else
                    {
                        // Same lookup feeding the shared placeholder chain.
                        Type propertyType = _comboField7.GetDeclaredType();
                        // Stops at the first nullable type that matches.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField7", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField7", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField7", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField7", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField7", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField7", 0M);
                    }
                    // Stores "B" in the example after tracking the old null.
                    _comboField7 = value;
                    // Listeners notified after the assignment.
                    OnPropertyChanged("ComboField7");
                }
            }
        }

        /// <summary>
        /// Member included in data-contract serialization.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField8
        {
            // Returns the stored text.
            get { return _comboField8; }
            // Shares the ordered change steps with every property in this class.
            set
            {
                // Identical content compares equal, so repeated writes of the same text have no
                // effect.
                if (_comboField8 != value)
                {
                    // Publishes before the backing field is touched.
                    PublishChanged("ComboField8",_comboField8,value);
                    // Direct-record path for this string property, whatever the prior value.
                    if (_comboField8 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField8", _comboField8);
                    else
                    {
                        // Type lookup used by the placeholder chain.
                        Type propertyType = _comboField8.GetDeclaredType();
                        // Six ordered type tests, each paired with a default.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField8", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField8", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField8", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField8", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField8", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField8", 0M);
                    }
                    // Assigns after publish and record.
                    _comboField8 = value;
                    // Raised once the field is updated.
                    OnPropertyChanged("ComboField8");
                }
            }
        }

        /// <summary>
        /// Serializable Combo member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField9
        {
            // Returns _comboField9.
            get { return _comboField9; }
            // Same four steps in the same order as the other string properties.
            set
            {
                // Content equality gates the whole body.
                if (_comboField9 != value)
                {
                    // Old value supplied before it is overwritten.
                    PublishChanged("ComboField9",_comboField9,value);
                    // Holds for a string property, so the exact prior value, null included, is
                    // recorded.
                    if (_comboField9 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField9", _comboField9);
                    else
                    {
                        // Same type lookup as elsewhere.
                        Type propertyType = _comboField9.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField9", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField9", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField9", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField9", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField9", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField9", 0M);
                    }
                    // New value stored after the original is captured.
                    _comboField9 = value;
                    // Notification after assignment.
                    OnPropertyChanged("ComboField9");
                }
            }
        }

        /// <summary>
        /// Last of the string members, serialized like the rest.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboField10
        {
            // Returns the backing string.
            get { return _comboField10; }
            // Same change sequence keyed by "ComboField10". The name literal is repeated in every
            // call below.
            set
            {
                // Skips the body when the text is unchanged.
                if (_comboField10 != value)
                {
                    // Publishes name, old and new text first.
                    PublishChanged("ComboField10",_comboField10,value);
                    // For strings this always records the current value directly.
                    if (_comboField10 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ComboField10", _comboField10);
                    else
                    {
                        // Shared type lookup for the placeholder chain.
                        Type propertyType = _comboField10.GetDeclaredType();
                        // Ordered nullable-type checks with zero-like defaults.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ComboField10", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ComboField10", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("ComboField10", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ComboField10", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ComboField10", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ComboField10", 0M);
                    }
                    // Stores the new text after tracking.
                    _comboField10 = value;
                    // Notifies after the store.
                    OnPropertyChanged("ComboField10");
                }
            }
        }

        /// <summary>
        /// Nullable-boolean member marked for data-contract serialization, handled like BitField9
        /// and BitField10.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CommandField1
        {
            // Returns the bool? backing field, which may be null.
            get { return _commandField1; }
            // Four-step sequence. Because this is bool?, a null prior value takes the placeholder
            // branch instead of being recorded as null.
            set
            {
                // Lifted comparison: true to false, null to true and false to null all differ and
                // run the body. Equal values, null to null included, are skipped.
                if (_commandField1 != value)
                {
                    // Receives the old value before the assignment, for example ("CommandField1",
                    // null, true).
                    PublishChanged("CommandField1",_commandField1,value);
                    // The string comparison is false for bool?, so only a non-null old value is
                    // recorded directly.
                    if (_commandField1 != null || typeof(bool?) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CommandField1", _commandField1);
                    else
                    {
                        Type propertyType = _commandField1.GetDeclaredType();
                        // If the reported type is the nullable bool type, false is recorded. Other
                        // matches record their own zero-like value, and no match records nothing.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CommandField1", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CommandField1", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("CommandField1", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CommandField1", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CommandField1", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CommandField1", 0M);
                    }
                    // Stores the new value after the original has been recorded.
                    _commandField1 = value;
                    // Raised after assignment so handlers see the new value.
                    OnPropertyChanged("CommandField1");
                }
            }
        }


        /// <summary>
        /// Serializable nullable-boolean member following the same pattern.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CommandField2
        {
            // Returns _commandField2, possibly null.
            get { return _commandField2; }
            // Same ordered steps as CommandField1.
            set
            {
                // Example: old false, new true differ and run. Old true, new true are skipped
                // entirely.
                if (_commandField2 != value)
                {
                    // In that example it receives ("CommandField2", false, true).
                    PublishChanged("CommandField2",_commandField2,value);
                    // A non-null old value such as false is recorded as is through this branch.
                    if (_commandField2 != null || typeof(bool?) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CommandField2", _commandField2);
                    else
                    {
                        // Only a null old value reaches this type lookup.
                        Type propertyType = _commandField2.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CommandField2", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CommandField2", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("CommandField2", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CommandField2", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CommandField2", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CommandField2", 0M);
                    }
                    // Assignment follows tracking.
                    _commandField2 = value;
                    // Notification after the update.
                    OnPropertyChanged("CommandField2");
                }
            }
        }


        /// <summary>
        /// Data-contract member of type bool?.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CommandField3
        {
            // Direct read of the nullable field.
            get { return _commandField3; }
            // Compare, publish, record, assign, notify.
            set
            {
                // null and false are distinct under lifted comparison, so either change between
                // them runs the body.
                if (_commandField3 != value)
                {
                    // Publishes while the old value is still stored.
                    PublishChanged("CommandField3",_commandField3,value);
                    // A null old value fails this test and goes to the placeholder chain.
                    if (_commandField3 != null || typeof(bool?) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CommandField3", _commandField3);
                    else
                    {
                        // Type lookup for the placeholder chain.
                        Type propertyType = _commandField3.GetDeclaredType();
                        // First matching nullable type picks the recorded value.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CommandField3", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CommandField3", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("CommandField3", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CommandField3", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CommandField3", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CommandField3", 0M);
                    }
                    // Stores the new value after recording.
                    _commandField3 = value;
                    // Raised after the field changes.
                    OnPropertyChanged("CommandField3");
                }
            }
        }


        /// <summary>
        /// Serialized nullable-boolean member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CommandField4
        {
            // Returns _commandField4.
            get { return _commandField4; }
            // Same sequence as the other Command fields.
            set
            {
                // Equal values, including null with null, skip every call below.
                if (_commandField4 != value)
                {
                    // Old and new values passed before mutation.
                    PublishChanged("CommandField4",_commandField4,value);
                    if (_commandField4 != null || typeof(bool?) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CommandField4", _commandField4);
                    else
                    {
                        // Lookup reached only when the old value is null.
                        Type propertyType = _commandField4.GetDeclaredType();
                        // Ordered tests, stopping at the first match.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CommandField4", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CommandField4", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("CommandField4", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CommandField4", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CommandField4", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CommandField4", 0M);
                    }
                    // Assigned after the original is captured.
                    _commandField4 = value;
                    // Notification follows the assignment.
                    OnPropertyChanged("CommandField4");
                }
            }
        }


        /// <summary>
        /// Data-contract member following the shared pattern.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CommandField5
        {
            // Returns the stored bool?.
            get { return _commandField5; }
            // Same four ordered steps.
            set
            {
                // Example: null to false differs, so the body runs.
                if (_commandField5 != value)
                {
                    // In that example it publishes ("CommandField5", null, false).
                    PublishChanged("CommandField5",_commandField5,value);
                    // The null old value in that example skips this branch and is replaced by a
                    // placeholder.
                    if (_commandField5 != null || typeof(bool?) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CommandField5", _commandField5);
                    else
                    {
                        // Gets the declared type used to choose that placeholder.
                        Type propertyType = _commandField5.GetDeclaredType();
                        // For a nullable bool match, false is recorded as the original in the
                        // example.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CommandField5", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CommandField5", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("CommandField5", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CommandField5", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CommandField5", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CommandField5", 0M);
                    }
                    // Stores false after tracking.
                    _commandField5 = value;
                    // Notifies after the update.
                    OnPropertyChanged("CommandField5");
                }
            }
        }


        /// <summary>
        /// Serializable nullable-boolean member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CommandField6
        {
            // Returns _commandField6.
            get { return _commandField6; }
            // Shared ordered sequence.
            set
            {
                // Gate on lifted inequality.
                if (_commandField6 != value)
                {
                    // Publishes before assignment.
                    PublishChanged("CommandField6",_commandField6,value);
                    // Non-null old values are recorded directly.
                    if (_commandField6 != null || typeof(bool?) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CommandField6", _commandField6);
                    else
                    {
                        // Type lookup for a null old value.
                        Type propertyType = _commandField6.GetDeclaredType();
                        // Placeholder chosen by the first matching type.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CommandField6", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CommandField6", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("CommandField6", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CommandField6", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CommandField6", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CommandField6", 0M);
                    }
                    // Stores after recording.
                    _commandField6 = value;
                    // Notification after assignment.
                    OnPropertyChanged("CommandField6");
                }
            }
        }


        /// <summary>
        /// Last member here, a nullable boolean serialized like the rest.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CommandField7
        {
            // Returns _commandField7.
            get { return _commandField7; }
            // Same compare, publish, record, assign, notify order as every property in this class.
            set
            {
                // Unchanged values, null to null included, produce no calls.
                if (_commandField7 != value)
                {
                    // Passes the previous value while it is still stored.
                    PublishChanged("CommandField7",_commandField7,value);
                    if (_commandField7 != null || typeof(bool?) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CommandField7", _commandField7);
                    else
                    {
                        // Reached only for a null old value, to find its declared type.
                        Type propertyType = _commandField7.GetDeclaredType();
                        // If none of the six types match, no original value is recorded for this
                        // change.
                        if (propertyType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CommandField7", DateTime.MinValue);
                        else if (propertyType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CommandField7", false);
                        else if (propertyType == TypeExtensions.GetNullableInt()) 
                            ChangeTracker.RecordOriginalValue("CommandField7", 0);
                        else if (propertyType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CommandField7", 0L);
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CommandField7", (short)0);
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CommandField7", 0M);
                    }
                    // Stores the new value once publishing and tracking are done.
                    _commandField7 = value;
                    // Called last, so listeners observe the updated CommandField7.
                    OnPropertyChanged("CommandField7");
                }
            }
        }
    }
}
