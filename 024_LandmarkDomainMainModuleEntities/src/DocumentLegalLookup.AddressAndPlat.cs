/*
 * Holds part of the DocumentLegalLookup entity: the street address, plat, folio and
 * legal-description fields (lot, block, tract, district and similar), each stored as a plain
 * string. Every setter follows the same sequence. It first compares the incoming value with the
 * backing field and stops if they are equal. Otherwise it passes the old and new values to the
 * inherited PublishChanged, hands the old value to ChangeTracker.RecordOriginalValue, stores the
 * new value and raises OnPropertyChanged. The order matters: publishing and recording must run
 * before the backing field is overwritten, and the notification must come after it, so that
 * handlers read the new value.
 */
namespace Landmark.Domain.MainModule.Entities
{
    #region Dependencies

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;
using FENRIZA.Domain.Core.Entities;
using System.CodeDom.Compiler;
    
    #endregion
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class DocumentLegalLookup : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher,IDocumentLegalLookup
    {
        #region Primitive Properties
    
        /// <summary>
        /// Marked with DataMember so data-contract serialization carries StreetSuffix. The setter
        /// does no trimming or validation, so null, empty and padded strings are stored exactly as
        /// given.
        /// </summary>
        [DataMember]
        public string StreetSuffix
        {
            // Reading has no side effects. The getter returns the backing field directly and never
            // touches the tracker or raises an event.
            get { return _streetSuffix; }
            set
            {
                // String inequality in C# compares by value, ordinally and case-sensitively.
                // Setting "st" over "St" therefore counts as a change, while assigning an equal
                // string does nothing at all: nothing is published, nothing is recorded and no
                // event is raised.
                if (_streetSuffix != value)
                {
                    // Runs while _streetSuffix still holds the old value, so subscribers get both
                    // sides of the change. When "Ave" is replaced by "Blvd", the call receives
                    // ("StreetSuffix", "Ave", "Blvd").
                    PublishChanged("StreetSuffix", _streetSuffix, value);
				    if (StreetSuffix == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_streetSuffix);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("StreetSuffix", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("StreetSuffix", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("StreetSuffix", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("StreetSuffix", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("StreetSuffix", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("StreetSuffix", 0M);
						}
					}                        
                    else
                    {
                        // Gives the tracker the value being replaced, under the same name used for
                        // publishing and notification. It must come before the assignment below,
                        // or the tracker would receive the new value instead.
                        ChangeTracker.RecordOriginalValue("StreetSuffix", _streetSuffix);
                    }                    
                    _streetSuffix = value;
                    // Raised last, so a handler that reads StreetSuffix in response already sees
                    // the value just stored.
                    OnPropertyChanged("StreetSuffix");
                }
            }
        }
    
        /// <summary>
        /// StreetDirection uses the same guarded setter. Its three string literals must stay
        /// identical to the property name, because publisher, tracker and listeners all key on that
        /// text, and a rename that misses one of them splits the records.
        /// </summary>
        [DataMember]
        public string StreetDirection
        {
            get { return _streetDirection; }
            set
            {
                // Null and empty are distinct values here. Going from null to "" passes this check
                // and is tracked and announced like any other edit.
                if (_streetDirection != value)
                {
                    // Published before the field changes. With an old value of null and a new
                    // value of "N", subscribers receive ("StreetDirection", null, "N").
                    PublishChanged("StreetDirection", _streetDirection, value);
				    if (StreetDirection == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_streetDirection);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("StreetDirection", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("StreetDirection", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("StreetDirection", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("StreetDirection", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("StreetDirection", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("StreetDirection", 0M);
						}
					}                        
                    else
                    {
                        // Records _streetDirection as it was before this assignment; a null old
                        // value is passed through as null.
                        ChangeTracker.RecordOriginalValue("StreetDirection", _streetDirection);
                    }                    
                    // Overwrites the field only after the publisher and tracker have both captured
                    // the previous value.
                    _streetDirection = value;
                    // Notifies listeners only when the guard above found a real difference, so
                    // repeated equal assignments raise no events.
                    OnPropertyChanged("StreetDirection");
                }
            }
        }
    
        /// <summary>
        /// City is serialized as a data member and tracked like the other address strings.
        /// </summary>
        [DataMember]
        public string City
        {
            get { return _city; }
            set
            {
                // Assigning the value City already holds, for example "Springfield" over
                // "Springfield", returns at once. This keeps repeated binding updates from
                // producing empty change records.
                if (_city != value)
                {
                    // The old and new values go out before the assignment. Reversing these steps
                    // would make both arguments the same new string.
                    PublishChanged("City", _city, value);
				    if (City == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_city);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("City", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("City", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("City", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("City", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("City", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("City", 0M);
						}
					}                        
                    else
                    {
                        // The tracker is handed the pre-change City value under the key "City".
                        ChangeTracker.RecordOriginalValue("City", _city);
                    }                    
                    // Both PublishChanged and RecordOriginalValue have already run by this point,
                    // so the field can safely be overwritten.
                    _city = value;
                    // Fires the standard INotifyPropertyChanged path by name, so bound views
                    // refresh City.
                    OnPropertyChanged("City");
                }
            }
        }
    
        /// <summary>
        /// State is a free-form string. Nothing here limits its length or checks it against a list
        /// of codes.
        /// </summary>
        [DataMember]
        public string State
        {
            get { return _state; }
            set
            {
                // "fl" and "FL" are unequal under this comparison, so changing only the case is
                // still a tracked edit.
                if (_state != value)
                {
                    // A change from "FL" to "GA" is published as ("State", "FL", "GA").
                    PublishChanged("State", _state, value);
				    if (State == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_state);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("State", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("State", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("State", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("State", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("State", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("State", 0M);
						}
					}                        
                    else
                    {
                        // Keeps the replaced State value with the tracker before it is lost.
                        ChangeTracker.RecordOriginalValue("State", _state);
                    }                    
                    _state = value;
                    // Raised after the field update so listeners observe the final value.
                    OnPropertyChanged("State");
                }
            }
        }
    
        /// <summary>
        /// Zip is kept as a string rather than a number, so leading zeros and extended forms such
        /// as "02134-1234" are preserved without any conversion.
        /// </summary>
        [DataMember]
        public string Zip
        {
            get { return _zip; }
            set
            {
                // Comparison is textual, so "02134" and "2134" differ and the switch between them
                // is tracked.
                if (_zip != value)
                {
                    // Publishes the previous and incoming Zip strings while the field still holds
                    // the previous one.
                    PublishChanged("Zip", _zip, value);
				    if (Zip == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_zip);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Zip", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Zip", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Zip", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Zip", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Zip", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Zip", 0M);
						}
					}                        
                    else
                    {
                        // The pre-change Zip is handed to the tracker here; it is the same value
                        // that was just published as the old value.
                        ChangeTracker.RecordOriginalValue("Zip", _zip);
                    }                    
                    // Commits the new Zip after tracking.
                    _zip = value;
                    // The name passed must match the property for bindings to pick it up.
                    OnPropertyChanged("Zip");
                }
            }
        }
    
        /// <summary>
        /// PlatBook is stored as text, so book identifiers that mix letters and digits are kept as
        /// entered.
        /// </summary>
        [DataMember]
        public string PlatBook
        {
            get { return _platBook; }
            set
            {
                // Only a real change of text continues past this point; setting the same
                // identifier again does nothing.
                if (_platBook != value)
                {
                    // Subscribers learn both the old and the new PlatBook before the field moves
                    // on.
                    PublishChanged("PlatBook", _platBook, value);
				    if (PlatBook == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_platBook);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("PlatBook", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("PlatBook", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("PlatBook", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("PlatBook", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("PlatBook", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("PlatBook", 0M);
						}
					}                        
                    else
                    {
                        // Hands the tracker the value that _platBook held before this set.
                        ChangeTracker.RecordOriginalValue("PlatBook", _platBook);
                    }                    
                    // The new value becomes visible to the getter from this line on.
                    _platBook = value;
                    // Announced after the store so handlers see the updated PlatBook.
                    OnPropertyChanged("PlatBook");
                }
            }
        }
    
        /// <summary>
        /// PlatPage is a string like PlatBook, so page values such as "12A" are accepted unchanged.
        /// </summary>
        [DataMember]
        public string PlatPage
        {
            get { return _platPage; }
            set
            {
                // Setting "12" over "12" is ignored; setting "12 " over "12" is a change, because
                // trailing spaces count.
                if (_platPage != value)
                {
                    // Published with the old page first and the new page second, in the same order
                    // as every other property here.
                    PublishChanged("PlatPage", _platPage, value);
				    if (PlatPage == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_platPage);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("PlatPage", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("PlatPage", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("PlatPage", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("PlatPage", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("PlatPage", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("PlatPage", 0M);
						}
					}                        
                    else
                    {
                        // Gives the tracker the previous page value.
                        ChangeTracker.RecordOriginalValue("PlatPage", _platPage);
                    }                    
                    _platPage = value;
                    // Notification comes last, after the stored value and the tracker have both
                    // been updated.
                    OnPropertyChanged("PlatPage");
                }
            }
        }
    
        /// <summary>
        /// FolioNumber is serialized as a data member and is tracked independently of FolioType;
        /// the two setters share no state.
        /// </summary>
        [DataMember]
        public string FolioNumber
        {
            get { return _folioNumber; }
            set
            {
                // Ordinal text comparison means number formats such as "00123" and "123" are
                // treated as different values.
                if (_folioNumber != value)
                {
                    // Runs before the field changes, carrying ("FolioNumber", old, new).
                    PublishChanged("FolioNumber", _folioNumber, value);
				    if (FolioNumber == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_folioNumber);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("FolioNumber", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("FolioNumber", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("FolioNumber", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("FolioNumber", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("FolioNumber", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("FolioNumber", 0M);
						}
					}                        
                    else
                    {
                        // Records the folio number being replaced.
                        ChangeTracker.RecordOriginalValue("FolioNumber", _folioNumber);
                    }                    
                    _folioNumber = value;
                    // Raised only after _folioNumber holds the new value.
                    OnPropertyChanged("FolioNumber");
                }
            }
        }
    
        /// <summary>
        /// FolioType has its own backing field and its own tracking key, "FolioType".
        /// </summary>
        [DataMember]
        public string FolioType
        {
            get { return _folioType; }
            set
            {
                // A matching value short-circuits the whole setter, including the event.
                if (_folioType != value)
                {
                    // Old and new FolioType values are published before tracking.
                    PublishChanged("FolioType", _folioType, value);
				    if (FolioType == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_folioType);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("FolioType", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("FolioType", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("FolioType", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("FolioType", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("FolioType", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("FolioType", 0M);
						}
					}                        
                    else
                    {
                        // The tracker gets the type value that was current before this assignment.
                        ChangeTracker.RecordOriginalValue("FolioType", _folioType);
                    }                    
                    _folioType = value;
                    // Listeners are told about FolioType only after it has changed.
                    OnPropertyChanged("FolioType");
                }
            }
        }
    
        /// <summary>
        /// Lot is kept as text, so values like "7" and "07" are distinct.
        /// </summary>
        [DataMember]
        public string Lot
        {
            get { return _lot; }
            set
            {
                // Guards against re-setting the same lot; for example "7" over "7" produces no
                // record.
                if (_lot != value)
                {
                    // Replacing "7" with "8" publishes ("Lot", "7", "8").
                    PublishChanged("Lot", _lot, value);
				    if (Lot == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_lot);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Lot", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Lot", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Lot", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Lot", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Lot", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Lot", 0M);
						}
					}                        
                    else
                    {
                        // Captures the lot value in place before the overwrite.
                        ChangeTracker.RecordOriginalValue("Lot", _lot);
                    }                    
                    _lot = value;
                    // Fires after the store so a handler sees Lot as "8" in the example above.
                    OnPropertyChanged("Lot");
                }
            }
        }
    
        /// <summary>
        /// Block follows the same publish, record, store and notify order as Lot.
        /// </summary>
        [DataMember]
        public string Block
        {
            get { return _block; }
            set
            {
                // Skips all side effects when the incoming block equals the current one.
                if (_block != value)
                {
                    // The old block value is still in _block when this is published.
                    PublishChanged("Block", _block, value);
				    if (Block == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_block);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Block", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Block", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Block", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Block", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Block", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Block", 0M);
						}
					}                        
                    else
                    {
                        // Hands the tracker the block value being replaced.
                        ChangeTracker.RecordOriginalValue("Block", _block);
                    }                    
                    _block = value;
                    // Change notification by property name, after the update.
                    OnPropertyChanged("Block");
                }
            }
        }
    
        /// <summary>
        /// Unit is an independent string field with its own tracking key.
        /// </summary>
        [DataMember]
        public string Unit
        {
            get { return _unit; }
            set
            {
                // Null to "" and "" to null both count as changes under this comparison.
                if (_unit != value)
                {
                    // Both sides of the Unit change are published before anything is stored.
                    PublishChanged("Unit", _unit, value);
				    if (Unit == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_unit);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Unit", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Unit", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Unit", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Unit", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Unit", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Unit", 0M);
						}
					}                        
                    else
                    {
                        // Previous Unit value goes to the tracker.
                        ChangeTracker.RecordOriginalValue("Unit", _unit);
                    }                    
                    _unit = value;
                    // Raised after _unit holds the new value.
                    OnPropertyChanged("Unit");
                }
            }
        }
    
        /// <summary>
        /// Building is stored as given, with no normalization.
        /// </summary>
        [DataMember]
        public string Building
        {
            get { return _building; }
            set
            {
                // Identical text makes the setter a no-op.
                if (_building != value)
                {
                    // Publishes the previous and incoming Building values.
                    PublishChanged("Building", _building, value);
				    if (Building == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_building);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Building", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Building", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Building", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Building", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Building", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Building", 0M);
						}
					}                        
                    else
                    {
                        // Gives the tracker the replaced Building string.
                        ChangeTracker.RecordOriginalValue("Building", _building);
                    }                    
                    _building = value;
                    // Notifies bindings once the field is updated.
                    OnPropertyChanged("Building");
                }
            }
        }
    
        /// <summary>
        /// Subdivision names are free text, so case and spacing are kept exactly as entered.
        /// </summary>
        [DataMember]
        public string Subdivision
        {
            get { return _subdivision; }
            set
            {
                // Because the comparison is case-sensitive, renaming "Oak Hills" to "OAK HILLS" is
                // tracked and announced.
                if (_subdivision != value)
                {
                    // The old name is published while it is still in the field.
                    PublishChanged("Subdivision", _subdivision, value);
				    if (Subdivision == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_subdivision);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Subdivision", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Subdivision", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Subdivision", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Subdivision", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Subdivision", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Subdivision", 0M);
						}
					}                        
                    else
                    {
                        // Gives the tracker the subdivision value before the overwrite.
                        ChangeTracker.RecordOriginalValue("Subdivision", _subdivision);
                    }                    
                    _subdivision = value;
                    // Listeners see the new Subdivision when this fires.
                    OnPropertyChanged("Subdivision");
                }
            }
        }
    
        /// <summary>
        /// Period is held as a string, so any numeric meaning is left to the code that reads it.
        /// </summary>
        [DataMember]
        public string Period
        {
            get { return _period; }
            set
            {
                // "1" and "01" differ here, so a change between them is recorded.
                if (_period != value)
                {
                    // Published with the old and new Period text.
                    PublishChanged("Period", _period, value);
				    if (Period == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_period);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Period", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Period", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Period", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Period", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Period", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Period", 0M);
						}
					}                        
                    else
                    {
                        // Captures the prior Period value.
                        ChangeTracker.RecordOriginalValue("Period", _period);
                    }                    
                    _period = value;
                    // Raised after the store, like every other setter in this part of the class.
                    OnPropertyChanged("Period");
                }
            }
        }
    
        /// <summary>
        /// Week is also text, and no range is enforced here; any string, including empty, is
        /// accepted.
        /// </summary>
        [DataMember]
        public string Week
        {
            get { return _week; }
            set
            {
                // An equal Week value exits without publishing or notifying.
                if (_week != value)
                {
                    // The old and new Week values are published before the field changes.
                    PublishChanged("Week", _week, value);
				    if (Week == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_week);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Week", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Week", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Week", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Week", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Week", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Week", 0M);
						}
					}                        
                    else
                    {
                        // Gives the replaced Week value to the tracker.
                        ChangeTracker.RecordOriginalValue("Week", _week);
                    }                    
                    _week = value;
                    // Notification follows the assignment.
                    OnPropertyChanged("Week");
                }
            }
        }
    
        /// <summary>
        /// Apt is kept separately from Unit, so each has its own backing field, tracker key and
        /// event name.
        /// </summary>
        [DataMember]
        public string Apt
        {
            get { return _apt; }
            set
            {
                // Re-assigning the same apartment text does nothing.
                if (_apt != value)
                {
                    // Publishes ("Apt", old, new) while _apt still holds the old value.
                    PublishChanged("Apt", _apt, value);
				    if (Apt == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_apt);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Apt", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Apt", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Apt", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Apt", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Apt", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Apt", 0M);
						}
					}                        
                    else
                    {
                        // Previous Apt value handed to the tracker.
                        ChangeTracker.RecordOriginalValue("Apt", _apt);
                    }                    
                    _apt = value;
                    // Raised once the new Apt value is stored.
                    OnPropertyChanged("Apt");
                }
            }
        }
    
        /// <summary>
        /// Tract is stored verbatim as a data member.
        /// </summary>
        [DataMember]
        public string Tract
        {
            get { return _tract; }
            set
            {
                // Only differing text passes this point.
                if (_tract != value)
                {
                    // Both values of the Tract change are published first.
                    PublishChanged("Tract", _tract, value);
				    if (Tract == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_tract);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Tract", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Tract", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Tract", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Tract", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Tract", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Tract", 0M);
						}
					}                        
                    else
                    {
                        // Records the Tract being replaced.
                        ChangeTracker.RecordOriginalValue("Tract", _tract);
                    }                    
                    _tract = value;
                    // Announced after the field update.
                    OnPropertyChanged("Tract");
                }
            }
        }
    
        /// <summary>
        /// Phase is text, so "II" and "2" are different values and switching between them is a
        /// tracked change.
        /// </summary>
        [DataMember]
        public string Phase
        {
            get { return _phase; }
            set
            {
                // A matching Phase exits early.
                if (_phase != value)
                {
                    // The old Phase is published while it is still stored.
                    PublishChanged("Phase", _phase, value);
				    if (Phase == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_phase);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("Phase", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("Phase", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("Phase", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("Phase", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("Phase", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("Phase", 0M);
						}
					}                        
                    else
                    {
                        // Hands the pre-change Phase to the tracker.
                        ChangeTracker.RecordOriginalValue("Phase", _phase);
                    }                    
                    _phase = value;
                    // Raised after _phase is set.
                    OnPropertyChanged("Phase");
                }
            }
        }
    
        /// <summary>
        /// LandLot is distinct from Lot; both are tracked under their own names.
        /// </summary>
        [DataMember]
        public string LandLot
        {
            get { return _landLot; }
            set
            {
                // Comparison is exact and ordinal, so an equal LandLot string is ignored.
                if (_landLot != value)
                {
                    // Publishes old and new LandLot values before tracking.
                    PublishChanged("LandLot", _landLot, value);
				    if (LandLot == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_landLot);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("LandLot", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("LandLot", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("LandLot", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("LandLot", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("LandLot", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("LandLot", 0M);
						}
					}                        
                    else
                    {
                        // Gives the tracker the LandLot value in place before the overwrite.
                        ChangeTracker.RecordOriginalValue("LandLot", _landLot);
                    }                    
                    _landLot = value;
                    // Listeners hear about LandLot only after it changes.
                    OnPropertyChanged("LandLot");
                }
            }
        }
    
        /// <summary>
        /// District is a plain tracked string.
        /// </summary>
        [DataMember]
        public string District
        {
            get { return _district; }
            set
            {
                // An unchanged District skips every side effect.
                if (_district != value)
                {
                    // Old and new District values are published first.
                    PublishChanged("District", _district, value);
				    if (District == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_district);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("District", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("District", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("District", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("District", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("District", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("District", 0M);
						}
					}                        
                    else
                    {
                        // Records the District being replaced.
                        ChangeTracker.RecordOriginalValue("District", _district);
                    }                    
                    _district = value;
                    // Raised after the update.
                    OnPropertyChanged("District");
                }
            }
        }
    
        /// <summary>
        /// PropertySection is the last tracked string in this part and follows the same sequence as
        /// the others.
        /// </summary>
        [DataMember]
        public string PropertySection
        {
            get { return _propertySection; }
            set
            {
                // Identical text short-circuits the setter.
                if (_propertySection != value)
                {
                    // Publishes ("PropertySection", old, new) before the field moves on.
                    PublishChanged("PropertySection", _propertySection, value);
				    if (PropertySection == null && typeof(string) != typeof(string))
					{
						var declaredType = TypeExtensions.GetDeclaredType<string>(_propertySection);
						if (declaredType == TypeExtensions.GetNullableDate())
						{
							 ChangeTracker.RecordOriginalValue("PropertySection", DateTime.MinValue);
						}
						else if (declaredType == TypeExtensions.GetNullableBool())
						{
							 ChangeTracker.RecordOriginalValue("PropertySection", false);
						}
						else if (declaredType == TypeExtensions.GetNullableInt())
						{
							 ChangeTracker.RecordOriginalValue("PropertySection", 0);
						}
						else if (declaredType == TypeExtensions.GetNullableLong())
						{
							 ChangeTracker.RecordOriginalValue("PropertySection", 0L);
						}
						else if (declaredType == TypeExtensions.GetNullableInt16())
						{
							 ChangeTracker.RecordOriginalValue("PropertySection", (short)0);
						}
						else if (declaredType == TypeExtensions.GetNullableDecimal())
						{
							 ChangeTracker.RecordOriginalValue("PropertySection", 0M);
						}
					}                        
                    else
                    {
                        // Hands the previous section value to the tracker.
                        ChangeTracker.RecordOriginalValue("PropertySection", _propertySection);
                    }                    
                    _propertySection = value;
                    // Notifies after the assignment, so handlers read the new PropertySection.
                    OnPropertyChanged("PropertySection");
                }
            }
        }

        #endregion
    }
}
