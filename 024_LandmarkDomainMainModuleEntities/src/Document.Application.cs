using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Document members the application services read: security, index state, the image sets by
    /// image type, and numbers and names in the forms the exports write.
    /// </summary>
    public partial class Document
    {
        public DocumentSecurity DocSecurity
        {
            get { return (DocumentSecurity)Security; }
            set { Security = (int)value; }
        }

        /// <summary>
        /// Images are shown unless the security hides them (expunged, sealed with images, names
        /// and images hidden), or when the security is overridden.
        /// </summary>
        public bool ShowImages
        {
            get
            {
                return OverrideSecurity || (DocSecurity != DocumentSecurity.EXPUNGED && DocSecurity != DocumentSecurity.SEALED_DATA_AND_IMAGES
                    && DocSecurity != DocumentSecurity.HIDE_NAMES_AND_IMAGES);
            }
        }

        /// <summary>Set when images of a hidden document must still be saved.</summary>
        public bool NeedToSaveSecureImage { get; set; }

        public bool IsIndexing1ed() => Indexing1Date.HasValue;
        public bool IsIndexing2ed() => Indexing2Date.HasValue;
        public bool IsIndexing3ed() => Indexing3Date.HasValue;

        /// <summary>The transfer-form page count an e-record or a page split states.</summary>
        public int TransferFormPageCount { get; set; }

        /// <summary>The clerk file number as a number; 0 when it is empty or not a number.</summary>
        public long CFNValue
        {
            get
            {
                long value;
                return long.TryParse(ClerkFileNumber.NullSafeTrim(), out value) ? value : 0L;
            }
        }

        /// <summary>The last six digits of the clerk file number (the number within its year).</summary>
        public long CFNLast6DigitsValue => CFNValue % 1000000L;

        // Values set for one operation (an image request, a copy, an export, an e-record); they
        // are not stored with the document.
        public bool DoNotWaterMark { get; set; }
        public bool webWatermarkFreeImage { get; set; }
        public bool RemoveWatermarkforWeb { get; set; }
        public bool SkipDeletedPages { get; set; }
        public bool CopyLabel { get; set; }
        public int OldPageCount { get; set; }
        public bool CoverPageLastPage { get; set; }
        public bool DocumentChildExcluded { get; set; }
        public int ExcludeFromBelmeTros { get; set; }
        public int IsMultiTitleTransaction { get; set; }
        public long ExportDocumentCount { get; set; }
        public long ExportImagePageCount { get; set; }
        public long ExportLargeImagePageCount { get; set; }
        public string RevNumber { get; set; }
        public string DeedSVQShare { get; set; }
        public string TransferTaxNumber { get; set; }
        public bool TransferTaxNumberSet { get; set; }

        public bool HasTransferFormNumber()
        {
            return !string.IsNullOrWhiteSpace(TransferTaxNumber);
        }

        /// <summary>The later of the document's create and modify dates.</summary>
        public DateTime GetLatestModifyDate()
        {
            return ModifyDate.GetValueOrDefault() > CreateDate ? ModifyDate.Value : CreateDate;
        }

        /// <summary>The stamp a page of this document carries for its security.</summary>
        public EndorsementStampType SecurityStampType
        {
            get
            {
                switch (DocSecurity)
                {
                    case DocumentSecurity.CONFIDENTIAL: return EndorsementStampType.Confidential;
                    case DocumentSecurity.EXPUNGED: return EndorsementStampType.Expunged;
                    case DocumentSecurity.SEALED_DATA:
                    case DocumentSecurity.SEALED_DATA_AND_IMAGES: return EndorsementStampType.Sealed;
                    case DocumentSecurity.VOID: return EndorsementStampType.Void;
                    case DocumentSecurity.HIDE_NAMES_AND_IMAGES: return EndorsementStampType.HideFromWeb;
                    case DocumentSecurity.Deleted: return EndorsementStampType.Deleted;
                    default: return EndorsementStampType.Null;
                }
            }
        }
        /// <summary>A clerk file number or book and page given before the document was recorded.</summary>
        public bool HasPreAssignedCFNOrBookPage()
        {
            return !IsRecorded() && HasCFNOrBookPage();
        }

        /// <summary>The right that lets a user see this document's images despite its security.</summary>
        public string DocSecurityRight
        {
            get
            {
                switch (DocSecurity)
                {
                    case DocumentSecurity.CONFIDENTIAL: return RightConstants.ViewConfidentialDocumentFields.ToString();
                    case DocumentSecurity.HIDE_NAMES_AND_IMAGES: return RightConstants.WebViewHideNamesAndImagesSecurity.ToString();
                    default: return RightConstants.ViewHiddenDocuments.ToString();
                }
            }
        }
        private static readonly string[] ImageTypeNames = { "normal", "original", "transferform", "originaltransferform", "originalpure" };

        /// <summary>
        /// The stored name of an image type; ToString may give one of the other names the enum
        /// shares a value with.
        /// </summary>
        public static string ImageTypeName(DocumentImageType type)
        {
            return (int)type < ImageTypeNames.Length ? ImageTypeNames[(int)type] : type.ToString();
        }

        /// <summary>A new image of the document, of the type, at the sequence, in the save format.</summary>
        public DocumentImage CreateDocumentImage(DocumentImageType type, int sequence, SaveFormat saveFormat)
        {
            var image = new DocumentImage
            {
                ImageType = ImageTypeName(type),
                ImageSequence = sequence,
                SaveFormat = (int)saveFormat,
                CreateDate = DateTime.Now
            };
            DocumentImages.Add(image);
            return image;
        }

        /// <summary>The page stamp for the page at sequence (from 1) of total pages.</summary>
        public static EndorsementStampType GetStampType(int total, int sequence)
        {
            if (sequence <= 1)
                return EndorsementStampType.FirstPage;
            return sequence >= total ? EndorsementStampType.LastPage : EndorsementStampType.MiddlePage;
        }

        /// <summary>
        /// Gives the normal images page numbers from the document's page on (prefix plus the
        /// number in the format), or the document's page to every image with oneSeqForAllPages.
        /// </summary>
        public void UpdateAllDocImageSequenceNumbers(string prefix, string format, bool oneSeqForAllPages)
        {
            int page;
            int.TryParse(new string(PageNumber.NullSafeTrim().Where(char.IsDigit).ToArray()), out page);
            int i = 0;
            foreach (var image in NormalImages.OrderBy(x => x.ImageSequence))
                image.PageNumber = (prefix ?? "") + (page + (oneSeqForAllPages ? 0 : i++)).ToString(format ?? "");
        }
    }
}
