/*
 * Adds nine pairs of serializable properties to DocumentGA, each pairing a string Location with a
 * nullable int Duration. Every setter follows the same sequence: it ignores an assignment equal to
 * the current value, passes the property name with the old and new values to PublishChanged, hands
 * the old value to ChangeTracker.RecordOriginalValue under the same name, stores the new value,
 * and then calls OnPropertyChanged. The Duration setters differ only when the old value is null.
 * In that case they pick a zero-like replacement by comparing a declared type against a fixed list
 * of nullable types, and record that replacement instead of the null.
 */
namespace Landmark.Domain.MainModule.Entities
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.Serialization;
	using FENRIZA.Domain.Core.Entities;
	
	public partial class DocumentGA: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentGA
	{
		#region Primitive Properties
		
		/// <summary>
		/// String property marked for data-contract serialization. Its setter is the template every
		/// Location property below repeats, with only the name literal and the backing field
		/// changed. The literal passed to each call must match the property name, because
		/// PublishChanged, RecordOriginalValue and OnPropertyChanged all receive it as text.
		/// </summary>
		[DataMember]
		public string IndexLocation
		{
			get { return _indexLocation; }
			set
			{
				// String != compares contents, not references, so assigning an equal string does
				// nothing at all: nothing is published, recorded or raised. Null and the empty
				// string count as different, so changing null to "" still runs every step.
				if (_indexLocation != value)
				{
					// Runs before the field is overwritten, so while PublishChanged executes the
					// field still holds the old value, which is also passed explicitly.
					this.PublishChanged("IndexLocation", _indexLocation, value);
						
					// The old value is captured before assignment. Moving this below the next line
					// would record the new value as the original.
					ChangeTracker.RecordOriginalValue("IndexLocation", _indexLocation);
					_indexLocation = value;
					// Raised only after the field is updated, so a listener that reads
					// IndexLocation in its handler sees the new value.
					OnPropertyChanged("IndexLocation");
				}
			}
		}
		
		/// <summary>
		/// Nullable int property whose setter is the template for every Duration property below. It
		/// differs from the Location setters only in how a null old value is handed to the change
		/// tracker.
		/// </summary>
		[DataMember]
		public System.Nullable<int> IndexDuration
		{
			get { return _indexDuration; }
			set
			{
				// Nullable comparison treats two nulls as equal and null versus any number as
				// unequal. Setting null over null is a no-op, while 5 over null or null over 5
				// runs the full sequence.
				if (_indexDuration != value)
				{
					this.PublishChanged("IndexDuration", _indexDuration, value);
						
					// When an old number exists, it is recorded as is; for example, changing 30 to
					// 45 records 30.
					if (_indexDuration.HasValue)
					{
						ChangeTracker.RecordOriginalValue("IndexDuration", _indexDuration);
					}
					else
					{
						// Reached only when the old value is null. The declared type is requested
						// for Nullable<int> and then matched against the helper list below.
						Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<int>>(_indexDuration);
						// The branches are tried in order (date, bool, int, long, short, decimal),
						// and the first match records DateTime.MinValue, false, 0, 0L, (short)0 or
						// decimal.Zero. For example, if the declared type equals GetNullableInt, a
						// null-to-10 change records 0 as the original. If no branch matches,
						// nothing is recorded for this change.
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("IndexDuration", DateTime.MinValue);
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("IndexDuration", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("IndexDuration", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("IndexDuration", 0L);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("IndexDuration", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("IndexDuration", decimal.Zero);
					}
					// The assignment happens after publishing and recording, whichever branch ran,
					// so both of those calls saw the previous value.
					_indexDuration = value;
					// The notification follows the assignment, matching the order used by the
					// string setters.
					OnPropertyChanged("IndexDuration");
				}
			}
		}
		
		/// <summary>
		/// Same sequence as IndexLocation. Equal strings are ignored, and the old string, null
		/// included, is recorded before being replaced.
		/// </summary>
		[DataMember]
		public string VerifyLocation
		{
			get { return _verifyLocation; }
			set
			{
				if (_verifyLocation != value)
				{
					this.PublishChanged("VerifyLocation", _verifyLocation, value);
						
					ChangeTracker.RecordOriginalValue("VerifyLocation", _verifyLocation);
					_verifyLocation = value;
					OnPropertyChanged("VerifyLocation");
				}
			}
		}
		
		/// <summary>
		/// Same sequence as IndexDuration. A null old value is replaced in the change record by the
		/// placeholder chosen from the declared-type list.
		/// </summary>
		[DataMember]
		public System.Nullable<int> VerifyDuration
		{
			get { return _verifyDuration; }
			set
			{
				if (_verifyDuration != value)
				{
					this.PublishChanged("VerifyDuration", _verifyDuration, value);
						
					if (_verifyDuration.HasValue)
					{
						ChangeTracker.RecordOriginalValue("VerifyDuration", _verifyDuration);
					}
					else
					{
						// As in IndexDuration, the first matching type in the chain decides the
						// recorded placeholder, and no record is made if none matches.
						Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<int>>(_verifyDuration);
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("VerifyDuration", DateTime.MinValue);
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("VerifyDuration", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("VerifyDuration", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("VerifyDuration", 0L);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("VerifyDuration", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("VerifyDuration", decimal.Zero);
					}
					_verifyDuration = value;
					OnPropertyChanged("VerifyDuration");
				}
			}
		}
		
		/// <summary>
		/// Same change-tracked string pattern. The name literal must stay in step with the property
		/// name in all three calls.
		/// </summary>
		[DataMember]
		public string FullServiceLocation
		{
			get { return _fullServiceLocation; }
			set
			{
				if (_fullServiceLocation != value)
				{
					this.PublishChanged("FullServiceLocation", _fullServiceLocation, value);
						
					ChangeTracker.RecordOriginalValue("FullServiceLocation", _fullServiceLocation);
					_fullServiceLocation = value;
					OnPropertyChanged("FullServiceLocation");
				}
			}
		}
		
		/// <summary>
		/// Same nullable pattern as the other Duration properties. Assigning null over null makes
		/// no calls.
		/// </summary>
		[DataMember]
		public System.Nullable<int> FullServiceDuration
		{
			get { return _fullServiceDuration; }
			set
			{
				if (_fullServiceDuration != value)
				{
					this.PublishChanged("FullServiceDuration", _fullServiceDuration, value);
						
					if (_fullServiceDuration.HasValue)
					{
						ChangeTracker.RecordOriginalValue("FullServiceDuration", _fullServiceDuration);
					}
					else
					{
						// Used only on the null-old-value path. A non-null old value such as 12 is
						// recorded directly above.
						Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<int>>(_fullServiceDuration);
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("FullServiceDuration", DateTime.MinValue);
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("FullServiceDuration", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("FullServiceDuration", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("FullServiceDuration", 0L);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("FullServiceDuration", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("FullServiceDuration", decimal.Zero);
					}
					_fullServiceDuration = value;
					OnPropertyChanged("FullServiceDuration");
				}
			}
		}
		
		/// <summary>
		/// Change-tracked string, published and recorded before the field update, then notified
		/// after it.
		/// </summary>
		[DataMember]
		public string BackPostIndexLocation
		{
			get { return _backPostIndexLocation; }
			set
			{
				if (_backPostIndexLocation != value)
				{
					this.PublishChanged("BackPostIndexLocation", _backPostIndexLocation, value);
						
					ChangeTracker.RecordOriginalValue("BackPostIndexLocation", _backPostIndexLocation);
					_backPostIndexLocation = value;
					OnPropertyChanged("BackPostIndexLocation");
				}
			}
		}
		
		/// <summary>
		/// Same nullable pattern. For example, setting 20 when the value is null publishes null and
		/// 20, then records the chain's placeholder rather than null.
		/// </summary>
		[DataMember]
		public System.Nullable<int> BackPostIndexDuration
		{
			get { return _backPostIndexDuration; }
			set
			{
				if (_backPostIndexDuration != value)
				{
					this.PublishChanged("BackPostIndexDuration", _backPostIndexDuration, value);
						
					if (_backPostIndexDuration.HasValue)
					{
						ChangeTracker.RecordOriginalValue("BackPostIndexDuration", _backPostIndexDuration);
					}
					else
					{
						// The placeholder choice relies entirely on the TypeExtensions comparisons
						// that follow.
						Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<int>>(_backPostIndexDuration);
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("BackPostIndexDuration", DateTime.MinValue);
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("BackPostIndexDuration", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("BackPostIndexDuration", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("BackPostIndexDuration", 0L);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("BackPostIndexDuration", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("BackPostIndexDuration", decimal.Zero);
					}
					_backPostIndexDuration = value;
					OnPropertyChanged("BackPostIndexDuration");
				}
			}
		}
		
		/// <summary>
		/// Same string pattern. An assignment that differs only by null versus "" still counts as a
		/// change.
		/// </summary>
		[DataMember]
		public string BackPostVerifyLocation
		{
			get { return _backPostVerifyLocation; }
			set
			{
				if (_backPostVerifyLocation != value)
				{
					this.PublishChanged("BackPostVerifyLocation", _backPostVerifyLocation, value);
						
					ChangeTracker.RecordOriginalValue("BackPostVerifyLocation", _backPostVerifyLocation);
					_backPostVerifyLocation = value;
					OnPropertyChanged("BackPostVerifyLocation");
				}
			}
		}
		
		/// <summary>
		/// Same nullable pattern, with identical ordering of publish, record, assign and notify.
		/// </summary>
		[DataMember]
		public System.Nullable<int> BackPostVerifyDuration
		{
			get { return _backPostVerifyDuration; }
			set
			{
				if (_backPostVerifyDuration != value)
				{
					this.PublishChanged("BackPostVerifyDuration", _backPostVerifyDuration, value);
						
					if (_backPostVerifyDuration.HasValue)
					{
						ChangeTracker.RecordOriginalValue("BackPostVerifyDuration", _backPostVerifyDuration);
					}
					else
					{
						// Only reached when the old value is null; the chain below is the same one
						// used by the other Duration setters.
						Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<int>>(_backPostVerifyDuration);
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("BackPostVerifyDuration", DateTime.MinValue);
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("BackPostVerifyDuration", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("BackPostVerifyDuration", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("BackPostVerifyDuration", 0L);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("BackPostVerifyDuration", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("BackPostVerifyDuration", decimal.Zero);
					}
					_backPostVerifyDuration = value;
					OnPropertyChanged("BackPostVerifyDuration");
				}
			}
		}
		
		/// <summary>
		/// Same change-tracked string pattern, with every call keyed by the literal
		/// "BelmeTroLocation".
		/// </summary>
		[DataMember]
		public string BelmeTroLocation
		{
			get { return _belmeTroLocation; }
			set
			{
				if (_belmeTroLocation != value)
				{
					this.PublishChanged("BelmeTroLocation", _belmeTroLocation, value);
						
					ChangeTracker.RecordOriginalValue("BelmeTroLocation", _belmeTroLocation);
					_belmeTroLocation = value;
					OnPropertyChanged("BelmeTroLocation");
				}
			}
		}
		
		/// <summary>
		/// Same nullable pattern, keyed by the literal "BelmeTroDuration" in every call.
		/// </summary>
		[DataMember]
		public System.Nullable<int> BelmeTroDuration
		{
			get { return _belmeTroDuration; }
			set
			{
				if (_belmeTroDuration != value)
				{
					this.PublishChanged("BelmeTroDuration", _belmeTroDuration, value);
						
					if (_belmeTroDuration.HasValue)
					{
						ChangeTracker.RecordOriginalValue("BelmeTroDuration", _belmeTroDuration);
					}
					else
					{
						Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<int>>(_belmeTroDuration);
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("BelmeTroDuration", DateTime.MinValue);
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("BelmeTroDuration", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("BelmeTroDuration", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("BelmeTroDuration", 0L);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("BelmeTroDuration", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("BelmeTroDuration", decimal.Zero);
					}
					// The field changes only after the original value has been handled, so the
					// recorded value never reflects this assignment.
					_belmeTroDuration = value;
					OnPropertyChanged("BelmeTroDuration");
				}
			}
		}
		
		/// <summary>
		/// Same string pattern. Because the comparison is by contents, reassigning an equal string
		/// raises nothing.
		/// </summary>
		[DataMember]
		public string MarriageLocation
		{
			get { return _marriageLocation; }
			set
			{
				if (_marriageLocation != value)
				{
					this.PublishChanged("MarriageLocation", _marriageLocation, value);
						
					ChangeTracker.RecordOriginalValue("MarriageLocation", _marriageLocation);
					_marriageLocation = value;
					OnPropertyChanged("MarriageLocation");
				}
			}
		}
		
		/// <summary>
		/// Same nullable pattern. Setting 0 over null is a change, since null and 0 are unequal.
		/// </summary>
		[DataMember]
		public System.Nullable<int> MarriageDuration
		{
			get { return _marriageDuration; }
			set
			{
				if (_marriageDuration != value)
				{
					this.PublishChanged("MarriageDuration", _marriageDuration, value);
						
					if (_marriageDuration.HasValue)
					{
						ChangeTracker.RecordOriginalValue("MarriageDuration", _marriageDuration);
					}
					else
					{
						Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<int>>(_marriageDuration);
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("MarriageDuration", DateTime.MinValue);
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("MarriageDuration", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("MarriageDuration", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("MarriageDuration", 0L);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("MarriageDuration", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("MarriageDuration", decimal.Zero);
					}
					_marriageDuration = value;
					OnPropertyChanged("MarriageDuration");
				}
			}
		}
		
		/// <summary>
		/// Same change-tracked string pattern as the other Location properties.
		/// </summary>
		[DataMember]
		public string PassportLocation
		{
			get { return _passportLocation; }
			set
			{
				if (_passportLocation != value)
				{
					this.PublishChanged("PassportLocation", _passportLocation, value);
						
					ChangeTracker.RecordOriginalValue("PassportLocation", _passportLocation);
					_passportLocation = value;
					OnPropertyChanged("PassportLocation");
				}
			}
		}
		
		/// <summary>
		/// Same nullable pattern. Setting null over a number records that number, because the old
		/// value has one.
		/// </summary>
		[DataMember]
		public System.Nullable<int> PassportDuration
		{
			get { return _passportDuration; }
			set
			{
				if (_passportDuration != value)
				{
					this.PublishChanged("PassportDuration", _passportDuration, value);
						
					if (_passportDuration.HasValue)
					{
						ChangeTracker.RecordOriginalValue("PassportDuration", _passportDuration);
					}
					else
					{
						Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<int>>(_passportDuration);
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("PassportDuration", DateTime.MinValue);
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("PassportDuration", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("PassportDuration", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("PassportDuration", 0L);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("PassportDuration", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("PassportDuration", decimal.Zero);
					}
					_passportDuration = value;
					OnPropertyChanged("PassportDuration");
				}
			}
		}
		
		/// <summary>
		/// Same string pattern, the last Location property in this group.
		/// </summary>
		[DataMember]
		public string SearchLocation
		{
			get { return _searchLocation; }
			set
			{
				if (_searchLocation != value)
				{
					this.PublishChanged("SearchLocation", _searchLocation, value);
						
					ChangeTracker.RecordOriginalValue("SearchLocation", _searchLocation);
					_searchLocation = value;
					OnPropertyChanged("SearchLocation");
				}
			}
		}
		
		/// <summary>
		/// Same nullable pattern, the last Duration property in this group.
		/// </summary>
		[DataMember]
		public System.Nullable<int> SearchDuration
		{
			get { return _searchDuration; }
			set
			{
				if (_searchDuration != value)
				{
					this.PublishChanged("SearchDuration", _searchDuration, value);
						
					if (_searchDuration.HasValue)
					{
						ChangeTracker.RecordOriginalValue("SearchDuration", _searchDuration);
					}
					else
					{
						Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<int>>(_searchDuration);
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("SearchDuration", DateTime.MinValue);
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("SearchDuration", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("SearchDuration", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("SearchDuration", 0L);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("SearchDuration", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("SearchDuration", decimal.Zero);
					}
					// Assignment and the following notification complete the sequence only after
					// PublishChanged and the original-value step have run.
					_searchDuration = value;
					OnPropertyChanged("SearchDuration");
				}
			}
		}

		
		#endregion
	}
}
