/*
 * Holds a legal-description record with a narrower field set than DocumentLegal: the same members
 * from Id through SUBID, with the same names and types, plus one extra nullable long,
 * GADocumentId. Each private field sits behind a virtual property that returns or stores it with
 * no checks. Id, CreateByUserId and CreateDate read 0 or DateTime.MinValue until set, and every
 * other member starts null. DocumentLegalGADTO copies these properties by name in both directions,
 * so the two lists have to change together.
 */
using System;


namespace Landmark.Domain.MainModule.Entities
{
	/// <summary>
	/// Inherits from BaseEntity like DocumentLegal but does not derive from DocumentLegal, so the
	/// shared members are declared again here, and an instance of one cannot be used where the
	/// other is expected.
	/// </summary>
	public class DocumentLegalGA	: BaseEntity
	{
		/// <summary>
		/// Plain long; an instance never given an id reads 0.
		/// </summary>
		private long _id;
		private Nullable<long> _documentId;
		private string _legal;
		private string _caseNumber;
		private string _parcelId;
		/// <summary>
		/// The creation fields are non-nullable and always hold a value; the modify pair below is
		/// nullable and may remain null.
		/// </summary>
		private long _createByUserId;
		private DateTime _createDate;
		private Nullable<long> _modifyByUserId;
		private Nullable<DateTime> _modifyDate;
		private string _docLegal;
		private string _description;
		private string _comment;
		/// <summary>
		/// Section, township, range and the location parts after them are all strings, kept exactly
		/// as set and compared as text.
		/// </summary>
		private string _section;
		private string _township;
		private string _range;
		private string _addressLine1;
		private string _addressLine2;
		private string _streetNumber;
		private string _streetName;
		private string _streetSuffix;
		private string _streetDirection;
		private string _city;
		private string _state;
		private string _zip;
		private string _platBook;
		private string _platPage;
		private string _folioNumber;
		private string _folioType;
		private string _lot;
		private string _block;
		private string _unit;
		private string _building;
		private string _subdivision;
		private string _period;
		private string _week;
		private string _apt;
		private string _tract;
		private string _phase;
		private string _landLot;
		private string _district;
		private string _propertySection;
		private string _condo;
		private string _subid;
		/// <summary>
		/// The only member DocumentLegal lacks; it is separate from _documentId, and nothing in
		/// this class ties the two together, so either, both or neither may be null.
		/// </summary>
		private Nullable<long> _gaDocumentId;


        #region Constructors

		/// <summary>
		/// Sets nothing; callers fill the instance through setters or an object initializer, as
		/// DocumentLegalGADTO.GetDomainEntityFromDTO does.
		/// </summary>
		public DocumentLegalGA()
		{
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Virtual like every property here, so a subclass may override the accessors; the base
		/// ones only read or write the field.
		/// </summary>
		public virtual long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public virtual Nullable<long> DocumentId
		{
			get { return _documentId; }
			set { _documentId = value; }
		}

		public virtual string Legal
		{
			get { return _legal; }
			set { _legal = value; }
		}

		public virtual string CaseNumber
		{
			get { return _caseNumber; }
			set { _caseNumber = value; }
		}

		public virtual string ParcelId
		{
			get { return _parcelId; }
			set { _parcelId = value; }
		}

		public virtual long CreateByUserId
		{
			get { return _createByUserId; }
			set { _createByUserId = value; }
		}

		/// <summary>
		/// Returned exactly as stored, with its DateTimeKind unchanged.
		/// </summary>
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

		/// <summary>
		/// Null when no modification time has been stored.
		/// </summary>
		public virtual Nullable<DateTime> ModifyDate
		{
			get { return _modifyDate; }
			set { _modifyDate = value; }
		}

		public virtual string DocLegal
		{
			get { return _docLegal; }
			set { _docLegal = value; }
		}

		public virtual string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public virtual string Comment
		{
			get { return _comment; }
			set { _comment = value; }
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

		public virtual string AddressLine1
		{
			get { return _addressLine1; }
			set { _addressLine1 = value; }
		}

		public virtual string AddressLine2
		{
			get { return _addressLine2; }
			set { _addressLine2 = value; }
		}

		public virtual string StreetNumber
		{
			get { return _streetNumber; }
			set { _streetNumber = value; }
		}

		public virtual string StreetName
		{
			get { return _streetName; }
			set { _streetName = value; }
		}

		public virtual string StreetSuffix
		{
			get { return _streetSuffix; }
			set { _streetSuffix = value; }
		}

		public virtual string StreetDirection
		{
			get { return _streetDirection; }
			set { _streetDirection = value; }
		}

		public virtual string City
		{
			get { return _city; }
			set { _city = value; }
		}

		public virtual string State
		{
			get { return _state; }
			set { _state = value; }
		}

		public virtual string Zip
		{
			get { return _zip; }
			set { _zip = value; }
		}

		public virtual string PlatBook
		{
			get { return _platBook; }
			set { _platBook = value; }
		}

		public virtual string PlatPage
		{
			get { return _platPage; }
			set { _platPage = value; }
		}

		public virtual string FolioNumber
		{
			get { return _folioNumber; }
			set { _folioNumber = value; }
		}

		public virtual string FolioType
		{
			get { return _folioType; }
			set { _folioType = value; }
		}

		public virtual string Lot
		{
			get { return _lot; }
			set { _lot = value; }
		}

		public virtual string Block
		{
			get { return _block; }
			set { _block = value; }
		}

		public virtual string Unit
		{
			get { return _unit; }
			set { _unit = value; }
		}

		public virtual string Building
		{
			get { return _building; }
			set { _building = value; }
		}

		public virtual string Subdivision
		{
			get { return _subdivision; }
			set { _subdivision = value; }
		}

		public virtual string Period
		{
			get { return _period; }
			set { _period = value; }
		}

		public virtual string Week
		{
			get { return _week; }
			set { _week = value; }
		}

		public virtual string Apt
		{
			get { return _apt; }
			set { _apt = value; }
		}

		public virtual string Tract
		{
			get { return _tract; }
			set { _tract = value; }
		}

		public virtual string Phase
		{
			get { return _phase; }
			set { _phase = value; }
		}

		public virtual string LandLot
		{
			get { return _landLot; }
			set { _landLot = value; }
		}

		public virtual string District
		{
			get { return _district; }
			set { _district = value; }
		}

		public virtual string PropertySection
		{
			get { return _propertySection; }
			set { _propertySection = value; }
		}

		public virtual string Condo
		{
			get { return _condo; }
			set { _condo = value; }
		}

		/// <summary>
		/// All-capital property name over the lower-case field _subid, the same spelling as in
		/// DocumentLegal and the DTO.
		/// </summary>
		public virtual string SUBID
		{
			get { return _subid; }
			set { _subid = value; }
		}

		/// <summary>
		/// GA is in capitals in the property name but lower case in the field _gaDocumentId; the
		/// DTO uses GADocumentId, so a name-based search has to use that spelling.
		/// </summary>
		public virtual Nullable<long> GADocumentId
		{
			get { return _gaDocumentId; }
			set { _gaDocumentId = value; }
		}
		#endregion Public Properties

      
	}
}
