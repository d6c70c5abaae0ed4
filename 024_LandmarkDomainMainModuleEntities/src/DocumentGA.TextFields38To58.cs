/*
 * Defines twenty-one string properties, TextField38 through TextField58, on DocumentGA. Each
 * getter returns its own backing field, and each setter acts only when the new value differs from
 * the stored one under string equality. On a real change the setter calls PublishChanged with the
 * property name and the old and new values, passes the old value to
 * ChangeTracker.RecordOriginalValue, stores the new value, and last calls OnPropertyChanged with
 * the name. The properties share no fields; they share only the instance's change tracker and
 * notification methods. Every property carries [DataMember], so data-contract serialization reads
 * and writes it through these accessors.
 */
namespace Landmark.Domain.MainModule.Entities {
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using FENRIZA.Domain.Core.Entities;

	public partial class DocumentGA : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IDocumentGA {

		#region Simple Properties

		/// <summary>
		/// Marked as a data-contract member, so a data-contract serializer writes it from the
		/// getter and, when reading, assigns it through the setter, which then runs the same
		/// publish, record and notify steps as any other assignment.
		/// </summary>
		[DataMember]
		public string TextField38
		{
			get
			{
				// Returns the backing field as it is, with no tracking or notification, so the
				// result may be null.
				return _textField38;
			}
			set
			{
				// The != operator on strings compares contents ordinally, so assigning "abc" over
				// an equal "abc" from a different instance does nothing, while "abc" over "ABC",
				// or "" over null, goes on to the full update.
				if (_textField38 != value)
				{
					// Runs before the field changes, so it receives both values: with the field at
					// null and value "A", the call is PublishChanged("TextField38", null, "A"),
					// and anything it triggers that reads TextField38 still gets null.
					PublishChanged("TextField38", _textField38, value);

					if (_textField38 != null || typeof(string) == typeof(string))
					{
						// Passes the value held before this assignment, null included, together
						// with the property name string, which must match the property name
						// exactly.
						ChangeTracker.RecordOriginalValue("TextField38", _textField38);
					}
					else
					{
						var declaredType = _textField38.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField38", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField38", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField38", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField38", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField38", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField38", 0m);
					}
					// The store comes after both calls above, so if PublishChanged or
					// RecordOriginalValue throws, the field keeps its old value.
					_textField38 = value;
					// Called last, once the field holds the new value, so a listener that reads
					// TextField38 in response sees the value just set.
					OnPropertyChanged("TextField38");
				}
			}
		}

