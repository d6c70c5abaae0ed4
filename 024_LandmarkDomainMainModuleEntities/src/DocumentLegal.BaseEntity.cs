/*
 * Holds one legal-description record as a mutable object derived from BaseEntity. Each value sits
 * in a private field behind a virtual property. The getter returns the field and the setter stores
 * the given value unchanged, with no validation, trimming, defaulting or change notification. Id,
 * CreateByUserId and CreateDate are non-nullable, so they read 0, 0 and DateTime.MinValue until
 * set; every other member is a string or Nullable and starts as null. DocumentLegalDTO reads and
 * writes each of these properties by name in both mapping directions, so a member added, renamed
 * or removed here has to change there as well.
 */
using System;


namespace Landmark.Domain.MainModule.Entities
{
	public class DocumentLegal	: BaseEntity
	{
		/// <summary>
		/// A plain long, so an instance that never had its id set reads 0 rather than null, and
		/// both DTO mapping methods copy that 0 as it is.
		/// </summary>
		private long _id;
		/// <summary>
		/// Nullable, so the record may carry no document id at all; null passes through both
		/// mapping directions unchanged.
		/// </summary>
		private Nullable<long> _documentId;
		/// <summary>
		/// Free text with no length or format check anywhere in this class; an empty string and
		/// null are stored as two different values.
		/// </summary>
		private string _legal;
		private string _caseNumber;
		private string _parcelId;
		/// <summary>
		/// Creator id and creation time are non-nullable, so they always hold some value, 0 and
		/// DateTime.MinValue by default, while the modifier pair below is nullable and may stay
		/// null.
		/// </summary>
		private long _createByUserId;
		/// <summary>
		/// The setter keeps whatever DateTimeKind it is given; nothing here converts to UTC or
		/// local time.
		/// </summary>
		private DateTime _createDate;
		private Nullable<long> _modifyByUserId;
		private Nullable<DateTime> _modifyDate;
		/// <summary>
		/// Stored apart from _legal; this class never derives it from _legal or copies it into
		/// _legal, so each must be set on its own.
		/// </summary>
		private string _docLegal;
		private string _description;
		private string _comment;
		/// <summary>
		/// Section, township and range are strings, not numbers, so values keep leading zeros and
		/// letters exactly as entered and sort and compare as text, where "10" comes before "9".
		/// </summary>
		private string _section;
		private string _township;
		private string _range;
		/// <summary>
		/// The property address is kept both as free lines and as split parts (number, name,
		/// suffix, direction); nothing here keeps the two forms in step, so one can change without
		/// the other.
		/// </summary>
		private string _addressLine1;
		private string _addressLine2;
		private string _streetNumber;
		private string _streetName;
		private string _streetSuffix;
		private string _streetDirection;
		private string _city;
		private string _state;
		/// <summary>
		/// A string, so a postal code with a leading zero or a hyphenated extension is kept exactly
		/// as given.
		/// </summary>
		private string _zip;
		/// <summary>
		/// Plat, folio, lot and the other location parts down to _subid are plain text; none is
		/// parsed, bounded or checked against another.
		/// </summary>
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
		/// Sixteen flags, NENE through SWSW, each three-state: true, false, or null when never set.
		/// Nothing in this class makes them exclusive, so any number can be true at once, and a
		/// reader that treats null as false must do so itself.
		/// </summary>
		private Nullable<bool> _nene;
		private Nullable<bool> _nwne;
		private Nullable<bool> _sene;
		private Nullable<bool> _swne;
		private Nullable<bool> _nenw;
		private Nullable<bool> _nwnw;
		private Nullable<bool> _senw;
		private Nullable<bool> _swnw;
		private Nullable<bool> _nese;
		private Nullable<bool> _nwse;
		private Nullable<bool> _sese;
		private Nullable<bool> _swse;
		private Nullable<bool> _nesw;
		private Nullable<bool> _nwsw;
		private Nullable<bool> _sesw;
		private Nullable<bool> _swsw;
		/// <summary>
		/// Nullable int with no range check; zero, negative and duplicate values are all accepted,
		/// and null is possible, so ordering by it needs a rule for null.
		/// </summary>
		private Nullable<int> _sequence;
		/// <summary>
		/// The owner name and owner address parts run parallel to the property address fields above
		/// but are separate storage; setting one set never changes the other.
		/// </summary>
		private string _ownerName;
		private string _jurisdiction;
		private string _levyCode;
		private string _shortPlatNumber;
		private string _rightOfWay;
		private string _easement;
		private string _legalTitle;
		/// <summary>
		/// Three-state like the flags above: true, false, or null when not given.
		/// </summary>
		private Nullable<bool> _registeredLand;
		private string _ownerAddress1;
		private string _ownerAddress2;
		private string _ownerStreetNumber;
		private string _ownerStreetName;
		private string _ownerStreetSuffix;
		private string _ownerStreetDirection;
		private string _ownerCity;
		private string _ownerState;
		private string _ownerZip;
		/// <summary>
		/// TextField1 to TextField5 are declared here and TextField6 to TextField25 further down
		/// after PropertyType; the DTO declares and maps all 25 in the same split order.
		/// </summary>
		private string _textField1;
		private string _textField2;
		private string _textField3;
		private string _textField4;
		private string _textField5;
		/// <summary>
		/// Backs DocumentLegalLookupID, spelled with a capital ID, while DocumentLegalLookupDetail
		/// spells its own property DocumentLegalLookupId; the two names differ only in case, which
		/// matters to any lookup by exact name.
		/// </summary>
		private Nullable<long> _documentLegalLookupID;
		private Nullable<int> _groupNumber;
		/// <summary>
		/// Backs the TemplateId property; the field and the property differ in the case of their
		/// last letters, so a text search for _templateId finds nothing.
		/// </summary>
		private Nullable<long> _templateID;
		private string _propertyType;
		private string _textField6;
		private string _textField7;
		private string _textField8;
		private string _textField9;
		private string _textField10;
		private string _textField11;
		private string _textField12;
		private string _textField13;
		private string _textField14;
		private string _textField15;
		private string _textField16;
		private string _textField17;
		private string _textField18;
		private string _textField19;
		private string _textField20;
		private string _textField21;
		private string _textField22;
		private string _textField23;
		private string _textField24;
		private string _textField25;
		/// <summary>
		/// Nullable like the other flags; this class never reads it and applies no access rule of
		/// its own based on it.
		/// </summary>
		private Nullable<bool> _confidential;


