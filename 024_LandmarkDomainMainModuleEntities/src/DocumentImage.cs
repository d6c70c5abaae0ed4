using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using FENRIZA.Domain.Core.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;

// ReSharper disable once CheckNamespace
namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [KnownType(typeof(Document))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class DocumentImage : Publisher, ICloneable, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentImage
	{
  
        private bool _isImageDirty = false;
        public bool ReStampImage = false;
        public bool AssignBookPage = false;
        public bool ImageRetrievalError { get; set; }

        private bool _isASplashPage = false;
        
        public DocumentImageSecurity DocImageSecurity
        {
            get
            {
                if (Security != null)
                    return (DocumentImageSecurity)Security;
                else
                    return DocumentImageSecurity.NORMAL;
            }
            set
            {
                Security = (int)value;
            }
        }

        //BUG 2080 040909 : Change expunged stamp based on sealed or expunged DocumentImage status.
        public EndorsementStampType SecurityStampType
        {
            get
            {
                if (DocImageSecurity == DocumentImageSecurity.EXPUNGED)
                    return EndorsementStampType.Expunged;
                else if (DocImageSecurity == DocumentImageSecurity.SEALED)
                    return EndorsementStampType.Sealed;
                else
                    return EndorsementStampType.NotRedacted;
            }
        }

        public string HexImage()
        {
            if (ImageBytes == null)
                return null;

            StringBuilder hex = new StringBuilder(ImageBytes.Length * 2);
            foreach (byte b in ImageBytes)
                hex.AppendFormat("{0:x2}", b);
            return "0x" + hex.ToString();
        }

        /// <summary>
        /// Gets or sets OrigBackPostImportPath
        /// </summary>
        public string OrigBackPostImportPath { get; set; }
        public bool HasPreservedPathAtFileLevel
        {
            get
            {
                return (this.PreservePath.GetValueOrDefault() && !ImageShare.IsEmpty() && !ImagePath.IsEmpty() );
            }
        }
        public bool HasPreservedPathInBlob
        {
            get
            {
                return (this.PreservePath.GetValueOrDefault() && ImagePath.IsEmpty());
            }
        }
        public bool IsTransferForm
        {
            get
            {
                return (ImageType.NullSafeTrim().ToLower() == DocumentImageType.transferform.ToString().ToLower());
            }
        }
        public bool IsOriginalTransferForm
        {
            get
            {
                return (ImageType.NullSafeTrim().ToLower() == DocumentImageType.originaltransferform.ToString().ToLower());
            }
        }
        public bool IsNOTTransferForm
        {
            get
            {
                return ((!IsTransferForm) && (ImageType.NullSafeTrim().ToLower() != DocumentImageType.originaltransferform.ToString().ToLower()));
            }
        }
        public bool IsOriginalImage
        {
            get
            {
                return (ImageType.NullSafeTrim().ToLower() == DocumentImageType.original.ToString().ToLower());
            }
        }
        public bool IsNormalImage
        {
            get
            {
                return (ImageType.NullSafeTrim().ToLower() == DocumentImageType.normal.ToString().ToLower());
            }
        }
        [DataMember]
        public bool UnDeleted { get; set; }

        [DataMember]
        public bool AllowRemoveStamp { get; set; }
        [DataMember]
        public bool AllowAddStamp { get; set; }
        [DataMember]
        public bool IsImageDirty
        {
            get
            {
                return _isImageDirty;
            }
            set
            {
                this._isImageDirty = value;
            }
        }
        [DataMember]
        public bool ImageWasReplacedSoDoNotTryToRemoveStamp { get; set; }
  
        [DataMember]
        public bool IsASplashPage
        {
            get
            {
                return _isASplashPage;
            }
            set
            {
                this._isASplashPage = value;
            }
        }
  
        private int _oldImageSequence = -1;
        [DataMember]
        public int OldImageSequence
        {
            get
            {
                return _oldImageSequence;
            }
            set
            {
                if (_oldImageSequence == -1)
                {
                    this._oldImageSequence = value;
                }
            }
        }
        /// <summary>
        /// this is required b/c Image Addition does not work with the initial value assignment.
        /// </summary>
        /// <param name="value"></param>
        public void ForceOldImageSequence(int value)
        {
            _oldImageSequence = value;
        }
        public override string ToString()
        {
            return "DocumentImage Id = " + Id.ToString();
        }

        public int AttachmentSequence
        {
            get
            {
                int attSeq = ImageSequence.GetValueOrDefault(0);
                if (Document.CoverPage)
                    attSeq -= 1;
                return attSeq;
            }
        }

        [DataMember]
        public byte[] TempOriginalImageBytes { get; set; }
        [DataMember]
        public byte[] TempImageBytes { get; set; }

        public bool ShouldStoreAsBlob(DocumentImageSaveProps props)
        {
            if (this.HasPreservedPathInBlob)
                return true;
            if (this.HasPreservedPathAtFileLevel)
                return false;

            if (!props.StoreDocumentImagesInBlob)
                return false;
            if (props.PreserveBackPostOrigImagePath && !OrigBackPostImportPath.IsEmpty() )
                return false;

            return true;
        }

        public void SetImageBytes(byte[] bytes, DocumentImageSaveProps props)
        {
            if (ShouldStoreAsBlob(props))
            {
                ImageBytes = bytes;
                ImagePath = "";
            }
 
            TempImageBytes = bytes;
            IsImageDirty = true;

            /*Set Hash on Insert and Update*/
            Hash = GetMD5Hash();
        }

        public int PageNumber_Number
        {
            get
            {
                string numberString = string.Empty;
                if (PageNumber == null) return 0;
                for (int i = 0; i < PageNumber.Length; i++)
                {
                    if (!Document.IsNumeric(PageNumber.Substring(i, 1))) break;
                    numberString += PageNumber.Substring(i, 1);
                }
                int holdNumber = 0;
                return (Int32.TryParse(numberString, out holdNumber)) ? holdNumber : 0;
            }
        }

        public string PageNumber_AlphaBrackets
        {
            get
            {
                return ((PageNumber_Alpha.IsEmpty()) || (!IsLastCharInPageAnAlpha())) ? "" : ("[" + PageNumber_Alpha + "]");
            }

            set
            {
            }
        }

        public bool IsLastCharInPageAnAlpha()
        {
            return (!Document.IsNumeric((PageNumber.NullSafeTrim()).Right(1)));
        }

        public string PageNumber_EndingAlpha
        {
            get
            {
                string result = string.Empty;
                if (PageNumber == null) return string.Empty;
                for (int i = PageNumber.Length - 1; i > 0; i--)
                {
                    if (Document.IsNumeric(PageNumber.Substring(i, 1))) break;
                    result = PageNumber.Substring(i, 1) + result;
                }
                return result;
            }

            set
            {
            }
        }
        public string PageNumber_Alpha
        {
            get
            {
                string result = string.Empty;
                if (PageNumber == null) return string.Empty;
                for (int i = 0; i < PageNumber.Length; i++)
                {
                    if (!Document.IsNumeric(PageNumber.Substring(i, 1)))
                        result += PageNumber.Substring(i, 1);
                }
                return result;
            }

            set
            {
            }
        }
        [DataMember]
        public int OldPageCount
        {
            get
            {
                return _oldPageCount;
            }
            set
            {
                _oldPageCount = value;
            }
        }
        int _oldPageCount;
        public int PageNumber_LastAlphaAsInt
        {
            get
            {
                int result = 0;
                var pageAlpha = PageNumber_Alpha;
                if (PageNumber_Alpha.Length > 0)
                {
                    result = char.Parse(PageNumber_Alpha.Substring(PageNumber_Alpha.Length - 1).ToUpper());
                }
                return result;
            }
        }

        public int APageLength
        {
            get
            {
                return PageNumber_Alpha.Length;
            }
        }

	    public DocumentImage CreateOriginalImage(DocumentImageSaveProps props)
	    {
	        if ((ImageType == DocumentImageType.normal.ToString()) && (TempOriginalImageBytes != null) && TempOriginalImageBytes.Length>0)
	        {
                DocumentImage docImg = new DocumentImage
                    {
                        SaveFormat = SaveFormat, //Set Original Save Format
                        DocumentId = DocumentId, 
                        ImageType = DocumentImageType.original.ToString(), 
                        BookType = BookType, 
                        BookNumber = BookNumber, 
                        PageNumber = PageNumber, 
                        ImageSequence = ImageSequence,
                        ImageSequenceDisplay = ImageSequenceDisplay, 
                        Redacted = true
                    };

	            docImg.SetImageBytes(TempOriginalImageBytes,props);
	            docImg.Endorsed = Endorsed;
                docImg.HideFromWeb = HideFromWeb;
                docImg.Deleted = Deleted;
	            return docImg;
	        }
	        return null;
	    }

        /// <summary>
        /// copy properties onto entity
        /// </summary>
        /// <param name="source"></param>
        /// <param name="docImg"></param>
        /// <returns></returns>
        public static DocumentImage CreateACopyOfSource(DocumentImage source, DocumentImage docImg)
        {
            docImg.ImageType = source.ImageType;
            docImg.ImageSequence = source.ImageSequence;
            docImg.ImageShare = null;
            docImg.ImagePath = null;
            docImg.ImageExtension = null;
            docImg.ImageBytes = null;

            docImg.Security = source.Security;
            docImg.Redacted = source.Redacted;
            docImg.Endorsed = source.Endorsed;
            docImg.BookType = source.BookType;
            docImg.BookNumber = source.BookNumber;
            docImg.PageNumber = source.PageNumber;
            docImg.ClerkFileNumber = source.ClerkFileNumber;
            docImg.HasSignature = source.HasSignature;
            docImg.BadImageQuality = source.BadImageQuality;
            docImg.RescanImage = source.RescanImage;
            docImg.HideFromWeb = source.HideFromWeb;
            docImg.ImageSequenceDisplay = source.ImageSequenceDisplay;
            docImg.Deleted = source.Deleted;
            docImg.RedactStatus = source.RedactStatus;
            docImg.PageQC = source.PageQC;
            docImg.BestCopyPossible = source.BestCopyPossible;
            docImg.BadQCReason = source.BadQCReason;
            docImg.Annotations = source.Annotations;
            docImg.SaveFormat = source.SaveFormat;
            docImg.SignaturePage = source.SignaturePage;
            docImg.PreservePath = source.PreservePath;
            return docImg;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        public DocumentImage GetClone()
        {
            return Clone() as DocumentImage;
        }

        public string GetMD5Hash()
        {
            string hash = String.Empty;
            if (TempImageBytes != null)
            {
                hash = BitConverter.ToString(MD5.Create().ComputeHash(TempImageBytes));
            }
            return hash;
        }

        public string OriginalImageHash { get; set; }

        public string HashToCheck
        {
            get
            {
                return (string.IsNullOrWhiteSpace(OriginalImageHash)) ? Hash : OriginalImageHash;
            }
        }

        public void ClearHash()
        {
            Hash = null;
            OriginalImageHash = null;
        }

        public bool IsImageValidAgainstHash()
        {
            if ((string.IsNullOrWhiteSpace(HashToCheck))
                || IsASplashPage)
                return true;

            return HashToCheck == GetMD5Hash() || Hash == GetMD5Hash();
        }

        public bool HasLegacyAnnotation
        {
            get
            {
                return string.Equals(Annotations, "legacy", StringComparison.CurrentCultureIgnoreCase);
            }
        }

        public bool HasAnnotations
        {
            get { return !string.IsNullOrWhiteSpace(Annotations) && !string.Equals(Annotations, "legacy", StringComparison.CurrentCultureIgnoreCase); }
        }

        public bool HasLegacyRedactionsWithoutAnnotations()
        {
            return (RedactStatus == 2 && string.IsNullOrWhiteSpace(Annotations)); //Legacy
        }

        public void UpdateFloatingStampAnnotation(string floating)
        {
            var existing = AnnotationStamps.LoadXML(Annotations);
            var newStamp = AnnotationStamps.LoadXML(floating);
            if (existing != null && existing.Items != null && existing.Items.Count > 0)
            {
                //remove existing floatingstamp; add new one
                while (existing.Items.Any(t => t.Type.NullSafeTrimToLower() == "floatingstamp"))
                    existing.Items.Remove(existing.Items.FirstOrDefault(t => t.Type.NullSafeTrimToLower() == "floatingstamp"));
                
                if (newStamp != null && newStamp.Items != null && newStamp.Items.Count > 0)
                {
                    if (newStamp.Items.Any(t => t.Type.NullSafeTrimToLower() == "floatingstamp"))
                    {
                        existing.Items.Add(newStamp.Items.FirstOrDefault(t => t.Type.NullSafeTrimToLower() == "floatingstamp"));
                    }
                }
                Annotations = existing.ToXML();
            }
            else
                Annotations = floating;
        }
	    public void UpdateAnnotationsAndKeepFloatingStamp(string allNonFloating)
	    {
            var newStamps = AnnotationStamps.LoadXML(allNonFloating);
            var existing = AnnotationStamps.LoadXML(Annotations);
            if (newStamps != null && newStamps.Items != null)
            {
                //remove floating stamps from the new items; keep the existing floating stamp
                while (newStamps.Items.Any(t => t.Type.NullSafeTrimToLower() == "floatingstamp"))
                    newStamps.Items.Remove(newStamps.Items.FirstOrDefault(t => t.Type.NullSafeTrimToLower() == "floatingstamp"));
                
                if (existing != null && existing.Items != null && existing.Items.Count > 0)
                {
                    if (existing.Items.Any(t => t.Type.NullSafeTrimToLower() == "floatingstamp"))
                    {
                        newStamps.Items.Add(existing.Items.FirstOrDefault(t => t.Type.NullSafeTrimToLower() == "floatingstamp"));
                    }
                }
                Annotations = newStamps.ToXML();
            }
	    }

        #region Primitive Properties

        private long _id;
        private long _documentId;
        private string _imageType;
        private int? _imageSequence;
        private string _imageShare;
        private string _imagePath;
        private string _imageExtension;
        private byte[] _imageBytes;
        private int? _security;
        private bool? _redacted;
        private bool? _endorsed;
        private string _bookNumber;
        private string _pageNumber;
        private string _clerkFileNumber;
        private bool? _hasSignature;
        private bool? _badImageQuality;
        private bool? _rescanImage;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _bookType;
        private bool? _hideFromWeb;
        private string _imageSequenceDisplay;
        private bool? _deleted;
        private int? _redactStatus;
        private bool? _pageQC;
        private bool? _bestCopyPossible;
        private string _badQCReason;
        private string _annotations;
        private int? _saveFormat;
        private bool? _signaturePage;
        private bool? _legalPage;
        private bool? _preservePath;
        private string _hash;
        private byte? _redactionConfidence;

        private void RecordOriginalPropertyValue<T>(string propertyName, T oldValue)
        {
            if (oldValue != null || typeof(T) == typeof(string))
            {
                ChangeTracker.RecordOriginalValue(propertyName, oldValue);
                return;
            }

            Type declaredType = TypeExtensions.GetDeclaredType<T>(oldValue);
            if (declaredType == TypeExtensions.GetNullableDate())
                ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
            else if (declaredType == TypeExtensions.GetNullableBool())
                ChangeTracker.RecordOriginalValue(propertyName, false);
            else if (declaredType == TypeExtensions.GetNullableInt())
                ChangeTracker.RecordOriginalValue(propertyName, 0);
            else if (declaredType == TypeExtensions.GetNullableLong())
                ChangeTracker.RecordOriginalValue(propertyName, 0L);
            else if (declaredType == TypeExtensions.GetNullableInt16())
                ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            else if (declaredType == TypeExtensions.GetNullableDecimal())
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
        }

        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    PublishChanged("Id", _id, value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public long DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                    if (!IsDeserializing && Document != null && Document.Id != value)
                    {
                        Document = null;
                    }
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }

        [DataMember]
        public string ImageType
        {
            get { return _imageType; }
            set
            {
                if (_imageType != value)
                {
                    PublishChanged("ImageType", _imageType, value);
                    RecordOriginalPropertyValue("ImageType", _imageType);
                    _imageType = value;
                    OnPropertyChanged("ImageType");
                }
            }
        }

        [DataMember]
        public int? ImageSequence
        {
            get { return _imageSequence; }
            set
            {
                if (_imageSequence != value)
                {
                    PublishChanged("ImageSequence", _imageSequence, value);
                    RecordOriginalPropertyValue("ImageSequence", _imageSequence);
                    _imageSequence = value;
                    OnPropertyChanged("ImageSequence");
                }
            }
        }

        [DataMember]
        public string ImageShare
        {
            get { return _imageShare; }
            set
            {
                if (_imageShare != value)
                {
                    PublishChanged("ImageShare", _imageShare, value);
                    RecordOriginalPropertyValue("ImageShare", _imageShare);
                    _imageShare = value;
                    OnPropertyChanged("ImageShare");
                }
            }
        }

        [DataMember]
        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                if (_imagePath != value)
                {
                    PublishChanged("ImagePath", _imagePath, value);
                    RecordOriginalPropertyValue("ImagePath", _imagePath);
                    _imagePath = value;
                    OnPropertyChanged("ImagePath");
                }
            }
        }

        [DataMember]
        public string ImageExtension
        {
            get { return _imageExtension; }
            set
            {
                if (_imageExtension != value)
                {
                    PublishChanged("ImageExtension", _imageExtension, value);
                    RecordOriginalPropertyValue("ImageExtension", _imageExtension);
                    _imageExtension = value;
                    OnPropertyChanged("ImageExtension");
                }
            }
        }

        [DataMember]
        public byte[] ImageBytes
        {
            get { return _imageBytes; }
            set
            {
                if (_imageBytes != value)
                {
                    PublishChanged("ImageBytes", _imageBytes, value);
                    RecordOriginalPropertyValue("ImageBytes", _imageBytes);
                    _imageBytes = value;
                    OnPropertyChanged("ImageBytes");
                }
            }
        }

        [DataMember]
        public int? Security
        {
            get { return _security; }
            set
            {
                if (_security != value)
                {
                    PublishChanged("Security", _security, value);
                    RecordOriginalPropertyValue("Security", _security);
                    _security = value;
                    OnPropertyChanged("Security");
                }
            }
        }

        [DataMember]
        public bool? Redacted
        {
            get { return _redacted; }
            set
            {
                if (_redacted != value)
                {
                    PublishChanged("Redacted", _redacted, value);
                    RecordOriginalPropertyValue("Redacted", _redacted);
                    _redacted = value;
                    OnPropertyChanged("Redacted");
                }
            }
        }

        [DataMember]
        public bool? Endorsed
        {
            get { return _endorsed; }
            set
            {
                if (_endorsed != value)
                {
                    PublishChanged("Endorsed", _endorsed, value);
                    RecordOriginalPropertyValue("Endorsed", _endorsed);
                    _endorsed = value;
                    OnPropertyChanged("Endorsed");
                }
            }
        }

        [DataMember]
        public string BookNumber
        {
            get { return _bookNumber; }
            set
            {
                if (_bookNumber != value)
                {
                    PublishChanged("BookNumber", _bookNumber, value);
                    RecordOriginalPropertyValue("BookNumber", _bookNumber);
                    _bookNumber = value;
                    OnPropertyChanged("BookNumber");
                }
            }
        }

        [DataMember]
        public string PageNumber
        {
            get { return _pageNumber; }
            set
            {
                if (_pageNumber != value)
                {
                    PublishChanged("PageNumber", _pageNumber, value);
                    RecordOriginalPropertyValue("PageNumber", _pageNumber);
                    _pageNumber = value;
                    OnPropertyChanged("PageNumber");
                }
            }
        }

        [DataMember]
        public string ClerkFileNumber
        {
            get { return _clerkFileNumber; }
            set
            {
                if (_clerkFileNumber != value)
                {
                    PublishChanged("ClerkFileNumber", _clerkFileNumber, value);
                    RecordOriginalPropertyValue("ClerkFileNumber", _clerkFileNumber);
                    _clerkFileNumber = value;
                    OnPropertyChanged("ClerkFileNumber");
                }
            }
        }

        [DataMember]
        public bool? HasSignature
        {
            get { return _hasSignature; }
            set
            {
                if (_hasSignature != value)
                {
                    PublishChanged("HasSignature", _hasSignature, value);
                    RecordOriginalPropertyValue("HasSignature", _hasSignature);
                    _hasSignature = value;
                    OnPropertyChanged("HasSignature");
                }
            }
        }

        [DataMember]
        public bool? BadImageQuality
        {
            get { return _badImageQuality; }
            set
            {
                if (_badImageQuality != value)
                {
                    PublishChanged("BadImageQuality", _badImageQuality, value);
                    RecordOriginalPropertyValue("BadImageQuality", _badImageQuality);
                    _badImageQuality = value;
                    OnPropertyChanged("BadImageQuality");
                }
            }
        }

        [DataMember]
        public bool? RescanImage
        {
            get { return _rescanImage; }
            set
            {
                if (_rescanImage != value)
                {
                    PublishChanged("RescanImage", _rescanImage, value);
                    RecordOriginalPropertyValue("RescanImage", _rescanImage);
                    _rescanImage = value;
                    OnPropertyChanged("RescanImage");
                }
            }
        }

        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get { return (_createDate != DateTime.MinValue) ? _createDate : DateTime.Now; }
            set
            {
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
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    RecordOriginalPropertyValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? ModifyDate
        {
            get { return _modifyDate.HasValue ? _modifyDate : DateTime.Now; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    RecordOriginalPropertyValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        [DataMember]
        public string BookType
        {
            get { return _bookType; }
            set
            {
                if (_bookType != value)
                {
                    PublishChanged("BookType", _bookType, value);
                    RecordOriginalPropertyValue("BookType", _bookType);
                    _bookType = value;
                    OnPropertyChanged("BookType");
                }
            }
        }

        [DataMember]
        public bool? HideFromWeb
        {
            get { return _hideFromWeb; }
            set
            {
                if (_hideFromWeb != value)
                {
                    PublishChanged("HideFromWeb", _hideFromWeb, value);
                    RecordOriginalPropertyValue("HideFromWeb", _hideFromWeb);
                    _hideFromWeb = value;
                    OnPropertyChanged("HideFromWeb");
                }
            }
        }

        [DataMember]
        public string ImageSequenceDisplay
        {
            get { return _imageSequenceDisplay; }
            set
            {
                if (_imageSequenceDisplay != value)
                {
                    PublishChanged("ImageSequenceDisplay", _imageSequenceDisplay, value);
                    RecordOriginalPropertyValue("ImageSequenceDisplay", _imageSequenceDisplay);
                    _imageSequenceDisplay = value;
                    OnPropertyChanged("ImageSequenceDisplay");
                }
            }
        }

        [DataMember]
        public bool? Deleted
        {
            get { return _deleted; }
            set
            {
                if (_deleted != value)
                {
                    PublishChanged("Deleted", _deleted, value);
                    RecordOriginalPropertyValue("Deleted", _deleted);
                    _deleted = value;
                    OnPropertyChanged("Deleted");
                }
            }
        }

        [DataMember]
        public int? RedactStatus
        {
            get { return _redactStatus; }
            set
            {
                if (_redactStatus != value)
                {
                    PublishChanged("RedactStatus", _redactStatus, value);
                    RecordOriginalPropertyValue("RedactStatus", _redactStatus);
                    _redactStatus = value;
                    OnPropertyChanged("RedactStatus");
                }
            }
        }

        [DataMember]
        public bool? PageQC
        {
            get { return _pageQC; }
            set
            {
                if (_pageQC != value)
                {
                    PublishChanged("PageQC", _pageQC, value);
                    RecordOriginalPropertyValue("PageQC", _pageQC);
                    _pageQC = value;
                    OnPropertyChanged("PageQC");
                }
            }
        }

        [DataMember]
        public bool? BestCopyPossible
        {
            get { return _bestCopyPossible; }
            set
            {
                if (_bestCopyPossible != value)
                {
                    PublishChanged("BestCopyPossible", _bestCopyPossible, value);
                    RecordOriginalPropertyValue("BestCopyPossible", _bestCopyPossible);
                    _bestCopyPossible = value;
                    OnPropertyChanged("BestCopyPossible");
                }
            }
        }

        [DataMember]
        public string BadQCReason
        {
            get { return _badQCReason; }
            set
            {
                if (_badQCReason != value)
                {
                    PublishChanged("BadQCReason", _badQCReason, value);
                    RecordOriginalPropertyValue("BadQCReason", _badQCReason);
                    _badQCReason = value;
                    OnPropertyChanged("BadQCReason");
                }
            }
        }

        [DataMember]
        public string Annotations
        {
            get { return _annotations; }
            set
            {
                if (_annotations != value)
                {
                    PublishChanged("Annotations", _annotations, value);
                    RecordOriginalPropertyValue("Annotations", _annotations);
                    _annotations = value;
                    OnPropertyChanged("Annotations");
                }
            }
        }

        [DataMember]
        public int? SaveFormat
        {
            get { return _saveFormat; }
            set
            {
                if (_saveFormat != value)
                {
                    PublishChanged("SaveFormat", _saveFormat, value);
                    RecordOriginalPropertyValue("SaveFormat", _saveFormat);
                    _saveFormat = value;
                    OnPropertyChanged("SaveFormat");
                }
            }
        }

        [DataMember]
        public bool? SignaturePage
        {
            get { return _signaturePage; }
            set
            {
                if (_signaturePage != value)
                {
                    PublishChanged("SignaturePage", _signaturePage, value);
                    RecordOriginalPropertyValue("SignaturePage", _signaturePage);
                    _signaturePage = value;
                    OnPropertyChanged("SignaturePage");
                }
            }
        }

        [DataMember]
        public bool? LegalPage
        {
            get { return _legalPage; }
            set
            {
                if (_legalPage != value)
                {
                    PublishChanged("LegalPage", _legalPage, value);
                    RecordOriginalPropertyValue("LegalPage", _legalPage);
                    _legalPage = value;
                    OnPropertyChanged("LegalPage");
                }
            }
        }

        [DataMember]
        public bool? PreservePath
        {
            get { return _preservePath; }
            set
            {
                if (_preservePath != value)
                {
                    PublishChanged("PreservePath", _preservePath, value);
                    RecordOriginalPropertyValue("PreservePath", _preservePath);
                    _preservePath = value;
                    OnPropertyChanged("PreservePath");
                }
            }
        }

        [DataMember]
        public string Hash
        {
            get { return _hash; }
            set
            {
                if (_hash != value)
                {
                    PublishChanged("Hash", _hash, value);
                    RecordOriginalPropertyValue("Hash", _hash);
                    _hash = value;
                    OnPropertyChanged("Hash");
                }
            }
        }

        [DataMember]
        public byte? RedactionConfidence
        {
            get { return _redactionConfidence; }
            set
            {
                if (_redactionConfidence != value)
                {
                    PublishChanged("RedactionConfidence", _redactionConfidence, value);
                    RecordOriginalPropertyValue("RedactionConfidence", _redactionConfidence);
                    _redactionConfidence = value;
                    OnPropertyChanged("RedactionConfidence");
                }
            }
        }

        #endregion

        #region Navigation Properties

        private Document _document;

        [DataMember]
        public Document Document
        {
            get { return _document; }
            set
            {
                if (!ReferenceEquals(_document, value))
                {
                    var previousValue = _document;
                    _document = value;
                    FixupDocument(previousValue);
                    OnNavigationPropertyChanged("Document");
                }
            }
        }

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }

        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        private ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            Document = null;
        }

        #endregion

        #region Association Fixup

        private void FixupDocument(Document previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.DocumentImages.Contains(this))
            {
                previousValue.DocumentImages.Remove(this);
            }

            if (Document != null)
            {
                if (!Document.DocumentImages.Contains(this))
                {
                    Document.DocumentImages.Add(this);
                }

                DocumentId = Document.Id;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Document")
                    && (ChangeTracker.OriginalValues["Document"] == Document))
                {
                    ChangeTracker.OriginalValues.Remove("Document");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Document", previousValue);
                }
                if (Document != null && !Document.ChangeTracker.ChangeTrackingEnabled)
                {
                    Document.StartTracking();
                }
            }
        }

        #endregion
	}
}
