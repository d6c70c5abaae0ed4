/*
 * Holds DocumentGA's scan, image QC, return, preparation and cashier fields as nullable ids,
 * dates, durations and location strings, each behind a property whose setter runs one fixed
 * sequence. A setter does nothing when the new value equals the stored one. Otherwise it passes
 * the property name, old value and new value to PublishChanged, hands the old value to
 * ChangeTracker.RecordOriginalValue, stores the new value, and then calls OnPropertyChanged with
 * the same name. When the old value is null and the property is not a string, a type-specific
 * placeholder chosen through TypeExtensions is recorded instead of null. The backing fields,
 * PublishChanged, ChangeTracker and OnPropertyChanged all come from the rest of the partial class,
 * and each setter passes its own property name as a string literal.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using FENRIZA.Domain.Core.Entities;
namespace Landmark.Domain.MainModule.Entities
{
	public partial class DocumentGA : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentGA
	{
		#region Primitive Properties
	
		/// <summary>
		/// DataMember makes the data contract serializer include this property. A serialized entity
		/// therefore carries the batch id alongside the tracked values.
		/// </summary>
		[DataMember]
		public Nullable<long> BackPostBatchId
		{
			get
			{
				// The getter returns the backing field directly. Reading never touches the change
				// tracker or raises any notification.
				return _backPostBatchId;
			}
			set
			{
	// The lifted != on Nullable<long> treats two nulls as equal, so setting null over null does
	// nothing. Changing 17 to 42, or null to 42, goes on to the tracking steps below.
	if (_backPostBatchId != value)
	{
		// PublishChanged receives the old and new values explicitly and runs before the field is
		// overwritten. Both values are still distinct at this point.
		PublishChanged("BackPostBatchId", _backPostBatchId, value);
		// The typeof comparison is false for Nullable<long>, so the branch rests on the null test
		// alone. With an old value of 17 the old value is recorded as is; with null the
		// placeholder chain below runs.
		if (_backPostBatchId != null || (typeof(Nullable<long>) == typeof(string)))
		{
			// Recording must happen before the assignment further down. If it were moved after,
			// the tracker would record the new value as the original.
			ChangeTracker.RecordOriginalValue("BackPostBatchId", _backPostBatchId);
		}
		else
		{
			// The type reported for the old value decides which placeholder replaces null. Each
			// branch compares it against one TypeExtensions nullable type in turn.
			var declaredType = TypeExtensions.GetDeclaredType(_backPostBatchId);
			// The six candidates are nullable date, bool, int, long, Int16 and decimal. If
			// GetDeclaredType reports none of them, no original value is recorded for this change.
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("BackPostBatchId", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("BackPostBatchId", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("BackPostBatchId", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				// A long zero placeholder, so a long-typed original is recorded as 0L rather than
				// null.
				ChangeTracker.RecordOriginalValue("BackPostBatchId", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("BackPostBatchId", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("BackPostBatchId", Decimal.Zero);
			}
		}
		// The field changes only after PublishChanged and the original-value recording have seen
		// the old value.
		_backPostBatchId = value;
		// The notification comes last, so the field already holds the new value when it is raised.
		// The literal must match the property name exactly for name-based listeners to react.
		OnPropertyChanged("BackPostBatchId");
	}
			}
		}
	
		[DataMember]
		public Nullable<System.DateTime> ScanDate
		{
			get
			{
				// Returns the stored scan date unchanged, null included.
				return _scanDate;
			}
			set
			{
	// DateTime equality compares ticks only. Assigning the same instant with a different
	// DateTimeKind counts as no change and skips publishing, tracking and notification.
	if (_scanDate != value)
	{
		// Passing a new scan date over an earlier one sends both dates to PublishChanged, e.g. the
		// old day and the corrected day.
		PublishChanged("ScanDate", _scanDate, value);
		// For Nullable<DateTime> the type test is false. An existing date is recorded directly,
		// while a null date goes through the placeholder chain.
		if (_scanDate != null || (typeof(Nullable<System.DateTime>) == typeof(string)))
		{
			ChangeTracker.RecordOriginalValue("ScanDate", _scanDate);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_scanDate);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				// DateTime.MinValue stands in for a missing original date when the reported type
				// is the nullable date type.
				ChangeTracker.RecordOriginalValue("ScanDate", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ScanDate", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ScanDate", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ScanDate", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ScanDate", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ScanDate", Decimal.Zero);
			}
		}
		// Stores the new date, which may be null to clear the scan date; clearing is a change when
		// a date was set before.
		_scanDate = value;
		// Raised after the store, under the exact name ScanDate.
		OnPropertyChanged("ScanDate");
	}
			}
		}
	
		[DataMember]
		public Nullable<long> ScanByUserId
		{
			get
			{
				// Returns the stored user id; null means no id has been set.
				return _scanByUserId;
			}
			set
			{
	// Setting 9 over 9 is ignored. Setting 9 over null proceeds, and because the old value is null
	// the original is recorded through the placeholder chain.
	if (_scanByUserId != value)
	{
		PublishChanged("ScanByUserId", _scanByUserId, value);
		if (_scanByUserId != null || (typeof(Nullable<long>) == typeof(string)))
		{
			// A non-null previous user id is recorded unchanged as the original value.
			ChangeTracker.RecordOriginalValue("ScanByUserId", _scanByUserId);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_scanByUserId);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ScanByUserId", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ScanByUserId", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ScanByUserId", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ScanByUserId", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ScanByUserId", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ScanByUserId", Decimal.Zero);
			}
		}
		// The field is assigned only after the original value has been captured.
		_scanByUserId = value;
		// Notifies under ScanByUserId after the new id is stored.
		OnPropertyChanged("ScanByUserId");
	}
			}
		}
	
		[DataMember]
		public Nullable<System.DateTime> ImageQCDate
		{
			get
			{
				// Returns the stored image QC date directly.
				return _imageQCDate;
			}
			set
			{
	// Same tick-based comparison as ScanDate. An identical instant is ignored, whatever its
	// DateTimeKind.
	if (_imageQCDate != value)
	{
		PublishChanged("ImageQCDate", _imageQCDate, value);
		if (_imageQCDate != null || (typeof(Nullable<System.DateTime>) == typeof(string)))
		{
			// An existing QC date is recorded as the original before it is replaced.
			ChangeTracker.RecordOriginalValue("ImageQCDate", _imageQCDate);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_imageQCDate);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				// Placeholder for a null original QC date when the declared type is the nullable
				// date.
				ChangeTracker.RecordOriginalValue("ImageQCDate", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDate", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDate", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDate", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDate", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDate", Decimal.Zero);
			}
		}
		// Stores the new QC date after tracking has completed.
		_imageQCDate = value;
		// The notification name must stay ImageQCDate to match the property.
		OnPropertyChanged("ImageQCDate");
	}
			}
		}
	
		[DataMember]
		public Nullable<long> ImageQCByUserId
		{
			get
			{
				return _imageQCByUserId;
			}
			set
			{
	// Compares nullable longs; null to null is no change, any id to a different id or to null is a
	// change.
	if (_imageQCByUserId != value)
	{
		PublishChanged("ImageQCByUserId", _imageQCByUserId, value);
		if (_imageQCByUserId != null || (typeof(Nullable<long>) == typeof(string)))
		{
			// The previous QC user id, when present, is the recorded original.
			ChangeTracker.RecordOriginalValue("ImageQCByUserId", _imageQCByUserId);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_imageQCByUserId);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ImageQCByUserId", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ImageQCByUserId", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ImageQCByUserId", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ImageQCByUserId", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ImageQCByUserId", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ImageQCByUserId", Decimal.Zero);
			}
		}
		// Assignment follows the tracking steps so the recorded original is the old id.
		_imageQCByUserId = value;
		// Notification follows the assignment under the name ImageQCByUserId.
		OnPropertyChanged("ImageQCByUserId");
	}
			}
		}
	
		[DataMember]
		public Nullable<System.DateTime> ReturnDate
		{
			get
			{
				return _returnDate;
			}
			set
			{
	// Return dates follow the same tick comparison used by the other date properties here.
	if (_returnDate != value)
	{
		PublishChanged("ReturnDate", _returnDate, value);
		if (_returnDate != null || (typeof(Nullable<System.DateTime>) == typeof(string)))
		{
			// A previously set return date is recorded unchanged.
			ChangeTracker.RecordOriginalValue("ReturnDate", _returnDate);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_returnDate);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ReturnDate", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ReturnDate", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ReturnDate", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ReturnDate", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ReturnDate", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ReturnDate", Decimal.Zero);
			}
		}
		// Stores the new return date, null allowed.
		_returnDate = value;
		// Raised last, under ReturnDate.
		OnPropertyChanged("ReturnDate");
	}
			}
		}
	
		[DataMember]
		public Nullable<long> ReturnByUserId
		{
			get
			{
				return _returnByUserId;
			}
			set
			{
	// Clearing a set user id to null is a change and runs the full tracking sequence.
	if (_returnByUserId != value)
	{
		PublishChanged("ReturnByUserId", _returnByUserId, value);
		if (_returnByUserId != null || (typeof(Nullable<long>) == typeof(string)))
		{
			// Records the previous returning user id when one exists.
			ChangeTracker.RecordOriginalValue("ReturnByUserId", _returnByUserId);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_returnByUserId);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ReturnByUserId", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ReturnByUserId", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ReturnByUserId", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ReturnByUserId", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ReturnByUserId", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ReturnByUserId", Decimal.Zero);
			}
		}
		// The new id is stored after tracking.
		_returnByUserId = value;
		// Notifies under ReturnByUserId.
		OnPropertyChanged("ReturnByUserId");
	}
			}
		}
	
		[DataMember]
		public string ScanLocation
		{
			get
			{
				// Returns the stored string; it may be null or empty.
				return _scanLocation;
			}
			set
			{
	// String != compares content ordinally. "A" to "a" is a change, and null to "" is also a
	// change because null and the empty string differ.
	if (_scanLocation != value)
	{
		PublishChanged("ScanLocation", _scanLocation, value);
		// The typeof comparison is true for a string property, so the old value is always recorded
		// directly, null included. The placeholder chain below does not run for ScanLocation.
		if (_scanLocation != null || (typeof(string) == typeof(string)))
		{
			// The recorded original can therefore be null, unlike the placeholders used for
			// nullable value types.
			ChangeTracker.RecordOriginalValue("ScanLocation", _scanLocation);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_scanLocation);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ScanLocation", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ScanLocation", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ScanLocation", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ScanLocation", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ScanLocation", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ScanLocation", Decimal.Zero);
			}
		}
		// Stores the new location text as given, with no trimming or length check in this setter.
		_scanLocation = value;
		// Notifies under ScanLocation once the text is stored.
		OnPropertyChanged("ScanLocation");
	}
			}
		}
	
		[DataMember]
		public Nullable<int> ScanDuration
		{
			get
			{
				// Returns the stored scan duration, null when unset.
				return _scanDuration;
			}
			set
			{
	// Changing 30 to 45 proceeds; setting 45 again is ignored. The setter applies no range check,
	// so zero and negative values are stored like any other int.
	if (_scanDuration != value)
	{
		PublishChanged("ScanDuration", _scanDuration, value);
		if (_scanDuration != null || (typeof(Nullable<int>) == typeof(string)))
		{
			// A previous duration such as 30 is recorded as the original before 45 replaces it.
			ChangeTracker.RecordOriginalValue("ScanDuration", _scanDuration);
		}
		else
		{
			// Only a null previous duration reaches this type lookup.
			var declaredType = TypeExtensions.GetDeclaredType(_scanDuration);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ScanDuration", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ScanDuration", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				// An int zero placeholder, matching the value type of this property when the
				// reported type is the nullable int.
				ChangeTracker.RecordOriginalValue("ScanDuration", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ScanDuration", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ScanDuration", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ScanDuration", Decimal.Zero);
			}
		}
		// Stores the new duration after PublishChanged and tracking.
		_scanDuration = value;
		// Notifies under ScanDuration.
		OnPropertyChanged("ScanDuration");
	}
			}
		}
	
		[DataMember]
		public string PrepLocation
		{
			get
			{
				return _prepLocation;
			}
			set
			{
	// Ordinal string comparison, as for ScanLocation; a whitespace or case difference counts as a
	// change.
	if (_prepLocation != value)
	{
		PublishChanged("PrepLocation", _prepLocation, value);
		// True for strings, so the old prep location, null or not, is recorded directly.
		if (_prepLocation != null || (typeof(string) == typeof(string)))
		{
			ChangeTracker.RecordOriginalValue("PrepLocation", _prepLocation);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_prepLocation);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("PrepLocation", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("PrepLocation", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("PrepLocation", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("PrepLocation", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("PrepLocation", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("PrepLocation", Decimal.Zero);
			}
		}
		// Stores the new prep location without normalizing it.
		_prepLocation = value;
		// Notifies under PrepLocation.
		OnPropertyChanged("PrepLocation");
	}
			}
		}
	
		[DataMember]
		public Nullable<int> PrepDuration
		{
			get
			{
				return _prepDuration;
			}
			set
			{
	// Nullable int comparison; null to 0 is a change because null and zero differ.
	if (_prepDuration != value)
	{
		PublishChanged("PrepDuration", _prepDuration, value);
		if (_prepDuration != null || (typeof(Nullable<int>) == typeof(string)))
		{
			// The previous prep duration is recorded when it is not null.
			ChangeTracker.RecordOriginalValue("PrepDuration", _prepDuration);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_prepDuration);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("PrepDuration", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("PrepDuration", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("PrepDuration", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("PrepDuration", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("PrepDuration", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("PrepDuration", Decimal.Zero);
			}
		}
		// Stores the new prep duration.
		_prepDuration = value;
		// Notifies under PrepDuration.
		OnPropertyChanged("PrepDuration");
	}
			}
		}
	
		[DataMember]
		public string ImageQCLocation
		{
			get
			{
				return _imageQCLocation;
			}
			set
			{
	// Any textual difference in the QC location, including case, triggers the tracking sequence.
	if (_imageQCLocation != value)
	{
		PublishChanged("ImageQCLocation", _imageQCLocation, value);
		// The string type test makes this branch run for every change, so a null old location is
		// recorded as null.
		if (_imageQCLocation != null || (typeof(string) == typeof(string)))
		{
			ChangeTracker.RecordOriginalValue("ImageQCLocation", _imageQCLocation);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_imageQCLocation);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ImageQCLocation", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ImageQCLocation", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ImageQCLocation", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ImageQCLocation", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ImageQCLocation", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ImageQCLocation", Decimal.Zero);
			}
		}
		// Stores the new QC location.
		_imageQCLocation = value;
		// Notifies under ImageQCLocation.
		OnPropertyChanged("ImageQCLocation");
	}
			}
		}
	
		[DataMember]
		public Nullable<int> ImageQCDuration
		{
			get
			{
				return _imageQCDuration;
			}
			set
			{
	// Follows the same rules as the other durations: same value ignored, null and zero distinct.
	if (_imageQCDuration != value)
	{
		PublishChanged("ImageQCDuration", _imageQCDuration, value);
		if (_imageQCDuration != null || (typeof(Nullable<int>) == typeof(string)))
		{
			// Records the previous QC duration when present.
			ChangeTracker.RecordOriginalValue("ImageQCDuration", _imageQCDuration);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_imageQCDuration);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDuration", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDuration", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDuration", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDuration", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDuration", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ImageQCDuration", Decimal.Zero);
			}
		}
		// Stores the new QC duration after the original is captured.
		_imageQCDuration = value;
		// Notifies under ImageQCDuration.
		OnPropertyChanged("ImageQCDuration");
	}
			}
		}
	
		[DataMember]
		public string CashierLocation
		{
			get
			{
				return _cashierLocation;
			}
			set
			{
	// Compares cashier location text ordinally before doing any tracking.
	if (_cashierLocation != value)
	{
		PublishChanged("CashierLocation", _cashierLocation, value);
		// Always records the old cashier location directly because the property is a string.
		if (_cashierLocation != null || (typeof(string) == typeof(string)))
		{
			ChangeTracker.RecordOriginalValue("CashierLocation", _cashierLocation);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_cashierLocation);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("CashierLocation", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("CashierLocation", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("CashierLocation", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("CashierLocation", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("CashierLocation", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("CashierLocation", Decimal.Zero);
			}
		}
		// Stores the new cashier location.
		_cashierLocation = value;
		// Notifies under CashierLocation.
		OnPropertyChanged("CashierLocation");
	}
			}
		}
	
		[DataMember]
		public Nullable<int> CashierDuration
		{
			get
			{
				return _cashierDuration;
			}
			set
			{
	// A change from 12 to null clears the cashier duration and still publishes and tracks the old
	// 12.
	if (_cashierDuration != value)
	{
		PublishChanged("CashierDuration", _cashierDuration, value);
		if (_cashierDuration != null || (typeof(Nullable<int>) == typeof(string)))
		{
			// The old cashier duration is recorded as the original when it has a value.
			ChangeTracker.RecordOriginalValue("CashierDuration", _cashierDuration);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_cashierDuration);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("CashierDuration", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("CashierDuration", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("CashierDuration", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("CashierDuration", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("CashierDuration", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("CashierDuration", Decimal.Zero);
			}
		}
		// Assignment follows tracking, as in every setter here.
		_cashierDuration = value;
		// Notifies under CashierDuration.
		OnPropertyChanged("CashierDuration");
	}
			}
		}
	
		[DataMember]
		public string ReturnLocation
		{
			get
			{
				return _returnLocation;
			}
			set
			{
	// Same ordinal text comparison as the other location properties.
	if (_returnLocation != value)
	{
		PublishChanged("ReturnLocation", _returnLocation, value);
		// Records the old return location directly, null included, since the property is a string.
		if (_returnLocation != null || (typeof(string) == typeof(string)))
		{
			ChangeTracker.RecordOriginalValue("ReturnLocation", _returnLocation);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_returnLocation);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ReturnLocation", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ReturnLocation", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ReturnLocation", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ReturnLocation", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ReturnLocation", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ReturnLocation", Decimal.Zero);
			}
		}
		// Stores the new return location.
		_returnLocation = value;
		// Notifies under ReturnLocation.
		OnPropertyChanged("ReturnLocation");
	}
			}
		}
	
		[DataMember]
		public Nullable<int> ReturnDuration
		{
			get
			{
				return _returnDuration;
			}
			set
			{
	// Only a differing nullable int value continues past this check.
	if (_returnDuration != value)
	{
		PublishChanged("ReturnDuration", _returnDuration, value);
		if (_returnDuration != null || (typeof(Nullable<int>) == typeof(string)))
		{
			// Records the previous return duration when it is not null.
			ChangeTracker.RecordOriginalValue("ReturnDuration", _returnDuration);
		}
		else
		{
			var declaredType = TypeExtensions.GetDeclaredType(_returnDuration);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue("ReturnDuration", DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue("ReturnDuration", false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue("ReturnDuration", 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue("ReturnDuration", 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue("ReturnDuration", (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue("ReturnDuration", Decimal.Zero);
			}
		}
		// Stores the new return duration after tracking.
		_returnDuration = value;
		// Raised last, under ReturnDuration, after the new value is in place.
		OnPropertyChanged("ReturnDuration");
	}
			}
		}

		#endregion
	}
}
