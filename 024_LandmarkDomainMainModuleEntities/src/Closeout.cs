using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [KnownType(typeof(User))]
    [KnownType(typeof(CashDrop))]
    [DataContract(IsReference = true)]
    [ExcludeFromCodeCoverage]
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public class Closeout : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ICloseout
    {
        public override string ToString()
        {
            return "CloseOut (" + Id.ToString() + ") ";
        }

        public static Closeout CreateNew()
        {
            return new Closeout
            {
                CashierUserId = 0,
                CloseoutSequence = 0,
                StartingCash = 0m,
                EndingCash = 0m,
                TotalCash = 0m,
                SystemCash = 0m,
                CashOverShort = 0m,
                CheckCount = 0,
                TotalChecks = 0m,
                ChecksOverShort = 0m,
                CashierReconciled = false,
                CashierComments = "",
                SupervisorReconciled = false,
                SupervisorComments = ""
            };
        }

        public decimal TotalCashDrops
        {
            get
            {
                decimal total = 0m;
                foreach (CashDrop drop in CashDrops)
                {
                    total += drop.TotalCash.GetValueOrDefault();
                }
                return total;
            }
        }

        #region Primitive Properties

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
                    {
                        throw new InvalidOperationException(@"The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;

        [DataMember]
        public Nullable<long> CashierUserId
        {
            get { return _cashierUserId; }
            set
            {
                if (_cashierUserId != value)
                {
                    PublishChanged("CashierUserId", _cashierUserId, value);

                    if (_cashierUserId != null || typeof(long?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("CashierUserId", _cashierUserId);
                    }
                    else
                    {
                        Type effectiveType = _cashierUserId.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CashierUserId", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CashierUserId", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CashierUserId", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CashierUserId", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CashierUserId", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CashierUserId", default(Decimal));
                        }
                    }
                    if (!IsDeserializing)
                    {
                        if (Cashier != null && Cashier.Id != value)
                        {
                            Cashier = null;
                        }
                    }
                    _cashierUserId = value;
                    OnPropertyChanged("CashierUserId");
                }
            }
        }
        private Nullable<long> _cashierUserId;

        [DataMember]
        public Nullable<DateTime> CloseoutDate
        {
            get { return _closeoutDate; }
            set
            {
                if (_closeoutDate != value)
                {
                    PublishChanged("CloseoutDate", _closeoutDate, value);

                    if (_closeoutDate != null || typeof(DateTime?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("CloseoutDate", _closeoutDate);
                    }
                    else
                    {
                        Type effectiveType = _closeoutDate.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutDate", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutDate", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutDate", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutDate", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutDate", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutDate", default(Decimal));
                        }
                    }
                    _closeoutDate = value;
                    OnPropertyChanged("CloseoutDate");
                }
            }
        }
        private Nullable<DateTime> _closeoutDate;

        [DataMember]
        public Nullable<int> CloseoutSequence
        {
            get { return _closeoutSequence; }
            set
            {
                if (_closeoutSequence != value)
                {
                    PublishChanged("CloseoutSequence", _closeoutSequence, value);

                    if (_closeoutSequence != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("CloseoutSequence", _closeoutSequence);
                    }
                    else
                    {
                        Type effectiveType = _closeoutSequence.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutSequence", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutSequence", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutSequence", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutSequence", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutSequence", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CloseoutSequence", default(Decimal));
                        }
                    }
                    _closeoutSequence = value;
                    OnPropertyChanged("CloseoutSequence");
                }
            }
        }
        private Nullable<int> _closeoutSequence;

        [DataMember]
        public Nullable<decimal> StartingCash
        {
            get { return _startingCash; }
            set
            {
                if (_startingCash != value)
                {
                    PublishChanged("StartingCash", _startingCash, value);

                    if (_startingCash != null || typeof(decimal?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("StartingCash", _startingCash);
                    }
                    else
                    {
                        Type effectiveType = _startingCash.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("StartingCash", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("StartingCash", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("StartingCash", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("StartingCash", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("StartingCash", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("StartingCash", default(Decimal));
                        }
                    }
                    _startingCash = value;
                    OnPropertyChanged("StartingCash");
                }
            }
        }
        private Nullable<decimal> _startingCash;

        [DataMember]
        public Nullable<decimal> EndingCash
        {
            get { return _endingCash; }
            set
            {
                if (_endingCash != value)
                {
                    PublishChanged("EndingCash", _endingCash, value);

                    if (_endingCash != null || typeof(decimal?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("EndingCash", _endingCash);
                    }
                    else
                    {
                        Type effectiveType = _endingCash.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndingCash", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndingCash", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndingCash", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndingCash", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndingCash", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndingCash", default(Decimal));
                        }
                    }
                    _endingCash = value;
                    OnPropertyChanged("EndingCash");
                }
            }
        }
        private Nullable<decimal> _endingCash;

        [DataMember]
        public Nullable<decimal> TotalCash
        {
            get { return _totalCash; }
            set
            {
                if (_totalCash != value)
                {
                    PublishChanged("TotalCash", _totalCash, value);

                    if (_totalCash != null || typeof(decimal?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("TotalCash", _totalCash);
                    }
                    else
                    {
                        Type effectiveType = _totalCash.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TotalCash", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TotalCash", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TotalCash", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TotalCash", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TotalCash", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TotalCash", default(Decimal));
                        }
                    }
                    _totalCash = value;
                    OnPropertyChanged("TotalCash");
                }
            }
        }
        private Nullable<decimal> _totalCash;

        [DataMember]
        public Nullable<decimal> SystemCash
        {
            get { return _systemCash; }
            set
            {
                if (_systemCash != value)
                {
                    PublishChanged("SystemCash", _systemCash, value);

                    if (_systemCash != null || typeof(decimal?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("SystemCash", _systemCash);
                    }
                    else
                    {
                        Type effectiveType = _systemCash.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SystemCash", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SystemCash", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SystemCash", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SystemCash", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SystemCash", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SystemCash", default(Decimal));
                        }
                    }
                    _systemCash = value;
                    OnPropertyChanged("SystemCash");
                }
            }
        }
        private Nullable<decimal> _systemCash;

        [DataMember]
        public Nullable<decimal> CashOverShort
        {
            get { return _cashOverShort; }
            set
            {
                if (_cashOverShort != value)
                {
                    PublishChanged("CashOverShort", _cashOverShort, value);

                    if (_cashOverShort != null || typeof(decimal?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("CashOverShort", _cashOverShort);
                    }
                    else
                    {
                        Type effectiveType = _cashOverShort.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CashOverShort", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CashOverShort", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CashOverShort", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CashOverShort", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CashOverShort", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CashOverShort", default(Decimal));
                        }
                    }
                    _cashOverShort = value;
                    OnPropertyChanged("CashOverShort");
                }
            }
        }
        private Nullable<decimal> _cashOverShort;

        [DataMember]
        public Nullable<int> CheckCount
        {
            get { return _checkCount; }
            set
            {
                if (_checkCount != value)
                {
                    PublishChanged("CheckCount", _checkCount, value);

                    if (_checkCount != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("CheckCount", _checkCount);
                    }
                    else
                    {
                        Type effectiveType = _checkCount.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CheckCount", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CheckCount", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CheckCount", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CheckCount", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CheckCount", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CheckCount", default(Decimal));
                        }
                    }
                    _checkCount = value;
                    OnPropertyChanged("CheckCount");
                }
            }
        }
        private Nullable<int> _checkCount;

        [DataMember]
        public Nullable<decimal> TotalChecks
        {
            get { return _totalChecks; }
            set
            {
                if (_totalChecks != value)
                {
                    PublishChanged("TotalChecks", _totalChecks, value);

                    if (_totalChecks != null || typeof(decimal?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("TotalChecks", _totalChecks);
                    }
                    else
                    {
                        Type effectiveType = _totalChecks.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TotalChecks", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TotalChecks", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TotalChecks", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TotalChecks", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TotalChecks", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TotalChecks", default(Decimal));
                        }
                    }
                    _totalChecks = value;
                    OnPropertyChanged("TotalChecks");
                }
            }
        }
        private Nullable<decimal> _totalChecks;

        [DataMember]
        public Nullable<decimal> SystemChecks
        {
            get { return _systemChecks; }
            set
            {
                if (_systemChecks != value)
                {
                    PublishChanged("SystemChecks", _systemChecks, value);

                    if (_systemChecks != null || typeof(decimal?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("SystemChecks", _systemChecks);
                    }
                    else
                    {
                        Type effectiveType = _systemChecks.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SystemChecks", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SystemChecks", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SystemChecks", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SystemChecks", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SystemChecks", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SystemChecks", default(Decimal));
                        }
                    }
                    _systemChecks = value;
                    OnPropertyChanged("SystemChecks");
                }
            }
        }
        private Nullable<decimal> _systemChecks;

        [DataMember]
        public Nullable<decimal> ChecksOverShort
        {
            get { return _checksOverShort; }
            set
            {
                if (_checksOverShort != value)
                {
                    PublishChanged("ChecksOverShort", _checksOverShort, value);

                    if (_checksOverShort != null || typeof(decimal?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("ChecksOverShort", _checksOverShort);
                    }
                    else
                    {
                        Type effectiveType = _checksOverShort.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ChecksOverShort", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ChecksOverShort", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ChecksOverShort", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ChecksOverShort", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ChecksOverShort", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ChecksOverShort", default(Decimal));
                        }
                    }
                    _checksOverShort = value;
                    OnPropertyChanged("ChecksOverShort");
                }
            }
        }
        private Nullable<decimal> _checksOverShort;

        [DataMember]
        public Nullable<bool> CashierReconciled
        {
            get { return _cashierReconciled; }
            set
            {
                if (_cashierReconciled != value)
                {
                    PublishChanged("CashierReconciled", _cashierReconciled, value);

                    if (_cashierReconciled != null || typeof(bool?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("CashierReconciled", _cashierReconciled);
                    }
                    else
                    {
                        Type effectiveType = _cashierReconciled.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciled", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciled", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciled", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciled", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciled", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciled", default(Decimal));
                        }
                    }
                    _cashierReconciled = value;
                    OnPropertyChanged("CashierReconciled");
                }
            }
        }
        private Nullable<bool> _cashierReconciled;

        [DataMember]
        public Nullable<DateTime> CashierReconciledDate
        {
            get { return _cashierReconciledDate; }
            set
            {
                if (_cashierReconciledDate != value)
                {
                    PublishChanged("CashierReconciledDate", _cashierReconciledDate, value);

                    if (_cashierReconciledDate != null || typeof(DateTime?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("CashierReconciledDate", _cashierReconciledDate);
                    }
                    else
                    {
                        Type effectiveType = _cashierReconciledDate.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciledDate", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciledDate", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciledDate", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciledDate", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciledDate", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CashierReconciledDate", default(Decimal));
                        }
                    }
                    _cashierReconciledDate = value;
                    OnPropertyChanged("CashierReconciledDate");
                }
            }
        }
        private Nullable<DateTime> _cashierReconciledDate;

        [DataMember]
        public string CashierComments
        {
            get { return _cashierComments; }
            set
            {
                if (_cashierComments != value)
                {
                    PublishChanged("CashierComments", _cashierComments, value);

                    if (_cashierComments != null || typeof(string) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("CashierComments", _cashierComments);
                    }
                    else
                    {
                        Type effectiveType = _cashierComments.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CashierComments", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CashierComments", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CashierComments", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CashierComments", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CashierComments", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CashierComments", default(Decimal));
                        }
                    }
                    _cashierComments = value;
                    OnPropertyChanged("CashierComments");
                }
            }
        }
        private string _cashierComments;

        [DataMember]
        public Nullable<long> SupervisorUserId
        {
            get { return _supervisorUserId; }
            set
            {
                if (_supervisorUserId != value)
                {
                    PublishChanged("SupervisorUserId", _supervisorUserId, value);

                    if (_supervisorUserId != null || typeof(long?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("SupervisorUserId", _supervisorUserId);
                    }
                    else
                    {
                        Type effectiveType = _supervisorUserId.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorUserId", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorUserId", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorUserId", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorUserId", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorUserId", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorUserId", default(Decimal));
                        }
                    }
                    if (!IsDeserializing)
                    {
                        if (Supervisor != null && Supervisor.Id != value)
                        {
                            Supervisor = null;
                        }
                    }
                    _supervisorUserId = value;
                    OnPropertyChanged("SupervisorUserId");
                }
            }
        }
        private Nullable<long> _supervisorUserId;

        [DataMember]
        public Nullable<bool> SupervisorReconciled
        {
            get { return _supervisorReconciled; }
            set
            {
                if (_supervisorReconciled != value)
                {
                    PublishChanged("SupervisorReconciled", _supervisorReconciled, value);

                    if (_supervisorReconciled != null || typeof(bool?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("SupervisorReconciled", _supervisorReconciled);
                    }
                    else
                    {
                        Type effectiveType = _supervisorReconciled.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciled", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciled", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciled", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciled", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciled", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciled", default(Decimal));
                        }
                    }
                    _supervisorReconciled = value;
                    OnPropertyChanged("SupervisorReconciled");
                }
            }
        }
        private Nullable<bool> _supervisorReconciled;

        [DataMember]
        public Nullable<DateTime> SupervisorReconciledDate
        {
            get { return _supervisorReconciledDate; }
            set
            {
                if (_supervisorReconciledDate != value)
                {
                    PublishChanged("SupervisorReconciledDate", _supervisorReconciledDate, value);

                    if (_supervisorReconciledDate != null || typeof(DateTime?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("SupervisorReconciledDate", _supervisorReconciledDate);
                    }
                    else
                    {
                        Type effectiveType = _supervisorReconciledDate.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciledDate", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciledDate", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciledDate", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciledDate", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciledDate", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorReconciledDate", default(Decimal));
                        }
                    }
                    _supervisorReconciledDate = value;
                    OnPropertyChanged("SupervisorReconciledDate");
                }
            }
        }
        private Nullable<DateTime> _supervisorReconciledDate;

        [DataMember]
        public string SupervisorComments
        {
            get { return _supervisorComments; }
            set
            {
                if (_supervisorComments != value)
                {
                    PublishChanged("SupervisorComments", _supervisorComments, value);

                    if (_supervisorComments != null || typeof(string) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("SupervisorComments", _supervisorComments);
                    }
                    else
                    {
                        Type effectiveType = _supervisorComments.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorComments", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorComments", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorComments", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorComments", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorComments", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SupervisorComments", default(Decimal));
                        }
                    }
                    _supervisorComments = value;
                    OnPropertyChanged("SupervisorComments");
                }
            }
        }
        private string _supervisorComments;

        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);

                    if (_createByUserId != null || typeof(long) == typeof(string))
                        {
                        ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    }
                    else
                    {
                        Type effectiveType = _createByUserId.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CreateByUserId", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CreateByUserId", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CreateByUserId", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CreateByUserId", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CreateByUserId", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CreateByUserId", default(Decimal));
                        }
                    }
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;

        [DataMember]
        public DateTime CreateDate
        {
            get 
            {
                if (_createDate == DateTime.MinValue) return DateTime.Now;
                return _createDate; 
            }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);

                    if (_createDate != null || typeof(DateTime) == typeof(string))
                        {
                        ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    }
                    else
                    {
                        Type effectiveType = _createDate.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CreateDate", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CreateDate", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CreateDate", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CreateDate", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CreateDate", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CreateDate", default(Decimal));
                        }
                    }
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private DateTime _createDate;

        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);

                    if (_modifyByUserId != null || typeof(long?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type effectiveType = _modifyByUserId.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(Decimal));
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;

        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get 
            {
                if (_modifyDate == null) return DateTime.Now;
                return _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);

                    if (_modifyDate != null || typeof(DateTime?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type effectiveType = _modifyDate.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(Decimal));
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<DateTime> _modifyDate;

        [DataMember]
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    PublishChanged("Location", _location, value);

                    if (_location != null || typeof(string) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Location", _location);
                    }
                    else
                    {
                        Type effectiveType = _location.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Location", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Location", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Location", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Location", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Location", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Location", default(Decimal));
                        }
                    }
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
        }
        private string _location;

        [DataMember]
        public Nullable<int> Cent_1
        {
            get { return _cent_1; }
            set
            {
                if (_cent_1 != value)
                {
                    PublishChanged("Cent_1", _cent_1, value);

                    if (_cent_1 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Cent_1", _cent_1);
                    }
                    else
                    {
                        Type effectiveType = _cent_1.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_1", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_1", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_1", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_1", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_1", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_1", default(Decimal));
                        }
                    }
                    _cent_1 = value;
                    OnPropertyChanged("Cent_1");
                }
            }
        }
        private Nullable<int> _cent_1;

        [DataMember]
        public Nullable<int> Cent_5
        {
            get { return _cent_5; }
            set
            {
                if (_cent_5 != value)
                {
                    PublishChanged("Cent_5", _cent_5, value);

                    if (_cent_5 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Cent_5", _cent_5);
                    }
                    else
                    {
                        Type effectiveType = _cent_5.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_5", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_5", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_5", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_5", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_5", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_5", default(Decimal));
                        }
                    }
                    _cent_5 = value;
                    OnPropertyChanged("Cent_5");
                }
            }
        }
        private Nullable<int> _cent_5;

        [DataMember]
        public Nullable<int> Cent_10
        {
            get { return _cent_10; }
            set
            {
                if (_cent_10 != value)
                {
                    PublishChanged("Cent_10", _cent_10, value);

                    if (_cent_10 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Cent_10", _cent_10);
                    }
                    else
                    {
                        Type effectiveType = _cent_10.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_10", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_10", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_10", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_10", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_10", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_10", default(Decimal));
                        }
                    }
                    _cent_10 = value;
                    OnPropertyChanged("Cent_10");
                }
            }
        }
        private Nullable<int> _cent_10;

        [DataMember]
        public Nullable<int> Cent_25
        {
            get { return _cent_25; }
            set
            {
                if (_cent_25 != value)
                {
                    PublishChanged("Cent_25", _cent_25, value);

                    if (_cent_25 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Cent_25", _cent_25);
                    }
                    else
                    {
                        Type effectiveType = _cent_25.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_25", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_25", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_25", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_25", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_25", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_25", default(Decimal));
                        }
                    }
                    _cent_25 = value;
                    OnPropertyChanged("Cent_25");
                }
            }
        }
        private Nullable<int> _cent_25;

        [DataMember]
        public Nullable<int> Cent_50
        {
            get { return _cent_50; }
            set
            {
                if (_cent_50 != value)
                {
                    PublishChanged("Cent_50", _cent_50, value);

                    if (_cent_50 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Cent_50", _cent_50);
                    }
                    else
                    {
                        Type effectiveType = _cent_50.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_50", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_50", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_50", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_50", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_50", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_50", default(Decimal));
                        }
                    }
                    _cent_50 = value;
                    OnPropertyChanged("Cent_50");
                }
            }
        }
        private Nullable<int> _cent_50;

        [DataMember]
        public Nullable<int> Cent_100
        {
            get { return _cent_100; }
            set
            {
                if (_cent_100 != value)
                {
                    PublishChanged("Cent_100", _cent_100, value);

                    if (_cent_100 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Cent_100", _cent_100);
                    }
                    else
                    {
                        Type effectiveType = _cent_100.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_100", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_100", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_100", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_100", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_100", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Cent_100", default(Decimal));
                        }
                    }
                    _cent_100 = value;
                    OnPropertyChanged("Cent_100");
                }
            }
        }
        private Nullable<int> _cent_100;

        [DataMember]
        public Nullable<int> Dollar_1
        {
            get { return _dollar_1; }
            set
            {
                if (_dollar_1 != value)
                {
                    PublishChanged("Dollar_1", _dollar_1, value);

                    if (_dollar_1 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Dollar_1", _dollar_1);
                    }
                    else
                    {
                        Type effectiveType = _dollar_1.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_1", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_1", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_1", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_1", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_1", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_1", default(Decimal));
                        }
                    }
                    _dollar_1 = value;
                    OnPropertyChanged("Dollar_1");
                }
            }
        }
        private Nullable<int> _dollar_1;

        [DataMember]
        public Nullable<int> Dollar_2
        {
            get { return _dollar_2; }
            set
            {
                if (_dollar_2 != value)
                {
                    PublishChanged("Dollar_2", _dollar_2, value);

                    if (_dollar_2 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Dollar_2", _dollar_2);
                    }
                    else
                    {
                        Type effectiveType = _dollar_2.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_2", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_2", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_2", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_2", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_2", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_2", default(Decimal));
                        }
                    }
                    _dollar_2 = value;
                    OnPropertyChanged("Dollar_2");
                }
            }
        }
        private Nullable<int> _dollar_2;

        [DataMember]
        public Nullable<int> Dollar_5
        {
            get { return _dollar_5; }
            set
            {
                if (_dollar_5 != value)
                {
                    PublishChanged("Dollar_5", _dollar_5, value);

                    if (_dollar_5 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Dollar_5", _dollar_5);
                    }
                    else
                    {
                        Type effectiveType = _dollar_5.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_5", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_5", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_5", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_5", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_5", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_5", default(Decimal));
                        }
                    }
                    _dollar_5 = value;
                    OnPropertyChanged("Dollar_5");
                }
            }
        }
        private Nullable<int> _dollar_5;

        [DataMember]
        public Nullable<int> Dollar_10
        {
            get { return _dollar_10; }
            set
            {
                if (_dollar_10 != value)
                {
                    PublishChanged("Dollar_10", _dollar_10, value);

                    if (_dollar_10 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Dollar_10", _dollar_10);
                    }
                    else
                    {
                        Type effectiveType = _dollar_10.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_10", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_10", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_10", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_10", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_10", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_10", default(Decimal));
                        }
                    }
                    _dollar_10 = value;
                    OnPropertyChanged("Dollar_10");
                }
            }
        }
        private Nullable<int> _dollar_10;

        [DataMember]
        public Nullable<int> Dollar_20
        {
            get { return _dollar_20; }
            set
            {
                if (_dollar_20 != value)
                {
                    PublishChanged("Dollar_20", _dollar_20, value);

                    if (_dollar_20 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Dollar_20", _dollar_20);
                    }
                    else
                    {
                        Type effectiveType = _dollar_20.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_20", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_20", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_20", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_20", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_20", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_20", default(Decimal));
                        }
                    }
                    _dollar_20 = value;
                    OnPropertyChanged("Dollar_20");
                }
            }
        }
        private Nullable<int> _dollar_20;

        [DataMember]
        public Nullable<int> Dollar_50
        {
            get { return _dollar_50; }
            set
            {
                if (_dollar_50 != value)
                {
                    PublishChanged("Dollar_50", _dollar_50, value);

                    if (_dollar_50 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Dollar_50", _dollar_50);
                    }
                    else
                    {
                        Type effectiveType = _dollar_50.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_50", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_50", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_50", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_50", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_50", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_50", default(Decimal));
                        }
                    }
                    _dollar_50 = value;
                    OnPropertyChanged("Dollar_50");
                }
            }
        }
        private Nullable<int> _dollar_50;

        [DataMember]
        public Nullable<int> Dollar_100
        {
            get { return _dollar_100; }
            set
            {
                if (_dollar_100 != value)
                {
                    PublishChanged("Dollar_100", _dollar_100, value);

                    if (_dollar_100 != null || typeof(int?) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("Dollar_100", _dollar_100);
                    }
                    else
                    {
                        Type effectiveType = _dollar_100.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_100", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_100", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_100", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_100", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_100", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Dollar_100", default(Decimal));
                        }
                    }
                    _dollar_100 = value;
                    OnPropertyChanged("Dollar_100");
                }
            }
        }
        private Nullable<int> _dollar_100;

        [DataMember]
        public string DepositID
        {
            get { return _depositID; }
            set
            {
                if (_depositID != value)
                {
                    PublishChanged("DepositID", _depositID, value);

                    if (_depositID != null || typeof(string) == typeof(string))
                    {
                               ChangeTracker.RecordOriginalValue("DepositID", _depositID);
                    }
                    else
                    {
                        Type effectiveType = _depositID.GetDeclaredType();
                        if (effectiveType == TypeExtensions.GetNullableDate())
                        {
                             ChangeTracker.RecordOriginalValue("DepositID", default(DateTime));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DepositID", default(Boolean));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt())
                        {
                             ChangeTracker.RecordOriginalValue("DepositID", default(Int32));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableLong())
                        {
                             ChangeTracker.RecordOriginalValue("DepositID", default(long));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableInt16())
                        {
                             ChangeTracker.RecordOriginalValue("DepositID", default(Int16));
                        }
                        else if (effectiveType == TypeExtensions.GetNullableDecimal())
                        {
                             ChangeTracker.RecordOriginalValue("DepositID", default(Decimal));
                        }
                    }
                    _depositID = value;
                    OnPropertyChanged("DepositID");
                }
            }
        }
        private string _depositID;

        #endregion

        #region Navigation Properties
        
        [DataMember]
        public User Cashier
        {
            get { return _cashier; }
            set
            {
                if (!ReferenceEquals(_cashier, value))
            {
                    var previousValue = _cashier;
                    _cashier = value;
                    FixupCashier(previousValue);
                    OnNavigationPropertyChanged("Cashier");
                }
            }
        }
        private User _cashier;
        
        [DataMember]
        public User Supervisor
        {
            get { return _supervisor; }
            set
            {
                if (!ReferenceEquals(_supervisor, value))
            {
                    var previousValue = _supervisor;
                    _supervisor = value;
                    FixupSupervisor(previousValue);
                    OnNavigationPropertyChanged("Supervisor");
                }
            }
        }
        private User _supervisor;
        
        [DataMember]
        public TrackableCollection<CashDrop> CashDrops
        {
            get
            {
                if (_cashDrops == null)
                {
                    _cashDrops = new TrackableCollection<CashDrop>();
                    _cashDrops.CollectionChanged += FixupCashDrops;
                }
                return _cashDrops;
            }
            set
            {
                if (!ReferenceEquals(_cashDrops, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
        
                    if (_cashDrops != null)
                    {
                        _cashDrops.CollectionChanged -= FixupCashDrops;
                    }
                    _cashDrops = value;
                    if (_cashDrops != null)
                    {
                        _cashDrops.CollectionChanged += FixupCashDrops;
                    }
                    OnNavigationPropertyChanged("CashDrops");
                }
            }
        }
        private TrackableCollection<CashDrop> _cashDrops;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
                Dirty = true;
        }
        
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion
     
        #region ChangeTracking
    
        #region ChangeTracker
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker 
        { 
            get 
            {
                if (_changeTracker == null) 
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker; 
            }
            set
            {
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
    
    private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
    {
        if (e.NewState == ObjectState.Deleted)
        {
           ClearNavigationProperties();
        }
    }
    
        #endregion
    
        #region Deserialization
        
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        #endregion
           
        #region ClearNavigationProperties
    
        protected virtual void ClearNavigationProperties()
        { 
            Cashier = null;
            Supervisor = null;
            CashDrops.Clear();
        }
    
        #endregion
    
        #region Association Fixup
        
        private void FixupCashier(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (Cashier != null)
            {
                CashierUserId = Cashier.Id;
            }
            else if (!skipKeys)
            {
                CashierUserId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Cashier")
                    && ChangeTracker.OriginalValues["Cashier"] == Cashier)
                {
                    ChangeTracker.OriginalValues.Remove("Cashier");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cashier", previousValue);
                }
                if (Cashier != null && !Cashier.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cashier.StartTracking();
                }
            }
        }
        
        private void FixupSupervisor(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (Supervisor != null)
            {
                SupervisorUserId = Supervisor.Id;
            }
            else if (!skipKeys)
            {
                SupervisorUserId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Supervisor")
                    && ChangeTracker.OriginalValues["Supervisor"] == Supervisor)
                {
                    ChangeTracker.OriginalValues.Remove("Supervisor");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Supervisor", previousValue);
                }
                if (Supervisor != null && !Supervisor.ChangeTracker.ChangeTrackingEnabled)
                {
                    Supervisor.StartTracking();
                }
            }
        }
        
        private void FixupCashDrops(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (CashDrop item in e.NewItems)
                {
                    item.Closeout = this;
    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
    
                        ChangeTracker.RecordAdditionToCollectionProperties("CashDrops", item);
    
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (CashDrop item in e.OldItems)
                {
                    if (ReferenceEquals(item.Closeout, this))
                    {
                        item.Closeout = null;
                    }
    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CashDrops", item);
                    }
                }
            }
        }
        #endregion
    
        #endregion
    }
}
