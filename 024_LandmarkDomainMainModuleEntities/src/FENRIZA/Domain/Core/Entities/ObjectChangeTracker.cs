namespace FENRIZA.Domain.Core.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Records an entity's state, the original values of its changed properties and the items added to
    /// and removed from its collection properties, so that a unit of work can save only the changes.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ObjectChangeTracker
    {
        private ObjectState _objectState = ObjectState.Added;
        private bool _isDeserializing;
        private OriginalValuesDictionary _originalValues;
        private ObjectsAddedToCollectionProperties _objectsAddedToCollections = new ObjectsAddedToCollectionProperties();
        private ObjectsRemovedFromCollectionProperties _objectsRemovedFromCollections = new ObjectsRemovedFromCollectionProperties();

        public event EventHandler<ObjectStateChangingEventArgs> ObjectStateChanging;

        [DataMember]
        public ObjectState State
        {
            get { return _objectState; }
            set
            {
                if (_isDeserializing || ChangeTrackingEnabled)
                {
                    ObjectStateChanging?.Invoke(this, new ObjectStateChangingEventArgs { NewState = value });
                    _objectState = value;
                }
            }
        }

        public bool ChangeTrackingEnabled { get; set; }

        [DataMember]
        public OriginalValuesDictionary OriginalValues
        {
            get { return _originalValues ?? (_originalValues = new OriginalValuesDictionary()); }
            private set { _originalValues = value; }
        }

        [DataMember]
        public ObjectsAddedToCollectionProperties ObjectsAddedToCollectionProperties
        {
            get { return _objectsAddedToCollections ?? (_objectsAddedToCollections = new ObjectsAddedToCollectionProperties()); }
            private set { _objectsAddedToCollections = value; }
        }

        [DataMember]
        public ObjectsRemovedFromCollectionProperties ObjectsRemovedFromCollectionProperties
        {
            get { return _objectsRemovedFromCollections ?? (_objectsRemovedFromCollections = new ObjectsRemovedFromCollectionProperties()); }
            private set { _objectsRemovedFromCollections = value; }
        }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            _isDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            _isDeserializing = false;
        }

        /// <summary>Forgets all recorded changes and starts tracking again from Unchanged.</summary>
        public void AcceptChanges()
        {
            ObjectStateChanging?.Invoke(this, new ObjectStateChangingEventArgs { NewState = ObjectState.Unchanged });
            OriginalValues.Clear();
            ObjectsAddedToCollectionProperties.Clear();
            ObjectsRemovedFromCollectionProperties.Clear();
            ChangeTrackingEnabled = true;
            _objectState = ObjectState.Unchanged;
        }

        /// <summary>Keeps the first value a property had since tracking began.</summary>
        public void RecordOriginalValue(string propertyName, object value)
        {
            if (ChangeTrackingEnabled && _objectState != ObjectState.Added && !OriginalValues.ContainsKey(propertyName))
            {
                OriginalValues[propertyName] = value;
            }
        }

        public void RecordAdditionToCollectionProperties(string propertyName, object value)
        {
            if (!ChangeTrackingEnabled)
                return;
            // An item removed and added back is no change.
            if (!TakeFrom(ObjectsRemovedFromCollectionProperties, propertyName, value))
                AddTo(ObjectsAddedToCollectionProperties, propertyName, value);
        }

        public void RecordRemovalFromCollectionProperties(string propertyName, object value)
        {
            if (!ChangeTrackingEnabled)
                return;
            // An item added and removed again is no change.
            if (!TakeFrom(ObjectsAddedToCollectionProperties, propertyName, value))
                AddTo(ObjectsRemovedFromCollectionProperties, propertyName, value);
        }

        /// <summary>
        /// Marks a saved child deleted and records its removal from the parent's collection, leaving
        /// the next save to delete its row.
        /// </summary>
        public static void MarkItemDeleted(IObjectWithChangeTracker parent, IObjectWithChangeTracker item, string propertyName)
        {
            parent.ChangeTracker.RecordRemovalFromCollectionProperties(propertyName, item);
            item.MarkAsDeleted();
        }

        private static void AddTo(Dictionary<string, ObjectList> lists, string propertyName, object value)
        {
            ObjectList list;
            if (!lists.TryGetValue(propertyName, out list))
            {
                list = new ObjectList();
                lists.Add(propertyName, list);
            }
            if (!list.Contains(value))
                list.Add(value);
        }

        private static bool TakeFrom(Dictionary<string, ObjectList> lists, string propertyName, object value)
        {
            ObjectList list;
            if (!lists.TryGetValue(propertyName, out list) || !list.Remove(value))
                return false;
            if (list.Count == 0)
                lists.Remove(propertyName);
            return true;
        }
    }

    [CollectionDataContract(Name = "ObjectsAddedToCollectionProperties", ItemName = "AddedObjectsForProperty", KeyName = "CollectionPropertyName", ValueName = "AddedObjects")]
    public class ObjectsAddedToCollectionProperties : Dictionary<string, ObjectList> { }

    [CollectionDataContract(Name = "ObjectsRemovedFromCollectionProperties", ItemName = "DeletedObjectsForProperty", KeyName = "CollectionPropertyName", ValueName = "DeletedObjects")]
    public class ObjectsRemovedFromCollectionProperties : Dictionary<string, ObjectList> { }

    [CollectionDataContract(Name = "OriginalValuesDictionary", ItemName = "OriginalValues", KeyName = "Name", ValueName = "OriginalValue")]
    public class OriginalValuesDictionary : Dictionary<string, object> { }

    [CollectionDataContract(ItemName = "ObjectValue")]
    public class ObjectList : List<object> { }
}
