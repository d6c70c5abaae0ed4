/*
 * Holds the owner, title, address and free-text values of a legal lookup record as data-contract
 * properties whose setters drive change publishing, original-value tracking and property-change
 * notification. Every setter follows one sequence. It compares the incoming value with the backing
 * field, and only on a difference it calls PublishChanged with the property name and the old and
 * new values, passes the old value to ChangeTracker.RecordOriginalValue, stores the new value, and
 * then calls OnPropertyChanged with the same name. Because the store comes third, the publisher
 * and the tracker see the value before the change, while property-change listeners read the value
 * after it. All properties except RegisteredLand are strings, and RegisteredLand is the only one
 * whose null old value goes through the type-based fallback chain. Getters only return their
 * field.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class DocumentLegalLookup : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentLegalLookup
    {
        #region Primitive Properties
    
        /// <summary>
        /// Marks the property for the data contract. A DataContractSerializer writes it from the
        /// getter and, when reading, assigns it through the setter below. Deserialization therefore
        /// runs the same publish, record and notify sequence as ordinary assignment whenever the
        /// incoming value differs from the field.
        /// </summary>
        [DataMember]
        public string OwnerName
        {
            get { return _ownerName; }
            set
            {
                // String inequality compares contents, not references. Assigning a different
                // string instance with the same characters does nothing: no PublishChanged, no
                // tracker entry and no notification. Going from null to "X1", or from "X1" to
                // null, counts as a change and runs the whole sequence.
                if (_ownerName != value)
                {
                    // PublishChanged receives the property name plus the old and new values while
                    // the field still holds the old one, so anything it triggers that reads
                    // OwnerName back gets the value before the change.
                    PublishChanged("OwnerName", _ownerName, value);
                    // The type comparison here is string against string, so this test holds
                    // whatever the old value is. The old value, null included, goes straight to
                    // RecordOriginalValue.
                    if (_ownerName != null || typeof(string) == typeof(string))
                    {
                        // Recording must come before the assignment below. Moving it after the
                        // store would hand the tracker the new value instead of the one being
                        // replaced.
                        ChangeTracker.RecordOriginalValue("OwnerName", _ownerName);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerName);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerName", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerName", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerName", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerName", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerName", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerName", 0.0M); }
                    }
                    _ownerName = value;
                    // Called last, so a listener reached through OnPropertyChanged that reads
                    // OwnerName back gets the newly stored value.
                    OnPropertyChanged("OwnerName");
                }
            }
        }

        [DataMember]
        public string Jurisdiction
        {
            // Reads return the stored field directly, with no tracking or notification; only
            // assignment has side effects.
            get { return _jurisdiction; }
            set
            {
                // Example: with the field null, assigning "North" publishes ("Jurisdiction", null,
                // "North"), records null as the replaced value, stores "North" and notifies.
                // Assigning "North" again right after finds the values equal and exits without any
                // call.
                if (_jurisdiction != value)
                {
                    PublishChanged("Jurisdiction", _jurisdiction, value);
                    if (_jurisdiction != null || typeof(string) == typeof(string))
                    {
                        // In the example above, the null old value is recorded as null rather than
                        // replaced by a placeholder, because the string type test on the previous
                        // line is always met.
                        ChangeTracker.RecordOriginalValue("Jurisdiction", _jurisdiction);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_jurisdiction);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("Jurisdiction", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("Jurisdiction", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("Jurisdiction", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("Jurisdiction", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("Jurisdiction", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("Jurisdiction", 0.0M); }
                    }
                    _jurisdiction = value;
                    OnPropertyChanged("Jurisdiction");
                }
            }
        }

        [DataMember]
        public string LevyCode
        {
            get { return _levyCode; }
            set
            {
                // The comparison is ordinal and case sensitive. Changing "ab12" to "AB12" is a
                // real change and runs the full publish, record and notify sequence, and no
                // normalisation is applied before storing.
                if (_levyCode != value)
                {
                    PublishChanged("LevyCode", _levyCode, value);
                    if (_levyCode != null || typeof(string) == typeof(string))
                    {
                        // Each assignment passes only the value it replaces. Whether a second
                        // change keeps the first recorded value or overwrites it is decided by
                        // RecordOriginalValue, not by this setter.
                        ChangeTracker.RecordOriginalValue("LevyCode", _levyCode);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_levyCode);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("LevyCode", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("LevyCode", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("LevyCode", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("LevyCode", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("LevyCode", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("LevyCode", 0.0M); }
                    }
                    _levyCode = value;
                    OnPropertyChanged("LevyCode");
                }
            }
        }

        [DataMember]
        public string ShortPlatNumber
        {
            get { return _shortPlatNumber; }
            set
            {
                // Whitespace is significant: "12" and "12 " differ. A trailing space supplied by a
                // caller therefore produces a change event and a tracker entry even though the
                // visible text looks the same.
                if (_shortPlatNumber != value)
                {
                    PublishChanged("ShortPlatNumber", _shortPlatNumber, value);
                    if (_shortPlatNumber != null || typeof(string) == typeof(string))
                    {
                        // For the trailing-space example, the tracker receives "12" as the
                        // replaced value, so comparing it with the stored "12 " shows exactly what
                        // the assignment added.
                        ChangeTracker.RecordOriginalValue("ShortPlatNumber", _shortPlatNumber);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_shortPlatNumber);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("ShortPlatNumber", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("ShortPlatNumber", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("ShortPlatNumber", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("ShortPlatNumber", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("ShortPlatNumber", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("ShortPlatNumber", 0.0M); }
                    }
                    _shortPlatNumber = value;
                    // The literal "ShortPlatNumber" is passed to all three calls in this setter.
                    // Renaming the property without changing each literal would leave those calls
                    // reporting the old name.
                    OnPropertyChanged("ShortPlatNumber");
                }
            }
        }

        [DataMember]
        public string RightOfWay
        {
            get { return _rightOfWay; }
            set
            {
                // Starting from "A", setting "B" and then "A" again produces two full sequences.
                // The setter keeps no memory of earlier values beyond what it hands to the
                // publisher and the tracker.
                if (_rightOfWay != value)
                {
                    PublishChanged("RightOfWay", _rightOfWay, value);
                    if (_rightOfWay != null || typeof(string) == typeof(string))
                    {
                        // In the "A", "B", "A" example this is called first with "A" and then with
                        // "B". Each call passes the value being replaced, and how repeated calls
                        // for one name combine is up to the tracker.
                        ChangeTracker.RecordOriginalValue("RightOfWay", _rightOfWay);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_rightOfWay);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("RightOfWay", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("RightOfWay", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("RightOfWay", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("RightOfWay", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("RightOfWay", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("RightOfWay", 0.0M); }
                    }
                    // The store comes after both the publish and the record calls. If either call
                    // throws, the field keeps its old value and no notification is raised.
                    _rightOfWay = value;
                    OnPropertyChanged("RightOfWay");
                }
            }
        }

        [DataMember]
        public string Easement
        {
            get { return _easement; }
            set
            {
                if (_easement != value)
                {
                    // Clearing the value is a change like any other. Going from "Strip 4" to null
                    // publishes ("Easement", "Strip 4", null) and records "Strip 4".
                    PublishChanged("Easement", _easement, value);
                    if (_easement != null || typeof(string) == typeof(string))
                    {
                        // The old text is handed to the tracker before the field is set to null,
                        // so it is passed on even though the field no longer holds it once this
                        // setter finishes.
                        ChangeTracker.RecordOriginalValue("Easement", _easement);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_easement);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("Easement", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("Easement", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("Easement", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("Easement", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("Easement", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("Easement", 0.0M); }
                    }
                    _easement = value;
                    // Notification is raised only inside the changed branch. Code that sets
                    // Easement to its current value gets no event.
                    OnPropertyChanged("Easement");
                }
            }
        }

        [DataMember]
        public string LegalTitle
        {
            get { return _legalTitle; }
            set
            {
                // Two nulls compare equal, so setting null on a field that is already null does
                // nothing. Null against an empty string differs and runs the full sequence.
                if (_legalTitle != value)
                {
                    PublishChanged("LegalTitle", _legalTitle, value);
                    if (_legalTitle != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("LegalTitle", _legalTitle);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_legalTitle);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("LegalTitle", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("LegalTitle", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("LegalTitle", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("LegalTitle", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("LegalTitle", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("LegalTitle", 0.0M); }
                    }
                    // No length or content check runs before the store, so any string becomes the
                    // current value exactly as given.
                    _legalTitle = value;
                    // Raised for every real change, including one to null, so listeners reading
                    // LegalTitle back must accept a null result.
                    OnPropertyChanged("LegalTitle");
                }
            }
        }

        /// <summary>
        /// This is the only non-string property in the file, so its setter is the only one in which
        /// the null fallback below can run.
        /// </summary>
        [DataMember]
        public Nullable<bool> RegisteredLand
        {
            // Returns null when no value is set, so callers see three states: true, false and
            // unset.
            get { return _registeredLand; }
            set
            {
                // Nullable inequality is lifted: null and false differ, null and null are equal,
                // and true and true are equal. Moving from null to false is therefore a change,
                // while setting null again on a null field does nothing.
                if (_registeredLand != value)
                {
                    PublishChanged("RegisteredLand", _registeredLand, value);
                    // The type test on the right is false for Nullable<bool>, so control takes the
                    // else branch exactly when the old value is null. A true or false old value is
                    // recorded as it is.
                    if (_registeredLand != null || typeof(Nullable<bool>) == typeof(string))
                    {
                        // For a change from false to true this records false. False is a real
                        // value here, distinct from the null that sends control to the fallback.
                        ChangeTracker.RecordOriginalValue("RegisteredLand", _registeredLand);
                    }
                    else
                    {
                        // When the old value is null, the type reported by
                        // TypeExtensions.GetDeclaredType decides which placeholder is recorded in
                        // place of null.
                        var declaredType = TypeExtensions.GetDeclaredType(_registeredLand);
                        // The chain is checked in order and stops at the first match, recording
                        // DateTime.MinValue, false, 0, 0L, a zero Int16 or 0.0M. If the reported
                        // type matches none of the six, nothing is recorded for this change, yet
                        // the store and notify steps below still run.
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("RegisteredLand", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("RegisteredLand", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("RegisteredLand", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("RegisteredLand", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("RegisteredLand", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("RegisteredLand", 0.0M); }
                    }
                    // The new value may be null. Once null is stored, the next assignment of true
                    // or false takes the fallback path again.
                    _registeredLand = value;
                    OnPropertyChanged("RegisteredLand");
                }
            }
        }

        [DataMember]
        public string OwnerAddress1
        {
            get { return _ownerAddress1; }
            set
            {
                // Each address part is compared and tracked on its own. Updating a full address
                // issues one publish, record and notify sequence per part that actually differs,
                // and unchanged parts stay silent.
                if (_ownerAddress1 != value)
                {
                    PublishChanged("OwnerAddress1", _ownerAddress1, value);
                    if (_ownerAddress1 != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerAddress1", _ownerAddress1);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerAddress1);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerAddress1", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerAddress1", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerAddress1", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerAddress1", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerAddress1", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerAddress1", 0.0M); }
                    }
                    _ownerAddress1 = value;
                    // There is one notification per changed part. Setting OwnerAddress1 and
                    // OwnerAddress2 to new values raises two, one under each property name.
                    OnPropertyChanged("OwnerAddress1");
                }
            }
        }

        [DataMember]
        public string OwnerAddress2
        {
            get { return _ownerAddress2; }
            set
            {
                // An empty string and null are distinct values here, so going from null to an
                // empty second address line still counts as a change and is published and
                // recorded.
                if (_ownerAddress2 != value)
                {
                    PublishChanged("OwnerAddress2", _ownerAddress2, value);
                    if (_ownerAddress2 != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerAddress2", _ownerAddress2);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerAddress2);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerAddress2", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerAddress2", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerAddress2", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerAddress2", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerAddress2", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerAddress2", 0.0M); }
                    }
                    _ownerAddress2 = value;
                    OnPropertyChanged("OwnerAddress2");
                }
            }
        }

        /// <summary>
        /// Stored as a string, so values such as "12B" or "0012" are kept exactly as given, and
        /// "12" against "0012" counts as a change. No numeric parsing happens in this setter.
        /// </summary>
        [DataMember]
        public string OwnerStreetNumber
        {
            get { return _ownerStreetNumber; }
            set
            {
                if (_ownerStreetNumber != value)
                {
                    PublishChanged("OwnerStreetNumber", _ownerStreetNumber, value);
                    // For "12" to "0012" the tracker receives "12", and the leading zeros exist
                    // only in the newly stored value.
                    if (_ownerStreetNumber != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerStreetNumber", _ownerStreetNumber);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerStreetNumber);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerStreetNumber", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerStreetNumber", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerStreetNumber", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerStreetNumber", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerStreetNumber", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerStreetNumber", 0.0M); }
                    }
                    _ownerStreetNumber = value;
                    OnPropertyChanged("OwnerStreetNumber");
                }
            }
        }

        [DataMember]
        public string OwnerStreetName
        {
            get { return _ownerStreetName; }
            set
            {
                if (_ownerStreetName != value)
                {
                    // For one assignment, PublishChanged and OnPropertyChanged run in that order.
                    // Code that handles both gets the publish call first, while the field still
                    // holds the old street name.
                    PublishChanged("OwnerStreetName", _ownerStreetName, value);
                    if (_ownerStreetName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerStreetName", _ownerStreetName);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerStreetName);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerStreetName", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerStreetName", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerStreetName", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerStreetName", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerStreetName", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerStreetName", 0.0M); }
                    }
                    _ownerStreetName = value;
                    OnPropertyChanged("OwnerStreetName");
                }
            }
        }

        [DataMember]
        public string OwnerStreetSuffix
        {
            get { return _ownerStreetSuffix; }
            set
            {
                // Example: from "St" to "Ave", the calls run as
                // PublishChanged("OwnerStreetSuffix", "St", "Ave"), then
                // RecordOriginalValue("OwnerStreetSuffix", "St"), then the store, then
                // OnPropertyChanged("OwnerStreetSuffix").
                if (_ownerStreetSuffix != value)
                {
                    PublishChanged("OwnerStreetSuffix", _ownerStreetSuffix, value);
                    if (_ownerStreetSuffix != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", _ownerStreetSuffix);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerStreetSuffix);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", 0.0M); }
                    }
                    _ownerStreetSuffix = value;
                    // After "Ave" is stored, assigning "Ave" again fails the equality check and
                    // exits, so in that example this notification runs once.
                    OnPropertyChanged("OwnerStreetSuffix");
                }
            }
        }

        [DataMember]
        public string OwnerStreetDirection
        {
            get { return _ownerStreetDirection; }
            set
            {
                // Abbreviations are not reconciled: "N" and "North" are different strings, and
                // switching either way between them is published and tracked as a change.
                if (_ownerStreetDirection != value)
                {
                    PublishChanged("OwnerStreetDirection", _ownerStreetDirection, value);
                    if (_ownerStreetDirection != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerStreetDirection", _ownerStreetDirection);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerStreetDirection);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerStreetDirection", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerStreetDirection", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerStreetDirection", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerStreetDirection", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerStreetDirection", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerStreetDirection", 0.0M); }
                    }
                    _ownerStreetDirection = value;
                    OnPropertyChanged("OwnerStreetDirection");
                }
            }
        }

        [DataMember]
        public string OwnerCity
        {
            get { return _ownerCity; }
            set
            {
                if (_ownerCity != value)
                {
                    PublishChanged("OwnerCity", _ownerCity, value);
                    if (_ownerCity != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerCity", _ownerCity);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerCity);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerCity", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerCity", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerCity", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerCity", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerCity", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerCity", 0.0M); }
                    }
                    _ownerCity = value;
                    // Listeners called here get only the property name. To learn the previous city
                    // they need what PublishChanged or the tracker received before the store.
                    OnPropertyChanged("OwnerCity");
                }
            }
        }

        [DataMember]
        public string OwnerState
        {
            get { return _ownerState; }
            set
            {
                // No check limits the value to a list of codes. Any string that differs from the
                // current one is published, recorded and stored.
                if (_ownerState != value)
                {
                    PublishChanged("OwnerState", _ownerState, value);
                    if (_ownerState != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerState", _ownerState);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerState);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerState", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerState", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerState", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerState", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerState", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerState", 0.0M); }
                    }
                    _ownerState = value;
                    OnPropertyChanged("OwnerState");
                }
            }
        }

        [DataMember]
        public string OwnerZip
        {
            get { return _ownerZip; }
            set
            {
                // Formats are not normalised, so "12345" and "12345-0000" differ, and switching
                // between them is a tracked change.
                if (_ownerZip != value)
                {
                    PublishChanged("OwnerZip", _ownerZip, value);
                    if (_ownerZip != null || typeof(string) == typeof(string))
                    {
                        // Switching "12345" to "12345-0000" records "12345", the form being
                        // replaced.
                        ChangeTracker.RecordOriginalValue("OwnerZip", _ownerZip);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_ownerZip);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OwnerZip", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OwnerZip", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OwnerZip", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OwnerZip", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OwnerZip", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OwnerZip", 0.0M); }
                    }
                    _ownerZip = value;
                    OnPropertyChanged("OwnerZip");
                }
            }
        }

        [DataMember]
        public string TextField1
        {
            get { return _textField1; }
            set
            {
                // The three text fields follow one pattern but keep separate names and fields, so
                // a change to one never publishes or records anything for the others.
                if (_textField1 != value)
                {
                    PublishChanged("TextField1", _textField1, value);
                    if (_textField1 != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("TextField1", _textField1);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_textField1);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("TextField1", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("TextField1", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("TextField1", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("TextField1", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("TextField1", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("TextField1", 0.0M); }
                    }
                    _textField1 = value;
                    OnPropertyChanged("TextField1");
                }
            }
        }

        [DataMember]
        public string TextField2
        {
            get { return _textField2; }
            set
            {
                if (_textField2 != value)
                {
                    PublishChanged("TextField2", _textField2, value);
                    if (_textField2 != null || typeof(string) == typeof(string))
                    {
                        // The tracker entry is keyed by the literal "TextField2", the same string
                        // passed to PublishChanged and OnPropertyChanged. This keeps the three
                        // records of one change matched by name.
                        ChangeTracker.RecordOriginalValue("TextField2", _textField2);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_textField2);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("TextField2", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("TextField2", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("TextField2", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("TextField2", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("TextField2", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("TextField2", 0.0M); }
                    }
                    _textField2 = value;
                    // Listeners keyed on "TextField2" are notified here, and only for changes to
                    // this property.
                    OnPropertyChanged("TextField2");
                }
            }
        }

        [DataMember]
        public string TextField3
        {
            get { return _textField3; }
            set
            {
                // Same flow as every setter above: compare, publish old and new, record old,
                // store, then notify. Tracking and notification therefore behave alike across all
                // fields.
                if (_textField3 != value)
                {
                    PublishChanged("TextField3", _textField3, value);
                    if (_textField3 != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("TextField3", _textField3);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_textField3);
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("TextField3", DateTime.MinValue); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("TextField3", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("TextField3", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("TextField3", 0L); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("TextField3", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("TextField3", 0.0M); }
                    }
                    _textField3 = value;
                    // A notification is raised only on this changed path, so the number of
                    // TextField3 events matches the number of real changes to it.
                    OnPropertyChanged("TextField3");
                }
            }
        }

        #endregion
    }
}
