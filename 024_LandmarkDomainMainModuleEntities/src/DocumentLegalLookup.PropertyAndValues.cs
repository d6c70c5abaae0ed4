/*
 * Gives DocumentLegalLookup a run of text-valued properties, and every setter follows the same
 * sequence. When the new value differs from the stored one, the setter first passes the property
 * name with the old and new values to PublishChanged. It then hands the stored value to
 * ChangeTracker.RecordOriginalValue, overwrites the field, and last raises OnPropertyChanged with
 * the same name. The literal name strings passed to these three calls match the property names, so
 * they are the shared key between publish subscribers, the change tracker and binding listeners.
 * Assigning an equal value runs none of these steps, and no property reads or updates any other.
 */
using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class DocumentLegalLookup : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentLegalLookup
    {

        /// <summary>
        /// DataMember puts TextField4 into the data contract under its own property name, so a
        /// serialized copy carries the current text, and renaming the property renames the contract
        /// member.
        /// </summary>
        [DataMember]
        public string TextField4
        {
            // Returns the stored text unchanged; it can be null, because the setter accepts null
            // like any other value.
            get { return _textField4; }
            set
            {
                // String inequality compares characters ordinally, not references, so assigning
                // "X1" over an equal "X1" skips publishing, tracking and notification. Null
                // against "" counts as different, so moving from null to empty text is treated as
                // a real change.
                if (_textField4 != value)
                {
                    // Called before the field is overwritten so subscribers get the true old
                    // value. Going from null to "X1", they receive ("TextField4", null, "X1").
                    PublishChanged("TextField4", _textField4, value);
                    if (_textField4 != null || typeof(string) == typeof(string))
                    {
                        // Gives the tracker the value held just before this set, null included,
                        // under the same name string used for publishing and notification.
                        ChangeTracker.RecordOriginalValue("TextField4", _textField4);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_textField4);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField4", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField4", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField4", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField4", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField4", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField4", 0m);
                        }
                    }
                    // The assignment must follow both calls above, because they read the field for
                    // the old value; moving it earlier would make them report the new text as the
                    // original.
                    _textField4 = value;
                    // Raised only after the field is updated, so a handler that reads TextField4
                    // already sees the new text.
                    OnPropertyChanged("TextField4");
                }
            }
        }

        /// <summary>
        /// Serialized under the name TextField5 with no transformation of the text, so the stored
        /// string goes out as it is.
        /// </summary>
        [DataMember]
        public string TextField5
        {
            get { return _textField5; }
            set
            {
                // Comparison is case-sensitive: changing "abc" to "ABC" is a change and goes
                // through every step below, while re-assigning "abc" does nothing.
                if (_textField5 != value)
                {
                    // The "TextField5" literal must stay identical to the property name; a
                    // mismatch would publish under a name that binding and tracking code do not
                    // use for this property.
                    PublishChanged("TextField5", _textField5, value);
                    if (_textField5 != null || typeof(string) == typeof(string))
                    {
                        // Setting the property twice, from "a" to "b" to "c", reaches this call
                        // twice, first with "a" and then with "b", as the stored value each time.
                        ChangeTracker.RecordOriginalValue("TextField5", _textField5);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_textField5);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TextField5", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TextField5", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TextField5", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TextField5", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TextField5", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TextField5", 0m);
                        }
                    }
                    _textField5 = value;
                    OnPropertyChanged("TextField5");
                }
            }
        }


        /// <summary>
        /// FieldBook is carried in the data contract as free text; nothing here parses or checks
        /// its format.
        /// </summary>
        [DataMember]
        public string FieldBook
        {
            get { return _fieldBook; }
            set
            {
                // Whitespace counts: "12" and "12 " differ, so trailing spaces from input produce
                // a published and tracked change.
                if (_fieldBook != value)
                {
                    // Old and new values go out before the field changes, so a subscriber that
                    // reads FieldBook during the call still gets the old text.
                    PublishChanged("FieldBook", _fieldBook, value);
                    if (_fieldBook != null || typeof(string) == typeof(string))
                    {
                        // Records the old text under "FieldBook"; when the old value was null,
                        // null is what gets recorded.
                        ChangeTracker.RecordOriginalValue("FieldBook", _fieldBook);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_fieldBook);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("FieldBook", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("FieldBook", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("FieldBook", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("FieldBook", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("FieldBook", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("FieldBook", 0m);
                        }
                    }
                    // Updates the stored text only after publishing and tracking have seen the
                    // previous value.
                    _fieldBook = value;
                    // Raises the change event with the same name string as PublishChanged, so both
                    // audiences see the same property key.
                    OnPropertyChanged("FieldBook");
                }
            }
        }

        /// <summary>
        /// RecordStatus is a plain string member of the contract, so any status text, including
        /// empty or null, is accepted and serialized.
        /// </summary>
        [DataMember]
        public string RecordStatus
        {
            get { return _recordStatus; }
            set
            {
                // Setting RecordStatus from "A" to "a" is a change, because the comparison is
                // ordinal; re-setting "A" is not.
                if (_recordStatus != value)
                {
                    // Subscribers see ("RecordStatus", old, new) before the stored value moves,
                    // which lets them compare both states.
                    PublishChanged("RecordStatus", _recordStatus, value);
                    if (_recordStatus != null || typeof(string) == typeof(string))
                    {
                        // Passes the pre-set status to the tracker, which then holds what
                        // RecordStatus was before this assignment.
                        ChangeTracker.RecordOriginalValue("RecordStatus", _recordStatus);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_recordStatus);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RecordStatus", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RecordStatus", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RecordStatus", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RecordStatus", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RecordStatus", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RecordStatus", 0m);
                        }
                    }
                    // From here on the getter returns the new status.
                    _recordStatus = value;
                    // Fires after the assignment, so the stored value and the notification agree.
                    OnPropertyChanged("RecordStatus");
                }
            }
        }

        /// <summary>
        /// Serialized as PropertyClass; the text is not limited to a fixed set of codes here, so
        /// any string round-trips.
        /// </summary>
        [DataMember]
        public string PropertyClass
        {
            get { return _propertyClass; }
            set
            {
                // Only a differing value passes, so binding frameworks that write back the same
                // text do not cause extra publishes or tracker entries.
                if (_propertyClass != value)
                {
                    // The order is publish, then track, then assign, then notify; subscribers here
                    // always see the value that is about to be replaced.
                    PublishChanged("PropertyClass", _propertyClass, value);
                    if (_propertyClass != null || typeof(string) == typeof(string))
                    {
                        // Hands over the stored class text, which is null if the property was
                        // never set or was explicitly cleared.
                        ChangeTracker.RecordOriginalValue("PropertyClass", _propertyClass);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_propertyClass);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyClass", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyClass", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyClass", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyClass", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyClass", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyClass", 0m);
                        }
                    }
                    // Overwriting happens after the old value has been given to both
                    // PublishChanged and the tracker.
                    _propertyClass = value;
                    // Listeners bound to PropertyClass refresh here, after the stored value is
                    // final.
                    OnPropertyChanged("PropertyClass");
                }
            }
        }

        /// <summary>
        /// Exempt is a string, not a bool, so whatever text represents exemption is stored and
        /// serialized without conversion.
        /// </summary>
        [DataMember]
        public string Exempt
        {
            get { return _exempt; }
            set
            {
                // "Y" and "y" are different values to this comparison, so flipping the case counts
                // as a change that gets published and tracked.
                if (_exempt != value)
                {
                    // Publishes before any state changes, so a subscriber that throws stops the
                    // setter before tracking and assignment happen.
                    PublishChanged("Exempt", _exempt, value);
                    if (_exempt != null || typeof(string) == typeof(string))
                    {
                        // Records the exemption text as it was; null stays null rather than being
                        // turned into a default such as false.
                        ChangeTracker.RecordOriginalValue("Exempt", _exempt);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_exempt);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Exempt", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Exempt", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Exempt", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Exempt", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Exempt", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Exempt", 0m);
                        }
                    }
                    // The new text is stored as given, with no trimming or case folding.
                    _exempt = value;
                    // Notifies under "Exempt", the same key used when publishing and tracking.
                    OnPropertyChanged("Exempt");
                }
            }
        }

        /// <summary>
        /// ExemptType is stored independently of Exempt; setting one never changes or checks the
        /// other.
        /// </summary>
        [DataMember]
        public string ExemptType
        {
            get { return _exemptType; }
            set
            {
                // A set of ExemptType to the value already held returns at once, with no events
                // and no tracker call.
                if (_exemptType != value)
                {
                    // Passes the old and new type text; going from "R" to null, subscribers get
                    // ("ExemptType", "R", null).
                    PublishChanged("ExemptType", _exemptType, value);
                    if (_exemptType != null || typeof(string) == typeof(string))
                    {
                        // Keeps the text held before this set as the tracker's original value for
                        // ExemptType.
                        ChangeTracker.RecordOriginalValue("ExemptType", _exemptType);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_exemptType);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ExemptType", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ExemptType", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ExemptType", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ExemptType", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ExemptType", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ExemptType", 0m);
                        }
                    }
                    // Assignment follows tracking, so both the tracker and subscribers have seen
                    // the old value.
                    _exemptType = value;
                    // A handler that reads Exempt and ExemptType together sees ExemptType already
                    // updated, but Exempt unchanged unless it was set earlier.
                    OnPropertyChanged("ExemptType");
                }
            }
        }

        /// <summary>
        /// TaxDistrict is free text in the contract; numeric-looking codes such as "007" keep their
        /// leading zeros because nothing converts them.
        /// </summary>
        [DataMember]
        public string TaxDistrict
        {
            get { return _taxDistrict; }
            set
            {
                // "007" and "7" are different strings, so switching between them is a tracked
                // change even when they might mean the same district.
                if (_taxDistrict != value)
                {
                    // The publish runs with the old district text before it is lost.
                    PublishChanged("TaxDistrict", _taxDistrict, value);
                    if (_taxDistrict != null || typeof(string) == typeof(string))
                    {
                        // Gives the tracker the district text held before this set.
                        ChangeTracker.RecordOriginalValue("TaxDistrict", _taxDistrict);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_taxDistrict);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TaxDistrict", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TaxDistrict", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TaxDistrict", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TaxDistrict", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TaxDistrict", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TaxDistrict", 0m);
                        }
                    }
                    // Stores the new district text exactly as supplied.
                    _taxDistrict = value;
                    // Raised after the store, so anything reading TaxDistrict in the handler sees
                    // the new district.
                    OnPropertyChanged("TaxDistrict");
                }
            }
        }

        /// <summary>
        /// SidIndicator is serialized under that exact name as plain text.
        /// </summary>
        [DataMember]
        public string SidIndicator
        {
            get { return _sidIndicator; }
            set
            {
                // Null and empty are distinct here: going from "" to null publishes, tracks and
                // notifies just like any other change.
                if (_sidIndicator != value)
                {
                    // The name string passed here must match the property name, since subscribers
                    // key on it.
                    PublishChanged("SidIndicator", _sidIndicator, value);
                    if (_sidIndicator != null || typeof(string) == typeof(string))
                    {
                        // The tracker receives the indicator text held before this assignment.
                        ChangeTracker.RecordOriginalValue("SidIndicator", _sidIndicator);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_sidIndicator);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SidIndicator", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SidIndicator", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SidIndicator", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SidIndicator", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SidIndicator", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SidIndicator", 0m);
                        }
                    }
                    // Stored only after the previous text has been published and tracked.
                    _sidIndicator = value;
                    // Notification uses the same "SidIndicator" key as the publish and tracking
                    // calls.
                    OnPropertyChanged("SidIndicator");
                }
            }
        }

        /// <summary>
        /// The property name FireDistrcit is also the data contract member name, so serialized data
        /// uses this spelling.
        /// </summary>
        [DataMember]
        public string FireDistrcit
        {
            get { return _fireDistrcit; }
            set
            {
                // Only text that actually differs from the stored value goes on to publishing,
                // tracking and notification.
                if (_fireDistrcit != value)
                {
                    // Uses the literal "FireDistrcit"; keep it spelled the same as the property so
                    // subscribers and the tracker agree on the key.
                    PublishChanged("FireDistrcit", _fireDistrcit, value);
                    if (_fireDistrcit != null || typeof(string) == typeof(string))
                    {
                        // Records the fire district text as it was before this set.
                        ChangeTracker.RecordOriginalValue("FireDistrcit", _fireDistrcit);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_fireDistrcit);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("FireDistrcit", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("FireDistrcit", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("FireDistrcit", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("FireDistrcit", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("FireDistrcit", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("FireDistrcit", 0m);
                        }
                    }
                    // The field takes the new value after both calls above have used the old one.
                    _fireDistrcit = value;
                    // Listeners bound to FireDistrcit update here, keyed by the same spelling.
                    OnPropertyChanged("FireDistrcit");
                }
            }
        }

        /// <summary>
        /// StreetType is held as text with no normalization, so "St" and "ST" stay distinct values.
        /// </summary>
        [DataMember]
        public string StreetType
        {
            get { return _streetType; }
            set
            {
                // Because of that, re-entering "ST" over "St" is a change that gets published and
                // tracked.
                if (_streetType != value)
                {
                    // Subscribers receive ("StreetType", "St", "ST") in that example, before the
                    // stored value changes.
                    PublishChanged("StreetType", _streetType, value);
                    if (_streetType != null || typeof(string) == typeof(string))
                    {
                        // The tracker gets the street type text as it was before this set.
                        ChangeTracker.RecordOriginalValue("StreetType", _streetType);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_streetType);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("StreetType", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("StreetType", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("StreetType", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("StreetType", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("StreetType", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("StreetType", 0m);
                        }
                    }
                    // The new street type replaces the old one only after it has been published
                    // and tracked.
                    _streetType = value;
                    // Fired last, so the getter already returns the new street type.
                    OnPropertyChanged("StreetType");
                }
            }
        }

        /// <summary>
        /// ApartmentNumber is text, so values such as "4B" or "12-A" are accepted and serialized
        /// without conversion.
        /// </summary>
        [DataMember]
        public string ApartmentNumber
        {
            get { return _apartmentNumber; }
            set
            {
                // "4B" and "4B " differ, so a trailing space entered by a user is a change to this
                // property.
                if (_apartmentNumber != value)
                {
                    // The publish carries both the old and the new apartment text, before the old
                    // text is overwritten.
                    PublishChanged("ApartmentNumber", _apartmentNumber, value);
                    if (_apartmentNumber != null || typeof(string) == typeof(string))
                    {
                        // Records the old apartment text, null included when nothing was set
                        // before.
                        ChangeTracker.RecordOriginalValue("ApartmentNumber", _apartmentNumber);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_apartmentNumber);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ApartmentNumber", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ApartmentNumber", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ApartmentNumber", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ApartmentNumber", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ApartmentNumber", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ApartmentNumber", 0m);
                        }
                    }
                    // Stores the new apartment text exactly as given.
                    _apartmentNumber = value;
                    // Notification follows the store, so the getter and the event agree.
                    OnPropertyChanged("ApartmentNumber");
                }
            }
        }

        /// <summary>
        /// PropertyArea is a string, so any unit or number format in the text is kept as supplied
        /// and serialized that way.
        /// </summary>
        [DataMember]
        public string PropertyArea
        {
            get { return _propertyArea; }
            set
            {
                // "1200" and "1200.0" are different strings, so reformatting the same area counts
                // as a change here.
                if (_propertyArea != value)
                {
                    // Publishes before any state changes, so subscribers see the area text that is
                    // being replaced.
                    PublishChanged("PropertyArea", _propertyArea, value);
                    if (_propertyArea != null || typeof(string) == typeof(string))
                    {
                        // The tracker's original for PropertyArea is the text held just before
                        // this assignment.
                        ChangeTracker.RecordOriginalValue("PropertyArea", _propertyArea);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_propertyArea);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyArea", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyArea", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyArea", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyArea", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyArea", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PropertyArea", 0m);
                        }
                    }
                    // The new area text is stored only once publishing and tracking are done.
                    _propertyArea = value;
                    // Notifies under "PropertyArea" after the field holds the new text.
                    OnPropertyChanged("PropertyArea");
                }
            }
        }

        /// <summary>
        /// Although named as a date, LastOwnerChangeDate is stored and serialized as text, and
        /// nothing here parses it or checks its format.
        /// </summary>
        [DataMember]
        public string LastOwnerChangeDate
        {
            get { return _lastOwnerChangeDate; }
            set
            {
                // Two texts for the same moment written in different formats compare as different,
                // so switching format is published and tracked.
                if (_lastOwnerChangeDate != value)
                {
                    // Subscribers receive the old and new text as strings, not as date values.
                    PublishChanged("LastOwnerChangeDate", _lastOwnerChangeDate, value);
                    if (_lastOwnerChangeDate != null || typeof(string) == typeof(string))
                    {
                        // Records the previous text for this property, null when no value was
                        // stored.
                        ChangeTracker.RecordOriginalValue("LastOwnerChangeDate", _lastOwnerChangeDate);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_lastOwnerChangeDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LastOwnerChangeDate", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LastOwnerChangeDate", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LastOwnerChangeDate", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LastOwnerChangeDate", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LastOwnerChangeDate", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LastOwnerChangeDate", 0m);
                        }
                    }
                    // Stores the new text without validating that it can be read as a date.
                    _lastOwnerChangeDate = value;
                    // Listeners are told after the new text is in place.
                    OnPropertyChanged("LastOwnerChangeDate");
                }
            }
        }

        /// <summary>
        /// OwnerDocNumber is plain text in the contract, so leading zeros and separators are kept.
        /// </summary>
        [DataMember]
        public string OwnerDocNumber
        {
            get { return _ownerDocNumber; }
            set
            {
                // "0042" and "42" are unequal strings, so changing between them counts as a
                // change.
                if (_ownerDocNumber != value)
                {
                    // Publishes the owner document number change before the field is touched.
                    PublishChanged("OwnerDocNumber", _ownerDocNumber, value);
                    if (_ownerDocNumber != null || typeof(string) == typeof(string))
                    {
                        // Gives the tracker the document number held before this set.
                        ChangeTracker.RecordOriginalValue("OwnerDocNumber", _ownerDocNumber);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_ownerDocNumber);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerDocNumber", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerDocNumber", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerDocNumber", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerDocNumber", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerDocNumber", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerDocNumber", 0m);
                        }
                    }
                    // Replaces the number only after the old value has been published and tracked.
                    _ownerDocNumber = value;
                    // Raised once the new number is stored.
                    OnPropertyChanged("OwnerDocNumber");
                }
            }
        }

        /// <summary>
        /// EffectiveYear is text, so a year such as "2x" or an empty string is accepted; no range
        /// or numeric check happens here.
        /// </summary>
        [DataMember]
        public string EffectiveYear
        {
            get { return _effectiveYear; }
            set
            {
                // "99" and "1999" differ as strings, so each counts as a separate value when set.
                if (_effectiveYear != value)
                {
                    // Subscribers get the year as text, old then new.
                    PublishChanged("EffectiveYear", _effectiveYear, value);
                    if (_effectiveYear != null || typeof(string) == typeof(string))
                    {
                        // The tracker keeps the year text held before this assignment.
                        ChangeTracker.RecordOriginalValue("EffectiveYear", _effectiveYear);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_effectiveYear);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveYear", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveYear", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveYear", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveYear", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveYear", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveYear", 0m);
                        }
                    }
                    // Stores the new year text exactly as supplied.
                    _effectiveYear = value;
                    // Raised after the store, with the same name key as above.
                    OnPropertyChanged("EffectiveYear");
                }
            }
        }

        /// <summary>
        /// ValueChangeDate is stored as text like the other date-named member here, with no
        /// parsing.
        /// </summary>
        [DataMember]
        public string ValueChangeDate
        {
            get { return _valueChangeDate; }
            set
            {
                // Equal text ends the setter at once, so repeated writes of the same value produce
                // no events.
                if (_valueChangeDate != value)
                {
                    // Published before assignment, so the old text is still in the field during
                    // the call.
                    PublishChanged("ValueChangeDate", _valueChangeDate, value);
                    if (_valueChangeDate != null || typeof(string) == typeof(string))
                    {
                        // Records the text held before this set as the original for
                        // ValueChangeDate.
                        ChangeTracker.RecordOriginalValue("ValueChangeDate", _valueChangeDate);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_valueChangeDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ValueChangeDate", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ValueChangeDate", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ValueChangeDate", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ValueChangeDate", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ValueChangeDate", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ValueChangeDate", 0m);
                        }
                    }
                    // The field moves to the new text only after publishing and tracking have seen
                    // the previous one.
                    _valueChangeDate = value;
                    // Notifies listeners after the update.
                    OnPropertyChanged("ValueChangeDate");
                }
            }
        }

        /// <summary>
        /// LandValue is a string in the contract, so amounts are stored and serialized as the text
        /// given.
        /// </summary>
        [DataMember]
        public string LandValue
        {
            get { return _landValue; }
            set
            {
                // "1000" and "1000.00" are different values to this comparison, so reformatting an
                // amount is a tracked change.
                if (_landValue != value)
                {
                    // Publishes the old and new amount text; going from "1000" to "1500" sends
                    // ("LandValue", "1000", "1500").
                    PublishChanged("LandValue", _landValue, value);
                    if (_landValue != null || typeof(string) == typeof(string))
                    {
                        // The tracker keeps the amount text held before this set.
                        ChangeTracker.RecordOriginalValue("LandValue", _landValue);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_landValue);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LandValue", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LandValue", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LandValue", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LandValue", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LandValue", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LandValue", 0m);
                        }
                    }
                    // Stored as text; no arithmetic happens here, and no other value is
                    // recalculated.
                    _landValue = value;
                    // Listeners see the new land value text when this fires.
                    OnPropertyChanged("LandValue");
                }
            }
        }

        /// <summary>
        /// ImprovementValue is independent text; setting it does not change LandValue or
        /// TotalValue.
        /// </summary>
        [DataMember]
        public string ImprovementValue
        {
            get { return _improvementValue; }
            set
            {
                // Only a differing string continues, so writing the same amount back is silent.
                if (_improvementValue != value)
                {
                    // Publishes before the stored amount changes.
                    PublishChanged("ImprovementValue", _improvementValue, value);
                    if (_improvementValue != null || typeof(string) == typeof(string))
                    {
                        // Records the improvement amount held before this assignment.
                        ChangeTracker.RecordOriginalValue("ImprovementValue", _improvementValue);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_improvementValue);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ImprovementValue", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ImprovementValue", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ImprovementValue", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ImprovementValue", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ImprovementValue", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ImprovementValue", 0m);
                        }
                    }
                    // The stored improvement text changes only after publishing and tracking.
                    _improvementValue = value;
                    // Raised once the new amount is stored.
                    OnPropertyChanged("ImprovementValue");
                }
            }
        }

        /// <summary>
        /// TotalValue is set on its own like every other property here; it is not derived from
        /// LandValue and ImprovementValue, so any consistency between them is up to the caller.
        /// </summary>
        [DataMember]
        public string TotalValue
        {
            get { return _totalValue; }
            set
            {
                // With LandValue "1000" and ImprovementValue "500", TotalValue stays whatever text
                // it held until "1500" is assigned to it directly.
                if (_totalValue != value)
                {
                    // Publishes the total's old and new text before the field changes.
                    PublishChanged("TotalValue", _totalValue, value);
                    if (_totalValue != null || typeof(string) == typeof(string))
                    {
                        // The tracker receives the total held just before this set.
                        ChangeTracker.RecordOriginalValue("TotalValue", _totalValue);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_totalValue);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TotalValue", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TotalValue", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TotalValue", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TotalValue", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TotalValue", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TotalValue", 0m);
                        }
                    }
                    // Stores the new total text as given, with no check against the other two
                    // amounts.
                    _totalValue = value;
                    // Last step of the setter: listeners bound to TotalValue refresh after the new
                    // text is stored.
                    OnPropertyChanged("TotalValue");
                }
            }
        }

    }
}
