/*
 * Holds the book, page, clerk-file, recording, return-address, audit, notes and status values of a
 * recorded document as serializable properties, and every setter follows the same change pipeline.
 * On a real change a setter first passes the property name with the old and new values to
 * PublishChanged. It then hands the old value to ChangeTracker.RecordOriginalValue, stores the new
 * value in the backing field, and last calls OnPropertyChanged with the same name. Those members
 * and the backing fields live in the Publisher base or another part of this partial class. Two
 * getters, CreateDate and ModifyDate, return the current local time when nothing is stored.
 */
using FENRIZA.Domain.Core.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities;

public partial class DocumentGA : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentGA
{
	/// <summary>
	/// Marked for data-contract serialization, so renaming this property changes its serialized
	/// member name. The same holds for every property below that carries the attribute.
	/// </summary>
	[DataMember]
	public string BookNumber
	{
		get
		{
			return _bookNumber;
		}
		set
		{
			// String != compares by value, not by reference, so assigning an equal string from a
			// different instance does nothing. It causes no publish, no tracking and no
			// notification.
			if (_bookNumber != value)
			{
				// Runs before anything is recorded or stored, so it receives the value being
				// replaced together with the incoming one.
				PublishChanged("BookNumber", _bookNumber, value);
				// The right-hand test compares string with string, so it is true and the old value
				// goes to the tracker as it is, null included. The type-based fallback is reached
				// only by properties whose declared type is not string.
				if (_bookNumber != null || typeof(string) == typeof(string))
				{
					// Must run before the assignment below, because once _bookNumber is
					// overwritten the original value can no longer be read.
					ChangeTracker.RecordOriginalValue("BookNumber", _bookNumber);
				}
				else
				{
					Type declaredType = _bookNumber.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("BookNumber", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("BookNumber", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("BookNumber", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("BookNumber", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("BookNumber", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("BookNumber", decimal.Zero);
					}
				}
				// Stored only inside the change block, so an assignment that fails the inequality
				// test leaves the field and the tracker untouched.
				_bookNumber = value;
				// Raised after the field holds the new value, so a listener that reads BookNumber
				// in its handler sees the updated string.
				OnPropertyChanged("BookNumber");
			}
		}
	}

	[DataMember]
	public string PageNumber
	{
		get
		{
			return _pageNumber;
		}
		set
		{
			// Example: with _pageNumber "12" and value "12", nothing happens. With value null, the
			// old "12" is published, recorded as the original and then replaced by null.
			if (_pageNumber != value)
			{
				PublishChanged("PageNumber", _pageNumber, value);
				if (_pageNumber != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("PageNumber", _pageNumber);
				}
				else
				{
					Type declaredType = _pageNumber.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("PageNumber", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("PageNumber", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("PageNumber", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("PageNumber", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("PageNumber", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("PageNumber", decimal.Zero);
					}
				}
				_pageNumber = value;
				OnPropertyChanged("PageNumber");
			}
		}
	}

	[DataMember]
	public string ClerkFileNumber
	{
		get
		{
			return _clerkFileNumber;
		}
		set
		{
			if (_clerkFileNumber != value)
			{
				PublishChanged("ClerkFileNumber", _clerkFileNumber, value);
				// Setting the same value twice in a row reaches the tracker only once, since the
				// second assignment fails the inequality test above.
				if (_clerkFileNumber != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("ClerkFileNumber", _clerkFileNumber);
				}
				else
				{
					Type declaredType = _clerkFileNumber.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ClerkFileNumber", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ClerkFileNumber", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ClerkFileNumber", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ClerkFileNumber", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ClerkFileNumber", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ClerkFileNumber", decimal.Zero);
					}
				}
				_clerkFileNumber = value;
				OnPropertyChanged("ClerkFileNumber");
			}
		}
	}

	[DataMember]
	public DateTime? RecordDate
	{
		get
		{
			return _recordDate;
		}
		set
		{
			// Lifted != on DateTime? treats two nulls as equal and a null against any date as
			// different. Clearing a set date and setting a cleared one therefore both count as
			// changes.
			if (_recordDate != value)
			{
				PublishChanged("RecordDate", _recordDate, value);
				// When the old date is present it is recorded as the nullable value. The typeof
				// comparison is false for DateTime?, so a null old date falls through to the
				// branch below.
				if (_recordDate.HasValue || typeof(DateTime?) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("RecordDate", _recordDate);
				}
				else
				{
					// The declared type of the null field selects a substitute original value,
					// since in this branch the null itself is not passed to the tracker.
					Type declaredType = _recordDate.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						// When the declared type matches the type returned by GetNullableDate,
						// DateTime.MinValue stands in for the missing original. So changing
						// RecordDate from null to a date then records DateTime.MinValue as the
						// original.
						ChangeTracker.RecordOriginalValue("RecordDate", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("RecordDate", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("RecordDate", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("RecordDate", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("RecordDate", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("RecordDate", decimal.Zero);
					}
				}
				// Reached whether or not a branch above recorded an original, so a null old value
				// whose declared type matches none of the six checks is replaced with no tracker
				// entry.
				_recordDate = value;
				OnPropertyChanged("RecordDate");
			}
		}
	}

	[DataMember]
	public long? DirectDocumentNameId
	{
		get
		{
			return _directDocumentNameId;
		}
		set
		{
			long? directDocumentNameId = _directDocumentNameId;
			long? num = value;
			// Compares both the values and whether each one is set. From null to 0, both defaults
			// are 0 but HasValue differs, so it is a change. From 7 to 7 both parts match, so
			// nothing happens. From 7 to 8 the values differ.
			if (directDocumentNameId.GetValueOrDefault() != num.GetValueOrDefault() || directDocumentNameId.HasValue != num.HasValue)
			{
				PublishChanged("DirectDocumentNameId", _directDocumentNameId, value);
				// Only an old id that has a value goes to the tracker unchanged. A null old id
				// goes to the type-based defaults below.
				if (_directDocumentNameId.HasValue || typeof(long?) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("DirectDocumentNameId", _directDocumentNameId);
				}
				else
				{
					Type declaredType = _directDocumentNameId.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("DirectDocumentNameId", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("DirectDocumentNameId", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("DirectDocumentNameId", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						// 0L is a long literal, so when this branch is taken the recorded original
						// has the same numeric type as the property rather than int.
						ChangeTracker.RecordOriginalValue("DirectDocumentNameId", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("DirectDocumentNameId", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("DirectDocumentNameId", decimal.Zero);
					}
				}
				_directDocumentNameId = value;
				OnPropertyChanged("DirectDocumentNameId");
			}
		}
	}

	[DataMember]
	public long? ReverseDocumentNameId
	{
		get
		{
			return _reverseDocumentNameId;
		}
		set
		{
			long? reverseDocumentNameId = _reverseDocumentNameId;
			long? num = value;
			// Uses the same two-part test as DirectDocumentNameId. GetValueOrDefault alone would
			// miss a change between null and 0, and the HasValue comparison catches it.
			if (reverseDocumentNameId.GetValueOrDefault() != num.GetValueOrDefault() || reverseDocumentNameId.HasValue != num.HasValue)
			{
				PublishChanged("ReverseDocumentNameId", _reverseDocumentNameId, value);
				if (_reverseDocumentNameId.HasValue || typeof(long?) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("ReverseDocumentNameId", _reverseDocumentNameId);
				}
				else
				{
					Type declaredType = _reverseDocumentNameId.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ReverseDocumentNameId", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ReverseDocumentNameId", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ReverseDocumentNameId", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ReverseDocumentNameId", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ReverseDocumentNameId", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ReverseDocumentNameId", decimal.Zero);
					}
				}
				// Written only after publishing and tracking, so both calls above still see the
				// previous id.
				_reverseDocumentNameId = value;
				OnPropertyChanged("ReverseDocumentNameId");
			}
		}
	}

	[DataMember]
	public string ReturnName
	{
		get
		{
			return _returnName;
		}
		set
		{
			// The comparison is ordinal and case-sensitive, so changing "smith" to "Smith" counts
			// as a change and is published and tracked.
			if (_returnName != value)
			{
				PublishChanged("ReturnName", _returnName, value);
				if (_returnName != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("ReturnName", _returnName);
				}
				else
				{
					Type declaredType = _returnName.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ReturnName", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ReturnName", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ReturnName", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ReturnName", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ReturnName", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ReturnName", decimal.Zero);
					}
				}
				_returnName = value;
				OnPropertyChanged("ReturnName");
			}
		}
	}

	[DataMember]
	public string ReturnAddress1
	{
		get
		{
			return _returnAddress1;
		}
		set
		{
			if (_returnAddress1 != value)
			{
				PublishChanged("ReturnAddress1", _returnAddress1, value);
				// Whitespace is not trimmed before comparing, so "Main St" and "Main St " are
				// different values and the second assignment is tracked.
				if (_returnAddress1 != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("ReturnAddress1", _returnAddress1);
				}
				else
				{
					Type declaredType = _returnAddress1.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress1", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress1", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress1", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress1", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress1", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress1", decimal.Zero);
					}
				}
				_returnAddress1 = value;
				OnPropertyChanged("ReturnAddress1");
			}
		}
	}

	[DataMember]
	public string ReturnAddress2
	{
		get
		{
			return _returnAddress2;
		}
		set
		{
			if (_returnAddress2 != value)
			{
				PublishChanged("ReturnAddress2", _returnAddress2, value);
				if (_returnAddress2 != null || typeof(string) == typeof(string))
				{
					// Each property records under its own name, so ReturnAddress2 and
					// ReturnAddress1 keep separate original values in the tracker.
					ChangeTracker.RecordOriginalValue("ReturnAddress2", _returnAddress2);
				}
				else
				{
					Type declaredType = _returnAddress2.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress2", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress2", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress2", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress2", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress2", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ReturnAddress2", decimal.Zero);
					}
				}
				_returnAddress2 = value;
				OnPropertyChanged("ReturnAddress2");
			}
		}
	}

	[DataMember]
	public string ReturnCity
	{
		get
		{
			return _returnCity;
		}
		set
		{
			if (_returnCity != value)
			{
				// The property name is passed as a literal string to each call in this setter.
				// Renaming the property means changing every literal here, or the calls will
				// report the old name.
				PublishChanged("ReturnCity", _returnCity, value);
				if (_returnCity != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("ReturnCity", _returnCity);
				}
				else
				{
					Type declaredType = _returnCity.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ReturnCity", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ReturnCity", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ReturnCity", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ReturnCity", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ReturnCity", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ReturnCity", decimal.Zero);
					}
				}
				_returnCity = value;
				OnPropertyChanged("ReturnCity");
			}
		}
	}

	[DataMember]
	public string ReturnState
	{
		get
		{
			return _returnState;
		}
		set
		{
			// No length or format check is applied. Any string, including null, is accepted,
			// tracked and stored.
			if (_returnState != value)
			{
				PublishChanged("ReturnState", _returnState, value);
				if (_returnState != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("ReturnState", _returnState);
				}
				else
				{
					Type declaredType = _returnState.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ReturnState", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ReturnState", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ReturnState", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ReturnState", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ReturnState", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ReturnState", decimal.Zero);
					}
				}
				_returnState = value;
				OnPropertyChanged("ReturnState");
			}
		}
	}

	[DataMember]
	public long CreateByUserId
	{
		get
		{
			return _createByUserId;
		}
		set
		{
			// A non-nullable long needs only a plain comparison. With no null case, the old value
			// goes straight to the tracker without a type-based fallback.
			if (_createByUserId != value)
			{
				PublishChanged("CreateByUserId", _createByUserId, value);
				// Example: changing from 3 to 9 publishes 3 and 9, records 3 as the original,
				// stores 9 and then notifies.
				ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
				_createByUserId = value;
				OnPropertyChanged("CreateByUserId");
			}
		}
	}

	[DataMember]
	public DateTime CreateDate
	{
		get
		{
			// An unset date, DateTime.MinValue (which is also default(DateTime)), reads as
			// DateTime.Now. Two reads can therefore differ, and serializing through this getter
			// with no stored date emits the time of serialization.
			if (!(_createDate != DateTime.MinValue))
			{
				return DateTime.Now;
			}
			return _createDate;
		}
		set
		{
			// The setter compares against the raw field, not the getter. Assigning a time to an
			// unset CreateDate is a change even though the getter already returned a current time,
			// and the recorded original is then DateTime.MinValue.
			if (_createDate != value)
			{
				PublishChanged("CreateDate", _createDate, value);
				ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
				_createDate = value;
				OnPropertyChanged("CreateDate");
			}
		}
	}

	[DataMember]
	public long? ModifyByUserId
	{
		get
		{
			return _modifyByUserId;
		}
		set
		{
			long? modifyByUserId = _modifyByUserId;
			long? num = value;
			// Example: from 4 to null, GetValueOrDefault gives 4 and 0, so the values differ and
			// the change is taken. The old 4 is then recorded directly because it has a value.
			if (modifyByUserId.GetValueOrDefault() != num.GetValueOrDefault() || modifyByUserId.HasValue != num.HasValue)
			{
				PublishChanged("ModifyByUserId", _modifyByUserId, value);
				if (_modifyByUserId.HasValue || typeof(long?) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
				}
				else
				{
					Type declaredType = _modifyByUserId.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
					}
				}
				// Assigned after tracking, so the tracker holds the previous user id, or its
				// substitute default when that id was null.
				_modifyByUserId = value;
				OnPropertyChanged("ModifyByUserId");
			}
		}
	}

	[DataMember]
	public DateTime? ModifyDate
	{
		get
		{
			// A null stored date reads as the current local time, so this getter does not return
			// null even though its type allows it.
			if (!_modifyDate.HasValue)
			{
				return DateTime.Now;
			}
			return _modifyDate;
		}
		set
		{
			// Assigning null when the field is already null is not a change, even though the
			// getter reported a time. Assigning a date when the field is null is a change, and it
			// takes the fallback branch below because the old value is empty.
			if (_modifyDate != value)
			{
				PublishChanged("ModifyDate", _modifyDate, value);
				if (_modifyDate.HasValue || typeof(DateTime?) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
				}
				else
				{
					Type declaredType = _modifyDate.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ModifyDate", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ModifyDate", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
					}
				}
				_modifyDate = value;
				OnPropertyChanged("ModifyDate");
			}
		}
	}

