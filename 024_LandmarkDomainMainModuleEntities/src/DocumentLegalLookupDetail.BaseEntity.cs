/*
 * Holds one detail row as a mutable BaseEntity subclass: a nullable DocumentLegalLookupId and
 * Sequence, text location parts from County through ToLot, and creator and modifier stamps. Every
 * property is virtual and simply reads or writes its private field with no checks. Id,
 * CreateByUserId and CreateDate read 0 or DateTime.MinValue until set, and the rest start null.
 */
using System;


namespace Landmark.Domain.MainModule.Entities
{
	public class DocumentLegalLookupDetail	: BaseEntity
	{
		private long _id;
		private Nullable<long> _documentLegalLookupId;
		/// <summary>
		/// Nullable with no range check; duplicates and null are accepted.
		/// </summary>
		private Nullable<int> _sequence;
		private string _county;
		private string _section;
		private string _township;
		private string _range;
		private string _subdivision;
		private string _legalCode;
		private string _legalGroup;
		private string _block;
		/// <summary>
		/// FromLot and ToLot are strings, and nothing here checks that FromLot comes before ToLot
		/// or that either is numeric.
		/// </summary>
		private string _fromLot;
		private string _toLot;
		private long _createByUserId;
		private DateTime _createDate;
		private Nullable<long> _modifyByUserId;
		private Nullable<DateTime> _modifyDate;


        #region Constructors

		/// <summary>
		/// Sets nothing; instances are filled through setters or an object initializer.
		/// </summary>
		public DocumentLegalLookupDetail()
		{
		}

		#endregion Constructors

		#region Public Properties

		public virtual long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Spelled DocumentLegalLookupId with a lower-case d, unlike
		/// DocumentLegal.DocumentLegalLookupID.
		/// </summary>
		public virtual Nullable<long> DocumentLegalLookupId
		{
			get { return _documentLegalLookupId; }
			set { _documentLegalLookupId = value; }
		}

		public virtual Nullable<int> Sequence
		{
			get { return _sequence; }
			set { _sequence = value; }
		}

		public virtual string County
		{
			get { return _county; }
			set { _county = value; }
		}

		public virtual string Section
		{
			get { return _section; }
			set { _section = value; }
		}

		public virtual string Township
		{
			get { return _township; }
			set { _township = value; }
		}

		public virtual string Range
		{
			get { return _range; }
			set { _range = value; }
		}

		public virtual string Subdivision
		{
			get { return _subdivision; }
			set { _subdivision = value; }
		}

		public virtual string LegalCode
		{
			get { return _legalCode; }
			set { _legalCode = value; }
		}

		public virtual string LegalGroup
		{
			get { return _legalGroup; }
			set { _legalGroup = value; }
		}

		public virtual string Block
		{
			get { return _block; }
			set { _block = value; }
		}

		public virtual string FromLot
		{
			get { return _fromLot; }
			set { _fromLot = value; }
		}

		public virtual string ToLot
		{
			get { return _toLot; }
			set { _toLot = value; }
		}

		public virtual long CreateByUserId
		{
			get { return _createByUserId; }
			set { _createByUserId = value; }
		}

		public virtual DateTime CreateDate
		{
			get { return _createDate; }
			set { _createDate = value; }
		}

		public virtual Nullable<long> ModifyByUserId
		{
			get { return _modifyByUserId; }
			set { _modifyByUserId = value; }
		}

		public virtual Nullable<DateTime> ModifyDate
		{
			get { return _modifyDate; }
			set { _modifyDate = value; }
		}
		#endregion Public Properties

      
	}
}
