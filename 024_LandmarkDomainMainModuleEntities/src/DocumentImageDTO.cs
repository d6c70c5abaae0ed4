/*
 * Carries one document image record between the domain layer and an XML form, including a byte
 * array field, ImageBytes. GetDTOFromDomainEntity and GetDomainEntityFromDTO copy the same list of
 * properties, one assignment each, in opposite directions. A field added to one side must
 * therefore be added to both methods to survive a round trip. ToXML hands the DTO to the shared
 * Serializer, and SaveToXML writes the text through a temp file that is copied onto the target
 * path. LoadXML and LoadXMLFromFile parse such text back into a new DTO.
 */
using System;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocumentImageDTO
    {
        #region Constructors
        /// <summary>
        /// No fields are set here, so every reference and nullable property starts as null and the
        /// Int64 fields start at zero.
        /// </summary>
        public DocumentImageDTO()
        {
        }
        #endregion

        #region Properties 
        public Int64 Id { get; set; }
        public Int64 DocumentId { get; set; }
        public string ImageType { get; set; }
        /// <summary>
        /// Most flags and counts are nullable, which keeps null distinct from false or zero; the
        /// mappings below copy a null through unchanged.
        /// </summary>
        public Int32? ImageSequence { get; set; }
        public string ImageShare { get; set; }
        public string ImagePath { get; set; }
        public string ImageExtension { get; set; }
        /// <summary>
        /// The mappings share this array between the DTO and the entity rather than copying its
        /// bytes.
        /// </summary>
        public byte[] ImageBytes { get; set; }
        public Int32? Security { get; set; }
        public Boolean? Redacted { get; set; }
        public Boolean? Endorsed { get; set; }
        public string BookNumber { get; set; }
        public string PageNumber { get; set; }
        public string ClerkFileNumber { get; set; }
        public Boolean? HasSignature { get; set; }
        public Boolean? BadImageQuality { get; set; }
        public Boolean? RescanImage { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Int64? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string BookType { get; set; }
        public Boolean? HideFromWeb { get; set; }
        public string ImageSequenceDisplay { get; set; }
        public Boolean? Deleted { get; set; }
        public Int32? RedactStatus { get; set; }
        public Boolean? PageQC { get; set; }
        public Boolean? BestCopyPossible { get; set; }
        public string BadQCReason { get; set; }
        public string Annotations { get; set; }
        public Int32? SaveFormat { get; set; }
        public Boolean? SignaturePage { get; set; }
        public Boolean? LegalPage { get; set; }
        public Boolean? PreservePath { get; set; }
        public string Hash { get; set; }
        public Byte? RedactionConfidence { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// The copy is shallow. For example, after mapping, newDTO.ImageBytes and item.ImageBytes
        /// are the same array, so a change to byte 0 made through one is seen through the other. A
        /// null item throws on the first read.
        /// </summary>
        public static DocumentImageDTO GetDTOFromDomainEntity(DocumentImage item) 
        {
            DocumentImageDTO newDTO = new DocumentImageDTO();

            newDTO.Id = item.Id;
            newDTO.DocumentId = item.DocumentId;
            newDTO.ImageType = item.ImageType;
            newDTO.ImageSequence = item.ImageSequence;
            newDTO.ImageShare = item.ImageShare;
            newDTO.ImagePath = item.ImagePath;
            newDTO.ImageExtension = item.ImageExtension;
            // Only the array reference is assigned here, so a null ImageBytes stays null.
            newDTO.ImageBytes = item.ImageBytes;
            newDTO.Security = item.Security;
            newDTO.Redacted = item.Redacted;
            newDTO.Endorsed = item.Endorsed;
            newDTO.BookNumber = item.BookNumber;
            newDTO.PageNumber = item.PageNumber;
            newDTO.ClerkFileNumber = item.ClerkFileNumber;
            newDTO.HasSignature = item.HasSignature;
            newDTO.BadImageQuality = item.BadImageQuality;
            newDTO.RescanImage = item.RescanImage;
            newDTO.CreateByUserId = item.CreateByUserId;
            newDTO.CreateDate = item.CreateDate;
            newDTO.ModifyByUserId = item.ModifyByUserId;
            newDTO.ModifyDate = item.ModifyDate;
            newDTO.BookType = item.BookType;
            newDTO.HideFromWeb = item.HideFromWeb;
            newDTO.ImageSequenceDisplay = item.ImageSequenceDisplay;
            newDTO.Deleted = item.Deleted;
            newDTO.RedactStatus = item.RedactStatus;
            newDTO.PageQC = item.PageQC;
            newDTO.BestCopyPossible = item.BestCopyPossible;
            newDTO.BadQCReason = item.BadQCReason;
            newDTO.Annotations = item.Annotations;
            newDTO.SaveFormat = item.SaveFormat;
            newDTO.SignaturePage = item.SignaturePage;
            newDTO.LegalPage = item.LegalPage;
            newDTO.PreservePath = item.PreservePath;
            newDTO.Hash = item.Hash;
            // RedactionConfidence is a nullable Byte on the DTO, so it holds either a value from 0
            // to 255 or null.
            newDTO.RedactionConfidence = item.RedactionConfidence;

            return newDTO;
        }

        /// <summary>
        /// Reverses GetDTOFromDomainEntity with the same field list. It builds a new DocumentImage
        /// that shares reference values, such as ImageBytes and the strings, with the DTO.
        /// </summary>
        public static DocumentImage GetDomainEntityFromDTO(DocumentImageDTO item) 
        {
            DocumentImage newDomain = new DocumentImage();

            newDomain.Id = item.Id;
            newDomain.DocumentId = item.DocumentId;
            newDomain.ImageType = item.ImageType;
            newDomain.ImageSequence = item.ImageSequence;
            newDomain.ImageShare = item.ImageShare;
            newDomain.ImagePath = item.ImagePath;
            newDomain.ImageExtension = item.ImageExtension;
            newDomain.ImageBytes = item.ImageBytes;
            newDomain.Security = item.Security;
            newDomain.Redacted = item.Redacted;
            newDomain.Endorsed = item.Endorsed;
            newDomain.BookNumber = item.BookNumber;
            newDomain.PageNumber = item.PageNumber;
            newDomain.ClerkFileNumber = item.ClerkFileNumber;
            newDomain.HasSignature = item.HasSignature;
            newDomain.BadImageQuality = item.BadImageQuality;
            newDomain.RescanImage = item.RescanImage;
            newDomain.CreateByUserId = item.CreateByUserId;
            newDomain.CreateDate = item.CreateDate;
            newDomain.ModifyByUserId = item.ModifyByUserId;
            newDomain.ModifyDate = item.ModifyDate;
            newDomain.BookType = item.BookType;
            newDomain.HideFromWeb = item.HideFromWeb;
            newDomain.ImageSequenceDisplay = item.ImageSequenceDisplay;
            newDomain.Deleted = item.Deleted;
            newDomain.RedactStatus = item.RedactStatus;
            newDomain.PageQC = item.PageQC;
            newDomain.BestCopyPossible = item.BestCopyPossible;
            newDomain.BadQCReason = item.BadQCReason;
            newDomain.Annotations = item.Annotations;
            newDomain.SaveFormat = item.SaveFormat;
            newDomain.SignaturePage = item.SignaturePage;
            newDomain.LegalPage = item.LegalPage;
            newDomain.PreservePath = item.PreservePath;
            newDomain.Hash = item.Hash;
            // A field that is missing from either method is not carried across in that direction.
            newDomain.RedactionConfidence = item.RedactionConfidence;

            return newDomain;
        }

        public string ToXML()
        {
            // Passes the runtime type from GetType to the serializer, rather than a fixed DTO
            // type.
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        #region SaveLoadXML

        /// <summary>
        /// Saves xml content to file using temp file
        /// </summary>
        /// <param name="file"></param>
        public void SaveToXML(string file)
        {
            var xml = this.ToXML();

            // Writing under a random temp name first means the target path is touched only by the
            // Copy that follows, after the full text is on disk.
            string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            File.WriteAllText(tempFile, xml);

            // Copy overwrites the destination if it already exists.
            File.Copy(tempFile, file, true);

            // Runs only if Copy succeeded, and removes the temp file that Copy leaves in place.
            File.Delete(tempFile);
        }

        public static DocumentImageDTO LoadXML(string xml)
        {
            DocumentImageDTO result = null;
            // No checks follow the serializer call; whatever object it returns is handed back as
            // it is.
            result = Serializer.DeserializeResponse<DocumentImageDTO>(xml, "");

            return result;
        }

        public static DocumentImageDTO LoadXMLFromFile(string file)
        {
            // ReadAllText throws if the file is missing; otherwise it returns the full text for
            // LoadXML to parse.
            string xml = File.ReadAllText(file);
            return LoadXML(xml);
        }
        #endregion
        #endregion
    }
}
