/*
 * Gives the partial DocumentLegalLookup entity eighteen serializable, change-tracked properties:
 * Condo and SUBID hold strings, and the other sixteen hold nullable booleans. Every setter runs
 * the same pipeline. It returns early on an equal value. Otherwise it announces the old and new
 * values through PublishChanged, stores the pre-change value in the shared ChangeTracker under the
 * property's name, writes the backing field, and then raises OnPropertyChanged. All eighteen
 * setters dereference ChangeTracker when the value differs, so it must return an object by the
 * time any property here is changed.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FENRIZA.Domain.Core.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace  Landmark.Domain.MainModule.Entities
{
    	public partial class DocumentLegalLookup : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, Landmark.Domain.MainModule.Entities.IDocumentLegalLookup
    {
        /// <summary>
        /// DataMember includes Condo when the entity goes through a DataContractSerializer. The
        /// same literal "Condo" is passed to PublishChanged, RecordOriginalValue and
        /// OnPropertyChanged, so renaming the property means changing every one of those strings
        /// together.
        /// </summary>
        [DataMember]
        public string Condo
        {
            // The getter returns the backing field directly; reads never publish, record or
            // notify.
            get { return _condo; }
            set
            {
                // String != compares contents ordinally and case-sensitively. Assigning "12" over
                // "12" returns here with no side effects, while "a" to "A" counts as a change and
                // runs the whole pipeline.
                if (_condo != value)
                {
                    // PublishChanged is called before the field is overwritten so it still
                    // receives the old value; changing Condo from null to "B" publishes ("Condo",
                    // null, "B").
                    PublishChanged("Condo", _condo, value);
                    // Both sides of the type test are string for this property, so this branch is
                    // taken for every old value, null included, and the tracker receives the old
                    // string exactly as it was.
                    if (_condo != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Condo", _condo);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<string>(_condo);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("Condo", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("Condo", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("Condo", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("Condo", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("Condo", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("Condo", 0.00m);
                        }
                    }
                    // The field is written only after the original value has been captured; doing
                    // this first would hand the new value to RecordOriginalValue as if it were the
                    // original.
                    _condo = value; 
                    // Notification comes last so handlers that read Condo inside the event see the
                    // new value.
                    OnPropertyChanged("Condo");
                }
            }
        }
        
        /// <summary>
        /// SUBID repeats the string pipeline of Condo under the key "SUBID"; like every property
        /// here it has no length, format or null check, so any string is accepted.
        /// </summary>
        [DataMember]
        public string SUBID
        {
            get { return _sUBID; }
            set
            {
                // Worked case: changing SUBID from "7" to "8" passes this test, publishes
                // ("SUBID", "7", "8"), records "7" as the original, stores "8" and raises one
                // notification. A second assignment of "8" stops at this comparison.
                if (_sUBID != value)
                {
                    PublishChanged("SUBID", _sUBID, value);
                    if (_sUBID != null || typeof(string) == typeof(string))
                    {
                        // The setter does not check whether an original was already recorded for
                        // "SUBID", so every effective change calls RecordOriginalValue again.
                        ChangeTracker.RecordOriginalValue("SUBID", _sUBID);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<string>(_sUBID);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SUBID", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("SUBID", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("SUBID", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("SUBID", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("SUBID", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("SUBID", 0.00m);
                        }
                    }
                    _sUBID = value; 
                    // Listeners receive only the name; they must read SUBID to get the value,
                    // which is already the new one at this point.
                    OnPropertyChanged("SUBID");
                }
            }
        }
        
        /// <summary>
        /// NENE is the first of sixteen nullable-boolean properties whose setters differ from the
        /// string ones in one respect: a null old value does not take the first recording branch,
        /// because bool? never equals string.
        /// </summary>
        [DataMember]
        public bool? NENE
        {
            get { return _nENE; }
            set
            {
                // The lifted != for bool? treats null as distinct from both false and true. Null
                // to false is a change, while null to null and true to true return immediately.
                if (_nENE != value)
                {
                    PublishChanged("NENE", _nENE, value);
                    // The type test is always false for bool?, so the branch depends only on the
                    // old value: false or true is recorded as is, and null falls through to the
                    // default chain below.
                    if (_nENE != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NENE", _nENE);
                    }
                    else
                    {
                        // For a null old value, the declared type comes from
                        // TypeExtensions.GetDeclaredType and the chain picks a default matching
                        // it. If none of the listed types match, RecordOriginalValue is not called
                        // for this change, yet the field is still written and the notification
                        // still fires.
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_nENE);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("NENE", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            // When the reported type equals TypeExtensions.GetNullableBool(), the
                            // tracker stores false in place of the null original.
                            ChangeTracker.RecordOriginalValue("NENE", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("NENE", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("NENE", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("NENE", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("NENE", 0.00m);
                        }
                    }
                    // Worked case: setting NENE from null to true publishes ("NENE", null, true),
                    // runs the default chain for the null original, then stores true here and
                    // notifies once.
                    _nENE = value; 
                    OnPropertyChanged("NENE");
                }
            }
        }
        
        /// <summary>
        /// NWNE accepts null, false or true with no validation; only equality with the current
        /// value decides whether anything happens.
        /// </summary>
        [DataMember]
        public bool? NWNE
        {
            get { return _nWNE; }
            set
            {
                // Worked case: NWNE going from true to false passes this test, publishes ("NWNE",
                // true, false), records true directly in the first branch and then stores false.
                if (_nWNE != value)
                {
                    PublishChanged("NWNE", _nWNE, value);
                    // A non-null old value is recorded as is, so with _nWNE = false and value =
                    // true the tracker receives false from this line.
                    if (_nWNE != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NWNE", _nWNE);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_nWNE);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("NWNE", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("NWNE", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("NWNE", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("NWNE", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("NWNE", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("NWNE", 0.00m);
                        }
                    }
                    // Assignment stays after both PublishChanged and the recording branch because
                    // each of them reads _nWNE as the old value.
                    _nWNE = value; 
                    OnPropertyChanged("NWNE");
                }
            }
        }
        
        /// <summary>
        /// SENE is tracked under the literal "SENE"; if that string and the property name drifted
        /// apart, its notification would name a different property than the one that changed.
        /// </summary>
        [DataMember]
        public bool? SENE
        {
            get { return _sENE; }
            set
            {
                if (_sENE != value)
                {
                    // Old and new values reach PublishChanged even when one side is null, so
                    // subscribers must accept null on either side for every bool? property.
                    PublishChanged("SENE", _sENE, value);
                    if (_sENE != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SENE", _sENE);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_sENE);
                        // The type checks run in a fixed order: date, bool, int, long, short,
                        // decimal. The first match wins, and each records a zero-like value of its
                        // own type: DateTime.MinValue, false, 0, 0L, (short)0 or 0.00m, the last
                        // keeping a scale of two decimal places.
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SENE", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("SENE", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("SENE", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("SENE", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("SENE", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("SENE", 0.00m);
                        }
                    }
                    _sENE = value; 
                    OnPropertyChanged("SENE");
                }
            }
        }
        
        /// <summary>
        /// SWNE uses the same nullable-boolean pipeline under the key "SWNE".
        /// </summary>
        [DataMember]
        public bool? SWNE
        {
            get { return _sWNE; }
            set
            {
                // Worked case: SWNE going from false to null is a change. It publishes ("SWNE",
                // false, null), records false directly because the old value is non-null, then
                // stores null.
                if (_sWNE != value)
                {
                    PublishChanged("SWNE", _sWNE, value);
                    if (_sWNE != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SWNE", _sWNE);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_sWNE);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SWNE", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("SWNE", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("SWNE", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("SWNE", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("SWNE", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("SWNE", 0.00m);
                        }
                    }
                    _sWNE = value; 
                    // Raised once per effective change; repeated equal assignments raise nothing,
                    // so a handler cannot count assignment attempts.
                    OnPropertyChanged("SWNE");
                }
            }
        }
        
        /// <summary>
        /// NENW is tracked under "NENW"; only its key and backing field differ from the other bool?
        /// setters.
        /// </summary>
        [DataMember]
        public bool? NENW
        {
            get { return _nENW; }
            set
            {
                // Worked case: null to null fails this comparison, so NENW publishes nothing,
                // records nothing and raises no event.
                if (_nENW != value)
                {
                    PublishChanged("NENW", _nENW, value);
                    if (_nENW != null || typeof(bool?) == typeof(string))
                    {
                        // Reached for an old value of false or true, which is stored as the
                        // original without going through TypeExtensions.
                        ChangeTracker.RecordOriginalValue("NENW", _nENW);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_nENW);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("NENW", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("NENW", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("NENW", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("NENW", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("NENW", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("NENW", 0.00m);
                        }
                    }
                    _nENW = value; 
                    OnPropertyChanged("NENW");
                }
            }
        }
        
        /// <summary>
        /// NWNW follows the same order: compare, publish, record, assign, notify.
        /// </summary>
        [DataMember]
        public bool? NWNW
        {
            get { return _nWNW; }
            set
            {
                // Worked case: NWNW from true to null publishes ("NWNW", true, null) and records
                // true, since the old value rather than the new one picks the branch.
                if (_nWNW != value)
                {
                    PublishChanged("NWNW", _nWNW, value);
                    if (_nWNW != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NWNW", _nWNW);
                    }
                    else
                    {
                        // Only a null old value reaches this lookup; a null new value never does,
                        // because the branch test reads _nWNW before it is replaced.
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_nWNW);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("NWNW", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("NWNW", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("NWNW", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("NWNW", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("NWNW", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("NWNW", 0.00m);
                        }
                    }
                    _nWNW = value; 
                    OnPropertyChanged("NWNW");
                }
            }
        }
        
        /// <summary>
        /// SENW is stored in _sENW and tracked under "SENW".
        /// </summary>
        [DataMember]
        public bool? SENW
        {
            get { return _sENW; }
            set
            {
                if (_sENW != value)
                {
                    // Publishing happens before recording. A subscriber that reacts during
                    // PublishChanged therefore runs before the tracker holds this change's
                    // original and before SENW returns the new value.
                    PublishChanged("SENW", _sENW, value);
                    if (_sENW != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SENW", _sENW);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_sENW);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SENW", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("SENW", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("SENW", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("SENW", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("SENW", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("SENW", 0.00m);
                        }
                    }
                    _sENW = value; 
                    OnPropertyChanged("SENW");
                }
            }
        }
        
        /// <summary>
        /// SWNW is tracked under the key "SWNW".
        /// </summary>
        [DataMember]
        public bool? SWNW
        {
            get { return _sWNW; }
            set
            {
                // Worked case: SWNW from null to false counts as a change because lifted != sees
                // null and false as different, so the default chain runs for the null original.
                if (_sWNW != value)
                {
                    PublishChanged("SWNW", _sWNW, value);
                    if (_sWNW != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SWNW", _sWNW);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_sWNW);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SWNW", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("SWNW", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("SWNW", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("SWNW", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("SWNW", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("SWNW", 0.00m);
                        }
                    }
                    _sWNW = value; 
                    OnPropertyChanged("SWNW");
                }
            }
        }
        
        /// <summary>
        /// NESE is tracked under "NESE"; its DataMember makes it part of the serialized contract
        /// alongside the other seventeen properties.
        /// </summary>
        [DataMember]
        public bool? NESE
        {
            get { return _nESE; }
            set
            {
                // Worked case: NESE from false to true publishes ("NESE", false, true), records
                // false, stores true and notifies once.
                if (_nESE != value)
                {
                    PublishChanged("NESE", _nESE, value);
                    if (_nESE != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NESE", _nESE);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_nESE);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("NESE", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("NESE", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("NESE", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("NESE", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("NESE", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("NESE", 0.00m);
                        }
                    }
                    // Skipping this write while keeping the steps above would publish and record a
                    // change that never takes effect.
                    _nESE = value; 
                    OnPropertyChanged("NESE");
                }
            }
        }
        
        /// <summary>
        /// NWSE is tracked under the key "NWSE".
        /// </summary>
        [DataMember]
        public bool? NWSE
        {
            get { return _nWSE; }
            set
            {
                // Worked case: NWSE from true to true returns at this comparison, so the
                // previously recorded original, if any, is left as it was.
                if (_nWSE != value)
                {
                    PublishChanged("NWSE", _nWSE, value);
                    if (_nWSE != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NWSE", _nWSE);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_nWSE);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("NWSE", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("NWSE", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("NWSE", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("NWSE", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("NWSE", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("NWSE", 0.00m);
                        }
                    }
                    _nWSE = value; 
                    OnPropertyChanged("NWSE");
                }
            }
        }
        
        /// <summary>
        /// SESE is tracked under the key "SESE".
        /// </summary>
        [DataMember]
        public bool? SESE
        {
            get { return _sESE; }
            set
            {
                // Worked case: SESE from null to true publishes ("SESE", null, true) and, if the
                // declared type matches none of the six checks, changes the field without
                // recording an original.
                if (_sESE != value)
                {
                    PublishChanged("SESE", _sESE, value);
                    if (_sESE != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SESE", _sESE);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_sESE);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SESE", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("SESE", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("SESE", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("SESE", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("SESE", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("SESE", 0.00m);
                        }
                    }
                    _sESE = value; 
                    OnPropertyChanged("SESE");
                }
            }
        }
        
        /// <summary>
        /// SWSE is tracked under the key "SWSE".
        /// </summary>
        [DataMember]
        public bool? SWSE
        {
            get { return _sWSE; }
            set
            {
                // Worked case: SWSE from false to null publishes ("SWSE", false, null) and records
                // false, so the tracker never sees the null being written.
                if (_sWSE != value)
                {
                    PublishChanged("SWSE", _sWSE, value);
                    if (_sWSE != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SWSE", _sWSE);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_sWSE);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SWSE", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("SWSE", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("SWSE", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("SWSE", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("SWSE", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("SWSE", 0.00m);
                        }
                    }
                    _sWSE = value; 
                    OnPropertyChanged("SWSE");
                }
            }
        }
        
        /// <summary>
        /// NESW is tracked under the key "NESW".
        /// </summary>
        [DataMember]
        public bool? NESW
        {
            get { return _nESW; }
            set
            {
                // Worked case: NESW from true to false publishes ("NESW", true, false), records
                // true and stores false.
                if (_nESW != value)
                {
                    PublishChanged("NESW", _nESW, value);
                    if (_nESW != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NESW", _nESW);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_nESW);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("NESW", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("NESW", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("NESW", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("NESW", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("NESW", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("NESW", 0.00m);
                        }
                    }
                    _nESW = value; 
                    OnPropertyChanged("NESW");
                }
            }
        }
        
        /// <summary>
        /// NWSW is tracked under the key "NWSW".
        /// </summary>
        [DataMember]
        public bool? NWSW
        {
            get { return _nWSW; }
            set
            {
                // Worked case: NWSW from null to null does nothing at all, even though the stored
                // value is null.
                if (_nWSW != value)
                {
                    PublishChanged("NWSW", _nWSW, value);
                    if (_nWSW != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NWSW", _nWSW);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_nWSW);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("NWSW", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("NWSW", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("NWSW", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("NWSW", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("NWSW", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("NWSW", 0.00m);
                        }
                    }
                    _nWSW = value; 
                    OnPropertyChanged("NWSW");
                }
            }
        }
        
        /// <summary>
        /// SESW is tracked under the key "SESW".
        /// </summary>
        [DataMember]
        public bool? SESW
        {
            get { return _sESW; }
            set
            {
                // Worked case: SESW from null to false publishes ("SESW", null, false), runs the
                // default chain for the null original, then stores false.
                if (_sESW != value)
                {
                    PublishChanged("SESW", _sESW, value);
                    if (_sESW != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SESW", _sESW);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_sESW);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SESW", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("SESW", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("SESW", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("SESW", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("SESW", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("SESW", 0.00m);
                        }
                    }
                    _sESW = value; 
                    OnPropertyChanged("SESW");
                }
            }
        }
        
        /// <summary>
        /// SWSW is the last of the sixteen nullable-boolean properties and is tracked under the key
        /// "SWSW".
        /// </summary>
        [DataMember]
        public bool? SWSW
        {
            get { return _sWSW; }
            set
            {
                // Worked case: SWSW from true to null publishes ("SWSW", true, null), records
                // true, stores null and notifies once.
                if (_sWSW != value)
                {
                    PublishChanged("SWSW", _sWSW, value);
                    if (_sWSW != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SWSW", _sWSW);
                    }
                    else
                    {
                        Type type = TypeExtensions.GetDeclaredType<bool?>(_sWSW);
                        if(type ==  TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SWSW", DateTime.MinValue);
                        }else if(type ==  TypeExtensions.GetNullableBool()){
                            ChangeTracker.RecordOriginalValue("SWSW", false);
                        }else if(type ==  TypeExtensions.GetNullableInt()){
                            ChangeTracker.RecordOriginalValue("SWSW", 0);
                        }else if(type ==  TypeExtensions.GetNullableLong()){
                            ChangeTracker.RecordOriginalValue("SWSW", 0L);
                        }else if(type ==  TypeExtensions.GetNullableInt16()){
                            ChangeTracker.RecordOriginalValue("SWSW", (short)0);
                        }else if(type ==  TypeExtensions.GetNullableDecimal()){
                            ChangeTracker.RecordOriginalValue("SWSW", 0.00m);
                        }
                    }
                    _sWSW = value; 
                    // As with every property here, listeners are told only after the backing field
                    // holds the new value.
                    OnPropertyChanged("SWSW");
                }
            }
        }
    }
}