        #region Constructors

		/// <summary>
		/// Takes no arguments and sets nothing, so instances start at the defaults noted on the
		/// fields. They are filled through setters or an object initializer, as
		/// GetDomainEntityFromDTO does.
		/// </summary>
		public DocumentLegal()
		{
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Every property in this class is virtual, so a subclass may override the accessors; the
		/// base accessors only read or write the backing field.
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
		/// The getter hands back the stored DateTime as it is; no default such as the current time
		/// is filled in on read.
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
		/// Null here means no modification time has been stored; HasValue tells it apart from a
		/// real date.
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
		/// The property name is all capitals over the lower-case field _subid; DocumentLegalDTO
		/// uses the same all-capital name.
		/// </summary>
		public virtual string SUBID
		{
			get { return _subid; }
			set { _subid = value; }
		}

		/// <summary>
		/// Reads back exactly what was set, including null; the getter does not turn null into
		/// false.
		/// </summary>
		public virtual Nullable<bool> NENE
		{
			get { return _nene; }
			set { _nene = value; }
		}

		public virtual Nullable<bool> NWNE
		{
			get { return _nwne; }
			set { _nwne = value; }
		}

		public virtual Nullable<bool> SENE
		{
			get { return _sene; }
			set { _sene = value; }
		}

		public virtual Nullable<bool> SWNE
		{
			get { return _swne; }
			set { _swne = value; }
		}

		public virtual Nullable<bool> NENW
		{
			get { return _nenw; }
			set { _nenw = value; }
		}

		public virtual Nullable<bool> NWNW
		{
			get { return _nwnw; }
			set { _nwnw = value; }
		}

		public virtual Nullable<bool> SENW
		{
			get { return _senw; }
			set { _senw = value; }
		}

		public virtual Nullable<bool> SWNW
		{
			get { return _swnw; }
			set { _swnw = value; }
		}

		public virtual Nullable<bool> NESE
		{
			get { return _nese; }
			set { _nese = value; }
		}

		public virtual Nullable<bool> NWSE
		{
			get { return _nwse; }
			set { _nwse = value; }
		}

		public virtual Nullable<bool> SESE
		{
			get { return _sese; }
			set { _sese = value; }
		}

		public virtual Nullable<bool> SWSE
		{
			get { return _swse; }
			set { _swse = value; }
		}

		public virtual Nullable<bool> NESW
		{
			get { return _nesw; }
			set { _nesw = value; }
		}

		public virtual Nullable<bool> NWSW
		{
			get { return _nwsw; }
			set { _nwsw = value; }
		}

		public virtual Nullable<bool> SESW
		{
			get { return _sesw; }
			set { _sesw = value; }
		}

		public virtual Nullable<bool> SWSW
		{
			get { return _swsw; }
			set { _swsw = value; }
		}

		/// <summary>
		/// Returns the stored value without fallback; null is returned as null, not 0.
		/// </summary>
		public virtual Nullable<int> Sequence
		{
			get { return _sequence; }
			set { _sequence = value; }
		}

		public virtual string OwnerName
		{
			get { return _ownerName; }
			set { _ownerName = value; }
		}

		public virtual string Jurisdiction
		{
			get { return _jurisdiction; }
			set { _jurisdiction = value; }
		}

		public virtual string LevyCode
		{
			get { return _levyCode; }
			set { _levyCode = value; }
		}

		public virtual string ShortPlatNumber
		{
			get { return _shortPlatNumber; }
			set { _shortPlatNumber = value; }
		}

		public virtual string RightOfWay
		{
			get { return _rightOfWay; }
			set { _rightOfWay = value; }
		}

		public virtual string Easement
		{
			get { return _easement; }
			set { _easement = value; }
		}

		public virtual string LegalTitle
		{
			get { return _legalTitle; }
			set { _legalTitle = value; }
		}

		public virtual Nullable<bool> RegisteredLand
		{
			get { return _registeredLand; }
			set { _registeredLand = value; }
		}

		public virtual string OwnerAddress1
		{
			get { return _ownerAddress1; }
			set { _ownerAddress1 = value; }
		}

		public virtual string OwnerAddress2
		{
			get { return _ownerAddress2; }
			set { _ownerAddress2 = value; }
		}

		public virtual string OwnerStreetNumber
		{
			get { return _ownerStreetNumber; }
			set { _ownerStreetNumber = value; }
		}

		public virtual string OwnerStreetName
		{
			get { return _ownerStreetName; }
			set { _ownerStreetName = value; }
		}

		public virtual string OwnerStreetSuffix
		{
			get { return _ownerStreetSuffix; }
			set { _ownerStreetSuffix = value; }
		}

		public virtual string OwnerStreetDirection
		{
			get { return _ownerStreetDirection; }
			set { _ownerStreetDirection = value; }
		}

		public virtual string OwnerCity
		{
			get { return _ownerCity; }
			set { _ownerCity = value; }
		}

		public virtual string OwnerState
		{
			get { return _ownerState; }
			set { _ownerState = value; }
		}

		public virtual string OwnerZip
		{
			get { return _ownerZip; }
			set { _ownerZip = value; }
		}

		public virtual string TextField1
		{
			get { return _textField1; }
			set { _textField1 = value; }
		}

		public virtual string TextField2
		{
			get { return _textField2; }
			set { _textField2 = value; }
		}

		public virtual string TextField3
		{
			get { return _textField3; }
			set { _textField3 = value; }
		}

		public virtual string TextField4
		{
			get { return _textField4; }
			set { _textField4 = value; }
		}

		public virtual string TextField5
		{
			get { return _textField5; }
			set { _textField5 = value; }
		}

		/// <summary>
		/// Holds the same nullable long as its field; the DTO property of the same name carries it
		/// across unchanged.
		/// </summary>
		public virtual Nullable<long> DocumentLegalLookupID
		{
			get { return _documentLegalLookupID; }
			set { _documentLegalLookupID = value; }
		}

		public virtual Nullable<int> GroupNumber
		{
			get { return _groupNumber; }
			set { _groupNumber = value; }
		}

		/// <summary>
		/// Exposes _templateID under the name TemplateId; the DTO and both mapping methods use
		/// TemplateId.
		/// </summary>
		public virtual Nullable<long> TemplateId
		{
			get { return _templateID; }
			set { _templateID = value; }
		}

		public virtual string PropertyType
		{
			get { return _propertyType; }
			set { _propertyType = value; }
		}

		public virtual string TextField6
		{
			get { return _textField6; }
			set { _textField6 = value; }
		}

		public virtual string TextField7
		{
			get { return _textField7; }
			set { _textField7 = value; }
		}

		public virtual string TextField8
		{
			get { return _textField8; }
			set { _textField8 = value; }
		}

		public virtual string TextField9
		{
			get { return _textField9; }
			set { _textField9 = value; }
		}

		public virtual string TextField10
		{
			get { return _textField10; }
			set { _textField10 = value; }
		}

		public virtual string TextField11
		{
			get { return _textField11; }
			set { _textField11 = value; }
		}

		public virtual string TextField12
		{
			get { return _textField12; }
			set { _textField12 = value; }
		}

		public virtual string TextField13
		{
			get { return _textField13; }
			set { _textField13 = value; }
		}

		public virtual string TextField14
		{
			get { return _textField14; }
			set { _textField14 = value; }
		}

		public virtual string TextField15
		{
			get { return _textField15; }
			set { _textField15 = value; }
		}

		public virtual string TextField16
		{
			get { return _textField16; }
			set { _textField16 = value; }
		}

		public virtual string TextField17
		{
			get { return _textField17; }
			set { _textField17 = value; }
		}

		public virtual string TextField18
		{
			get { return _textField18; }
			set { _textField18 = value; }
		}

		public virtual string TextField19
		{
			get { return _textField19; }
			set { _textField19 = value; }
		}

		public virtual string TextField20
		{
			get { return _textField20; }
			set { _textField20 = value; }
		}

		public virtual string TextField21
		{
			get { return _textField21; }
			set { _textField21 = value; }
		}

		public virtual string TextField22
		{
			get { return _textField22; }
			set { _textField22 = value; }
		}

		public virtual string TextField23
		{
			get { return _textField23; }
			set { _textField23 = value; }
		}

		public virtual string TextField24
		{
			get { return _textField24; }
			set { _textField24 = value; }
		}

		public virtual string TextField25
		{
			get { return _textField25; }
			set { _textField25 = value; }
		}

		/// <summary>
		/// The last property of the class and the last value copied by both mapping methods in
		/// DocumentLegalDTO.
		/// </summary>
		public virtual Nullable<bool> Confidential
		{
			get { return _confidential; }
			set { _confidential = value; }
		}
		#endregion Public Properties

      
	}
}
