/*
 * Holds a group of serializable properties of DocumentGA. Each setter does nothing when the new
 * value equals the current one. On a real change every setter runs the same sequence:
 * PublishChanged gets the property name with the old and new values, the old value goes to the
 * ChangeTracker, the backing field is assigned, and OnPropertyChanged is raised last. Nullable
 * value-type properties route the old value through RecordOriginalNullableValue, which records a
 * typed default when that value is null. The int and string properties hand the old value to the
 * ChangeTracker directly.
 */
namespace Landmark.Domain.MainModule.Entities {
    public partial class DocumentGA : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IDocumentGA {
        /// <summary>
        /// DataMemberAttribute includes the property in data-contract serialization. The lifted !=
        /// on long? treats two nulls as equal, so assigning null over null raises nothing.
        /// Assigning 5 over null counts as a change: it publishes (null, 5) and then records the
        /// old null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? SearchDocumentId {
            get {
                return this._searchDocumentId;
            }
            set {
                if ((this._searchDocumentId != value)) {
                    // Called before the assignment, so the backing field still holds the old value
                    // while PublishChanged runs; the old and new values also arrive as arguments.
                    this.PublishChanged("SearchDocumentId", this._searchDocumentId, value);
                    // The old value must be recorded before the next line; after the assignment
                    // the field already holds the new value and the original would be lost.
                    this.RecordOriginalNullableValue("SearchDocumentId", this._searchDocumentId);
                    this._searchDocumentId = value;
                    // Raised only after assignment, so a handler that reads SearchDocumentId sees
                    // the new value.
                    this.OnPropertyChanged("SearchDocumentId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Category {
            get {
                return this._category;
            }
            set {
                if ((this._category != value)) {
                    // Example: changing Category from null to 3 publishes (null, 3). The null old
                    // value then reaches RecordOriginalNullableValue, which records 0 if the type
                    // reported by TypeExtensions.GetDeclaredType matches GetNullableInt.
                    this.PublishChanged("Category", this._category, value);
                    this.RecordOriginalNullableValue("Category", this._category);
                    this._category = value;
                    this.OnPropertyChanged("Category");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PrepByUserId {
            get {
                return this._prepByUserId;
            }
            set {
                if ((this._prepByUserId != value)) {
                    this.PublishChanged("PrepByUserId", this._prepByUserId, value);
                    this.RecordOriginalNullableValue("PrepByUserId", this._prepByUserId);
                    this._prepByUserId = value;
                    this.OnPropertyChanged("PrepByUserId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? PrepByDate {
            get {
                return this._prepByDate;
            }
            set {
                if ((this._prepByDate != value)) {
                    this.PublishChanged("PrepByDate", this._prepByDate, value);
                    // A null old date is recorded as DateTime.MinValue if the declared type
                    // matches GetNullableDate. The tracker then receives the same value for a null
                    // date as for a real DateTime.MinValue.
                    this.RecordOriginalNullableValue("PrepByDate", this._prepByDate);
                    this._prepByDate = value;
                    this.OnPropertyChanged("PrepByDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? IndexByUserId {
            get {
                return this._indexByUserId;
            }
            set {
                if ((this._indexByUserId != value)) {
                    this.PublishChanged("IndexByUserId", this._indexByUserId, value);
                    // Same sequence as the other nullable ids: a non-null old id is recorded
                    // unchanged, and a null one is recorded as the default chosen by its declared
                    // type.
                    this.RecordOriginalNullableValue("IndexByUserId", this._indexByUserId);
                    this._indexByUserId = value;
                    this.OnPropertyChanged("IndexByUserId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? IndexDate {
            get {
                return this._indexDate;
            }
            set {
                if ((this._indexDate != value)) {
                    this.PublishChanged("IndexDate", this._indexDate, value);
                    this.RecordOriginalNullableValue("IndexDate", this._indexDate);
                    this._indexDate = value;
                    this.OnPropertyChanged("IndexDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? VerifyByUserId {
            get {
                return this._verifyByUserId;
            }
            set {
                if ((this._verifyByUserId != value)) {
                    this.PublishChanged("VerifyByUserId", this._verifyByUserId, value);
                    this.RecordOriginalNullableValue("VerifyByUserId", this._verifyByUserId);
                    this._verifyByUserId = value;
                    this.OnPropertyChanged("VerifyByUserId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? VerifyDate {
            get {
                return this._verifyDate;
            }
            set {
                if ((this._verifyDate != value)) {
                    this.PublishChanged("VerifyDate", this._verifyDate, value);
                    this.RecordOriginalNullableValue("VerifyDate", this._verifyDate);
                    this._verifyDate = value;
                    this.OnPropertyChanged("VerifyDate");
                }
            }
        }

        /// <summary>
        /// Security is a plain int, so it never holds null and equality is a simple value
        /// comparison.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Security {
            get {
                return this._security;
            }
            set {
                if ((this._security != value)) {
                    this.PublishChanged("Security", this._security, value);
                    // With no null case to handle, the old value skips RecordOriginalNullableValue
                    // and goes straight to ChangeTracker.RecordOriginalValue.
                    this.ChangeTracker.RecordOriginalValue("Security", this._security);
                    this._security = value;
                    this.OnPropertyChanged("Security");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? AcknowledgementDate {
            get {
                return this._acknowledgementDate;
            }
            set {
                if ((this._acknowledgementDate != value)) {
                    this.PublishChanged("AcknowledgementDate", this._acknowledgementDate, value);
                    this.RecordOriginalNullableValue("AcknowledgementDate", this._acknowledgementDate);
                    this._acknowledgementDate = value;
                    this.OnPropertyChanged("AcknowledgementDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? FilingDate {
            get {
                return this._filingDate;
            }
            set {
                if ((this._filingDate != value)) {
                    this.PublishChanged("FilingDate", this._filingDate, value);
                    // Setting FilingDate from a date back to null still counts as a change: the
                    // old value is non-null, so it is recorded as is, and only the new value is
                    // null.
                    this.RecordOriginalNullableValue("FilingDate", this._filingDate);
                    this._filingDate = value;
                    this.OnPropertyChanged("FilingDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? RedactStatus {
            get {
                return this._redactStatus;
            }
            set {
                if ((this._redactStatus != value)) {
                    this.PublishChanged("RedactStatus", this._redactStatus, value);
                    // Clearing a non-null RedactStatus records the old number itself. Setting a
                    // value over null records the default picked for the declared type.
                    this.RecordOriginalNullableValue("RedactStatus", this._redactStatus);
                    this._redactStatus = value;
                    this.OnPropertyChanged("RedactStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RedactKey {
            get {
                return this._redactKey;
            }
            set {
                // String != compares contents, not references, so assigning an equal string from
                // another instance does nothing. Null and the empty string differ, so switching
                // between them is published and tracked.
                if ((this._redactKey != value)) {
                    this.PublishChanged("RedactKey", this._redactKey, value);
                    // The old string, including null, goes directly to the ChangeTracker.
                    // Reference types get no default substitution because
                    // RecordOriginalNullableValue accepts only value types.
                    this.ChangeTracker.RecordOriginalValue("RedactKey", this._redactKey);
                    this._redactKey = value;
                    this.OnPropertyChanged("RedactKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? RedactId {
            get {
                return this._redactId;
            }
            set {
                if ((this._redactId != value)) {
                    this.PublishChanged("RedactId", this._redactId, value);
                    this.RecordOriginalNullableValue("RedactId", this._redactId);
                    this._redactId = value;
                    this.OnPropertyChanged("RedactId");
                }
            }
        }

        /// <summary>
        /// TextField1 through TextField5 repeat the RedactKey pattern: content comparison, direct
        /// recording of the old string, and notification after assignment.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextField1 {
            get {
                return this._textField1;
            }
            set {
                if ((this._textField1 != value)) {
                    this.PublishChanged("TextField1", this._textField1, value);
                    this.ChangeTracker.RecordOriginalValue("TextField1", this._textField1);
                    this._textField1 = value;
                    this.OnPropertyChanged("TextField1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextField2 {
            get {
                return this._textField2;
            }
            set {
                if ((this._textField2 != value)) {
                    this.PublishChanged("TextField2", this._textField2, value);
                    this.ChangeTracker.RecordOriginalValue("TextField2", this._textField2);
                    this._textField2 = value;
                    this.OnPropertyChanged("TextField2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextField3 {
            get {
                return this._textField3;
            }
            set {
                if ((this._textField3 != value)) {
                    this.PublishChanged("TextField3", this._textField3, value);
                    this.ChangeTracker.RecordOriginalValue("TextField3", this._textField3);
                    this._textField3 = value;
                    this.OnPropertyChanged("TextField3");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextField4 {
            get {
                return this._textField4;
            }
            set {
                if ((this._textField4 != value)) {
                    this.PublishChanged("TextField4", this._textField4, value);
                    this.ChangeTracker.RecordOriginalValue("TextField4", this._textField4);
                    this._textField4 = value;
                    this.OnPropertyChanged("TextField4");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextField5 {
            get {
                return this._textField5;
            }
            set {
                if ((this._textField5 != value)) {
                    this.PublishChanged("TextField5", this._textField5, value);
                    this.ChangeTracker.RecordOriginalValue("TextField5", this._textField5);
                    this._textField5 = value;
                    this.OnPropertyChanged("TextField5");
                }
            }
        }

        /// <summary>
        /// Passes the old value of a nullable value-type property to the ChangeTracker. The struct
        /// constraint limits T to value types, so the string properties cannot call it and record
        /// their old values directly.
        /// </summary>
        private void RecordOriginalNullableValue<T>(string propertyName, T? originalValue) where T : struct {
            if (originalValue.HasValue) {
                // A non-null T? boxes to its underlying value, so an old long? of 7 is recorded as
                // a boxed long 7. The return skips the default lookup below.
                this.ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }
            // For a null old value, the type returned by TypeExtensions.GetDeclaredType is
            // compared with each nullable type from TypeExtensions in turn. The first match
            // decides which typed default is recorded.
            System.Type declaredType = TypeExtensions.GetDeclaredType<T?>(originalValue);
            if (declaredType == TypeExtensions.GetNullableDate()) {
                // Reached for the date properties when the match is GetNullableDate: a null
                // PrepByDate, IndexDate, VerifyDate, AcknowledgementDate or FilingDate is recorded
                // as DateTime.MinValue.
                this.ChangeTracker.RecordOriginalValue(propertyName, System.DateTime.MinValue);
            } else if (declaredType == TypeExtensions.GetNullableBool()) {
                this.ChangeTracker.RecordOriginalValue(propertyName, false);
            } else if (declaredType == TypeExtensions.GetNullableInt()) {
                // Each default is written with its exact type: 0 as int, 0L as long, (short)0 and
                // decimal.Zero. The boxed type therefore matches the property's underlying type.
                this.ChangeTracker.RecordOriginalValue(propertyName, 0);
            } else if (declaredType == TypeExtensions.GetNullableLong()) {
                this.ChangeTracker.RecordOriginalValue(propertyName, 0L);
            } else if (declaredType == TypeExtensions.GetNullableInt16()) {
                this.ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            } else if (declaredType == TypeExtensions.GetNullableDecimal()) {
                // If none of the six comparisons matches, this call records nothing for the
                // property. A null old value of any other struct type leaves the ChangeTracker
                // without an entry from here.
                this.ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
            }
        }
    }
}