	[DataMember]
	public string ReturnZip
	{
		get
		{
			return _returnZip;
		}
		set
		{
			// Kept as a string, so leading zeros survive and "01234" and "1234" are distinct
			// values that trigger a change.
			if (_returnZip != value)
			{
				PublishChanged("ReturnZip", _returnZip, value);
				if (_returnZip != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("ReturnZip", _returnZip);
				}
				else
				{
					Type declaredType = _returnZip.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("ReturnZip", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("ReturnZip", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("ReturnZip", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("ReturnZip", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("ReturnZip", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("ReturnZip", decimal.Zero);
					}
				}
				_returnZip = value;
				OnPropertyChanged("ReturnZip");
			}
		}
	}

	[DataMember]
	public string Notes
	{
		get
		{
			return _notes;
		}
		set
		{
			// Assigning unchanged text, however long, fires neither PublishChanged nor
			// OnPropertyChanged.
			if (_notes != value)
			{
				PublishChanged("Notes", _notes, value);
				if (_notes != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("Notes", _notes);
				}
				else
				{
					Type declaredType = _notes.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("Notes", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("Notes", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("Notes", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("Notes", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("Notes", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("Notes", decimal.Zero);
					}
				}
				_notes = value;
				OnPropertyChanged("Notes");
			}
		}
	}

	[DataMember]
	public int? DocumentSequence
	{
		get
		{
			return _documentSequence;
		}
		set
		{
			int? documentSequence = _documentSequence;
			int? num = value;
			// Example: from null to 1, the defaults 0 and 1 differ. From 0 to null, the defaults
			// match but HasValue differs. Either way the setter proceeds.
			if (documentSequence.GetValueOrDefault() != num.GetValueOrDefault() || documentSequence.HasValue != num.HasValue)
			{
				PublishChanged("DocumentSequence", _documentSequence, value);
				if (_documentSequence.HasValue || typeof(int?) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("DocumentSequence", _documentSequence);
				}
				else
				{
					Type declaredType = _documentSequence.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("DocumentSequence", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("DocumentSequence", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						// 0 here is an int literal, matching the int? type of this property. The
						// long and short branches below would record a different numeric type
						// under the same name if one of them were taken.
						ChangeTracker.RecordOriginalValue("DocumentSequence", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("DocumentSequence", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("DocumentSequence", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("DocumentSequence", decimal.Zero);
					}
				}
				_documentSequence = value;
				OnPropertyChanged("DocumentSequence");
			}
		}
	}

	[DataMember]
	public string BookType
	{
		get
		{
			return _bookType;
		}
		set
		{
			// Compared ordinally like the other strings, so a book type that differs only in
			// letter case is tracked as a change.
			if (_bookType != value)
			{
				PublishChanged("BookType", _bookType, value);
				if (_bookType != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("BookType", _bookType);
				}
				else
				{
					Type declaredType = _bookType.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("BookType", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("BookType", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("BookType", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("BookType", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("BookType", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("BookType", decimal.Zero);
					}
				}
				_bookType = value;
				OnPropertyChanged("BookType");
			}
		}
	}

	[DataMember]
	public string Status
	{
		get
		{
			return _status;
		}
		set
		{
			// An equal status string assigned again is ignored, so listeners are notified only
			// when the text actually differs.
			if (_status != value)
			{
				PublishChanged("Status", _status, value);
				if (_status != null || typeof(string) == typeof(string))
				{
					ChangeTracker.RecordOriginalValue("Status", _status);
				}
				else
				{
					Type declaredType = _status.GetDeclaredType();
					if (declaredType == TypeExtensions.GetNullableDate())
					{
						ChangeTracker.RecordOriginalValue("Status", DateTime.MinValue);
					}
					else if (declaredType == TypeExtensions.GetNullableBool())
					{
						ChangeTracker.RecordOriginalValue("Status", false);
					}
					else if (declaredType == TypeExtensions.GetNullableInt())
					{
						ChangeTracker.RecordOriginalValue("Status", 0);
					}
					else if (declaredType == TypeExtensions.GetNullableLong())
					{
						ChangeTracker.RecordOriginalValue("Status", 0L);
					}
					else if (declaredType == TypeExtensions.GetNullableInt16())
					{
						ChangeTracker.RecordOriginalValue("Status", (short)0);
					}
					else if (declaredType == TypeExtensions.GetNullableDecimal())
					{
						ChangeTracker.RecordOriginalValue("Status", decimal.Zero);
					}
				}
				// Stored after the old status has been published and recorded. The order keeps the
				// original value available to both calls.
				_status = value;
				// Last step of the pipeline, so a handler that reads Status, or asks the tracker
				// for its original value, sees the completed change.
				OnPropertyChanged("Status");
			}
		}
	}
}
