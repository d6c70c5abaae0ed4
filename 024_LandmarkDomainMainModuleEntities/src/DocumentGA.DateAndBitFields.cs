/*
 * Exposes nine nullable date properties (DateField2 through DateField10) and eight nullable
 * boolean properties (BitField1 through BitField8) on the partial DocumentGA entity, and every one
 * of them uses the same setter pipeline. A setter acts only when the incoming value differs from
 * the stored one. It then calls PublishChanged with the old and new values, passes an original
 * value to ChangeTracker.RecordOriginalValue, stores the new value and finally raises
 * OnPropertyChanged. When the old value is non-null it is recorded directly; when it is null, a
 * typed default is recorded instead, chosen by comparing GetDeclaredType against the
 * TypeExtensions nullable-type helpers. Each property passes its own name as a string literal to
 * all three calls.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using FENRIZA.Domain.Core.Entities;
using System.Diagnostics.CodeAnalysis;

namespace Landmark.Domain.MainModule.Entities
{
public partial class DocumentGA: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentGA
  {
 #region Simple Properties
 /// <summary>
 /// DateField2 is a nullable date, where null means no value. The setter treats a move from null to
 /// a date, or from a date to null, as a real change. DataMember marks it for data-contract
 /// serialization.
 /// </summary>
 [DataMember]
 public DateTime? DateField2
  {
   // The getter returns the backing field directly and calls neither the publisher nor the
   // tracker, so reads have no side effects.
   get { return _dateField2; }
    set {
        // This is a lifted comparison on DateTime?: two nulls are equal, null against a date is
        // unequal, and two dates compare by Ticks only. Assigning the same instant with a
        // different DateTimeKind is therefore ignored. When the values are equal, nothing below
        // runs: no publish, no tracking and no notification.
        if (_dateField2 != value)      {
          // PublishChanged runs before the field is overwritten, so it receives the previous value
          // as its old argument. After the assignment it would be handed the new value twice.
          PublishChanged("DateField2", _dateField2, value);
         // typeof(DateTime?) is never typeof(string), so that half is constant false and only the
         // null test chooses the branch.
         if (_dateField2 != null || typeof(DateTime?) == typeof(string))        {
            // A non-null old date is recorded as it is, and before the assignment below; done
            // afterwards, the tracker would capture the new value instead of the original.
            ChangeTracker.RecordOriginalValue("DateField2", _dateField2);
          }
        else{
          // Reached only when the old value is null. GetDeclaredType is an extension on the field,
          // and its result is compared with each TypeExtensions helper in turn; the first match
          // decides which typed default stands in for the null.
          Type declaredType = _dateField2.GetDeclaredType();
          // On a nullable-date match the tracker gets DateTime.MinValue instead of null. The later
          // branches cover bool, int, long, short and decimal defaults. If no helper matches, no
          // original value is recorded for this change, but the assignment and notification still
          // happen.
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("DateField2", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("DateField2", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("DateField2", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("DateField2", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("DateField2", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("DateField2", 0M);
        }
        // Written only after publishing and tracking, so both of those steps saw the old value.
        _dateField2 = value;
        // Raised last, so anything this call triggers that reads DateField2 sees the value just
        // stored.
        OnPropertyChanged("DateField2");
       }
      }
  }

 /// <summary>
 /// DateField3 repeats the DateField2 pipeline; only the backing field and the literal "DateField3"
 /// passed to each call differ, and that literal is kept identical to the property name.
 /// </summary>
 [DataMember]
 public DateTime? DateField3
  {
   get { return _dateField3; }
    set {
        // With the field holding a date and value set to null, the comparison is true and the
        // setter proceeds; with both null it is false and the call is a no-op.
        if (_dateField3 != value)      {
          PublishChanged("DateField3", _dateField3, value);
         // The string-type test never holds for DateTime?, so this branch is taken exactly when
         // the old value is non-null.
         if (_dateField3 != null || typeof(DateTime?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("DateField3", _dateField3);
          }
        else{
          // A null original is replaced by a typed default picked from the declared type, not from
          // the incoming value.
          Type declaredType = _dateField3.GetDeclaredType();
          // DateTime.MinValue is recorded here when the helper reports the nullable date type.
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("DateField3", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("DateField3", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("DateField3", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("DateField3", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("DateField3", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("DateField3", 0M);
        }
        // The assignment follows tracking, so the tracker was given the pre-change value.
        _dateField3 = value;
        OnPropertyChanged("DateField3");
       }
      }
  }

 /// <summary>
 /// DateField4 is another nullable date with the same fixed order of steps: publish, record
 /// original, store, notify.
 /// </summary>
 [DataMember]
 public DateTime? DateField4
  {
   get { return _dateField4; }
    set {
        // Equal values, including null replaced by null, stop here with no side effects.
        if (_dateField4 != value)      {
          // Old and new values are passed before the store, so PublishChanged sees both states of
          // the change.
          PublishChanged("DateField4", _dateField4, value);
         if (_dateField4 != null || typeof(DateTime?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("DateField4", _dateField4);
          }
        else{
          // Only a null old value reaches the declared-type lookup; a non-null date never goes
          // through it.
          Type declaredType = _dateField4.GetDeclaredType();
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("DateField4", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("DateField4", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("DateField4", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("DateField4", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("DateField4", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("DateField4", 0M);
        }
        _dateField4 = value;
        // Notification follows the store; reordering would expose the old value to anything
        // reading DateField4 in response.
        OnPropertyChanged("DateField4");
       }
      }
  }

 /// <summary>
 /// DateField5 is a nullable date whose tracker and notification calls all use the key
 /// "DateField5".
 /// </summary>
 [DataMember]
 public DateTime? DateField5
  {
   get { return _dateField5; }
    set {
        if (_dateField5 != value)      {
          // Publishing uses the pre-change field value as its old argument.
          PublishChanged("DateField5", _dateField5, value);
         // For a stored date this branch records it directly; for null, the typed-default branch
         // below runs instead.
         if (_dateField5 != null || typeof(DateTime?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("DateField5", _dateField5);
          }
        else{
          Type declaredType = _dateField5.GetDeclaredType();
          // When a null date is first replaced and the nullable-date helper matches,
          // DateTime.MinValue becomes the recorded original.
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("DateField5", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("DateField5", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("DateField5", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("DateField5", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("DateField5", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("DateField5", 0M);
        }
        // Stored only after the original has been handed to the tracker.
        _dateField5 = value;
        OnPropertyChanged("DateField5");
       }
      }
  }

 /// <summary>
 /// DateField6 works like the other date properties: each set that changes the value makes one
 /// publish call, at most one original-value record and one notification.
 /// </summary>
 [DataMember]
 public DateTime? DateField6
  {
   get { return _dateField6; }
    set {
        // Setting a date equal in ticks to the stored one leaves this block unentered.
        if (_dateField6 != value)      {
          PublishChanged("DateField6", _dateField6, value);
         if (_dateField6 != null || typeof(DateTime?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("DateField6", _dateField6);
          }
        else{
          // The declared-type result is checked against six helpers in a fixed order, with the
          // date helper first.
          Type declaredType = _dateField6.GetDeclaredType();
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("DateField6", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("DateField6", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("DateField6", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("DateField6", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("DateField6", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("DateField6", 0M);
        }
        _dateField6 = value;
        // Sits inside the inequality check, so no notification is raised for an unchanged value.
        OnPropertyChanged("DateField6");
       }
      }
  }

 /// <summary>
 /// DateField7 follows the same steps, keyed by "DateField7".
 /// </summary>
 [DataMember]
 public DateTime? DateField7
  {
   get { return _dateField7; }
    set {
        if (_dateField7 != value)      {
          PublishChanged("DateField7", _dateField7, value);
         // When an old value exists, it is recorded unchanged.
         if (_dateField7 != null || typeof(DateTime?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("DateField7", _dateField7);
          }
        else{
          // With a null old value, the recorded original depends on GetDeclaredType rather than on
          // the value being assigned.
          Type declaredType = _dateField7.GetDeclaredType();
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("DateField7", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("DateField7", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("DateField7", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("DateField7", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("DateField7", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("DateField7", 0M);
        }
        _dateField7 = value;
        // Raised only for real changes and only after the new value is in place.
        OnPropertyChanged("DateField7");
       }
      }
  }

 /// <summary>
 /// DateField8 is a nullable date using the shared change-tracking setter.
 /// </summary>
 [DataMember]
 public DateTime? DateField8
  {
   get { return _dateField8; }
    set {
        // Setting null when the field is already null is a no-op.
        if (_dateField8 != value)      {
          PublishChanged("DateField8", _dateField8, value);
         // A non-null old date is handed to the tracker before it is overwritten.
         if (_dateField8 != null || typeof(DateTime?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("DateField8", _dateField8);
          }
        else{
          Type declaredType = _dateField8.GetDeclaredType();
          // A null original is recorded as DateTime.MinValue when the nullable-date helper matches
          // the declared type.
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("DateField8", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("DateField8", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("DateField8", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("DateField8", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("DateField8", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("DateField8", 0M);
        }
        _dateField8 = value;
        OnPropertyChanged("DateField8");
       }
      }
  }

 /// <summary>
 /// DateField9 uses the same pipeline, keyed by "DateField9".
 /// </summary>
 [DataMember]
 public DateTime? DateField9
  {
   get { return _dateField9; }
    set {
        if (_dateField9 != value)      {
          // The old argument here is still the stored value, because the field has not yet been
          // written.
          PublishChanged("DateField9", _dateField9, value);
         if (_dateField9 != null || typeof(DateTime?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("DateField9", _dateField9);
          }
        else{
          // Null old value: a typed default is chosen from the declared type, so the tracker is
          // not given null.
          Type declaredType = _dateField9.GetDeclaredType();
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("DateField9", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("DateField9", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("DateField9", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("DateField9", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("DateField9", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("DateField9", 0M);
        }
        // The field changes only after publish and tracking have both run.
        _dateField9 = value;
        OnPropertyChanged("DateField9");
       }
      }
  }

 /// <summary>
 /// DateField10 is the last date property and keeps the same order: publish, record, store, notify.
 /// </summary>
 [DataMember]
 public DateTime? DateField10
  {
   get { return _dateField10; }
    set {
        if (_dateField10 != value)      {
          // Publishing happens before tracking and before the store, with the old and new values.
          PublishChanged("DateField10", _dateField10, value);
         if (_dateField10 != null || typeof(DateTime?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("DateField10", _dateField10);
          }
        else{
          Type declaredType = _dateField10.GetDeclaredType();
          // As with the other dates, a null original is stored as DateTime.MinValue when the
          // nullable date helper matches.
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("DateField10", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("DateField10", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("DateField10", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("DateField10", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("DateField10", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("DateField10", 0M);
        }
        _dateField10 = value;
        // Notification comes after the assignment, so the property already returns the new value.
        OnPropertyChanged("DateField10");
       }
      }
  }

 /// <summary>
 /// BitField1 is a nullable boolean with three states: null, true and false. Every move between two
 /// of them counts as a change and runs the same pipeline as the date properties.
 /// </summary>
 [DataMember]
 public bool? BitField1
  {
   get { return _bitField1; }
    set {
        // For example, going from null to false makes the comparison true, so false is a real
        // change from null; assigning false again afterwards is a no-op.
        if (_bitField1 != value)      {
          // Old and new values are published before the field changes.
          PublishChanged("BitField1", _bitField1, value);
         // typeof(bool?) never equals typeof(string), so only the null test decides, and a stored
         // true or false is recorded as it is.
         if (_bitField1 != null || typeof(bool?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("BitField1", _bitField1);
          }
        else{
          // With a null old value, the declared-type lookup chooses which typed default to record.
          Type declaredType = _bitField1.GetDeclaredType();
          // The bool helper is checked second. When it matches, false is recorded in place of
          // null, so the tracker receives the same value as for a stored false.
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("BitField1", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("BitField1", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("BitField1", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("BitField1", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("BitField1", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("BitField1", 0M);
        }
        _bitField1 = value;
        // Raised after the store, so BitField1 already reads the new state.
        OnPropertyChanged("BitField1");
       }
      }
  }

 /// <summary>
 /// BitField2 is a three-state boolean with the same setter steps, keyed by "BitField2".
 /// </summary>
 [DataMember]
 public bool? BitField2
  {
   get { return _bitField2; }
    set {
        // true to false, false to null and null to true are all treated as changes; only identical
        // states are skipped.
        if (_bitField2 != value)      {
          PublishChanged("BitField2", _bitField2, value);
         if (_bitField2 != null || typeof(bool?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("BitField2", _bitField2);
          }
        else{
          // Reached only when the old state is null.
          Type declaredType = _bitField2.GetDeclaredType();
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("BitField2", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("BitField2", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("BitField2", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("BitField2", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("BitField2", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("BitField2", 0M);
        }
        // The new state is stored after PublishChanged and the tracker have seen the old one.
        _bitField2 = value;
        OnPropertyChanged("BitField2");
       }
      }
  }

 /// <summary>
 /// BitField3 is a nullable boolean tracked under "BitField3".
 /// </summary>
 [DataMember]
 public bool? BitField3
  {
   get { return _bitField3; }
    set {
        if (_bitField3 != value)      {
          PublishChanged("BitField3", _bitField3, value);
         // A non-null old state, true or false, goes to the tracker unchanged.
         if (_bitField3 != null || typeof(bool?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("BitField3", _bitField3);
          }
        else{
          Type declaredType = _bitField3.GetDeclaredType();
          // The date check comes first in the chain, ahead of the bool check that records false.
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("BitField3", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("BitField3", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("BitField3", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("BitField3", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("BitField3", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("BitField3", 0M);
        }
        _bitField3 = value;
        OnPropertyChanged("BitField3");
       }
      }
  }

 /// <summary>
 /// BitField4 follows the same publish, record, store and notify order.
 /// </summary>
 [DataMember]
 public bool? BitField4
  {
   get { return _bitField4; }
    set {
        if (_bitField4 != value)      {
          // The old argument is the state before this set.
          PublishChanged("BitField4", _bitField4, value);
         if (_bitField4 != null || typeof(bool?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("BitField4", _bitField4);
          }
        else{
          // A null original is replaced by a typed default rather than passed through.
          Type declaredType = _bitField4.GetDeclaredType();
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("BitField4", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("BitField4", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("BitField4", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("BitField4", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("BitField4", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("BitField4", 0M);
        }
        _bitField4 = value;
        // Raised only when the state actually changed.
        OnPropertyChanged("BitField4");
       }
      }
  }

 /// <summary>
 /// BitField5 is a nullable boolean using the shared setter pipeline.
 /// </summary>
 [DataMember]
 public bool? BitField5
  {
   get { return _bitField5; }
    set {
        // Assigning the current state, including null again, leaves everything untouched.
        if (_bitField5 != value)      {
          PublishChanged("BitField5", _bitField5, value);
         if (_bitField5 != null || typeof(bool?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("BitField5", _bitField5);
          }
        else{
          // The declared-type lookup runs only for a null old state.
          Type declaredType = _bitField5.GetDeclaredType();
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("BitField5", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("BitField5", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("BitField5", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("BitField5", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("BitField5", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("BitField5", 0M);
        }
        // The field is written after both the publish and tracking steps.
        _bitField5 = value;
        OnPropertyChanged("BitField5");
       }
      }
  }

 /// <summary>
 /// BitField6 is a three-state boolean keyed by "BitField6".
 /// </summary>
 [DataMember]
 public bool? BitField6
  {
   get { return _bitField6; }
    set {
        if (_bitField6 != value)      {
          PublishChanged("BitField6", _bitField6, value);
         // Only a null old state skips this branch.
         if (_bitField6 != null || typeof(bool?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("BitField6", _bitField6);
          }
        else{
          Type declaredType = _bitField6.GetDeclaredType();
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("BitField6", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("BitField6", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("BitField6", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("BitField6", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("BitField6", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("BitField6", 0M);
        }
        // The store happens before the notification below.
        _bitField6 = value;
        OnPropertyChanged("BitField6");
       }
      }
  }

 /// <summary>
 /// BitField7 uses the same change pipeline as the other bit fields.
 /// </summary>
 [DataMember]
 public bool? BitField7
  {
   get { return _bitField7; }
    set {
        if (_bitField7 != value)      {
          PublishChanged("BitField7", _bitField7, value);
         // A non-null old state is recorded before it is overwritten.
         if (_bitField7 != null || typeof(bool?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("BitField7", _bitField7);
          }
        else{
          // With null as the old state, the tracker gets a typed default instead of null.
          Type declaredType = _bitField7.GetDeclaredType();
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("BitField7", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("BitField7", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("BitField7", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("BitField7", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("BitField7", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("BitField7", 0M);
        }
        _bitField7 = value;
        OnPropertyChanged("BitField7");
       }
      }
  }

 /// <summary>
 /// BitField8 is the last nullable boolean, keyed by "BitField8" in every call.
 /// </summary>
 [DataMember]
 public bool? BitField8
  {
   get { return _bitField8; }
    set {
        // The state changes only when the new value differs in nullness or truth from the stored
        // one.
        if (_bitField8 != value)      {
          PublishChanged("BitField8", _bitField8, value);
         if (_bitField8 != null || typeof(bool?) == typeof(string))        {
            ChangeTracker.RecordOriginalValue("BitField8", _bitField8);
          }
        else{
          Type declaredType = _bitField8.GetDeclaredType();
          // If no helper in the chain matches the declared type, no original is recorded, though
          // the store and notification still follow.
          if(declaredType == TypeExtensions.GetNullableDate())            ChangeTracker.RecordOriginalValue("BitField8", DateTime.MinValue);
          else if(declaredType == TypeExtensions.GetNullableBool())            ChangeTracker.RecordOriginalValue("BitField8", false);
          else if(declaredType == TypeExtensions.GetNullableInt())            ChangeTracker.RecordOriginalValue("BitField8", 0);
          else if(declaredType == TypeExtensions.GetNullableLong())            ChangeTracker.RecordOriginalValue("BitField8", 0L);
          else if(declaredType == TypeExtensions.GetNullableInt16())            ChangeTracker.RecordOriginalValue("BitField8", (short)0);
          else if(declaredType == TypeExtensions.GetNullableDecimal())            ChangeTracker.RecordOriginalValue("BitField8", 0M);
        }
        _bitField8 = value;
        // Notification closes the setter, after the new state is stored.
        OnPropertyChanged("BitField8");
       }
      }
  }
#endregion
 }
}
