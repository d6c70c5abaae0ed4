using FENRIZA.Domain.Core.Entities;
using System;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class DocumentGA
    {
        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    PublishChanged("Id", _id, value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;

        [DataMember]
        public long OrderId
        {
            get { return _orderId; }
            set
            {
                if (_orderId != value)
                {
                    PublishChanged("OrderId", _orderId, value);
                    ChangeTracker.RecordOriginalValue("OrderId", _orderId);
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        private long _orderId;

        [DataMember]
        public long DocumentTypeId
        {
            get { return _documentTypeId; }
            set
            {
                if (_documentTypeId != value)
                {
                    PublishChanged("DocumentTypeId", _documentTypeId, value);
                    ChangeTracker.RecordOriginalValue("DocumentTypeId", _documentTypeId);
                    _documentTypeId = value;
                    OnPropertyChanged("DocumentTypeId");
                }
            }
        }
        private long _documentTypeId;

        [DataMember]
        public Nullable<int> PageCount
        {
            get { return _pageCount; }
            set
            {
                if (_pageCount != value)
                {
                    PublishChanged("PageCount", _pageCount, value);
                    RecordOriginalNullableValue("PageCount", _pageCount);
                    _pageCount = value;
                    OnPropertyChanged("PageCount");
                }
            }
        }
        private Nullable<int> _pageCount;

        [DataMember]
        public Nullable<int> NameCount
        {
            get { return _nameCount; }
            set
            {
                if (_nameCount != value)
                {
                    PublishChanged("NameCount", _nameCount, value);
                    RecordOriginalNullableValue("NameCount", _nameCount);
                    _nameCount = value;
                    OnPropertyChanged("NameCount");
                }
            }
        }
        private Nullable<int> _nameCount;

        [DataMember]
        public Nullable<decimal> Consideration1
        {
            get { return _consideration1; }
            set
            {
                if (_consideration1 != value)
                {
                    PublishChanged("Consideration1", _consideration1, value);
                    RecordOriginalNullableValue("Consideration1", _consideration1);
                    _consideration1 = value;
                    OnPropertyChanged("Consideration1");
                }
            }
        }
        private Nullable<decimal> _consideration1;

        [DataMember]
        public Nullable<decimal> Consideration2
        {
            get { return _consideration2; }
            set
            {
                if (_consideration2 != value)
                {
                    PublishChanged("Consideration2", _consideration2, value);
                    RecordOriginalNullableValue("Consideration2", _consideration2);
                    _consideration2 = value;
                    OnPropertyChanged("Consideration2");
                }
            }
        }
        private Nullable<decimal> _consideration2;

        [DataMember]
        public Nullable<int> PublicSecurity
        {
            get { return _publicSecurity; }
            set
            {
                if (_publicSecurity != value)
                {
                    PublishChanged("PublicSecurity", _publicSecurity, value);
                    RecordOriginalNullableValue("PublicSecurity", _publicSecurity);
                    _publicSecurity = value;
                    OnPropertyChanged("PublicSecurity");
                }
            }
        }
        private Nullable<int> _publicSecurity;

    }
}
