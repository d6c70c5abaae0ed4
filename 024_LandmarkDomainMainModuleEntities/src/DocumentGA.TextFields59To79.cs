/*
 * Holds the text fields numbered 59 through 79 of a document entity, each exposed as a
 * serializable string property whose setter reports real changes. Every setter follows the same
 * sequence: compare the incoming value with the stored one and, only if they differ, publish the
 * change with old and new values, record the old value in the change tracker, store the new value,
 * and raise property-changed notification. The old value is read from the field itself, so the
 * publish and record steps must stay ahead of the assignment.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System.Runtime.Serialization;

    public partial class DocumentGA: Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IDocumentGA
    {
        #region Primitive Properties
    
        /// <summary>
        /// The DataMember attribute puts this property into data contract serialization. The name
        /// string passed to each call in the setter must match the property name exactly, or
        /// listeners and the tracker see the wrong key.
        /// </summary>
        [DataMember]
        public string TextField59
        {
            get { return _textField59; }
            set
            {
                // String inequality compares characters, not references, and handles null on
                // either side. Assigning the same text again, or null over null, skips every step
                // below, while an empty string over null counts as a change.
                if (_textField59 != value)
                {
                    // Worked example: with the field holding "a", setting "b" calls
                    // PublishChanged("TextField59", "a", "b") here, then records "a" as the
                    // original, stores "b" and notifies.
                    PublishChanged("TextField59", _textField59, value);
                    // Passing the field rather than value gives the tracker the pre-change text,
                    // which is lost once the assignment below runs.
                    ChangeTracker.RecordOriginalValue("TextField59", _textField59);
                    _textField59 = value;
                    // Raised last, so a handler that reads TextField59 in response already gets
                    // the new value.
                    OnPropertyChanged("TextField59");
                }
            }
        }
    
        [DataMember]
        public string TextField60
        {
            get { return _textField60; }
            set
            {
                // Same guard as TextField59: an unchanged value leaves the publisher, the tracker
                // and the listeners untouched.
                if (_textField60 != value)
                {
                    // The old value comes first and the new one second; swapping them would report
                    // the change in reverse.
                    PublishChanged("TextField60", _textField60, value);
                    ChangeTracker.RecordOriginalValue("TextField60", _textField60);
                    _textField60 = value;
                    OnPropertyChanged("TextField60");
                }
            }
        }
    
        [DataMember]
        public string TextField61
        {
            get { return _textField61; }
            set
            {
                if (_textField61 != value)
                {
                    PublishChanged("TextField61", _textField61, value);
                    ChangeTracker.RecordOriginalValue("TextField61", _textField61);
                    _textField61 = value;
                    OnPropertyChanged("TextField61");
                }
            }
        }
    
        [DataMember]
        public string TextField62
        {
            get { return _textField62; }
            set
            {
                if (_textField62 != value)
                {
                    PublishChanged("TextField62", _textField62, value);
                    ChangeTracker.RecordOriginalValue("TextField62", _textField62);
                    _textField62 = value;
                    OnPropertyChanged("TextField62");
                }
            }
        }
    
        [DataMember]
        public string TextField63
        {
            get { return _textField63; }
            set
            {
                if (_textField63 != value)
                {
                    // Publishing runs before the tracker records anything, so code reacting to the
                    // publish still sees the old text in the field.
                    PublishChanged("TextField63", _textField63, value);
                    ChangeTracker.RecordOriginalValue("TextField63", _textField63);
                    _textField63 = value;
                    OnPropertyChanged("TextField63");
                }
            }
        }
    
        [DataMember]
        public string TextField64
        {
            get { return _textField64; }
            set
            {
                if (_textField64 != value)
                {
                    PublishChanged("TextField64", _textField64, value);
                    // Called on every accepted change of TextField64, so whatever the tracker
                    // keeps across repeated edits is decided inside RecordOriginalValue.
                    ChangeTracker.RecordOriginalValue("TextField64", _textField64);
                    _textField64 = value;
                    OnPropertyChanged("TextField64");
                }
            }
        }
    
        [DataMember]
        public string TextField65
        {
            get { return _textField65; }
            set
            {
                if (_textField65 != value)
                {
                    PublishChanged("TextField65", _textField65, value);
                    ChangeTracker.RecordOriginalValue("TextField65", _textField65);
                    _textField65 = value;
                    OnPropertyChanged("TextField65");
                }
            }
        }
    
        [DataMember]
        public string TextField66
        {
            get { return _textField66; }
            set
            {
                // Two distinct string objects with equal text compare equal here, so rebuilding
                // the same string does not mark TextField66 as changed.
                if (_textField66 != value)
                {
                    PublishChanged("TextField66", _textField66, value);
                    ChangeTracker.RecordOriginalValue("TextField66", _textField66);
                    _textField66 = value;
                    OnPropertyChanged("TextField66");
                }
            }
        }
    
        [DataMember]
        public string TextField67
        {
            get { return _textField67; }
            set
            {
                if (_textField67 != value)
                {
                    PublishChanged("TextField67", _textField67, value);
                    ChangeTracker.RecordOriginalValue("TextField67", _textField67);
                    // The assignment sits between tracking and notification. Moving it earlier
                    // would hand PublishChanged and RecordOriginalValue the new text as the old
                    // value.
                    _textField67 = value;
                    OnPropertyChanged("TextField67");
                }
            }
        }
    
        [DataMember]
        public string TextField68
        {
            get { return _textField68; }
            set
            {
                if (_textField68 != value)
                {
                    PublishChanged("TextField68", _textField68, value);
                    ChangeTracker.RecordOriginalValue("TextField68", _textField68);
                    _textField68 = value;
                    OnPropertyChanged("TextField68");
                }
            }
        }
    
        [DataMember]
        public string TextField69
        {
            get { return _textField69; }
            set
            {
                if (_textField69 != value)
                {
                    // The literal must read "TextField69"; a pasted literal with another number
                    // would publish and track this change under a different property.
                    PublishChanged("TextField69", _textField69, value);
                    ChangeTracker.RecordOriginalValue("TextField69", _textField69);
                    _textField69 = value;
                    OnPropertyChanged("TextField69");
                }
            }
        }
    
        [DataMember]
        public string TextField70
        {
            get { return _textField70; }
            set
            {
                if (_textField70 != value)
                {
                    PublishChanged("TextField70", _textField70, value);
                    ChangeTracker.RecordOriginalValue("TextField70", _textField70);
                    _textField70 = value;
                    // OnPropertyChanged fires once per accepted set, after the store, so a bound
                    // listener always reads the settled value.
                    OnPropertyChanged("TextField70");
                }
            }
        }
    
        [DataMember]
        public string TextField71
        {
            get { return _textField71; }
            set
            {
                if (_textField71 != value)
                {
                    PublishChanged("TextField71", _textField71, value);
                    ChangeTracker.RecordOriginalValue("TextField71", _textField71);
                    _textField71 = value;
                    OnPropertyChanged("TextField71");
                }
            }
        }
    
        [DataMember]
        public string TextField72
        {
            get { return _textField72; }
            set
            {
                // Example: field null and value "x" gives true, so the change is published as null
                // to "x"; a second set to "x" gives false and does nothing.
                if (_textField72 != value)
                {
                    PublishChanged("TextField72", _textField72, value);
                    ChangeTracker.RecordOriginalValue("TextField72", _textField72);
                    _textField72 = value;
                    OnPropertyChanged("TextField72");
                }
            }
        }
    
        [DataMember]
        public string TextField73
        {
            get { return _textField73; }
            set
            {
                if (_textField73 != value)
                {
                    PublishChanged("TextField73", _textField73, value);
                    ChangeTracker.RecordOriginalValue("TextField73", _textField73);
                    _textField73 = value;
                    OnPropertyChanged("TextField73");
                }
            }
        }
    
        [DataMember]
        public string TextField74
        {
            // The getter returns the field exactly as stored, including null, with no defaulting
            // or trimming.
            get { return _textField74; }
            set
            {
                if (_textField74 != value)
                {
                    PublishChanged("TextField74", _textField74, value);
                    ChangeTracker.RecordOriginalValue("TextField74", _textField74);
                    _textField74 = value;
                    OnPropertyChanged("TextField74");
                }
            }
        }
    
        [DataMember]
        public string TextField75
        {
            get { return _textField75; }
            set
            {
                if (_textField75 != value)
                {
                    PublishChanged("TextField75", _textField75, value);
                    // Null is a valid original value here, so a first set of TextField75 records
                    // null as what it replaced.
                    ChangeTracker.RecordOriginalValue("TextField75", _textField75);
                    _textField75 = value;
                    OnPropertyChanged("TextField75");
                }
            }
        }
    
        [DataMember]
        public string TextField76
        {
            get { return _textField76; }
            set
            {
                if (_textField76 != value)
                {
                    PublishChanged("TextField76", _textField76, value);
                    // All three name literals in this setter must agree with each other and with
                    // the property name, or the notifications split across keys.
                    ChangeTracker.RecordOriginalValue("TextField76", _textField76);
                    _textField76 = value;
                    OnPropertyChanged("TextField76");
                }
            }
        }
    
        [DataMember]
        public string TextField77
        {
            get { return _textField77; }
            set
            {
                if (_textField77 != value)
                {
                    PublishChanged("TextField77", _textField77, value);
                    ChangeTracker.RecordOriginalValue("TextField77", _textField77);
                    _textField77 = value;
                    // Storing happens only inside the guard, so an equal assignment never rewrites
                    // the field either.
                    OnPropertyChanged("TextField77");
                }
            }
        }
    
        [DataMember]
        public string TextField78
        {
            get { return _textField78; }
            set
            {
                if (_textField78 != value)
                {
                    PublishChanged("TextField78", _textField78, value);
                    ChangeTracker.RecordOriginalValue("TextField78", _textField78);
                    _textField78 = value;
                    OnPropertyChanged("TextField78");
                }
            }
        }
    
        [DataMember]
        public string TextField79
        {
            get { return _textField79; }
            set
            {
                // The last field follows the same compare, publish, record, store, notify sequence
                // as every property above it.
                if (_textField79 != value)
                {
                    PublishChanged("TextField79", _textField79, value);
                    ChangeTracker.RecordOriginalValue("TextField79", _textField79);
                    _textField79 = value;
                    // Notification closes the sequence; any new field copied from these setters
                    // should keep this order.
                    OnPropertyChanged("TextField79");
                }
            }
        }

        #endregion
    }

}
