namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Landmark.Infrastructure.CrossCutting.Utility;
    
    /// <summary>
    /// There are no comments for IDocumentImage in the schema.
    /// </summary>
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IDocumentImage
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// 
        /// <value>
        /// The Id.
        /// </value>
        [DataMember]
        long Id {get; set;}
        /// <summary>
        /// Gets or sets the DocumentId.
        /// </summary>
        /// 
        /// <value>
        /// The DocumentId.
        /// </value>
        [DataMember]
        long DocumentId {get; set;}
        /// <summary>
        /// Gets or sets the ImageType.
        /// </summary>
        /// 
        /// <value>
        /// The ImageType.
        /// </value>
        [DataMember]
        string ImageType {get; set;}
        /// <summary>
        /// Gets or sets the ImageSequence.
        /// </summary>
        /// 
        /// <value>
        /// The ImageSequence.
        /// </value>
        [DataMember]
        Nullable<int> ImageSequence {get; set;}
        /// <summary>
        /// Gets or sets the ImageShare.
        /// </summary>
        /// 
        /// <value>
        /// The ImageShare.
        /// </value>
        [DataMember]
        string ImageShare {get; set;}
        /// <summary>
        /// Gets or sets the ImagePath.
        /// </summary>
        /// 
        /// <value>
        /// The ImagePath.
        /// </value>
        [DataMember]
        string ImagePath {get; set;}
        /// <summary>
        /// Gets or sets the ImageExtension.
        /// </summary>
        /// 
        /// <value>
        /// The ImageExtension.
        /// </value>
        [DataMember]
        string ImageExtension {get; set;}
        /// <summary>
        /// Gets or sets the ImageBytes.
        /// </summary>
        /// 
        /// <value>
        /// The ImageBytes.
        /// </value>
        [DataMember]
        byte[] ImageBytes {get; set;}
        /// <summary>
        /// Gets or sets the Security.
        /// </summary>
        /// 
        /// <value>
        /// The Security.
        /// </value>
        [DataMember]
        Nullable<int> Security {get; set;}
        /// <summary>
        /// Gets or sets the Redacted.
        /// </summary>
        /// 
        /// <value>
        /// The Redacted.
        /// </value>
        [DataMember]
        Nullable<bool> Redacted {get; set;}
        /// <summary>
        /// Gets or sets the Endorsed.
        /// </summary>
        /// 
        /// <value>
        /// The Endorsed.
        /// </value>
        [DataMember]
        Nullable<bool> Endorsed {get; set;}
        /// <summary>
        /// Gets or sets the BookNumber.
        /// </summary>
        /// 
        /// <value>
        /// The BookNumber.
        /// </value>
        [DataMember]
        string BookNumber {get; set;}
        /// <summary>
        /// Gets or sets the PageNumber.
        /// </summary>
        /// 
        /// <value>
        /// The PageNumber.
        /// </value>
        [DataMember]
        string PageNumber {get; set;}
        /// <summary>
        /// Gets or sets the ClerkFileNumber.
        /// </summary>
        /// 
        /// <value>
        /// The ClerkFileNumber.
        /// </value>
        [DataMember]
        string ClerkFileNumber {get; set;}
        /// <summary>
        /// Gets or sets the HasSignature.
        /// </summary>
        /// 
        /// <value>
        /// The HasSignature.
        /// </value>
        [DataMember]
        Nullable<bool> HasSignature {get; set;}
        /// <summary>
        /// Gets or sets the BadImageQuality.
        /// </summary>
        /// 
        /// <value>
        /// The BadImageQuality.
        /// </value>
        [DataMember]
        Nullable<bool> BadImageQuality {get; set;}
        /// <summary>
        /// Gets or sets the RescanImage.
        /// </summary>
        /// 
        /// <value>
        /// The RescanImage.
        /// </value>
        [DataMember]
        Nullable<bool> RescanImage {get; set;}
        /// <summary>
        /// Gets or sets the CreateByUserId.
        /// </summary>
        /// 
        /// <value>
        /// The CreateByUserId.
        /// </value>
        [DataMember]
        long CreateByUserId {get; set;}
        /// <summary>
        /// Gets or sets the CreateDate.
        /// </summary>
        /// 
        /// <value>
        /// The CreateDate.
        /// </value>
        [DataMember]
        System.DateTime CreateDate {get; set;}
        /// <summary>
        /// Gets or sets the ModifyByUserId.
        /// </summary>
        /// 
        /// <value>
        /// The ModifyByUserId.
        /// </value>
        [DataMember]
        Nullable<long> ModifyByUserId {get; set;}
        /// <summary>
        /// Gets or sets the ModifyDate.
        /// </summary>
        /// 
        /// <value>
        /// The ModifyDate.
        /// </value>
        [DataMember]
        Nullable<System.DateTime> ModifyDate {get; set;}
        /// <summary>
        /// Gets or sets the BookType.
        /// </summary>
        /// 
        /// <value>
        /// The BookType.
        /// </value>
        [DataMember]
        string BookType {get; set;}
        /// <summary>
        /// Gets or sets the HideFromWeb.
        /// </summary>
        /// 
        /// <value>
        /// The HideFromWeb.
        /// </value>
        [DataMember]
        Nullable<bool> HideFromWeb {get; set;}
        /// <summary>
        /// Gets or sets the ImageSequenceDisplay.
        /// </summary>
        /// 
        /// <value>
        /// The ImageSequenceDisplay.
        /// </value>
        [DataMember]
        string ImageSequenceDisplay {get; set;}
        /// <summary>
        /// Gets or sets the Deleted.
        /// </summary>
        /// 
        /// <value>
        /// The Deleted.
        /// </value>
        [DataMember]
        Nullable<bool> Deleted {get; set;}
        /// <summary>
        /// Gets or sets the RedactStatus.
        /// </summary>
        /// 
        /// <value>
        /// The RedactStatus.
        /// </value>
        [DataMember]
        Nullable<int> RedactStatus {get; set;}
        /// <summary>
        /// Gets or sets the PageQC.
        /// </summary>
        /// 
        /// <value>
        /// The PageQC.
        /// </value>
        [DataMember]
        Nullable<bool> PageQC {get; set;}
        /// <summary>
        /// Gets or sets the BestCopyPossible.
        /// </summary>
        /// 
        /// <value>
        /// The BestCopyPossible.
        /// </value>
        [DataMember]
        Nullable<bool> BestCopyPossible {get; set;}
        /// <summary>
        /// Gets or sets the BadQCReason.
        /// </summary>
        /// 
        /// <value>
        /// The BadQCReason.
        /// </value>
        [DataMember]
        string BadQCReason {get; set;}
        /// <summary>
        /// Gets or sets the Annotations.
        /// </summary>
        /// 
        /// <value>
        /// The Annotations.
        /// </value>
        [DataMember]
        string Annotations {get; set;}
        /// <summary>
        /// Gets or sets the SaveFormat.
        /// </summary>
        /// 
        /// <value>
        /// The SaveFormat.
        /// </value>
        [DataMember]
        Nullable<int> SaveFormat {get; set;}
        /// <summary>
        /// Gets or sets the SignaturePage.
        /// </summary>
        /// 
        /// <value>
        /// The SignaturePage.
        /// </value>
        [DataMember]
        Nullable<bool> SignaturePage {get; set;}
        /// <summary>
        /// Gets or sets the LegalPage.
        /// </summary>
        /// 
        /// <value>
        /// The LegalPage.
        /// </value>
        [DataMember]
        Nullable<bool> LegalPage {get; set;}
        /// <summary>
        /// Gets or sets the PreservePath.
        /// </summary>
        /// 
        /// <value>
        /// The PreservePath.
        /// </value>
        [DataMember]
        Nullable<bool> PreservePath {get; set;}
        /// <summary>
        /// Gets or sets the Hash.
        /// </summary>
        /// 
        /// <value>
        /// The Hash.
        /// </value>
        [DataMember]
        string Hash {get; set;}
        /// <summary>
        /// Gets or sets the RedactionConfidence.
        /// </summary>
        /// 
        /// <value>
        /// The RedactionConfidence.
        /// </value>
        [DataMember]
        Nullable<byte> RedactionConfidence {get; set;}

        #region Navigation Properties
    
        /// <summary>
        /// Gets or sets the Document.
        /// </summary>
        /// 
        /// <value>
        /// The Document.
        /// </value>
        [DataMember]
        Document Document
        {
            get;
            set;
        }

        #endregion
    }
}
