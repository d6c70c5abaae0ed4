/*
 * Defines change-tracked properties on the partial DocumentGA class: three nullable flags, two
 * nullable int32 values, two nullable int64 ids, and eleven strings. Every setter follows the same
 * sequence. It returns early when the new value equals the stored one, calls PublishChanged with
 * the old and new values, and hands ChangeTracker an original value under the property's name. It
 * then stores the value and calls OnPropertyChanged. The ordering matters: both PublishChanged and
 * RecordOriginalValue must run while the field still holds the old value, and OnPropertyChanged
 * runs only once the new value is in place.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class DocumentGA: Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, INotifyPropertyChanged,IPublisher,IDocumentGA
    {
        #region Primitive Properties
    
    	/// <summary>
    	/// DataMember puts this property into data-contract serialization under its own name, so
    	/// renaming it changes the serialized shape.
    	/// </summary>
    	[DataMember]
    	public System.Nullable<System.Boolean> CommandField8
    	{
    		get { return _commandField8; }
    		set
    		{
    			// For Nullable<bool>, the lifted != treats null and null as equal, and null and
    			// true as different. Setting true over true does nothing: nothing is published,
    			// nothing is recorded, and no notification is raised.
    			if (_commandField8 != value)
    			{
    				// PublishChanged must run before the assignment below, because that is the
    				// only point where the old value (_commandField8) and the new value are both
    				// available.
    				PublishChanged("CommandField8", _commandField8, value);
    				// For a Nullable<bool> property, the typeof comparison is always false, so
    				// this test reduces to "the old value is not null". A stored old value is
    				// recorded as it is; a null old value goes to the else branch.
    				if (_commandField8 != null || typeof(System.Nullable<System.Boolean>) == typeof(string))
    				{
    					// The name string passed here must match the property name exactly,
    					// because the tracker stores original values under that key.
    					ChangeTracker.RecordOriginalValue("CommandField8", _commandField8);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<System.Boolean>>(_commandField8);
    					// The checks run in order and the first match wins. If the declared type
    					// matches none of the six helpers, no original value is recorded for this
    					// change, although the new value is still stored and notified.
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField8", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						// Example: if the old value is null, the new value is true, and
    						// GetDeclaredType returns the same type as GetNullableBool(), then the
    						// tracker records false as the original value, not null.
    						ChangeTracker.RecordOriginalValue("CommandField8", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField8", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField8", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField8", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField8", decimal.Zero);
    					}
    				}
    
    				// The field is written only after the publish and record steps, because both
    				// of them read the field's old value.
    				_commandField8 = value;
    				// The notification comes after the write, so a handler that reads
    				// CommandField8 gets the new value.
    				OnPropertyChanged("CommandField8");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This serialized Nullable&lt;bool&gt; uses the same publish, record, assign and notify
    	/// sequence as CommandField8. Only the backing field and the key string differ.
    	/// </summary>
    	[DataMember]
    	public System.Nullable<System.Boolean> CommandField9
    	{
    		get { return _commandField9; }
    		set
    		{
    			// Changing false to null counts as a change and runs the full sequence. Changing
    			// null to null does not.
    			if (_commandField9 != value)
    			{
    				// The old value, _commandField9, is passed before it is overwritten, so
    				// subscribers can see both sides of the change.
    				PublishChanged("CommandField9", _commandField9, value);
    				// For this type, the right side of the || is always false, so only a non-null
    				// old value is recorded directly.
    				if (_commandField9 != null || typeof(System.Nullable<System.Boolean>) == typeof(string))
    				{
    					// Example: changing true to false records true as the original value for
    					// "CommandField9".
    					ChangeTracker.RecordOriginalValue("CommandField9", _commandField9);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<System.Boolean>>(_commandField9);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField9", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField9", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField9", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField9", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField9", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField9", decimal.Zero);
    					}
    				}
    
    				// The stored value changes only at this point, after tracking has captured the
    				// prior state.
    				_commandField9 = value;
    				// The property name string must match the property exactly, or
    				// INotifyPropertyChanged listeners bound to CommandField9 will not react.
    				OnPropertyChanged("CommandField9");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is the third serialized Nullable&lt;bool&gt; flag, and its setter follows the same
    	/// sequence as CommandField8.
    	/// </summary>
    	[DataMember]
    	public System.Nullable<System.Boolean> CommandField10
    	{
    		get { return _commandField10; }
    		set
    		{
    			// The equality guard stops a repeated assignment of the same value from creating
    			// duplicate publish and tracking entries.
    			if (_commandField10 != value)
    			{
    				PublishChanged("CommandField10", _commandField10, value);
    				// Example: if the old value is false, this test is true and false is recorded.
    				// If the old value is null, the default chain decides what is recorded.
    				if (_commandField10 != null || typeof(System.Nullable<System.Boolean>) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("CommandField10", _commandField10);
    				}
    				else
    				{
    					// The type argument is fixed to Nullable<bool> here, so GetDeclaredType
    					// receives the same generic argument on every call from this setter.
    					Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<System.Boolean>>(_commandField10);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField10", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField10", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField10", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField10", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField10", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("CommandField10", decimal.Zero);
    					}
    				}
    
    				_commandField10 = value;
    				// Notification comes last, once the new value has been stored.
    				OnPropertyChanged("CommandField10");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized Nullable&lt;int&gt;. A null value is allowed and, like any other
    	/// value change, passes through change tracking.
    	/// </summary>
    	[DataMember]
    	public System.Nullable<System.Int32> RbelmetroCorrection
    	{
    		get { return _rbelmetroCorrection; }
    		set
    		{
    			// The lifted comparison means 5 to 5 is a no-op, while 5 to null and null to 5 are
    			// both changes.
    			if (_rbelmetroCorrection != value)
    			{
    				PublishChanged("RbelmetroCorrection", _rbelmetroCorrection, value);
    				// A non-null old value is recorded unchanged. Example: changing 3 to 7 records
    				// 3 as the original value for "RbelmetroCorrection".
    				if (_rbelmetroCorrection != null || typeof(System.Nullable<System.Int32>) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("RbelmetroCorrection", _rbelmetroCorrection);
    				}
    				else
    				{
    					// This path is reached when the old value is null, for example when the
    					// property is set for the first time after construction with no value.
    					Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<System.Int32>>(_rbelmetroCorrection);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("RbelmetroCorrection", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("RbelmetroCorrection", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						// Example: if the old value is null, the new value is 12, and the
    						// declared type equals GetNullableInt(), the original value is
    						// recorded as 0.
    						ChangeTracker.RecordOriginalValue("RbelmetroCorrection", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("RbelmetroCorrection", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("RbelmetroCorrection", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("RbelmetroCorrection", decimal.Zero);
    					}
    				}
    
    				// The assignment comes after tracking, so the tracker holds the value the
    				// property had before this call.
    				_rbelmetroCorrection = value;
    				OnPropertyChanged("RbelmetroCorrection");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property, and null and empty string are distinct values.
    	/// </summary>
    	[DataMember]
    	public System.String CopyInfo
    	{
    		get { return _copyInfo; }
    		set
    		{
    			// The string != operator compares contents by ordinal value, so assigning an equal
    			// string does nothing. Example: "" and null count as different, so changing one to
    			// the other runs the full sequence.
    			if (_copyInfo != value)
    			{
    				PublishChanged("CopyInfo", _copyInfo, value);
    				// For a string property, the typeof comparison is always true. The whole
    				// condition is therefore true even when _copyInfo is null, and the else branch
    				// is not reached for this property.
    				if (_copyInfo != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("CopyInfo", _copyInfo);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_copyInfo);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("CopyInfo", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("CopyInfo", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("CopyInfo", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("CopyInfo", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("CopyInfo", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("CopyInfo", decimal.Zero);
    					}
    				}
    
    				// The backing field is written only after PublishChanged and
    				// RecordOriginalValue have seen the old string.
    				_copyInfo = value;
    				// The change notification fires once per actual content change, never on a
    				// same-value assignment.
    				OnPropertyChanged("CopyInfo");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized Nullable&lt;long&gt;. The value is stored as given, and the setter
    	/// does no range or existence check.
    	/// </summary>
    	[DataMember]
    	public System.Nullable<System.Int64> RecordByUserId
    	{
    		get { return _recordByUserId; }
    		set
    		{
    			// Example: changing 42 to 42L does nothing, while changing 42 to null publishes
    			// and records 42 as the original value.
    			if (_recordByUserId != value)
    			{
    				PublishChanged("RecordByUserId", _recordByUserId, value);
    				// The string check is always false for Nullable<long>, so only a non-null old
    				// value is recorded directly.
    				if (_recordByUserId != null || typeof(System.Nullable<System.Int64>) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("RecordByUserId", _recordByUserId);
    				}
    				else
    				{
    					// When the old value is null, the result of GetDeclaredType selects which
    					// typed zero the tracker receives.
    					Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<System.Int64>>(_recordByUserId);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("RecordByUserId", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("RecordByUserId", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("RecordByUserId", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						// Example: if the old value is null and the declared type equals
    						// GetNullableLong(), the original value is recorded as 0L, a long
    						// rather than an int 0.
    						ChangeTracker.RecordOriginalValue("RecordByUserId", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("RecordByUserId", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("RecordByUserId", decimal.Zero);
    					}
    				}
    
    				// The tracking steps above depend on this assignment coming after them.
    				_recordByUserId = value;
    				OnPropertyChanged("RecordByUserId");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property with the same tracking sequence as CopyInfo.
    	/// </summary>
    	[DataMember]
    	public System.String TextField26
    	{
    		get { return _textField26; }
    		set
    		{
    			// Ordinal, case-sensitive comparison means that changing "a" to "A" counts as a
    			// change and is tracked.
    			if (_textField26 != value)
    			{
    				PublishChanged("TextField26", _textField26, value);
    				// For strings this condition is always true, so the original value is recorded
    				// as it is, including null.
    				if (_textField26 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField26", _textField26);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField26);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField26", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField26", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField26", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField26", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField26", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField26", decimal.Zero);
    					}
    				}
    
    				// The field is written after the original value has been captured.
    				_textField26 = value;
    				OnPropertyChanged("TextField26");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property. The only differences from TextField26 are the key
    	/// string and the backing field.
    	/// </summary>
    	[DataMember]
    	public System.String TextField27
    	{
    		get { return _textField27; }
    		set
    		{
    			if (_textField27 != value)
    			{
    				PublishChanged("TextField27", _textField27, value);
    				// Example: changing "old" to "new" records "old" as the original value under
    				// "TextField27".
    				if (_textField27 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField27", _textField27);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField27);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField27", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField27", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField27", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField27", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField27", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField27", decimal.Zero);
    					}
    				}
    
    				// After this assignment, OnPropertyChanged reports the new value to listeners.
    				_textField27 = value;
    				OnPropertyChanged("TextField27");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property that uses the shared publish, record, assign and
    	/// notify sequence.
    	/// </summary>
    	[DataMember]
    	public System.String TextField28
    	{
    		get { return _textField28; }
    		set
    		{
    			// Repeated assignments of an identical string are ignored, so no extra tracking
    			// entries are created.
    			if (_textField28 != value)
    			{
    				PublishChanged("TextField28", _textField28, value);
    				// The string type check makes this condition true even when _textField28 is
    				// null, so null originals are kept as null.
    				if (_textField28 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField28", _textField28);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField28);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField28", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField28", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField28", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField28", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField28", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField28", decimal.Zero);
    					}
    				}
    
    				_textField28 = value;
    				OnPropertyChanged("TextField28");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property that follows the same setter sequence as the other
    	/// text fields.
    	/// </summary>
    	[DataMember]
    	public System.String TextField29
    	{
    		get { return _textField29; }
    		set
    		{
    			if (_textField29 != value)
    			{
    				PublishChanged("TextField29", _textField29, value);
    				// Example: changing null to "abc" records null as the original value, because
    				// the string type check passes.
    				if (_textField29 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField29", _textField29);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField29);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField29", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField29", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField29", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField29", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField29", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField29", decimal.Zero);
    					}
    				}
    
    				// The new value is stored only after the publish and record steps have used
    				// the old value.
    				_textField29 = value;
    				OnPropertyChanged("TextField29");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property. Any edit to the key strings must keep them
    	/// identical to the property name.
    	/// </summary>
    	[DataMember]
    	public System.String TextField30
    	{
    		get { return _textField30; }
    		set
    		{
    			if (_textField30 != value)
    			{
    				PublishChanged("TextField30", _textField30, value);
    				// Because the type is string, the stored old value is always recorded
    				// directly.
    				if (_textField30 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField30", _textField30);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField30);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField30", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField30", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField30", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField30", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField30", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField30", decimal.Zero);
    					}
    				}
    
    				_textField30 = value;
    				OnPropertyChanged("TextField30");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property tracked in the same way as TextField26 through
    	/// TextField30.
    	/// </summary>
    	[DataMember]
    	public System.String TextField31
    	{
    		get { return _textField31; }
    		set
    		{
    			if (_textField31 != value)
    			{
    				PublishChanged("TextField31", _textField31, value);
    				// Example: changing "" to null records "" as the original value, since "" and
    				// null differ under !=.
    				if (_textField31 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField31", _textField31);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField31);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField31", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField31", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField31", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField31", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField31", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField31", decimal.Zero);
    					}
    				}
    
    				_textField31 = value;
    				OnPropertyChanged("TextField31");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property with the shared change-tracking setter.
    	/// </summary>
    	[DataMember]
    	public System.String TextField32
    	{
    		get { return _textField32; }
    		set
    		{
    			if (_textField32 != value)
    			{
    				PublishChanged("TextField32", _textField32, value);
    				// For this string property, the typed-default chain below is not used.
    				if (_textField32 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField32", _textField32);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField32);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField32", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField32", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField32", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField32", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField32", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField32", decimal.Zero);
    					}
    				}
    
    				_textField32 = value;
    				OnPropertyChanged("TextField32");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property that uses the same publish, record, assign and
    	/// notify order.
    	/// </summary>
    	[DataMember]
    	public System.String TextField33
    	{
    		get { return _textField33; }
    		set
    		{
    			if (_textField33 != value)
    			{
    				PublishChanged("TextField33", _textField33, value);
    				// The old string is recorded as it is, null included, before being replaced.
    				if (_textField33 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField33", _textField33);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField33);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField33", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField33", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField33", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField33", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField33", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField33", decimal.Zero);
    					}
    				}
    
    				_textField33 = value;
    				OnPropertyChanged("TextField33");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property that follows the text-field pattern.
    	/// </summary>
    	[DataMember]
    	public System.String TextField34
    	{
    		get { return _textField34; }
    		set
    		{
    			if (_textField34 != value)
    			{
    				PublishChanged("TextField34", _textField34, value);
    				// Example: changing "a" to "b" and then "b" to "c" gives two separate
    				// RecordOriginalValue calls, first with "a" and then with "b".
    				if (_textField34 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField34", _textField34);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField34);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField34", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField34", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField34", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField34", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField34", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField34", decimal.Zero);
    					}
    				}
    
    				_textField34 = value;
    				OnPropertyChanged("TextField34");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized string property with the shared change-tracking setter.
    	/// </summary>
    	[DataMember]
    	public System.String TextField35
    	{
    		get { return _textField35; }
    		set
    		{
    			if (_textField35 != value)
    			{
    				PublishChanged("TextField35", _textField35, value);
    				// The always-true string check means this setter records every prior value
    				// directly.
    				if (_textField35 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField35", _textField35);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField35);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField35", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField35", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField35", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField35", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField35", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField35", decimal.Zero);
    					}
    				}
    
    				_textField35 = value;
    				OnPropertyChanged("TextField35");
    			}
    		}
    	}

    	/// <summary>
    	/// This is a serialized string property tracked in the same way as the other text fields.
    	/// </summary>
    	[DataMember]
    	public System.String TextField36
    	{
    		get { return _textField36; }
    		set
    		{
    			if (_textField36 != value)
    			{
    				PublishChanged("TextField36", _textField36, value);
    				// The original value is passed to the tracker unchanged, whether it is null,
    				// empty or non-empty.
    				if (_textField36 != null || typeof(System.String) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("TextField36", _textField36);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.String>(_textField36);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("TextField36", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("TextField36", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("TextField36", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("TextField36", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("TextField36", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("TextField36", decimal.Zero);
    					}
    				}
    
    				// The assignment follows tracking, so ChangeTracker and PublishChanged both
    				// see the prior string.
    				_textField36 = value;
    				OnPropertyChanged("TextField36");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized Nullable&lt;int&gt;. The setter accepts any int value or null and
    	/// does no range check.
    	/// </summary>
    	[DataMember]
    	public System.Nullable<System.Int32> IndexStatus
    	{
    		get { return _indexStatus; }
    		set
    		{
    			// Example: changing 1 to 2 runs the full sequence, while changing 2 to 2 does
    			// nothing.
    			if (_indexStatus != value)
    			{
    				PublishChanged("IndexStatus", _indexStatus, value);
    				// Only a non-null old value is recorded directly. A null old value falls
    				// through to the typed-default chain.
    				if (_indexStatus != null || typeof(System.Nullable<System.Int32>) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("IndexStatus", _indexStatus);
    				}
    				else
    				{
    					Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<System.Int32>>(_indexStatus);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("IndexStatus", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("IndexStatus", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						// Example: if the old value is null and the declared type equals
    						// GetNullableInt(), the tracker records 0 as the original value.
    						ChangeTracker.RecordOriginalValue("IndexStatus", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						ChangeTracker.RecordOriginalValue("IndexStatus", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("IndexStatus", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("IndexStatus", decimal.Zero);
    					}
    				}
    
    				// The stored value changes only after the previous one has been published and
    				// recorded.
    				_indexStatus = value;
    				OnPropertyChanged("IndexStatus");
    			}
    		}
    	}
    
    	/// <summary>
    	/// This is a serialized Nullable&lt;long&gt;. The setter stores the value as given and does
    	/// not look up the referenced id.
    	/// </summary>
    	[DataMember]
    	public System.Nullable<System.Int64> ParentDocId
    	{
    		get { return _parentDocId; }
    		set
    		{
    			// Setting the same id again does nothing, while clearing it to null counts as a
    			// change.
    			if (_parentDocId != value)
    			{
    				PublishChanged("ParentDocId", _parentDocId, value);
    				// Example: changing 10 to 20 records 10 as the original value under
    				// "ParentDocId".
    				if (_parentDocId != null || typeof(System.Nullable<System.Int64>) == typeof(string))
    				{
    					ChangeTracker.RecordOriginalValue("ParentDocId", _parentDocId);
    				}
    				else
    				{
    					// When the old value is null, GetDeclaredType's result chooses which typed
    					// zero stands in as the original value.
    					Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<System.Int64>>(_parentDocId);
    					if (declaredType == TypeExtensions.GetNullableDate())
    					{
    						ChangeTracker.RecordOriginalValue("ParentDocId", DateTime.MinValue);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableBool())
    					{
    						ChangeTracker.RecordOriginalValue("ParentDocId", false);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt())
    					{
    						ChangeTracker.RecordOriginalValue("ParentDocId", 0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableLong())
    					{
    						// Example: if the old value is null and the declared type equals
    						// GetNullableLong(), the original value is recorded as 0L.
    						ChangeTracker.RecordOriginalValue("ParentDocId", 0L);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableInt16())
    					{
    						ChangeTracker.RecordOriginalValue("ParentDocId", (short)0);
    					}
    					else
    					if (declaredType == TypeExtensions.GetNullableDecimal())
    					{
    						ChangeTracker.RecordOriginalValue("ParentDocId", decimal.Zero);
    					}
    				}
    
    				// The field is written after tracking so that the recorded original reflects
    				// the value before this call.
    				_parentDocId = value;
    				// The notification runs last, so a handler reading ParentDocId sees the new
    				// id.
    				OnPropertyChanged("ParentDocId");
    			}
    		}
    	}

        #endregion
        
    }
}