		[DataMember]
		public string TextField39
		{
			get
			{
				return _textField39;
			}
			set
			{
				// No trimming, length check or validation happens here: empty, whitespace and null
				// values are all accepted and compared like any other, so null over "x" is a
				// change and null over null is not.
				if (_textField39 != value)
				{
					// The name "TextField39" is passed here and to the two calls below; all three
					// literals must stay in step with the property name.
					PublishChanged("TextField39", _textField39, value);

					if (_textField39 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField39", _textField39);
					}
					else
					{
						var declaredType = _textField39.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField39", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField39", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField39", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField39", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField39", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField39", 0m);
					}
					// If RecordOriginalValue throws, PublishChanged has already run, but this
					// store and OnPropertyChanged are skipped.
					_textField39 = value;
					OnPropertyChanged("TextField39");
				}
			}
		}

		[DataMember]
		public string TextField40
		{
			get
			{
				return _textField40;
			}
			set
			{
				// Example: the field holds "draft" and "final" is assigned; the test is true, so
				// the steps below run once, and assigning "final" a second time stops here with no
				// calls made.
				if (_textField40 != value)
				{
					PublishChanged("TextField40", _textField40, value);

					if (_textField40 != null || typeof(string) == typeof(string))
					{
						// After the "draft" to "final" assignment, the tracker receives "draft",
						// the value being replaced, not "final".
						ChangeTracker.RecordOriginalValue("TextField40", _textField40);
					}
					else
					{
						var declaredType = _textField40.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField40", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField40", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField40", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField40", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField40", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField40", 0m);
					}
					_textField40 = value;
					// Reached only when the value really changed, so repeated assignments of an
					// equal string raise no notifications.
					OnPropertyChanged("TextField40");
				}
			}
		}

		[DataMember]
		public string TextField41
		{
			get
			{
				// Reading changes no state, so the getter can be called freely, including from
				// handlers that the setter triggers.
				return _textField41;
			}
			set
			{
				if (_textField41 != value)
				{
					// The sequence is PublishChanged, RecordOriginalValue, the field store, then
					// OnPropertyChanged; moving the store earlier would hand the new value to the
					// first two calls as the old one.
					PublishChanged("TextField41", _textField41, value);

					if (_textField41 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField41", _textField41);
					}
					else
					{
						var declaredType = _textField41.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField41", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField41", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField41", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField41", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField41", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField41", 0m);
					}
					_textField41 = value;
					OnPropertyChanged("TextField41");
				}
			}
		}

		[DataMember]
		public string TextField42
		{
			get
			{
				return _textField42;
			}
			set
			{
				// Comparison is case-sensitive and culture-independent: "Ref" and "ref" count as
				// different values and trigger the full update.
				if (_textField42 != value)
				{
					PublishChanged("TextField42", _textField42, value);

					if (_textField42 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField42", _textField42);
					}
					else
					{
						var declaredType = _textField42.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField42", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField42", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField42", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField42", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField42", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField42", 0m);
					}
					// Overwrites the previous string; before this point the setter has passed it
					// to PublishChanged and RecordOriginalValue and keeps no other copy.
					_textField42 = value;
					OnPropertyChanged("TextField42");
				}
			}
		}

		[DataMember]
		public string TextField43
		{
			get
			{
				return _textField43;
			}
			set
			{
				// With both the field and value null, the operands compare equal and the setter
				// returns at once without publishing or recording anything.
				if (_textField43 != value)
				{
					PublishChanged("TextField43", _textField43, value);

					if (_textField43 != null || typeof(string) == typeof(string))
					{
						// Runs on every real change, not only the first, so a value changed from
						// "a" to "b" to "c" makes two calls here, passing "a" and then "b".
						ChangeTracker.RecordOriginalValue("TextField43", _textField43);
					}
					else
					{
						var declaredType = _textField43.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField43", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField43", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField43", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField43", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField43", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField43", 0m);
					}
					_textField43 = value;
					OnPropertyChanged("TextField43");
				}
			}
		}

		[DataMember]
		public string TextField44
		{
			get
			{
				return _textField44;
			}
			set
			{
				if (_textField44 != value)
				{
					// If code triggered here assigns TextField44 again, the inner setter compares
					// against the old field value, because the store below has not happened yet.
					PublishChanged("TextField44", _textField44, value);

					if (_textField44 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField44", _textField44);
					}
					else
					{
						var declaredType = _textField44.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField44", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField44", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField44", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField44", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField44", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField44", 0m);
					}
					_textField44 = value;
					// Should OnPropertyChanged throw, the new value has already been stored and
					// recorded, so the property stays changed.
					OnPropertyChanged("TextField44");
				}
			}
		}

		/// <summary>
		/// The attribute sets no Name, so the member is serialized under the property name,
		/// TextField45.
		/// </summary>
		[DataMember]
		public string TextField45
		{
			get
			{
				return _textField45;
			}
			set
			{
				if (_textField45 != value)
				{
					PublishChanged("TextField45", _textField45, value);

					// The first operand holds for any non-null old value, and the second,
					// comparing string with string, holds for a null old value too, so this branch
					// records every change, including a first assignment over null.
					if (_textField45 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField45", _textField45);
					}
					else
					{
						var declaredType = _textField45.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField45", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField45", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField45", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField45", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField45", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField45", 0m);
					}
					_textField45 = value;
					OnPropertyChanged("TextField45");
				}
			}
		}

		[DataMember]
		public string TextField46
		{
			get
			{
				return _textField46;
			}
			set
			{
				if (_textField46 != value)
				{
					// The property name is passed as a literal; renaming the property without
					// editing this literal and the ones below leaves PublishChanged, the tracker
					// and OnPropertyChanged still using "TextField46".
					PublishChanged("TextField46", _textField46, value);

					if (_textField46 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField46", _textField46);
					}
					else
					{
						var declaredType = _textField46.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField46", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField46", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField46", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField46", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField46", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField46", 0m);
					}
					_textField46 = value;
					OnPropertyChanged("TextField46");
				}
			}
		}

		[DataMember]
		public string TextField47
		{
			get
			{
				return _textField47;
			}
			set
			{
				if (_textField47 != value)
				{
					// Example: the field holds "" and value is null; "" != null is true, so
					// PublishChanged receives ("TextField47", "", null) and the tracker then
					// receives "".
					PublishChanged("TextField47", _textField47, value);

					if (_textField47 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField47", _textField47);
					}
					else
					{
						var declaredType = _textField47.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField47", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField47", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField47", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField47", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField47", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField47", 0m);
					}
					_textField47 = value;
					// Only the name "TextField47" is passed; a listener that needs the new value
					// reads it back through the getter.
					OnPropertyChanged("TextField47");
				}
			}
		}

		[DataMember]
		public string TextField48
		{
			get
			{
				return _textField48;
			}
			set
			{
				// Assigning the same string instance, or an equal copy, skips every step below, so
				// setting a property to its current value makes no calls at all.
				if (_textField48 != value)
				{
					PublishChanged("TextField48", _textField48, value);

					if (_textField48 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField48", _textField48);
					}
					else
					{
						var declaredType = _textField48.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField48", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField48", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField48", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField48", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField48", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField48", 0m);
					}
					_textField48 = value;
					OnPropertyChanged("TextField48");
				}
			}
		}

		[DataMember]
		public string TextField49
		{
			get
			{
				return _textField49;
			}
			set
			{
				if (_textField49 != value)
				{
					// Takes the outgoing and incoming values in that order: the old field value
					// first, then value.
					PublishChanged("TextField49", _textField49, value);

					if (_textField49 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField49", _textField49);
					}
					else
					{
						var declaredType = _textField49.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField49", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField49", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField49", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField49", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField49", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField49", 0m);
					}
					// Stores value as given, with no copy, trim or normalisation, so later reads
					// return exactly the string that was assigned.
					_textField49 = value;
					OnPropertyChanged("TextField49");
				}
			}
		}

		[DataMember]
		public string TextField50
		{
			get
			{
				return _textField50;
			}
			set
			{
				if (_textField50 != value)
				{
					// Worked case: assigning "x" while the field holds "y" makes exactly one call
					// each to PublishChanged, RecordOriginalValue and OnPropertyChanged, in that
					// order.
					PublishChanged("TextField50", _textField50, value);

					if (_textField50 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField50", _textField50);
					}
					else
					{
						var declaredType = _textField50.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField50", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField50", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField50", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField50", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField50", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField50", 0m);
					}
					_textField50 = value;
					OnPropertyChanged("TextField50");
				}
			}
		}

		[DataMember]
		public string TextField51
		{
			get
			{
				return _textField51;
			}
			set
			{
				// Whitespace counts: "a " and "a" are different strings, so a trailing space alone
				// passes this test and is tracked as a change.
				if (_textField51 != value)
				{
					PublishChanged("TextField51", _textField51, value);

					if (_textField51 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField51", _textField51);
					}
					else
					{
						var declaredType = _textField51.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField51", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField51", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField51", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField51", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField51", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField51", 0m);
					}
					_textField51 = value;
					OnPropertyChanged("TextField51");
				}
			}
		}

		[DataMember]
		public string TextField52
		{
			get
			{
				return _textField52;
			}
			set
			{
				if (_textField52 != value)
				{
					PublishChanged("TextField52", _textField52, value);

					if (_textField52 != null || typeof(string) == typeof(string))
					{
						// All these setters report through the same ChangeTracker member of the
						// instance, each under its own property name, so the name literal is what
						// tells their original values apart.
						ChangeTracker.RecordOriginalValue("TextField52", _textField52);
					}
					else
					{
						var declaredType = _textField52.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField52", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField52", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField52", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField52", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField52", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField52", 0m);
					}
					_textField52 = value;
					OnPropertyChanged("TextField52");
				}
			}
		}

		[DataMember]
		public string TextField53
		{
			get
			{
				return _textField53;
			}
			set
			{
				// Assignments that change nothing are filtered out here before any call is made,
				// so the publish, tracking and notification steps see only real transitions.
				if (_textField53 != value)
				{
					PublishChanged("TextField53", _textField53, value);

					if (_textField53 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField53", _textField53);
					}
					else
					{
						var declaredType = _textField53.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField53", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField53", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField53", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField53", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField53", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField53", 0m);
					}
					_textField53 = value;
					OnPropertyChanged("TextField53");
				}
			}
		}

		[DataMember]
		public string TextField54
		{
			get
			{
				return _textField54;
			}
			set
			{
				if (_textField54 != value)
				{
					// Being first, PublishChanged runs even if the tracking call that follows
					// later fails.
					PublishChanged("TextField54", _textField54, value);

					if (_textField54 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField54", _textField54);
					}
					else
					{
						var declaredType = _textField54.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField54", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField54", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField54", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField54", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField54", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField54", 0m);
					}
					_textField54 = value;
					OnPropertyChanged("TextField54");
				}
			}
		}

		[DataMember]
		public string TextField55
		{
			get
			{
				return _textField55;
			}
			set
			{
				if (_textField55 != value)
				{
					// Example: "Q1" replaced by "Q2" gives PublishChanged("TextField55", "Q1",
					// "Q2"), then RecordOriginalValue("TextField55", "Q1"), then the store, then
					// OnPropertyChanged("TextField55").
					PublishChanged("TextField55", _textField55, value);

					if (_textField55 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField55", _textField55);
					}
					else
					{
						var declaredType = _textField55.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField55", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField55", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField55", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField55", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField55", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField55", 0m);
					}
					_textField55 = value;
					// Raised after the store, so bindings refreshed by it read "Q2" in the example
					// above, never the old "Q1".
					OnPropertyChanged("TextField55");
				}
			}
		}

		[DataMember]
		public string TextField56
		{
			get
			{
				return _textField56;
			}
			set
			{
				// An empty string over null, or null over an empty string, passes this test,
				// because null and "" are different values for string !=.
				if (_textField56 != value)
				{
					PublishChanged("TextField56", _textField56, value);

					if (_textField56 != null || typeof(string) == typeof(string))
					{
						// The original value is read from the field before the store on the line
						// below; swapping these two steps would record the new value as the
						// original.
						ChangeTracker.RecordOriginalValue("TextField56", _textField56);
					}
					else
					{
						var declaredType = _textField56.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField56", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField56", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField56", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField56", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField56", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField56", 0m);
					}
					_textField56 = value;
					OnPropertyChanged("TextField56");
				}
			}
		}

		[DataMember]
		public string TextField57
		{
			get
			{
				return _textField57;
			}
			set
			{
				if (_textField57 != value)
				{
					// Each of these setters compares against its own backing field only; setting
					// TextField57 never affects the test or the tracking for any neighbouring
					// field.
					PublishChanged("TextField57", _textField57, value);

					if (_textField57 != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("TextField57", _textField57);
					}
					else
					{
						var declaredType = _textField57.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField57", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField57", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField57", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField57", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField57", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField57", 0m);
					}
					_textField57 = value;
					// Every successful assignment ends here, so one change produces exactly one
					// notification for this name.
					OnPropertyChanged("TextField57");
				}
			}
		}

		[DataMember]
		public string TextField58
		{
			get
			{
				return _textField58;
			}
			set
			{
				// For a long-lived instance set from "v1" to "v2" and back to "v1", each step is a
				// real change, so this test passes twice and the steps below run twice.
				if (_textField58 != value)
				{
					PublishChanged("TextField58", _textField58, value);

					if (_textField58 != null || typeof(string) == typeof(string))
					{
						// In the "v1", "v2", "v1" sequence, the tracker receives "v1" and then
						// "v2", one call per transition.
						ChangeTracker.RecordOriginalValue("TextField58", _textField58);
					}
					else
					{
						var declaredType = _textField58.GetDeclaredType();
						if (declaredType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("TextField58", new DateTime());
						else if (declaredType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("TextField58", false);
						else if (declaredType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("TextField58", 0);
						else if (declaredType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("TextField58", 0l);
						else if (declaredType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("TextField58", (short)0);
						else if (declaredType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("TextField58", 0m);
					}
					_textField58 = value;
					// Last step of the setter; as in every setter here, it runs only after the new
					// value is in the field and both earlier calls have returned.
					OnPropertyChanged("TextField58");
				}
			}
		}
		#endregion
	}
}
