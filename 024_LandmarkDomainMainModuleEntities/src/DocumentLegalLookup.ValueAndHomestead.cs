/*
 * Defines twenty string-valued properties on the partial DocumentLegalLookup entity, and every one
 * of them shares the same setter sequence. When an assignment changes the text, the setter first
 * passes the property name, the outgoing value and the incoming value to the inherited
 * PublishChanged. It then records the outgoing value in ChangeTracker under that name, stores the
 * new value in the backing field, and finally raises OnPropertyChanged with the name. The outgoing
 * value is read from the field, so these steps only work in this order, before the field is
 * overwritten. An assignment equal to the current text skips all four steps, so it leaves no
 * notification and no tracker entry.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class DocumentLegalLookup : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentLegalLookup
    {
        /// <summary>
        /// Text property marked for data-contract serialization; the getter hands back the backing
        /// field as stored, with no default substituted for null, and the setter runs the shared
        /// publish, record, store and notify sequence only on a real change.
        /// </summary>
        [DataMember]
        public string PartialValueIndicator
        {
            get { return _partialValueIndicator; }
            set
            {
                // C# string inequality compares contents ordinally, not references, so setting "Y"
                // over "Y" does nothing, while "y" over "Y" counts as a change; null over null is
                // equal and skipped, but "" over null is a change.
                if (_partialValueIndicator != value)
                {
                    // Runs while the field still holds the old text, so PublishChanged gets the
                    // outgoing and incoming values side by side; if it throws, nothing below runs
                    // and the property keeps its old value.
                    PublishChanged("PartialValueIndicator", _partialValueIndicator, value);
            		if(_partialValueIndicator != null || typeof(string) == typeof(string))
            		{
            			// Hands the outgoing text, which may be null, to ChangeTracker as the
            			// original value keyed by the property name; it must come before the
            			// assignment below or the tracker would capture the new text instead.
            			ChangeTracker.RecordOriginalValue("PartialValueIndicator", _partialValueIndicator);
            		}
            		else
            		{
            			var declaredType = _partialValueIndicator.GetDeclaredType<string>();
            			if (declaredType == TypeExtensions.GetNullableDate())
            			{
            				ChangeTracker.RecordOriginalValue("PartialValueIndicator", DateTime.MinValue);
            			}
            			else if (declaredType == TypeExtensions.GetNullableBool())
            			{
            				ChangeTracker.RecordOriginalValue("PartialValueIndicator", false);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt())
            			{
            				ChangeTracker.RecordOriginalValue("PartialValueIndicator", 0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableLong())
            			{
            				ChangeTracker.RecordOriginalValue("PartialValueIndicator", 0L);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt16())
            			{
            				ChangeTracker.RecordOriginalValue("PartialValueIndicator", (short)0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableDecimal())
            			{
            				ChangeTracker.RecordOriginalValue("PartialValueIndicator", Decimal.Zero);
            			}
        			}
                    // The store happens only after both the publish and the record steps, because
                    // both of them read the field as the old value.
                    _partialValueIndicator = value;
                    // Raised after the store so that a handler reading PartialValueIndicator back
                    // through the getter sees the new text; the name is a plain literal the
                    // compiler does not check, so it must match the property name exactly.
                    OnPropertyChanged("PartialValueIndicator");
                }
            }
        }
    
        /// <summary>
        /// Stored and compared purely as text; the literal "ValueChangeReason" is the only key
        /// PublishChanged, ChangeTracker and change listeners receive, so renaming the property
        /// means updating all three literals in this setter.
        /// </summary>
        [DataMember]
        public string ValueChangeReason
        {
            get { return _valueChangeReason; }
            set
            {
                // No trimming or case folding happens before the check: a reason of "Appeal"
                // replaced by "Appeal " with a trailing space differs, so the full publish and
                // track sequence runs.
                if (_valueChangeReason != value)
                {
                    // Arguments go in the order name, old value, new value; at this point
                    // _valueChangeReason still holds the old reason.
                    PublishChanged("ValueChangeReason", _valueChangeReason, value);
            		if(_valueChangeReason != null || typeof(string) == typeof(string))
            		{
            			// The snapshot must be taken before the field is overwritten; if
            			// RecordOriginalValue throws, PublishChanged has already run, but the
            			// field keeps the old reason.
            			ChangeTracker.RecordOriginalValue("ValueChangeReason", _valueChangeReason);
            		}
            		else
            		{
            			var declaredType = _valueChangeReason.GetDeclaredType<string>();
            			if (declaredType == TypeExtensions.GetNullableDate())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeReason", DateTime.MinValue);
            			}
            			else if (declaredType == TypeExtensions.GetNullableBool())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeReason", false);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeReason", 0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableLong())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeReason", 0L);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt16())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeReason", (short)0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableDecimal())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeReason", Decimal.Zero);
            			}
        			}
                    // Assignment follows the tracking steps, so an exception in either earlier
                    // call leaves the previous reason in place.
                    _valueChangeReason = value;
                    // Notification comes last, so listeners can rely on the getter returning the
                    // new reason when they are called.
                    OnPropertyChanged("ValueChangeReason");
                }
            }
        }
    
        /// <summary>
        /// Despite the name, this value is kept as a string and never parsed, so "007" and "7" are
        /// different values, and switching between them is published and tracked like any other
        /// edit.
        /// </summary>
        [DataMember]
        public string ValueChangeNumber
        {
            get { return _valueChangeNumber; }
            set
            {
                // The comparison is textual: going from "15" to "15" is skipped entirely, while
                // "15" to "015" raises the full sequence even though both would parse to the same
                // number.
                if (_valueChangeNumber != value)
                {
                    // Publishes the pending change before anything is stored, passing the number
                    // text currently in the field as the old value.
                    PublishChanged("ValueChangeNumber", _valueChangeNumber, value);
            		if(_valueChangeNumber != null || typeof(string) == typeof(string))
            		{
            			// Records the prior number text, null included, under "ValueChangeNumber"
            			// so the tracker keeps what the property held before this edit.
            			ChangeTracker.RecordOriginalValue("ValueChangeNumber", _valueChangeNumber);
            		}
            		else
            		{
            			var declaredType = _valueChangeNumber.GetDeclaredType<string>();
            			if (declaredType == TypeExtensions.GetNullableDate())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeNumber", DateTime.MinValue);
            			}
            			else if (declaredType == TypeExtensions.GetNullableBool())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeNumber", false);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeNumber", 0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableLong())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeNumber", 0L);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt16())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeNumber", (short)0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableDecimal())
            			{
            				ChangeTracker.RecordOriginalValue("ValueChangeNumber", Decimal.Zero);
            			}
        			}
                    // Written only after publishing and recording, both of which needed the old
                    // text still in the field.
                    _valueChangeNumber = value;
                    // Raised after the store; a handler that reads ValueChangeNumber gets the
                    // value just assigned.
                    OnPropertyChanged("ValueChangeNumber");
                }
            }
        }
    
        /// <summary>
        /// Another numeric-sounding value held as free text; the setter accepts any string,
        /// including null and empty, with no format check before it is tracked.
        /// </summary>
        [DataMember]
        public string AdditionNumber
        {
            get { return _additionNumber; }
            set
            {
                // Example: the current text is "12" and "12.0" is assigned; the strings differ, so
                // publishing, recording and notification all run, while assigning "12" again does
                // nothing.
                if (_additionNumber != value)
                {
                    // Called with the old text still in _additionNumber, so listeners of
                    // PublishChanged see both sides of the change.
                    PublishChanged("AdditionNumber", _additionNumber, value);
            		if(_additionNumber != null || typeof(string) == typeof(string))
            		{
            			// Keeps the outgoing text as the original value keyed by "AdditionNumber";
            			// reordering this after the store would record the new text.
            			ChangeTracker.RecordOriginalValue("AdditionNumber", _additionNumber);
            		}
            		else
            		{
            			var declaredType = _additionNumber.GetDeclaredType<string>();
            			if (declaredType == TypeExtensions.GetNullableDate())
            			{
            				ChangeTracker.RecordOriginalValue("AdditionNumber", DateTime.MinValue);
            			}
            			else if (declaredType == TypeExtensions.GetNullableBool())
            			{
            				ChangeTracker.RecordOriginalValue("AdditionNumber", false);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt())
            			{
            				ChangeTracker.RecordOriginalValue("AdditionNumber", 0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableLong())
            			{
            				ChangeTracker.RecordOriginalValue("AdditionNumber", 0L);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt16())
            			{
            				ChangeTracker.RecordOriginalValue("AdditionNumber", (short)0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableDecimal())
            			{
            				ChangeTracker.RecordOriginalValue("AdditionNumber", Decimal.Zero);
            			}
        			}
                    // Stores the new text once both earlier calls have completed without throwing.
                    _additionNumber = value;
                    // Fires after the store so any binding that re-reads the getter shows the
                    // updated value.
                    OnPropertyChanged("AdditionNumber");
                }
            }
        }
    
        /// <summary>
        /// Short text property with the same tracked setter as the rest; the getter is a plain
        /// field read and the setter ignores assignments that leave the text unchanged.
        /// </summary>
        [DataMember]
        public string HomeSteadTY
        {
            get { return _homeSteadTY; }
            set
            {
                // A null assigned over null compares equal and is skipped; a null assigned over
                // any text, even "", compares unequal and goes through the tracked path.
                if (_homeSteadTY != value)
                {
                    // Publishes name, old text and new text before the state changes, so a failure
                    // here leaves the entity untouched.
                    PublishChanged("HomeSteadTY", _homeSteadTY, value);
            		if(_homeSteadTY != null || typeof(string) == typeof(string))
            		{
            			// The tracker receives the value held before this assignment, which is
            			// null if the property had never been set to text.
            			ChangeTracker.RecordOriginalValue("HomeSteadTY", _homeSteadTY);
            		}
            		else
            		{
            			var declaredType = _homeSteadTY.GetDeclaredType<string>();
            			if (declaredType == TypeExtensions.GetNullableDate())
            			{
            				ChangeTracker.RecordOriginalValue("HomeSteadTY", DateTime.MinValue);
            			}
            			else if (declaredType == TypeExtensions.GetNullableBool())
            			{
            				ChangeTracker.RecordOriginalValue("HomeSteadTY", false);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt())
            			{
            				ChangeTracker.RecordOriginalValue("HomeSteadTY", 0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableLong())
            			{
            				ChangeTracker.RecordOriginalValue("HomeSteadTY", 0L);
            			}
            			else if (declaredType == TypeExtensions.GetNullableInt16())
            			{
            				ChangeTracker.RecordOriginalValue("HomeSteadTY", (short)0);
            			}
            			else if (declaredType == TypeExtensions.GetNullableDecimal())
            			{
            				ChangeTracker.RecordOriginalValue("HomeSteadTY", Decimal.Zero);
            			}
        			}
                    // Assignment is deliberately after tracking; both preceding calls depend on
                    // the field still holding the outgoing text.
                    _homeSteadTY = value;
                    // Uses the same literal name as the publish and record calls, so all three
                    // consumers identify the change by the same key.
                    OnPropertyChanged("HomeSteadTY");
                }
            }
        }

        /// <summary>
        /// Text property tracked like its neighbours; no code or list lookup is applied to the
        /// value, so any string is stored as given.
        /// </summary>
        [DataMember]
        public string HomeSteadCD
        {
            get { return _homeSteadCD; }
            set
            {
                // Case matters in this check: "ab" and "AB" are different strings, so switching
                // between them counts as an edit.
                if (_homeSteadCD != value)
                {
                    // The old value is read from _homeSteadCD here, before the assignment further
                    // down replaces it.
                    PublishChanged("HomeSteadCD", _homeSteadCD, value);
                    if (_homeSteadCD != null || typeof(string) == typeof(string))
                    {
                        // Captures the outgoing text under "HomeSteadCD" so the tracker holds the
                        // value from before this edit.
                        ChangeTracker.RecordOriginalValue("HomeSteadCD", _homeSteadCD);
                    }
                    else
                    {
                        var declaredType = _homeSteadCD.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadCD", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadCD", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadCD", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadCD", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadCD", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadCD", Decimal.Zero);
                        }
                    }
                    // The field is written only after the change has been both published and
                    // recorded.
                    _homeSteadCD = value;
                    // Raised last, so handlers see the new value when they read HomeSteadCD.
                    OnPropertyChanged("HomeSteadCD");
                }
            }
        }

        /// <summary>
        /// Although the name suggests a percentage, the value is a string with no parsing or range
        /// check, so "50", "50%" and "0.5" are all stored as given and are distinct values.
        /// </summary>
        [DataMember]
        public string HomeSteadPCT
        {
            get { return _homeSteadPCT; }
            set
            {
                // Example: replacing "50" with "50%" passes this test and runs the full sequence,
                // while assigning "50" over "50" returns without any side effect.
                if (_homeSteadPCT != value)
                {
                    // Hands over the percentage text still in the field along with the incoming
                    // text; no conversion happens on either side.
                    PublishChanged("HomeSteadPCT", _homeSteadPCT, value);
                    if (_homeSteadPCT != null || typeof(string) == typeof(string))
                    {
                        // Records the prior percentage text under its property name before it is
                        // lost.
                        ChangeTracker.RecordOriginalValue("HomeSteadPCT", _homeSteadPCT);
                    }
                    else
                    {
                        var declaredType = _homeSteadPCT.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadPCT", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadPCT", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadPCT", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadPCT", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadPCT", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadPCT", Decimal.Zero);
                        }
                    }
                    // Stored after tracking; an exception above would leave the previous
                    // percentage text in place.
                    _homeSteadPCT = value;
                    // Notification after the store so readers of HomeSteadPCT see the new text.
                    OnPropertyChanged("HomeSteadPCT");
                }
            }
        }

        /// <summary>
        /// Monetary-looking value kept as text; formatting differences such as "1000" versus
        /// "1,000" count as changes because nothing normalises the string.
        /// </summary>
        [DataMember]
        public string HomeSteadValue
        {
            get { return _homeSteadValue; }
            set
            {
                // Only a textual difference triggers tracking; the same amount written
                // differently, as in "1000.00" against "1000", still counts as a change.
                if (_homeSteadValue != value)
                {
                    // Old and new amount strings are published together while the field still
                    // holds the old one.
                    PublishChanged("HomeSteadValue", _homeSteadValue, value);
                    if (_homeSteadValue != null || typeof(string) == typeof(string))
                    {
                        // Keeps the outgoing amount text in ChangeTracker under "HomeSteadValue".
                        ChangeTracker.RecordOriginalValue("HomeSteadValue", _homeSteadValue);
                    }
                    else
                    {
                        var declaredType = _homeSteadValue.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadValue", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadValue", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadValue", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadValue", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadValue", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("HomeSteadValue", Decimal.Zero);
                        }
                    }
                    // New text is written once both preceding calls have returned.
                    _homeSteadValue = value;
                    // Raised after assignment, so handlers reading HomeSteadValue get the new
                    // amount text.
                    OnPropertyChanged("HomeSteadValue");
                }
            }
        }

        /// <summary>
        /// Indicator held as a string rather than a bool, so "Y", "N", "true" or an empty string
        /// are all accepted and compared as text; nothing here restricts the allowed values.
        /// </summary>
        [DataMember]
        public string Over1AcreInd
        {
            get { return _over1AcreInd; }
            set
            {
                // "Y" replaced by "y" is a change under ordinal comparison, so consumers that
                // treat those as the same flag will still receive a notification.
                if (_over1AcreInd != value)
                {
                    // Published before the store with the current indicator text as the old value.
                    PublishChanged("Over1AcreInd", _over1AcreInd, value);
                    if (_over1AcreInd != null || typeof(string) == typeof(string))
                    {
                        // Records the indicator text that was in place before this edit, null
                        // included.
                        ChangeTracker.RecordOriginalValue("Over1AcreInd", _over1AcreInd);
                    }
                    else
                    {
                        var declaredType = _over1AcreInd.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Over1AcreInd", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Over1AcreInd", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Over1AcreInd", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Over1AcreInd", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Over1AcreInd", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Over1AcreInd", Decimal.Zero);
                        }
                    }
                    // The assignment waits until the change has been published and recorded.
                    _over1AcreInd = value;
                    // Raised last so listeners observe the updated indicator through the getter.
                    OnPropertyChanged("Over1AcreInd");
                }
            }
        }

        /// <summary>
        /// Amount held and compared as text; assigning the same digits with different formatting,
        /// such as "250" then "250.00", is tracked as an edit.
        /// </summary>
        [DataMember]
        public string OverrideAmount
        {
            get { return _overrideAmount; }
            set
            {
                // Equal strings, including two nulls, exit here with no publish, no tracker entry
                // and no notification.
                if (_overrideAmount != value)
                {
                    // Publishes while _overrideAmount still has its outgoing value, so listeners
                    // can see what the override was replacing.
                    PublishChanged("OverrideAmount", _overrideAmount, value);
                    if (_overrideAmount != null || typeof(string) == typeof(string))
                    {
                        // Stores the previous override text as the original value under
                        // "OverrideAmount".
                        ChangeTracker.RecordOriginalValue("OverrideAmount", _overrideAmount);
                    }
                    else
                    {
                        var declaredType = _overrideAmount.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("OverrideAmount", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("OverrideAmount", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("OverrideAmount", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("OverrideAmount", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("OverrideAmount", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("OverrideAmount", Decimal.Zero);
                        }
                    }
                    // The override text is written only after both tracking calls complete.
                    _overrideAmount = value;
                    // Notification follows the store so the getter already returns the new
                    // override text.
                    OnPropertyChanged("OverrideAmount");
                }
            }
        }

        /// <summary>
        /// Status kept as free text; the setter performs no validation against any set of statuses,
        /// so any string or null is stored and tracked.
        /// </summary>
        [DataMember]
        public string LotStatus
        {
            get { return _lotStatus; }
            set
            {
                // Example: a status of "Active" changed to "ACTIVE" differs ordinally, so the
                // change is published and recorded even though only the case moved.
                if (_lotStatus != value)
                {
                    // Runs ahead of the store with the current status as the old value.
                    PublishChanged("LotStatus", _lotStatus, value);
                    if (_lotStatus != null || typeof(string) == typeof(string))
                    {
                        // Captures the outgoing status text under "LotStatus" before it is
                        // overwritten.
                        ChangeTracker.RecordOriginalValue("LotStatus", _lotStatus);
                    }
                    else
                    {
                        var declaredType = _lotStatus.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LotStatus", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LotStatus", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LotStatus", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LotStatus", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LotStatus", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LotStatus", Decimal.Zero);
                        }
                    }
                    // Written after publishing and recording so that both saw the previous status.
                    _lotStatus = value;
                    // Raised after the store; handlers reading LotStatus see the new status.
                    OnPropertyChanged("LotStatus");
                }
            }
        }

        /// <summary>
        /// Classification stored as plain text with the same change-tracked setter; the getter
        /// returns whatever was last assigned, null included.
        /// </summary>
        [DataMember]
        public string PropertyType
        {
            get { return _propertyType; }
            set
            {
                // Re-assigning the current classification is a no-op, so callers can set it
                // repeatedly without producing duplicate tracker entries or events.
                if (_propertyType != value)
                {
                    // The old classification is still in _propertyType here and goes out together
                    // with the incoming value.
                    PublishChanged("PropertyType", _propertyType, value);
                    if (_propertyType != null || typeof(string) == typeof(string))
                    {
                        // Records the classification held before this edit under "PropertyType".
                        ChangeTracker.RecordOriginalValue("PropertyType", _propertyType);
                    }
                    else
                    {
                        var declaredType = _propertyType.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyType", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyType", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyType", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyType", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyType", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyType", Decimal.Zero);
                        }
                    }
                    // Store happens after the tracking calls, which both depend on the field's old
                    // content.
                    _propertyType = value;
                    // Fired last, once PropertyType already returns the new classification.
                    OnPropertyChanged("PropertyType");
                }
            }
        }

        /// <summary>
        /// Generic numbered text slot; like the other TextField properties it carries no
        /// validation, and the literal name passed to the tracker and to listeners must stay in
        /// step with the property name.
        /// </summary>
        [DataMember]
        public string TextField6
        {
            get { return _textField6; }
            set
            {
                // Ordinal string comparison decides whether anything happens; unchanged text
                // leaves no trace in the tracker.
                if (_textField6 != value)
                {
                    // Publishes before mutation, so an exception here aborts the set with the old
                    // text intact.
                    PublishChanged("TextField6", _textField6, value);
                    if (_textField6 != null || typeof(string) == typeof(string))
                    {
                        // Keeps the outgoing text as the original value keyed by "TextField6".
                        ChangeTracker.RecordOriginalValue("TextField6", _textField6);
                    }
                    else
                    {
                        var declaredType = _textField6.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField6", Decimal.Zero);
                        }
                    }
                    // New text stored only after publish and record have both run.
                    _textField6 = value;
                    // Raised after assignment for consumers that re-read the property.
                    OnPropertyChanged("TextField6");
                }
            }
        }

        /// <summary>
        /// Same tracked-text pattern as the other numbered fields, keyed by the literal
        /// "TextField7"; copying a neighbouring setter without updating every literal would report
        /// changes under the wrong name.
        /// </summary>
        [DataMember]
        public string TextField7
        {
            get { return _textField7; }
            set
            {
                // An empty string over null is a change here; null over null is not.
                if (_textField7 != value)
                {
                    // Old text from _textField7 and the incoming text are published together
                    // before the store.
                    PublishChanged("TextField7", _textField7, value);
                    if (_textField7 != null || typeof(string) == typeof(string))
                    {
                        // Records the previous text under "TextField7" ahead of the overwrite.
                        ChangeTracker.RecordOriginalValue("TextField7", _textField7);
                    }
                    else
                    {
                        var declaredType = _textField7.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField7", Decimal.Zero);
                        }
                    }
                    // Stored after tracking so the earlier calls saw the old value.
                    _textField7 = value;
                    // Notification comes last so handlers see the stored text.
                    OnPropertyChanged("TextField7");
                }
            }
        }

        /// <summary>
        /// Free-text slot tracked under "TextField8", with no length or format rules applied in the
        /// setter.
        /// </summary>
        [DataMember]
        public string TextField8
        {
            get { return _textField8; }
            set
            {
                // Example: "abc" to "abc" returns immediately; "abc" to "abd" runs publish,
                // record, store and notify in that order.
                if (_textField8 != value)
                {
                    // Called while _textField8 still holds the outgoing text.
                    PublishChanged("TextField8", _textField8, value);
                    if (_textField8 != null || typeof(string) == typeof(string))
                    {
                        // Captures the outgoing text under "TextField8" for the tracker.
                        ChangeTracker.RecordOriginalValue("TextField8", _textField8);
                    }
                    else
                    {
                        var declaredType = _textField8.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField8", Decimal.Zero);
                        }
                    }
                    // The field changes only after the change is published and recorded.
                    _textField8 = value;
                    // Raised after the store so the getter returns the new text to handlers.
                    OnPropertyChanged("TextField8");
                }
            }
        }

        /// <summary>
        /// Numbered text slot keyed by "TextField9" in every tracking call of its setter.
        /// </summary>
        [DataMember]
        public string TextField9
        {
            get { return _textField9; }
            set
            {
                // Whitespace counts in this check, so "x" and " x" are distinct values.
                if (_textField9 != value)
                {
                    // Publishes old and new text before the state is touched.
                    PublishChanged("TextField9", _textField9, value);
                    if (_textField9 != null || typeof(string) == typeof(string))
                    {
                        // Saves the prior text under "TextField9" while it is still available.
                        ChangeTracker.RecordOriginalValue("TextField9", _textField9);
                    }
                    else
                    {
                        var declaredType = _textField9.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField9", Decimal.Zero);
                        }
                    }
                    // Assignment after tracking; a throw in either earlier call leaves this field
                    // unchanged.
                    _textField9 = value;
                    // Fired once the new text is in place.
                    OnPropertyChanged("TextField9");
                }
            }
        }

        /// <summary>
        /// Numbered text slot following the same publish, record, store and notify order as the
        /// rest.
        /// </summary>
        [DataMember]
        public string TextField10
        {
            get { return _textField10; }
            set
            {
                // Skips all side effects when the assigned string equals the stored one, null
                // included.
                if (_textField10 != value)
                {
                    // Old value still in _textField10 at this point, passed alongside the new one.
                    PublishChanged("TextField10", _textField10, value);
                    if (_textField10 != null || typeof(string) == typeof(string))
                    {
                        // Records the outgoing text under "TextField10" before the overwrite
                        // below.
                        ChangeTracker.RecordOriginalValue("TextField10", _textField10);
                    }
                    else
                    {
                        var declaredType = _textField10.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField10", Decimal.Zero);
                        }
                    }
                    // Stored only after both tracking calls have returned.
                    _textField10 = value;
                    // Raised last so listeners read the updated text.
                    OnPropertyChanged("TextField10");
                }
            }
        }

        /// <summary>
        /// Text slot tracked under the literal "TextField11"; the getter is a direct field read.
        /// </summary>
        [DataMember]
        public string TextField11
        {
            get { return _textField11; }
            set
            {
                // Case-sensitive, ordinal comparison: "Note" and "note" differ and trigger
                // tracking.
                if (_textField11 != value)
                {
                    // Publishes before mutation so listeners receive both the current and the
                    // pending text.
                    PublishChanged("TextField11", _textField11, value);
                    if (_textField11 != null || typeof(string) == typeof(string))
                    {
                        // Keeps the pre-edit text in ChangeTracker under "TextField11".
                        ChangeTracker.RecordOriginalValue("TextField11", _textField11);
                    }
                    else
                    {
                        var declaredType = _textField11.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField11", Decimal.Zero);
                        }
                    }
                    // The new text is written after publishing and recording.
                    _textField11 = value;
                    // Notification after the store, matching the other properties.
                    OnPropertyChanged("TextField11");
                }
            }
        }

        /// <summary>
        /// Text slot keyed by "TextField12"; any string, including null or empty, is accepted and
        /// tracked.
        /// </summary>
        [DataMember]
        public string TextField12
        {
            get { return _textField12; }
            set
            {
                // Equal strings exit without publishing, recording or notifying.
                if (_textField12 != value)
                {
                    // Called with the old text still in _textField12, before anything is stored.
                    PublishChanged("TextField12", _textField12, value);
                    if (_textField12 != null || typeof(string) == typeof(string))
                    {
                        // Records the previous text under "TextField12" ahead of the assignment.
                        ChangeTracker.RecordOriginalValue("TextField12", _textField12);
                    }
                    else
                    {
                        var declaredType = _textField12.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField12", Decimal.Zero);
                        }
                    }
                    // Stored after both tracking calls so they observed the outgoing value.
                    _textField12 = value;
                    // Raised once the getter already returns the new text.
                    OnPropertyChanged("TextField12");
                }
            }
        }

        /// <summary>
        /// Last numbered text slot here, tracked under "TextField13" with the same ordered setter
        /// steps.
        /// </summary>
        [DataMember]
        public string TextField13
        {
            get { return _textField13; }
            set
            {
                // Example: null replaced by "A" differs and runs the full sequence, with null
                // recorded as the original value; "A" replaced by "A" does nothing.
                if (_textField13 != value)
                {
                    // Publishes name, old text and new text while the field is still unchanged.
                    PublishChanged("TextField13", _textField13, value);
                    if (_textField13 != null || typeof(string) == typeof(string))
                    {
                        // Saves the outgoing text, which may be null, under "TextField13".
                        ChangeTracker.RecordOriginalValue("TextField13", _textField13);
                    }
                    else
                    {
                        var declaredType = _textField13.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField13", Decimal.Zero);
                        }
                    }
                    // Field updated only after the change has been published and recorded.
                    _textField13 = value;
                    // Final step, so handlers reading TextField13 see the value just stored.
                    OnPropertyChanged("TextField13");
                }
            }
        }
    }
    
}
