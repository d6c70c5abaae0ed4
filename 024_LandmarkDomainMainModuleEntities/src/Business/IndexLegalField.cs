using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using FastMember;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities.Business
{
    /// <summary>
    /// WPF reads the IDataErrorInfo indexer once per bound column, and that read is what triggers
    /// the cleaning, truncating and required checks further down. Several properties here have no
    /// storage of their own and read or write another property's field. A change to one of them
    /// therefore changes what the other returns, even though the other's name may not be raised.
    /// </summary>
    public class IndexLegalField : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Backing store for Confidential; the five derived confidential members below all read it,
        /// directly or through UserCanSeeConfidentialField.
        /// </summary>
        private bool _confidential;

        public bool Confidential
        {
            get
            {
                return _confidential;
            }

            // Raises every derived name along with Confidential itself, because bindings on
            // ConfidentialImage, the two access flags and the two Visibility values would
            // otherwise keep their old values after the flag flips.
            set
            {
                _confidential = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ConfidentialImage"));
                    PropertyChanged(this, new PropertyChangedEventArgs("Confidential"));
                    PropertyChanged(this, new PropertyChangedEventArgs("UserCanSeeConfidentialField"));
                    PropertyChanged(this, new PropertyChangedEventArgs("UserCanNotSeeConfidentialField"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ConfidentialVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ConfidentialNotVisible"));
                }
            }
        }

        /// <summary>
        /// Static, so one value serves every instance in the process. Setting it raises no
        /// PropertyChanged, so existing bindings on the derived members refresh only when some
        /// instance's Confidential setter raises those names again.
        /// </summary>
        public static bool UserHasAccessToConfidentialFields { get; set; }

        /// <summary>
        /// A non-confidential field is always visible; a confidential one only when the shared
        /// access flag is true. Example: Confidential true and access false gives false;
        /// Confidential false gives true whatever the access flag holds.
        /// </summary>
        public bool UserCanSeeConfidentialField => !Confidential || UserHasAccessToConfidentialFields;

        public bool UserCanNotSeeConfidentialField => !UserCanSeeConfidentialField;

        public Visibility ConfidentialVisible => UserCanNotSeeConfidentialField ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// The inverse of ConfidentialVisible: Visible when the real field content may be shown,
        /// Collapsed when it must be hidden.
        /// </summary>
        public Visibility ConfidentialNotVisible => UserCanSeeConfidentialField ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Picks the lock or unlock image from Confidential alone; whether the user has access
        /// plays no part here.
        /// </summary>
        public string ConfidentialImage => !Confidential ? "/Images/unlock.png" : "/Images/lock.png";

        private long _templateId;

        public long TemplateId
        {
            get
            {
                return _templateId;
            }

            set
            {
                _templateId = value;
            }
        }

        private string _templateFormula;

        public string TemplateFormula
        {
            get
            {
                return _templateFormula;
            }

            set
            {
                _templateFormula = value;
            }
        }

        private DocumentType _templateDocumentType;

        public DocumentType TemplateDocType
        {
            get
            {
                return _templateDocumentType;
            }

            set
            {
                _templateDocumentType = value;
            }
        }

        /// <summary>
        /// True only for a positive DocumentLegalLookupID, so 0 and negative ids both read as "no
        /// linked record". DocumentLegalLookupID is an auto-property that raises nothing, so
        /// callers change it and then call OnLinkedRecordChanged.
        /// </summary>
        public bool HasLinkedLookupRecord => DocumentLegalLookupID > 0;
        /// <summary>
        /// Raises the notification for HasLinkedLookupRecord, which cannot raise one itself because
        /// it is computed from a plain auto-property.
        /// </summary>
        public void OnLinkedRecordChanged()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("HasLinkedLookupRecord"));
            }
        }

        /// <summary>
        /// Starts as an empty string, so CalculatedLegalDoc reads "" rather than null until the
        /// first calculation.
        /// </summary>
        private string _calculatedLegalDoc = "";

        /// <summary>
        /// The callback handed to the combo helper assigns Subdivision on this instance, so a
        /// choice made through SubdivisionItem goes through the Subdivision setter and its
        /// notification. GroupNumber stays 0 with this constructor.
        /// </summary>
        public IndexLegalField()
        {
            SubdivisionItem = new LookupLegalListComboItemSelect(x => Subdivision = x);
        }

        /// <summary>
        /// Same setup as the parameterless constructor, plus the starting group number taken from
        /// the group passed in.
        /// </summary>
        public IndexLegalField(IndexGroup group)
        {
            SubdivisionItem = new LookupLegalListComboItemSelect(x => Subdivision = x);
            // A real group supplies its number; a null group or one flagged AllGroup falls back to
            // group 1.
            if (group != null && group.AllGroup == false)
            {
                GroupNumber = group.GroupNumber;
            }
            else
            {
                GroupNumber = 1;
            }
        }

        /// <summary>
        /// MemberwiseClone copies every field as is, including the event delegates, so the copy
        /// notifies the same subscribers. SubdivisionItem is shared by reference, and its callback
        /// was built over the original instance, not the copy.
        /// </summary>
        public IndexLegalField ShallowCopy()
        {
            return (IndexLegalField)MemberwiseClone();
        }

        /// <summary>
        /// Plain flag with no notification and no use inside this class.
        /// </summary>
        private bool _foundAMatchingDocLegal;
        public bool FoundAMatchingDocLegal
        {
            get { return _foundAMatchingDocLegal; }
            set
            {
                _foundAMatchingDocLegal = value;
            }
        }

        /// <summary>
        /// Raised only through IndexField.ValidationChange, from the indexer, ValidateSpecialRules
        /// and ValidateAllColumns; AddValidationChangedHandler replaces its subscribers instead of
        /// adding to them.
        /// </summary>
        public event IndexField.IndexValidationEventHandler ValidationChanged;

        /// <summary>
        /// Combo of GroupNumber + GroupSequence.
        /// This is used to identify the group that a legal is part of along with the sequence within that group.
        /// </summary>
        private int _groupNumber;

        /// <summary>
        /// Joins the two numbers with a dot, e.g. GroupNumber 2 and GroupSequence 3 give "2.3".
        /// Both setters raise this name because it has no storage of its own.
        /// </summary>
        public string GroupAndSequence
        {
            get
            {
                return GroupNumber + "." + GroupSequence;
            }

        }

        public int GroupNumber
        {
            get
            {
                return _groupNumber;
            }

            // Raises GroupAndSequence as well, since that string is built from this value.
            set
            {
                _groupNumber = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("GroupNumber"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("GroupAndSequence"));
                }
            }
        }

        private int _groupSequence;
        public int GroupSequence
        {
            get
            {
                return _groupSequence;
            }

            // Like GroupNumber, raises GroupAndSequence too because the combined text depends on
            // it.
            set
            {
                _groupSequence = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("GroupSequence"));
                    PropertyChanged(this, new PropertyChangedEventArgs("GroupAndSequence"));
                }
            }
        }

        private bool _multiGroups;
        /// <summary>
        /// Also raises DisplayName, so anything bound under that name re-reads it when the
        /// multi-group state changes.
        /// </summary>
        public bool HasMultipleGroups
        {
            get
            {
                return _multiGroups;
            }

            set
            {
                _multiGroups = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("HasMultipleGroups"));
                    PropertyChanged(this, new PropertyChangedEventArgs("DisplayName"));
                }
            }
        }

        public long Id { get; set; }
        public Guid DocFeeCrossRefLookup { get; set; }
        /// <summary>
        /// Read by HasLinkedLookupRecord; changing it raises nothing by itself.
        /// </summary>
        public long DocumentLegalLookupID { get; set; }

        /// <summary>
        /// Stored as text in StreetDirection: the getter is true only when StreetDirection is
        /// exactly "true" (ordinal, case-sensitive), and the setter writes "true" or "false".
        /// Setting this overwrites any street direction text, and the notification goes out under
        /// "StreetDirection" only.
        /// </summary>
        public bool ValidLegal

        {
            get
            {
                if (StreetDirection == "true")
                {
                    return true;
                }

                return false;
            }

            set
            {
                if (value == true)
                {
                    StreetDirection = "true";
                }
                else
                {
                    StreetDirection = "false";
                }
            }
        }

        private bool _showAllGroups;
        /// <summary>
        /// Like HasMultipleGroups, also raises DisplayName so its dependants refresh.
        /// </summary>
        public bool ShowAllGroups
        {
            get
            {
                return _showAllGroups;
            }

            set
            {
                _showAllGroups = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowAllGroups"));
                    PropertyChanged(this, new PropertyChangedEventArgs("DisplayName"));
                }
            }
        }

        private string _docLegal;
        /// <summary>
        /// Written by CalculateLegalDocDescription and returned, trimmed, by ToString. This setter
        /// has no _validatingField guard, so it notifies even during validation write-backs.
        /// </summary>
        public string DocLegal
        {
            get
            {
                return _docLegal;
            }

            set
            {
                _docLegal = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("DocLegal"));
                }
            }
        }

        private string _caseNumber;
        /// <summary>
        /// Also read and written through CaseNumberOptionalMask. This setter raises only
        /// "CaseNumber" and has no _validatingField guard.
        /// </summary>
        public string CaseNumber
        {
            get
            {
                return _caseNumber;
            }

            set
            {
                _caseNumber = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CaseNumber"));
                }
            }
        }

        /// <summary>
        /// Each client seems to use this place differently.
        /// This property makes it so that a client can use this place the same way we do in Case Number.
        /// </summary>
        public string CaseNumberOptionalMask
        {
            // Returns CaseNumber unchanged; there is no separate storage for this mask variant.
            get
            {
                return CaseNumber;
            }

            // Going through CaseNumber raises "CaseNumber" first, then this raises the alias name,
            // so bindings on either property update.
            set
            {
                CaseNumber = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CaseNumberOptionalMask"));
                }
            }
        }

        /// <summary>
        /// Kept as text in TextField5, the same field ShortSubdivision reads and writes, so the two
        /// values overwrite each other.
        /// </summary>
        public bool DisableCaseNumberMask
        {
            get
            {
                bool result = false;
                if (!string.IsNullOrWhiteSpace(TextField5))
                {
                    // bool.TryParse ignores case and surrounding whitespace, so "True" or " false
                    // " parse. Any other text, such as a subdivision name, leaves result false,
                    // which means the mask stays enabled.
                    bool.TryParse(TextField5, out result);
                }

                return result;
            }

            set
            {
                // Writes "True" or "False", replacing whatever TextField5 held before.
                // TextField5's own setter raises "TextField5"; the two names below are raised
                // here.
                TextField5 = value.ToString();
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DisableCaseNumberMask"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CaseNumberMaskEnabled"));
                }
            }
        }

        /// <summary>
        /// The inverse of DisableCaseNumberMask. The setter routes through DisableCaseNumberMask,
        /// so both names are raised and TextField5 is updated.
        /// </summary>
        public bool CaseNumberMaskEnabled
        {
            get
            {
                return !DisableCaseNumberMask;
            }

            set
            {
                DisableCaseNumberMask = !value;
            }
        }

        /// <summary>
        /// The expected case number. In verify mode the indexer compares CaseNumber to this and
        /// shows it as the error text when they differ.
        /// </summary>
        public string RealCaseNumber { get; set; }
        /// <summary>
        /// Ordinal string equality, so two nulls compare equal and a case or whitespace difference
        /// makes it false. The setter discards its value.
        /// </summary>
        public bool CaseNumberCompare
        {
            get
            {
                if (CaseNumber == RealCaseNumber)
                {
                    return true;
                }

                return false;
            }

            set
            {
            }
        }

        private bool _showParcelPropertyAppraiserUrl;

        /// <summary>
        /// The ParcelId setter normally recomputes this flag by writing the backing field directly.
        /// This setter lets a caller override the flag and notifies under its own name.
        /// </summary>
        public bool ShowParcelPropertyAppraiserUrl
        {
            get
            {
                return _showParcelPropertyAppraiserUrl;
            }

            set
            {
                _showParcelPropertyAppraiserUrl = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowParcelPropertyAppraiserUrl"));
            }
        }

        private bool _showParcelTaxCollectorUrl;

        /// <summary>
        /// Same arrangement as ShowParcelPropertyAppraiserUrl, driven by ParcelTaxCollectorUrl.
        /// </summary>
        public bool ShowParcelTaxCollectorUrl
        {
            get
            {
                return _showParcelTaxCollectorUrl;
            }

            set
            {
                _showParcelTaxCollectorUrl = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowParcelTaxCollectorUrl"));
            }
        }


        /// <summary>
        /// Raises nothing and does not recompute ShowParcelPropertyAppraiserUrl. The flag sees this
        /// value only if it is set before ParcelId is assigned.
        /// </summary>
        public string ParcelPropertyAppraiserUrl { get; set; }

        public string ParcelTaxCollectorUrl { get; set; }

        /// <summary>
        /// Recomputed on every read, so it follows ParcelId. The ParcelId setter raises this name
        /// for that reason.
        /// </summary>
        public string ParcelPropertyAppraiserUrlWithReplacement => GetTextWithParcelReplacement(ParcelPropertyAppraiserUrl);
        public string ParcelTaxCollectorUrlWithReplacement => GetTextWithParcelReplacement(ParcelTaxCollectorUrl);

        /// <summary>
        /// Fills both the curly lower-case placeholder forms and the bracketed forms with the
        /// plain, dashless or dashed parcel id. Example: ParcelId "12-34" turns
        /// "id={parcelidnodash}" into "id=1234".
        /// </summary>
        private string GetTextWithParcelReplacement(string text)
        {
            string result = text;
            // A blank text or blank ParcelId returns the text as given, with any placeholders left
            // unfilled.
            if (!string.IsNullOrWhiteSpace(result) && !string.IsNullOrWhiteSpace(ParcelId))
            {
                // string.Replace here is ordinal and case-sensitive. "{parcelid}" needs its
                // closing brace right after the letters, so replacing it first cannot touch the
                // longer "{parcelidnodash}" or "{parcelidwithdashes}" tokens.
                result = result.Replace("{parcelid}", ParcelId);
                result = result.Replace("{parcelidnodash}", ParcelIdNoDash);
                result = result.Replace("{parcelidwithdashes}", ParcelIdWithDashes);

                // bracketed placeholder forms
                result = result.Replace("[ParcelID]", ParcelId);
                result = result.Replace("[ParcelIDNoDashes]", ParcelIdNoDash);
                result = result.Replace("[ParcelIDWithDashes]", ParcelIdWithDashes);
            }

            return result;
        }

        /// <summary>
        /// Removes every hyphen from ParcelId, e.g. "12-34-567" gives "1234567"; a blank id is
        /// returned unchanged. The setter ignores its value and only raises the name.
        /// </summary>
        private string ParcelIdNoDash
        {
            get
            {
                string result = ParcelId;
                if (!string.IsNullOrWhiteSpace(result))
                {
                    result = result.Replace("-", String.Empty);
                }

                return result;
            }

            set
            {
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ParcelIdNoDash"));
                }
            }
        }

        /// <summary>
        /// Only a trimmed id of exactly 17 characters is split 2-2-2-2-2-3-4. Example:
        /// "12345678901234567" gives "12-34-56-78-90-123-4567". The setter ignores its value and
        /// only raises the name.
        /// </summary>
        public string ParcelIdWithDashes
        {
            get
            {
                string parcelIdtrimmed = ParcelId.NullSafeTrim();
                // Any other length, including one that already contains dashes, comes back trimmed
                // but otherwise as entered.
                if (parcelIdtrimmed.Length != 17)
                {
                    return parcelIdtrimmed;
                }

                return parcelIdtrimmed.Substring(0, 2) + "-"
                    + parcelIdtrimmed.Substring(2, 2) + "-"
                    + parcelIdtrimmed.Substring(4, 2) + "-"
                    + parcelIdtrimmed.Substring(6, 2) + "-"
                    + parcelIdtrimmed.Substring(8, 2) + "-"
                    + parcelIdtrimmed.Substring(10, 3) + "-"
                    + parcelIdtrimmed.Substring(13, 4);
            }

            set
            {
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ParcelIdWithDashes"));
                }
            }
        }

        private string _parcelId;
        /// <summary>
        /// The parcel id drives both URL flags and both URL strings with replacement, so this
        /// setter recomputes or notifies all of them in one go.
        /// </summary>
        public string ParcelId
        {
            get
            {
                return _parcelId;
            }

            set
            {
                _parcelId = value;
                // The backing fields are assigned directly, which skips the flag setters' own
                // notifications; the names are raised in the block below instead. Each flag is
                // true only when the id and the matching URL are both non-blank.
                _showParcelPropertyAppraiserUrl = !string.IsNullOrWhiteSpace(_parcelId) && !string.IsNullOrWhiteSpace(ParcelPropertyAppraiserUrl);
                _showParcelTaxCollectorUrl = !string.IsNullOrWhiteSpace(_parcelId) && !string.IsNullOrWhiteSpace(ParcelTaxCollectorUrl);
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ParcelId"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ParcelPropertyAppraiserUrlWithReplacement"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ShowParcelPropertyAppraiserUrl"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ParcelTaxCollectorUrlWithReplacement"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ShowParcelTaxCollectorUrl"));
                }
            }
        }

        private string _parcelIdJ;
        /// <summary>
        /// A separate parcel value with its own notification; it takes no part in URL replacement
        /// or verify comparison.
        /// </summary>
        public string ParcelIdJ
        {
            get
            {
                return _parcelIdJ;
            }
            set
            {
                _parcelIdJ = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ParcelIdJ"));
                }
            }
        }

        /// <summary>
        /// The expected parcel id. In verify mode the indexer compares ParcelId to this and shows
        /// it as the error text when they differ.
        /// </summary>
        public string RealParcelId { get; set; }
        /// <summary>
        /// Ordinal equality of ParcelId and RealParcelId, so null equals null. The setter discards
        /// its value.
        /// </summary>
        public bool ParcelIdCompare
        {
            get
            {
                if (ParcelId == RealParcelId)
                {
                    return true;
                }

                return false;
            }

            set
            {
            }
        }

        public string Description { get; set; }

        private string _legal;
        /// <summary>
        /// Its notification is suppressed while _validatingField is set, which happens while
        /// ValidateCharacters or ValidateMaxLength write a cleaned value back. Most of the string
        /// and bool fields below follow the same guarded pattern.
        /// </summary>
        public string Legal
        {
            get
            {
                return _legal;
            }

            set
            {
                _legal = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Legal"));
                }
            }
        }

        /// <summary>
        /// A second name for City with no storage of its own. Changes notify only under "City".
        /// </summary>
        public string Town
        {
            get
            {
                return City;
            }

            set
            {
                City = value;
            }
        }

        private string _Comment;
        public string Comment
        {
            get
            {
                return _Comment;
            }

            set
            {
                _Comment = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Comment"));
                }
            }
        }

        private string _Section;
        public string Section
        {
            get
            {
                return _Section;
            }

            set
            {
                _Section = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Section"));
                }
            }
        }

        private string _Township;
        public string Township
        {
            get
            {
                return _Township;
            }

            set
            {
                _Township = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Township"));
                }
            }
        }

        private string _Range;
        public string Range
        {
            get
            {
                return _Range;
            }

            set
            {
                _Range = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Range"));
                }
            }
        }

        private string _AddressLine1;
        public string AddressLine1
        {
            get
            {
                return _AddressLine1;
            }

            set
            {
                _AddressLine1 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("AddressLine1"));
                }
            }
        }

        private string _AddressLine2;
        public string AddressLine2
        {
            get
            {
                return _AddressLine2;
            }

            set
            {
                _AddressLine2 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("AddressLine2"));
                }
            }
        }

        private string _StreetNumber;
        public string StreetNumber
        {
            get
            {
                return _StreetNumber;
            }

            set
            {
                _StreetNumber = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("StreetNumber"));
                }
            }
        }

        private string _StreetName;
        public string StreetName
        {
            get
            {
                return _StreetName;
            }

            set
            {
                _StreetName = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("StreetName"));
                }
            }
        }

        private string _StreetSuffix;
        public string StreetSuffix
        {
            get
            {
                return _StreetSuffix;
            }

            set
            {
                _StreetSuffix = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("StreetSuffix"));
                }
            }
        }

        private string _StreetDirection;
        /// <summary>
        /// Also the storage for ValidLegal, which writes "true" or "false" here.
        /// </summary>
        public string StreetDirection
        {
            get
            {
                return _StreetDirection;
            }

            set
            {
                _StreetDirection = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("StreetDirection"));
                }
            }
        }

        private string _City;
        public string City
        {
            get
            {
                return _City;
            }

            set
            {
                _City = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("City"));
                }
            }
        }

        private string _State;
        public string State
        {
            get
            {
                return _State;
            }

            set
            {
                _State = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("State"));
                }
            }
        }

        private string _Zip;
        public string Zip
        {
            get
            {
                return _Zip;
            }

            set
            {
                _Zip = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Zip"));
                }
            }
        }

        private string _PlatBook;
        public string PlatBook
        {
            get
            {
                return _PlatBook;
            }

            set
            {
                _PlatBook = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PlatBook"));
                }
            }
        }

        private string _PlatPage;
        public string PlatPage
        {
            get
            {
                return _PlatPage;
            }

            set
            {
                _PlatPage = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PlatPage"));
                }
            }
        }

        private string _FolioNumber;
        public string FolioNumber
        {
            get
            {
                return _FolioNumber;
            }

            set
            {
                _FolioNumber = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("FolioNumber"));
                }
            }
        }

        private string _FolioType;
        public string FolioType
        {
            get
            {
                return _FolioType;
            }

            set
            {
                _FolioType = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("FolioType"));
                }
            }
        }

        private string _Lot;
        public string Lot
        {
            get
            {
                return _Lot;
            }

            set
            {
                _Lot = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Lot"));
                }
            }
        }

        private string _Block;
        public string Block
        {
            get
            {
                return _Block;
            }

            set
            {
                _Block = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Block"));
                }
            }
        }

        private string _Unit;
        public string Unit
        {
            get
            {
                return _Unit;
            }

            set
            {
                _Unit = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Unit"));
                }
            }
        }

        private string _Building;
        public string Building
        {
            get
            {
                return _Building;
            }

            set
            {
                _Building = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Building"));
                }
            }
        }

        private string _OwnerName;
        public string OwnerName
        {
            get
            {
                return _OwnerName;
            }

            set
            {
                _OwnerName = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerName"));
                }
            }
        }

        private string _OwnerAddress1;
        public string OwnerAddress1
        {
            get
            {
                return _OwnerAddress1;
            }

            set
            {
                _OwnerAddress1 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerAddress1"));
                }
            }
        }

        private string _OwnerAddress2;
        public string OwnerAddress2
        {
            get
            {
                return _OwnerAddress2;
            }

            set
            {
                _OwnerAddress2 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerAddress2"));
                }
            }
        }

        private string _OwnerStreetNumber;
        public string OwnerStreetNumber
        {
            get
            {
                return _OwnerStreetNumber;
            }

            set
            {
                _OwnerStreetNumber = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerStreetNumber"));
                }
            }
        }

        private string _OwnerStreetDirection;
        public string OwnerStreetDirection
        {
            get
            {
                return _OwnerStreetDirection;
            }

            set
            {
                _OwnerStreetDirection = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerStreetDirection"));
                }
            }
        }

        private string _OwnerStreetName;
        public string OwnerStreetName
        {
            get
            {
                return _OwnerStreetName;
            }

            set
            {
                _OwnerStreetName = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerStreetName"));
                }
            }
        }

        private string _OwnerStreetSuffix;
        public string OwnerStreetSuffix
        {
            get
            {
                return _OwnerStreetSuffix;
            }

            set
            {
                _OwnerStreetSuffix = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerStreetSuffix"));
                }
            }
        }

        private string _OwnerCity;
        public string OwnerCity
        {
            get
            {
                return _OwnerCity;
            }

            set
            {
                _OwnerCity = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerCity"));
                }
            }
        }

        private string _OwnerState;
        public string OwnerState
        {
            get
            {
                return _OwnerState;
            }

            set
            {
                _OwnerState = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerState"));
                }
            }
        }

        private string _OwnerZip;
        public string OwnerZip
        {
            get
            {
                return _OwnerZip;
            }

            set
            {
                _OwnerZip = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OwnerZip"));
                }
            }
        }

        private string _Jurisdiction;
        public string Jurisdiction
        {
            get
            {
                return _Jurisdiction;
            }

            set
            {
                _Jurisdiction = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Jurisdiction"));
                }
            }
        }

        private string _LevyCode;
        public string LevyCode
        {
            get
            {
                return _LevyCode;
            }

            set
            {
                _LevyCode = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("LevyCode"));
                }
            }
        }

        private string _ShortPlatNumber;
        public string ShortPlatNumber
        {
            get
            {
                return _ShortPlatNumber;
            }

            set
            {
                _ShortPlatNumber = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ShortPlatNumber"));
                }
            }
        }

        private string _RightOfWay;
        public string RightOfWay
        {
            get
            {
                return _RightOfWay;
            }

            set
            {
                _RightOfWay = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("RightOfWay"));
                }
            }
        }

        private string _Easement;
        public string Easement
        {
            get
            {
                return _Easement;
            }

            set
            {
                _Easement = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Easement"));
                }
            }
        }

        private string _LegalTitle;
        public string LegalTitle
        {
            get
            {
                return _LegalTitle;
            }

            set
            {
                _LegalTitle = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("LegalTitle"));
                }
            }
        }

        private bool _RegisteredLand;
        /// <summary>
        /// When it appears in a template, the value renders as "True" or "False" through
        /// bool.ToString.
        /// </summary>
        public bool RegisteredLand
        {
            get
            {
                return _RegisteredLand;
            }

            set
            {
                _RegisteredLand = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("RegisteredLand"));
                }
            }
        }

        /// <summary>
        /// Plain ordering value with no notification; nothing in this class reads it.
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// Stored as text in Period, so setting either one changes the other.
        /// </summary>
        public decimal SalePrice
        {
            get
            {
                decimal result;
                // decimal.TryParse uses the current culture; null, empty or unparsable text leaves
                // result at 0.
                decimal.TryParse(Period, out result);
                return result;
            }

            set
            {
                // Formats with the current culture, e.g. 1500.50m becomes "1500.50" under en-US.
                // Period's setter raises "Period" and this one raises "SalePrice"; SalePriceF is
                // not raised.
                Period = value.ToString();
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SalePrice"));
                }
            }
        }

        /// <summary>
        /// Zero, including unparsable Period text, gives "", so a {SalePriceF} placeholder counts
        /// as empty under the RemoveTextToLeft rule. Anything else uses currency format, e.g.
        /// "$1,500.50" under en-US.
        /// </summary>
        public string SalePriceF
        {
            get
            {
                if (SalePrice == 0)
                {
                    return "";
                }

                return SalePrice.ToString("C");
            }
        }

        /// <summary>
        /// Stored as text in Week and parsed with the current culture, giving 0 on failure. The
        /// setter raises only "Week", through Week's own setter.
        /// </summary>
        public decimal TaxableAmount
        {
            get
            {
                decimal result;
                decimal.TryParse(Week, out result);
                return result;
            }

            set
            {
                Week = value.ToString();
            }
        }

        /// <summary>
        /// Same zero-to-empty rule as SalePriceF, applied to TaxableAmount.
        /// </summary>
        public string TaxableAmountF
        {
            get
            {
                if (TaxableAmount == 0)
                {
                    return "";
                }

                return TaxableAmount.ToString("C");
            }
        }

        /// <summary>
        /// True only when all four sixteenth flags of the north-east quarter are set. The setter
        /// writes all four; each raises its own name and "Quarter", then "NE" is raised here.
        /// </summary>
        public bool NE
        {
            get
            {
                if (NENE == true && NWNE == true && SENE == true && SWNE == true)
                {
                    return true;
                }

                return false;
            }

            set
            {
                NENE = value;
                NWNE = value;
                SENE = value;
                SWNE = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("NE"));
                }
            }
        }

        /// <summary>
        /// North-west quarter, built from NENW, NWNW, SENW and SWNW in the same way as NE.
        /// </summary>
        public bool NW
        {
            get
            {
                if (NENW == true && NWNW == true && SENW == true && SWNW == true)
                {
                    return true;
                }

                return false;
            }

            set
            {
                NENW = value;
                NWNW = value;
                SENW = value;
                SWNW = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("NW"));
                }
            }
        }

        /// <summary>
        /// South-east quarter, built from NESE, NWSE, SESE and SWSE in the same way as NE.
        /// </summary>
        public bool SE
        {
            get
            {
                if (NESE == true && NWSE == true && SESE == true && SWSE == true)
                {
                    return true;
                }

                return false;
            }

            set
            {
                NESE = value;
                NWSE = value;
                SESE = value;
                SWSE = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SE"));
                }
            }
        }

        /// <summary>
        /// South-west quarter, built from NESW, NWSW, SESW and SWSW in the same way as NE.
        /// </summary>
        public bool SW
        {
            get
            {
                if (NESW == true && NWSW == true && SESW == true && SWSW == true)
                {
                    return true;
                }

                return false;
            }

            set
            {
                NESW = value;
                NWSW = value;
                SESW = value;
                SWSW = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SW"));
                }
            }
        }

        /// <summary>
        /// The north half needs NE and NW, so eight sixteenth flags must all be set. The setter
        /// cascades through NE and NW down to those eight flags.
        /// </summary>
        public bool N
        {
            get
            {
                if (NE == true && NW == true)
                {
                    return true;
                }

                return false;
            }

            set
            {
                NE = value;
                NW = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("N"));
                }
            }
        }

        /// <summary>
        /// South half: SE and SW, eight flags in all, with the same cascade as N.
        /// </summary>
        public bool S
        {
            get
            {
                if (SE == true && SW == true)
                {
                    return true;
                }

                return false;
            }

            set
            {
                SE = value;
                SW = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("S"));
                }
            }
        }

        /// <summary>
        /// East half: SE and NE. Setting it writes the eight flags of those two quarters.
        /// </summary>
        public bool E
        {
            get
            {
                if (SE == true && NE == true)
                {
                    return true;
                }

                return false;
            }

            set
            {
                SE = value;
                NE = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("E"));
                }
            }
        }

        /// <summary>
        /// West half: SW and NW. Setting it writes the eight flags of those two quarters.
        /// </summary>
        public bool W
        {
            get
            {
                if (SW == true && NW == true)
                {
                    return true;
                }

                return false;
            }

            set
            {
                SW = value;
                NW = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("W"));
                }
            }
        }

        /// <summary>
        /// Checks halves first, then quarters, then sixteenths, and returns the first that is true.
        /// Example: with only the four NE-quarter flags set, N fails because NW is unset, S fails,
        /// E fails because SE is unset, W fails, and NE succeeds, giving "NE". With all sixteen
        /// set, the result is "N".
        /// </summary>
        public string Quarter
        {
            get
            {
                if (N)
                {
                    return "N";
                }
                else if (S)
                {
                    return "S";
                }
                else if (E)
                {
                    return "E";
                }
                else if (W)
                {
                    return "W";
                }
                else if (NE)
                {
                    return "NE";
                }
                else if (NW)
                {
                    return "NW";
                }
                else if (SE)
                {
                    return "SE";
                }
                else if (SW)
                {
                    return "SW";
                }
                else if (NENE)
                {
                    return "NE NE";
                }
                else if (NWNE)
                {
                    return "NW NE";
                }
                else if (SENE)
                {
                    return "SE NE";
                }
                else if (SWNE)
                {
                    return "SW NE";
                }
                else if (NENW)
                {
                    return "NE NW";
                }
                else if (NWNW)
                {
                    return "NW NW";
                }
                else if (SENW)
                {
                    return "SE NW";
                }
                else if (SWNW)
                {
                    return "SW NW";
                }
                else if (NESE)
                {
                    return "NE SE";
                }
                else if (NWSE)
                {
                    return "NW SE";
                }
                else if (SESE)
                {
                    return "SE SE";
                }
                else if (SWSE)
                {
                    return "SW SE";
                }
                else if (NESW)
                {
                    return "NE SW";
                }
                else if (NWSW)
                {
                    return "NW SW";
                }
                else if (SESW)
                {
                    return "SE SW";
                }
                else if (SWSW)
                {
                    return "SW SW";
                }

                // No flag is set at all.
                return "";
            }

            // Accepts the same labels Quarter produces, in any case, plus unspaced sixteenth forms
            // such as "nene". It first resets everything, then sets the flags for the one label
            // given.
            set
            {
                // Clearing N and S already clears all sixteen flags; clearing E and W repeats part
                // of that. Each cleared flag raises its own name and "Quarter".
                N = false;
                S = false;
                E = false;
                W = false;
                string s = value.NullSafeTrimToLower();
                // A value that matches no case, such as "north", leaves all sixteen flags cleared,
                // so Quarter then reads "".
                switch (s)
                {
                    case "n":
                        N = true;
                        break;
                    case "s":
                        S = true;
                        break;
                    case "e":
                        E = true;
                        break;
                    case "w":
                        W = true;
                        break;
                    // Sets the four NE-quarter flags through NE's cascade, so Quarter reads back
                    // "NE".
                    case "ne":
                        NE = true;
                        break;
                    case "nw":
                        NW = true;
                        break;
                    case "se":
                        SE = true;
                        break;
                    case "sw":
                        SW = true;
                        break;
                    // Both the spaced form Quarter returns and the unspaced form select the same
                    // single flag.
                    case "ne ne":
                    case "nene":
                        NENE = true;
                        break;
                    case "nw ne":
                    case "nwne":
                        NWNE = true;
                        break;
                    case "se ne":
                    case "sene":
                        SENE = true;
                        break;
                    case "sw ne":
                    case "swne":
                        SWNE = true;
                        break;
                    case "ne nw":
                    case "nenw":
                        NENW = true;
                        break;
                    case "nw nw":
                    case "nwnw":
                        NWNW = true;
                        break;
                    case "se nw":
                    case "senw":
                        SENW = true;
                        break;
                    case "sw nw":
                    case "swnw":
                        SWNW = true;
                        break;
                    case "ne se":
                    case "nese":
                        NESE = true;
                        break;
                    case "nw se":
                    case "nwse":
                        NWSE = true;
                        break;
                    case "se se":
                    case "sese":
                        SESE = true;
                        break;
                    case "sw se":
                    case "swse":
                        SWSE = true;
                        break;
                    case "ne sw":
                    case "nesw":
                        NESW = true;
                        break;
                    case "nw sw":
                    case "nwsw":
                        NWSW = true;
                        break;
                    case "se sw":
                    case "sesw":
                        SESW = true;
                        break;
                    case "sw sw":
                    case "swsw":
                        SWSW = true;
                        break;
                }
            }
        }

        private bool _NENE;
        /// <summary>
        /// One of the sixteen stored flags that all the composite direction properties are built
        /// from. Its setter raises its own name and "Quarter", but not composite names such as "NE"
        /// or "N".
        /// </summary>
        public bool NENE
        {
            get
            {
                return _NENE;
            }

            set
            {
                _NENE = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NENE"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _NWNE;
        public bool NWNE
        {
            get
            {
                return _NWNE;
            }

            set
            {
                _NWNE = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NWNE"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _SENE;
        public bool SENE
        {
            get
            {
                return _SENE;
            }

            set
            {
                _SENE = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SENE"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _SWNE;
        public bool SWNE
        {
            get
            {
                return _SWNE;
            }

            set
            {
                _SWNE = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SWNE"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _NENW;
        public bool NENW
        {
            get
            {
                return _NENW;
            }

            set
            {
                _NENW = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NENW"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _NWNW;
        public bool NWNW
        {
            get
            {
                return _NWNW;
            }

            set
            {
                _NWNW = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NWNW"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _SENW;
        public bool SENW
        {
            get
            {
                return _SENW;
            }

            set
            {
                _SENW = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SENW"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _SWNW;
        public bool SWNW
        {
            get
            {
                return _SWNW;
            }

            set
            {
                _SWNW = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SWNW"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _NESE;
        public bool NESE
        {
            get
            {
                return _NESE;
            }

            set
            {
                _NESE = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NESE"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _NWSE;
        public bool NWSE
        {
            get
            {
                return _NWSE;
            }

            set
            {
                _NWSE = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NWSE"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _SESE;
        public bool SESE
        {
            get
            {
                return _SESE;
            }

            set
            {
                _SESE = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SESE"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _SWSE;
        public bool SWSE
        {
            get
            {
                return _SWSE;
            }

            set
            {
                _SWSE = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SWSE"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _NESW;
        public bool NESW
        {
            get
            {
                return _NESW;
            }

            set
            {
                _NESW = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NESW"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _NWSW;
        public bool NWSW
        {
            get
            {
                return _NWSW;
            }

            set
            {
                _NWSW = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NWSW"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _SESW;
        public bool SESW
        {
            get
            {
                return _SESW;
            }

            set
            {
                _SESW = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SESW"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        private bool _SWSW;
        public bool SWSW
        {
            get
            {
                return _SWSW;
            }

            set
            {
                _SWSW = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SWSW"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quarter"));
                }
            }
        }

        /// <summary>
        /// Built in both constructors with a callback that assigns Subdivision on this instance.
        /// </summary>
        public LookupLegalListComboItemSelect SubdivisionItem { get; set; }

        private string _subdivision;
        /// <summary>
        /// Also read and written under the name SubdivisionStartsWith, and set through
        /// SubdivisionItem's callback.
        /// </summary>
        public string Subdivision
        {
            get
            {
                return _subdivision;
            }

            set
            {
                _subdivision = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Subdivision"));
                }
            }
        }

        /// <summary>
        /// Kept in TextField5, the same field DisableCaseNumberMask stores "True" or "False" in.
        /// Setting it notifies only as "TextField5".
        /// </summary>
        public string ShortSubdivision
        {
            get
            {
                return TextField5;
            }

            set
            {
                TextField5 = value;
            }
        }

        /// <summary>
        /// Reads and writes Subdivision directly. Changes notify only under "Subdivision".
        /// </summary>
        public string SubdivisionStartsWith
        {
            get
            {
                return Subdivision;
            }
            set
            {
                Subdivision = value;
            }
        }

        private string _Period;
        /// <summary>
        /// The storage for SalePrice, which parses this text and writes back its own decimal
        /// formatting.
        /// </summary>
        public string Period
        {
            get
            {
                return _Period;
            }

            set
            {
                _Period = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Period"));
                }
            }
        }

        private string _Week;
        /// <summary>
        /// The storage for TaxableAmount in the same way as Period for SalePrice.
        /// </summary>
        public string Week
        {
            get
            {
                return _Week;
            }

            set
            {
                _Week = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Week"));
                }
            }
        }

        private string _Apt;
        public string Apt
        {
            get
            {
                return _Apt;
            }

            set
            {
                _Apt = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Apt"));
                }
            }
        }

        private string _Tract;
        public string Tract
        {
            get
            {
                return _Tract;
            }

            set
            {
                _Tract = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Tract"));
                }
            }
        }

        private string _Phase;
        public string Phase
        {
            get
            {
                return _Phase;
            }

            set
            {
                _Phase = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Phase"));
                }
            }
        }

        private string _LandLot;
        public string LandLot
        {
            get
            {
                return _LandLot;
            }

            set
            {
                _LandLot = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("LandLot"));
                }
            }
        }

        private string _District;
        public string District
        {
            get
            {
                return _District;
            }

            set
            {
                _District = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("District"));
                }
            }
        }

        private string _PropertySection;
        public string PropertySection
        {
            get
            {
                return _PropertySection;
            }

            set
            {
                _PropertySection = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PropertySection"));
                }
            }
        }

        private string _Condo;
        public string Condo
        {
            get
            {
                return _Condo;
            }

            set
            {
                _Condo = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Condo"));
                }
            }
        }

        public string SUBID { get; set; }

        private string _TextField1;
        public string TextField1
        {
            get
            {
                return _TextField1;
            }

            set
            {
                _TextField1 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField1"));
                }
            }
        }

        private string _TextField2;
        public string TextField2
        {
            get
            {
                return _TextField2;
            }

            set
            {
                _TextField2 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField2"));
                }
            }
        }

        private string _TextField3;
        public string TextField3
        {
            get
            {
                return _TextField3;
            }

            set
            {
                _TextField3 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField3"));
                }
            }
        }

        private string _TextField4;
        public string TextField4
        {
            get
            {
                return _TextField4;
            }

            set
            {
                _TextField4 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField4"));
                }
            }
        }

        private string _TextField5;
        /// <summary>
        /// Shared by DisableCaseNumberMask and ShortSubdivision, and filled into templates under
        /// both {TextField5} and {ShortSubdivision}.
        /// </summary>
        public string TextField5
        {
            get
            {
                return _TextField5;
            }

            set
            {
                _TextField5 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField5"));
                }
            }
        }

        private string _TextField6;
        public string TextField6
        {
            get
            {
                return _TextField6;
            }

            set
            {
                _TextField6 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField6"));
                }
            }
        }

        private string _TextField7;
        public string TextField7
        {
            get
            {
                return _TextField7;
            }

            set
            {
                _TextField7 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField7"));
                }
            }
        }

        private string _TextField8;
        public string TextField8
        {
            get
            {
                return _TextField8;
            }

            set
            {
                _TextField8 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField8"));
                }
            }
        }

        private string _TextField9;
        public string TextField9
        {
            get
            {
                return _TextField9;
            }

            set
            {
                _TextField9 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField9"));
                }
            }
        }

        private string _TextField10;
        public string TextField10
        {
            get
            {
                return _TextField10;
            }

            set
            {
                _TextField10 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField10"));
                }
            }
        }

        private string _TextField11;
        public string TextField11
        {
            get
            {
                return _TextField11;
            }

            set
            {
                _TextField11 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField11"));
                }
            }
        }

        private string _TextField12;
        public string TextField12
        {
            get
            {
                return _TextField12;
            }

            set
            {
                _TextField12 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField12"));
                }
            }
        }

        private string _TextField13;
        public string TextField13
        {
            get
            {
                return _TextField13;
            }

            set
            {
                _TextField13 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField13"));
                }
            }
        }

        private string _TextField14;
        public string TextField14
        {
            get
            {
                return _TextField14;
            }

            set
            {
                _TextField14 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField14"));
                }
            }
        }

        private string _TextField15;
        public string TextField15
        {
            get
            {
                return _TextField15;
            }

            set
            {
                _TextField15 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField15"));
                }
            }
        }

        private string _TextField16;
        public string TextField16
        {
            get
            {
                return _TextField16;
            }

            set
            {
                _TextField16 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField16"));
                }
            }
        }

        private string _TextField17;
        public string TextField17
        {
            get
            {
                return _TextField17;
            }

            set
            {
                _TextField17 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField17"));
                }
            }
        }

        private string _TextField18;
        public string TextField18
        {
            get
            {
                return _TextField18;
            }

            set
            {
                _TextField18 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField18"));
                }
            }
        }

        private string _TextField19;
        public string TextField19
        {
            get
            {
                return _TextField19;
            }

            set
            {
                _TextField19 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField19"));
                }
            }
        }

        private string _TextField20;
        public string TextField20
        {
            get
            {
                return _TextField20;
            }

            set
            {
                _TextField20 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField20"));
                }
            }
        }

        private string _TextField21;
        public string TextField21
        {
            get
            {
                return _TextField21;
            }

            set
            {
                _TextField21 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField21"));
                }
            }
        }

        private string _TextField22;
        public string TextField22
        {
            get
            {
                return _TextField22;
            }

            set
            {
                _TextField22 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField22"));
                }
            }
        }

        private string _TextField23;
        public string TextField23
        {
            get
            {
                return _TextField23;
            }

            set
            {
                _TextField23 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField23"));
                }
            }
        }

        private string _TextField24;
        public string TextField24
        {
            get
            {
                return _TextField24;
            }

            set
            {
                _TextField24 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField24"));
                }
            }
        }

        private string _TextField25;
        public string TextField25
        {
            get
            {
                return _TextField25;
            }

            set
            {
                _TextField25 = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TextField25"));
                }
            }
        }

        private string _PropertyType;
        public string PropertyType
        {
            get
            {
                return _PropertyType;
            }

            set
            {
                _PropertyType = value;
                if (PropertyChanged != null && !_validatingField)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PropertyType"));
                }
            }
        }

        /// <summary>
        /// Turns on the verify comparisons against RealParcelId and RealCaseNumber and the
        /// VerifyFields required check. It is also one of the three flags that let the special
        /// rules run.
        /// </summary>
        public bool IsVerifyMode { get; set; }

        /// <summary>
        /// Turns on the IndexFields required check and also lets the special rules run.
        /// </summary>
        public bool IsIndexMode { get; set; }

        /// <summary>
        /// With IsIndexMode and IsVerifyMode both off, this is the only flag that still lets
        /// ValidateSpecialRules clean or truncate values.
        /// </summary>
        public bool AllowEditing { get; set; }

        /// <summary>
        /// Source of the IndexFields and VerifyFields lists and of the document whose sequence and
        /// type appear in validation messages. It must be set whenever IsIndexMode or IsVerifyMode
        /// is on, or whenever a character or length rule can fire.
        /// </summary>
        public IndexField ParentIndexField { get; set; }

        /// <summary>
        /// Last result of CalculateLegalDocDescription, which writes DocLegal with the same text at
        /// the same time.
        /// </summary>
        public string CalculatedLegalDoc
        {
            get
            {
                return _calculatedLegalDoc;
            }
            set
            {
                _calculatedLegalDoc = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CalculatedLegalDoc"));
                }
            }
        }

        /// <summary>
        /// Default template used when TemplateFormula is empty.
        /// </summary>
        public string Template { get; set; }
        /// <summary>
        /// Picks which filling routine CalculateLegalDocDescription uses. Any value other than
        /// RemoveTextToLeft falls back to plain replacement.
        /// </summary>
        public EmptyLegalRule _emptyLegalRule { get; set; }

        /// <summary>
        /// Stores the template and rule so later parameterless calls, such as recalculating after
        /// an edit, reuse them; then it calculates.
        /// </summary>
        public void CalculateLegalDocDescription(string template, EmptyLegalRule emptyLegalRule)
        {
            Template = template;
            _emptyLegalRule = emptyLegalRule;
            CalculateLegalDocDescription();
        }

        /// <summary>
        /// Uses the stored Template and _emptyLegalRule together with the current field values. The
        /// result goes to both CalculatedLegalDoc and DocLegal, raising a notification for each.
        /// </summary>
        public void CalculateLegalDocDescription()
        {
            // TemplateFormula, when IsNotEmpty holds for it, replaces the default Template; both
            // are trimmed before use.
            string result = Template.NullSafeTrim();
            if (TemplateFormula.IsNotEmpty())
            {
                result = TemplateFormula.NullSafeTrim();
            }

            switch (_emptyLegalRule)
            {
                case EmptyLegalRule.RemoveTextToLeft:
                    result = GetCalculatedLegalUsingEmptyFieldRuleRemoveTextTotheLeft(result);
                    break;
                default:
                    result = GetCalculatedLegalUsingEmptyFieldRuleNone(result);
                    break;
            }

            CalculatedLegalDoc = result;
            DocLegal = result;
        }

        /// <summary>
        /// Runs the same template and rule on a fresh instance whose data fields are all unset,
        /// showing what the formula yields with no data. Only the three template settings are
        /// copied; this instance is left unchanged.
        /// </summary>
        public string GetBlankLegalFormulaResult()
        {
            IndexLegalField idxLegalField = new IndexLegalField
            {
                Template = Template,
                TemplateFormula = TemplateFormula,
                _emptyLegalRule = _emptyLegalRule
            };
            idxLegalField.CalculateLegalDocDescription();
            return idxLegalField.DocLegal;
        }

        /// <summary>
        /// Replaces each known placeholder with its value; string.Replace with a null value removes
        /// the placeholder. Example: "Lot {Lot} Block {Block}" with Lot "5" and Block unset gives
        /// "Lot 5 Block ". Placeholders not listed here stay in the text.
        /// </summary>
        public string GetCalculatedLegalUsingEmptyFieldRuleNone(string data)
        {
            data = data.Replace("{Legal}", Legal);
            data = data.Replace("{CaseNumber}", CaseNumber);
            data = data.Replace("{ParcelId}", ParcelId);
            data = data.Replace("{Description}", Description);
            data = data.Replace("{Comment}", Comment);
            data = data.Replace("{Section}", Section);
            data = data.Replace("{Township}", Township);
            data = data.Replace("{Range}", Range);
            data = data.Replace("{AddressLine1}", AddressLine1);
            data = data.Replace("{AddressLine2}", AddressLine2);
            data = data.Replace("{StreetNumber}", StreetNumber);
            data = data.Replace("{StreetName}", StreetName);
            data = data.Replace("{StreetSuffix}", StreetSuffix);
            data = data.Replace("{StreetDirection}", StreetDirection);
            data = data.Replace("{City}", City);
            data = data.Replace("{State}", State);
            data = data.Replace("{Zip}", Zip);
            data = data.Replace("{PlatBook}", PlatBook);
            data = data.Replace("{PlatPage}", PlatPage);
            data = data.Replace("{FolioNumber}", FolioNumber);
            data = data.Replace("{FolioType}", FolioType);
            data = data.Replace("{Lot}", Lot);
            data = data.Replace("{Block}", Block);
            data = data.Replace("{Unit}", Unit);
            data = data.Replace("{Building}", Building);
            // Quarter is computed from the sixteen flags at this point, e.g. "NE NW".
            data = data.Replace("{Quarter}", Quarter);
            data = data.Replace("{Subdivision}", Subdivision);
            // Both {ShortSubdivision} and {TextField5} are filled from the same field.
            data = data.Replace("{ShortSubdivision}", TextField5);
            data = data.Replace("{Period}", Period);
            data = data.Replace("{Week}", Week);
            data = data.Replace("{Apt}", Apt);
            data = data.Replace("{Tract}", Tract);
            data = data.Replace("{Phase}", Phase);
            data = data.Replace("{LandLot}", LandLot);
            data = data.Replace("{District}", District);
            data = data.Replace("{PropertySection}", PropertySection);
            data = data.Replace("{Condo}", Condo);
            data = data.Replace("{OwnerName}", OwnerName);
            data = data.Replace("{Jurisdiction}", Jurisdiction);
            data = data.Replace("{LevyCode}", LevyCode);
            data = data.Replace("{ShortPlatNumber}", ShortPlatNumber);
            data = data.Replace("{RightOfWay}", RightOfWay);
            data = data.Replace("{Easement}", Easement);
            data = data.Replace("{LegalTitle}", LegalTitle);
            // Unlike the RemoveTextToLeft path, sale price and taxable amount always render in
            // currency format here, so zero shows as "$0.00" under en-US.
            data = data.Replace("{RegisteredLand}", RegisteredLand.ToString());
            data = data.Replace("{SalePrice}", SalePrice.ToString("C"));
            data = data.Replace("{TaxableAmount}", TaxableAmount.ToString("C"));
            data = data.Replace("{OwnerAddress1}", OwnerAddress1);
            data = data.Replace("{OwnerAddress2}", OwnerAddress2);
            data = data.Replace("{OwnerStreetNumber}", OwnerStreetNumber);
            data = data.Replace("{OwnerStreetName}", OwnerStreetName);
            data = data.Replace("{OwnerStreetSuffix}", OwnerStreetSuffix);
            data = data.Replace("{OwnerStreetDirection}", OwnerStreetDirection);
            data = data.Replace("{OwnerCity}", OwnerCity);
            data = data.Replace("{OwnerState}", OwnerState);
            data = data.Replace("{OwnerZip}", OwnerZip);
            data = data.Replace("{TextField1}", TextField1);
            data = data.Replace("{TextField2}", TextField2);
            data = data.Replace("{TextField3}", TextField3);
            data = data.Replace("{TextField4}", TextField4);
            data = data.Replace("{TextField5}", TextField5);
            data = data.Replace("{TextField6}", TextField6);
            data = data.Replace("{TextField7}", TextField7);
            data = data.Replace("{TextField8}", TextField8);
            data = data.Replace("{TextField9}", TextField9);
            data = data.Replace("{TextField10}", TextField10);
            data = data.Replace("{TextField11}", TextField11);
            data = data.Replace("{TextField12}", TextField12);
            data = data.Replace("{TextField13}", TextField13);
            data = data.Replace("{TextField14}", TextField14);
            data = data.Replace("{TextField15}", TextField15);
            data = data.Replace("{TextField16}", TextField16);
            data = data.Replace("{TextField17}", TextField17);
            data = data.Replace("{TextField18}", TextField18);
            data = data.Replace("{TextField19}", TextField19);
            data = data.Replace("{TextField20}", TextField20);
            data = data.Replace("{TextField21}", TextField21);
            data = data.Replace("{TextField22}", TextField22);
            data = data.Replace("{TextField23}", TextField23);
            data = data.Replace("{TextField24}", TextField24);
            data = data.Replace("{TextField25}", TextField25);
            data = data.Replace("{PropertyType}", PropertyType);
            return data;
        }

        /// <summary>
        /// Splits the template into (text before, placeholder) pairs and keeps a pair only when its
        /// placeholder has a non-empty value, so empty fields take their labels with them. Example:
        /// "Lot {Lot} Block {Block}" with Lot "" and Block "7" gives "Block 7".
        /// </summary>
        public string GetCalculatedLegalUsingEmptyFieldRuleRemoveTextTotheLeft(string data)
        {
            List<KeyValuePair<string, string>> templateToBreakup = new List<KeyValuePair<string, string>>();
            KeyValuePair<string, string> kvp = new KeyValuePair<string, string>();
            string text = "";
            string legalProperty = "";
            int cursor = 0;
            int StartPosition = -1;
            int EndPosition = -1;
            // Each pass takes the literal text up to the next '{' and the placeholder through the
            // following '}'. When no complete placeholder remains, the rest becomes a text-only
            // pair with an empty placeholder.
            while (cursor < data.Length)
            {
                StartPosition = data.IndexOf('{', cursor);
                if (StartPosition > -1)
                {
                    EndPosition = data.IndexOf('}', StartPosition);
                }

                // EndPosition is only recomputed when a '{' was found, and both must be found for
                // a placeholder to count. A '{' with no later '}' sends the rest of the string to
                // the else branch.
                if (StartPosition > -1 && EndPosition > -1)
                {
                    text = data.Substring(cursor, StartPosition - cursor);
                    legalProperty = data.Substring(StartPosition, EndPosition - StartPosition + 1);
                    cursor = EndPosition + 1;
                }
                else
                {
                    text = data.Substring(cursor);
                    legalProperty = "";
                    cursor = data.Length;
                }

                kvp = new KeyValuePair<string, string>(text, legalProperty);
                templateToBreakup.Add(kvp);
            }

            // Only placeholders in this list count. It uses {SalePriceF} and {TaxableAmountF},
            // whose zero values read as empty, rather than {SalePrice} and {TaxableAmount}.
            List<string> legalPropertyNames = GetLegalProperties();

            var RemainingData = "";
            var propertyValue = "";

            // A pair contributes only when its placeholder matches a listed name; pairs with
            // unknown or empty placeholders add nothing, and neither does their text.
            foreach (KeyValuePair<string, string> pair in templateToBreakup)
            {
                foreach (string item in legalPropertyNames)
                {
                    // The list match ignores case and surrounding whitespace on both sides.
                    if (pair.Value.NullSafeTrimToLower() == item.NullSafeTrimToLower())
                    {
                        propertyValue = GetPropByName(pair.Value.Replace("{", "").Replace("}", ""));
                        // Empty values end the search for this pair without appending anything,
                        // which removes the label text to the placeholder's left.
                        if (propertyValue.IsEmpty())
                        {
                            break;
                        }

                        RemainingData = RemainingData + pair.Key + propertyValue;
                        break;
                    }
                }
            }

            // Trimming removes the leading space that a dropped first segment leaves, as in the "
            // Block 7" example.
            return RemainingData.NullSafeTrim();
        }

        /// <summary>
        /// Builds a new list on each call. Besides the template code, ValidateAllColumns strips the
        /// braces from each entry to get the property names it validates.
        /// </summary>
        private List<string> GetLegalProperties()
        {
            return new List<string>
            {
                "{Legal}",
                "{CaseNumber}",
                "{ParcelId}",
                "{Description}",
                "{Comment}",
                "{Section}",
                "{Township}",
                "{Range}",
                "{AddressLine1}",
                "{AddressLine2}",
                "{StreetNumber}",
                "{StreetName}",
                "{StreetSuffix}",
                "{StreetDirection}",
                "{City}",
                "{State}",
                "{Zip}",
                "{PlatBook}",
                "{PlatPage}",
                "{FolioNumber}",
                "{FolioType}",
                "{Lot}",
                "{Block}",
                "{Unit}",
                "{Building}",
                "{Quarter}",
                "{Subdivision}",
                "{ShortSubdivision}",
                "{Period}",
                "{Week}",
                "{Apt}",
                "{Tract}",
                "{Phase}",
                "{LandLot}",
                "{District}",
                "{PropertySection}",
                "{Condo}",
                "{OwnerName}",
                "{Jurisdiction}",
                "{LevyCode}",
                "{ShortPlatNumber}",
                "{RightOfWay}",
                "{Easement}",
                "{LegalTitle}",
                "{RegisteredLand}",
                "{SalePriceF}",
                "{TaxableAmountF}",
                "{OwnerAddress1}",
                "{OwnerAddress2}",
                "{OwnerStreetNumber}",
                "{OwnerStreetName}",
                "{OwnerStreetSuffix}",
                "{OwnerStreetDirection}",
                "{OwnerCity}",
                "{OwnerState}",
                "{OwnerZip}",
                "{TextField1}",
                "{TextField2}",
                "{TextField3}",
                "{TextField4}",
                "{TextField5}",
                "{TextField6}",
                "{TextField7}",
                "{TextField8}",
                "{TextField9}",
                "{TextField10}",
                "{TextField11}",
                "{TextField12}",
                "{TextField13}",
                "{TextField14}",
                "{TextField15}",
                "{TextField16}",
                "{TextField17}",
                "{TextField18}",
                "{TextField19}",
                "{TextField20}",
                "{TextField21}",
                "{TextField22}",
                "{TextField23}",
                "{TextField24}",
                "{TextField25}",
                "{PropertyType}"
            };
        }

        /// <summary>
        /// Looks up a public instance property by name through reflection and returns its ToString
        /// text, e.g. "Lot" gives the Lot value and "RegisteredLand" gives "True" or "False".
        /// Unknown names, indexers, null values and any exception all give an empty string.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                Type myType = this.GetType();
                PropertyInfo prop = myType.GetProperty(name);
                if (prop == null)
                {
                    return string.Empty;
                }

                // Indexed properties, such as the IDataErrorInfo indexer exposed as Item, cannot
                // be read without arguments, so they count as empty.
                ParameterInfo[] args = prop.GetIndexParameters();
                if (args != null && args.Count() > 0)
                {
                    return string.Empty;
                }

                object value = prop.GetValue(this, null);
                if (value == null)
                {
                    return string.Empty;
                }

                return value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Lists and combo boxes that show this object display the calculated legal text.
        /// </summary>
        public override string ToString()
        {
            return DocLegal.NullSafeTrim();
        }

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised by most setters with their own name and with any dependent names; many setters
        /// skip it while _validatingField is set.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        #endregion

        #region IDataErrorInfo
        /// <summary>
        /// Always null, so there is never an object-level error; the setter discards its value.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// WPF calls this when a bound column is validated. It first applies the document-type
        /// character and length rules, which may rewrite the value, and then returns the error text
        /// for that column. Only ParcelId, CaseNumber and Legal can return an error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;

                // Skipped while a rule is writing a cleaned value back, so re-entry during
                // validation cannot start a second round on the same value.
                if (!_validatingField)
                {
                    result = ValidateSpecialRules(columnName);
                }

                string error = null;
                switch (columnName)
                {
                    case "ParcelId":
                        // A required field that is blank in its mode gives "Is required.". In
                        // verify mode a filled value that differs from RealParcelId shows the
                        // expected id as the error text.
                        if (CheckIfRequired("DocumentLegal.ParcelId", () => ParcelId))
                        {
                            error = "Is required.";
                        }
                        else if (IsVerifyMode && ParcelId != RealParcelId)
                        {
                            // The expected value becomes the message, so the verifier sees what
                            // the first pass entered.
                            error = RealParcelId;
                        }

                        break;
                    case "CaseNumber":
                        if (CheckIfRequired("DocumentLegal.CaseNumber", () => CaseNumber))
                        {
                            error = "Is required.";
                        }
                        else if (IsVerifyMode && CaseNumber != RealCaseNumber)
                        {
                            // Shows the expected case number, as for ParcelId.
                            error = RealCaseNumber;
                        }
                        break;
                    case "Legal":
                        if (CheckIfRequired("DocumentLegal.Legal", () => Legal))
                        {
                            error = "Is required.";
                        }

                        break;
                    default:
                        break;
                }

                // Every indexer read reports through ValidationChanged with true and result. With
                // aggregate false, ValidateSpecialRules has already raised its own message and
                // returns null, so result is null here.
                IndexField.ValidationChange(ValidationChanged, this, true, result);
                return error;
            }
        }

        /// <summary>
        /// Index mode checks IndexFields first, then verify mode checks VerifyFields, each holding
        /// names like "DocumentLegal.ParcelId". A field is required only when its list contains the
        /// name and the value is null or whitespace.
        /// </summary>
        private bool CheckIfRequired(string name, Func<string> field)
        {
            if (IsIndexMode && ParentIndexField.IndexFields.Contains(name) && string.IsNullOrWhiteSpace(field.Invoke()))
            {
                return true;
            }
            else if (IsVerifyMode && ParentIndexField.VerifyFields.Contains(name) && string.IsNullOrWhiteSpace(field.Invoke()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Once set by ValidateAllColumns, this list is used instead of the parent document type's
        /// fields for every later lookup on this instance.
        /// </summary>
        private List<DocumentTypeField> _documentTypeFields;
        /// <summary>
        /// Runs the special rules for every listed property in aggregate mode. Any messages are
        /// joined with blank lines and raised once through ValidationChanged with false, instead of
        /// once per column.
        /// </summary>
        public void ValidateAllColumns(List<DocumentTypeField> documentTypeFields)
        {
            _documentTypeFields = documentTypeFields; //  to validate columns on doc levels
            // Strips the braces from each list entry, e.g. "{Lot}" becomes "Lot". Each call may
            // clean or truncate that property in place.
            List<string> validationErrors = GetLegalProperties().Select(x => ValidateSpecialRules(x.Substring(1, x.Length - 2), true)).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            var errors = string.Join(Environment.NewLine + Environment.NewLine, validationErrors);
            if (!string.IsNullOrWhiteSpace(errors))
            {
                IndexField.ValidationChange(ValidationChanged, this, false, errors);
            }
        }

        /// <summary>
        /// Applies the character rule, then the length rule to the already cleaned value, and
        /// combines their messages. With aggregate false the combined message is raised at once and
        /// null is returned; with aggregate true it is returned for the caller to collect.
        /// </summary>
        private string ValidateSpecialRules(string columnName, bool aggregate = false)
        {
            // we only need to validate while editting fields
            if (!AllowEditing && !IsIndexMode && !IsVerifyMode)
            {
                return null;
            }

            // Set around the two validators, which write back through TypeAccessor, so guarded
            // setters stay silent and the indexer does not re-enter.
            _validatingField = true;
            string error = null;
            string validCharacterError = ValidateCharacters(columnName);
            string maxLengthError = ValidateMaxLength(columnName);
            _validatingField = false;

            // Combines the messages: both present gives the character message, a blank line, then
            // the length message; only one present gives that one; neither gives an empty string,
            // which returns null below.
            error = !string.IsNullOrWhiteSpace(validCharacterError) ? validCharacterError : string.Empty;
            error = error + (!string.IsNullOrWhiteSpace(error) && !string.IsNullOrWhiteSpace(maxLengthError) ? Environment.NewLine + Environment.NewLine + maxLengthError : !string.IsNullOrWhiteSpace(maxLengthError) ? maxLengthError : string.Empty);
            if (!string.IsNullOrWhiteSpace(error))
            {
                var property = TypeAccessor.Create(typeof(IndexLegalField))[this, columnName];
                if (!aggregate)
                {
                    IndexField.ValidationChange(ValidationChanged, this, false, error);
                }
                else
                {
                    return error;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up the column's document type field; no field, or a MaxLength that is null, zero
        /// or negative, means no limit applies. Over-long values are cut to the limit in place.
        /// </summary>
        private string ValidateMaxLength(string columnName)
        {
            string error = null;
            // need to check documenttype who to see if there is a max length
            var documentTypeField = GetDocumentTypeField(columnName);
            if (documentTypeField == null)
            {
                return error;
            }

            if (documentTypeField.MaxLength == null || documentTypeField.MaxLength <= 0)
            {
                return error;
            }

            var accessor = TypeAccessor.Create(typeof(IndexLegalField));
            var property = accessor[this, columnName];
            // The trimmed length decides whether the value is too long. Because the untrimmed
            // length is at least the trimmed one, Substring(0, MaxLength) below always stays in
            // range.
            if (property != null && StringExtensions.NullSafeTrim(property.ToString()).Length > documentTypeField.MaxLength)
            {
                var charactersOver = StringExtensions.NullSafeTrim(property.ToString()).Length - (int)documentTypeField.MaxLength;
                // Example: MaxLength 5 and value "ABCDEFG" give charactersOver 2, a message saying
                // the value exceeded 5 by 2 characters, and a stored value of "ABCDE".
                string valueMaxLength = property.ToString().Substring(0, (int)documentTypeField.MaxLength);
                string warningMessage = string.Format("{0} for [{1}. {2}]", documentTypeField.Prompt, ParentIndexField.Document.DocumentSequence.GetValueOrDefault(), ParentIndexField.Document.DocType == null ? string.Empty : ParentIndexField.Document.DocType.Description) + String.Format(" exceeded the maximum length of {0} by {1} {2} and will be truncated to {0} characters.", documentTypeField.MaxLength, charactersOver, charactersOver == 1 ? "character" : "characters") + Environment.NewLine + "Result: " + valueMaxLength;
                // Writes the cut value back through FastMember. _validatingField is set at this
                // point, so guarded setters raise no notification.
                accessor[this, columnName] = valueMaxLength;
                error = warningMessage;
            }

            return error;
        }

        /// <summary>
        /// ValidCharacters holds a regex of characters to remove; a match means the value contains
        /// invalid characters. No rule, a null value or no match returns null and leaves the value
        /// untouched.
        /// </summary>
        private string ValidateCharacters(string columnName)
        {
            string error = null;
            var documentTypeField = GetDocumentTypeField(columnName);
            if (documentTypeField == null || string.IsNullOrWhiteSpace(documentTypeField.ValidCharacters))
            {
                return error;
            }

            var accessor = TypeAccessor.Create(typeof(IndexLegalField));
            var property = accessor[this, columnName];
            if (property == null || !Regex.Match(property.ToString(), documentTypeField.ValidCharacters).Success)
            {
                return error;
            }

            // Removes every match in one pass. Example: a pattern of [^0-9] turns "12-34" into
            // "1234", and the message shows "Result: 1234".
            var newValue = Regex.Replace(property.ToString(), documentTypeField.ValidCharacters, string.Empty);
            string errorMessage = string.Format("{0} for [{1}. {2}]  has invalid characters that will be removed.", documentTypeField.Prompt, ParentIndexField.Document.DocumentSequence.GetValueOrDefault(), ParentIndexField.Document.DocType == null ? string.Empty : ParentIndexField.Document.DocType.Description) + Environment.NewLine + "Result: " + newValue;
            accessor[this, columnName] = newValue;
            error = errorMessage;
            return error;
        }

        /// <summary>
        /// Returns "&lt;column&gt; is reuired." when the document type field is marked
        /// RequiredForIndexing and the value is null or empty. A missing field or a field that is
        /// not required gives null.
        /// </summary>
        private string ValidateEmptyValue(string columnName)
        {
            string error = null;
            var documentTypeField = GetDocumentTypeField(columnName);
            if (documentTypeField == null || documentTypeField.RequiredForIndexing == false)
            {
                return error;
            }

            var accessor = TypeAccessor.Create(typeof(IndexLegalField));
            var property = accessor[this, columnName];
            if (property != null && property.ToString().IsNotEmpty())
            {
                return error;
            }

            error = columnName + " is reuired.";
            return error;
        }

        /// <summary>
        /// Matches on FieldName with its "DOCUMENTLEGAL." prefix removed, ignoring case, e.g.
        /// "DocumentLegal.ParcelId" matches column "ParcelId"; the first match wins. The list from
        /// ValidateAllColumns takes precedence over the parent document type's fields.
        /// </summary>
        private DocumentTypeField GetDocumentTypeField(string columnName)
        {
            DocumentTypeField documentTypeField = null;
            if (_documentTypeFields != null)
                documentTypeField = _documentTypeFields.FirstOrDefault(x => x.FieldName.ToUpper().Replace("DOCUMENTLEGAL.", "") == columnName.ToUpper());
            else
            {
                // Any missing link from the parent down to the field list means no rule, so no
                // cleaning or truncation happens.
                if (ParentIndexField != null && ParentIndexField.Document != null && ParentIndexField.Document.DocType != null
                    && ParentIndexField.Document.DocType.DocumentTypeFields != null)
                    documentTypeField = ParentIndexField.Document.DocType.DocumentTypeFields.FirstOrDefault(x => x.FieldName.ToUpper().Replace("DOCUMENTLEGAL.", "") == columnName.ToUpper());
            }
            return documentTypeField;

        }

        #endregion

        /// <summary>
        /// True only while ValidateSpecialRules runs its two validators. It silences guarded
        /// setters and stops the indexer from running the rules again.
        /// </summary>
        private bool _validatingField = false;

        /// <summary>
        /// Drops every existing subscriber before adding the given handler, so repeated calls leave
        /// only the latest handler attached.
        /// </summary>
        public void AddValidationChangedHandler(IndexField.IndexValidationEventHandler validationChanged)
        {
            if (ValidationChanged != null)
            {
                ValidationChanged = null;
            }

            ValidationChanged += validationChanged;
        }
    }
}
