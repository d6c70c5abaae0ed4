using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Value equality over Talnofen export rows, used to remove rows that match on every listed
    /// field.
    /// </summary>
    public class TalnofenExportContentComparer : IEqualityComparer<TalnofenExportContent>
    {
        public bool Equals(TalnofenExportContent x, TalnofenExportContent y)
        {
            //Check whether the compared objects reference the same data.
            if (Object.ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null.
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

            // This must list the same fields the hash uses, at least. Comparisons are ordinal and
            // case-sensitive.
            return x.DocumentId.Equals(y.DocumentId) &&
                   x.RecordFormatType == y.RecordFormatType &&
                   x.CountyNumber == y.CountyNumber &&
                   x.ClerkFileNumber == y.ClerkFileNumber &&
                   x.BookNumber == y.BookNumber &&
                   x.PageNumber == y.PageNumber &&
                   x.BookType == y.BookType &&
                   x.DocumentTypeCode == y.DocumentTypeCode &&
                   x.BookCode == y.BookCode &&
                   x.NameId == y.NameId &&
                   x.LastName == y.LastName &&
                   x.FirstName == y.FirstName &&
                   x.MiddleName == y.MiddleName &&
                   x.FullName == y.FullName &&
                   x.PartyType == y.PartyType &&
                   x.NameSequence == y.NameSequence &&
                   x.NameCount == y.NameCount &&
                   x.DocumentTypeDescription == y.DocumentTypeDescription &&
                   x.DocumentLegalDescription == y.DocumentLegalDescription &&
                   x.BookDescription == y.BookDescription &&
                   x.PageSuffix == y.PageSuffix &&
                   x.PageCount == y.PageCount &&
                   x.RecordDate == y.RecordDate &&
                   x.VerifyDate == y.VerifyDate &&
                   x.ModifyDate == y.ModifyDate &&
                   x.RecordTime == y.RecordTime &&
                   x.CountyInfo == y.CountyInfo &&
                   x.Security == y.Security &&
                   x.CfnOfDocLink == y.CfnOfDocLink &&
                   x.BookKeyPunch == y.BookKeyPunch &&
                   x.PageKeyPunch == y.PageKeyPunch &&
                   x.DocLinkBookType == y.DocLinkBookType &&
                   x.DocLinkCode == y.DocLinkCode &&
                   x.City == y.City;

        }

        /// <summary>
        /// Any field added to this hash must also be compared in Equals. City is compared but left
        /// out of the hash, which still keeps equal rows hashing the same.
        /// </summary>
        public int GetHashCode(TalnofenExportContent exportContent)
        {
            //Check whether the object is null 
            if (Object.ReferenceEquals(exportContent, null)) return 0;

            //Get hash code for the DocumentId field if it is not null. 
            int hashExportContentDocumentId = exportContent.DocumentId.GetHashCode();
            
            //Get hash code for the RecordFormatType field if it is not null. 
            int hashExportContentRecordFormatType = exportContent.RecordFormatType == null ? 0 : exportContent.RecordFormatType.GetHashCode();
            
            //Get hash code for the CountyNumber field if it is not null. 
            int hashExportContentCountyNumber = exportContent.CountyNumber.GetHashCode();

            //Get hash code for the ClerkFileNumber field if it is not null. 
            int hashExportContentClerkFileNumber = exportContent.ClerkFileNumber == null ? 0 : exportContent.ClerkFileNumber.GetHashCode();

            //Get hash code for the BookNumber field if it is not null. 
            int hashExportContentBookNumber = exportContent.BookNumber == null ? 0 : exportContent.BookNumber.GetHashCode();

            //Get hash code for the PageNumber field if it is not null. 
            int hashExportContentPageNumber = exportContent.PageNumber == null ? 0 : exportContent.PageNumber.GetHashCode();

            //Get hash code for the BookType field if it is not null. 
            int hashExportContentBookType = exportContent.BookType == null ? 0 : exportContent.BookType.GetHashCode();

            //Get hash code for the DocumentTypeCode field if it is not null. 
            int hashExportContentDocumentTypeCode = exportContent.DocumentTypeCode == null ? 0 : exportContent.DocumentTypeCode.GetHashCode();

            //Get hash code for the BookCode field if it is not null. 
            int hashExportContentBookCode = exportContent.BookCode == null ? 0 : exportContent.BookCode.GetHashCode();

            //Get hash code for the NameId field if it is not null. 
            int hashExportContentNameId = !exportContent.NameId.HasValue ? 0 : exportContent.NameId.GetHashCode();

            //Get hash code for the LastName field if it is not null. 
            int hashExportContentLastName = exportContent.LastName == null ? 0 : exportContent.LastName.GetHashCode();

            //Get hash code for the FirstName field if it is not null. 
            int hashExportContentFirstName = exportContent.FirstName == null ? 0 : exportContent.FirstName.GetHashCode();

            //Get hash code for the MiddleName field if it is not null. 
            int hashExportContentMiddleName = exportContent.MiddleName == null ? 0 : exportContent.MiddleName.GetHashCode();

            //Get hash code for the FullName field if it is not null. 
            int hashExportContentFullName = exportContent.FullName == null ? 0 : exportContent.FullName.GetHashCode();

            //Get hash code for the PartyType field if it is not null. 
            int hashExportContentPartyType = exportContent.PartyType == null ? 0 : exportContent.PartyType.GetHashCode();

            //Get hash code for the NameSequence field if it is not null. 
            int hashExportContentNameSequence = exportContent.NameSequence.GetHashCode();

            //Get hash code for the NameCount field if it is not null. 
            int hashExportContentNameCount = exportContent.NameCount.GetHashCode();

            //Get hash code for the DocumentTypeDescription field if it is not null. 
            int hashExportContentDocumentTypeDescription = exportContent.DocumentTypeDescription == null ? 0 : exportContent.DocumentTypeDescription.GetHashCode();

            //Get hash code for the DocumentLegalDescription field if it is not null. 
            int hashExportContentDocumentLegalDescription = exportContent.DocumentLegalDescription == null ? 0 : exportContent.DocumentLegalDescription.GetHashCode();

            //Get hash code for the BookDescription field if it is not null. 
            int hashExportContentBookDescription = exportContent.BookDescription == null ? 0 : exportContent.BookDescription.GetHashCode();

            //Get hash code for the PageSuffix field if it is not null. 
            int hashExportContentPageSuffix = exportContent.PageSuffix == null ? 0 : exportContent.PageSuffix.GetHashCode();

            //Get hash code for the PageCount field if it is not null. 
            int hashExportContentPageCount = exportContent.PageCount.GetHashCode();

            //Get hash code for the RecordDate field if it is not null. 
            int hashExportContentRecordDate = exportContent.RecordDate == null ? 0 : exportContent.RecordDate.GetHashCode();

            //Get hash code for the VerifyDate field if it is not null. 
            int hashExportContentVerifyDate = exportContent.VerifyDate == null ? 0 : exportContent.VerifyDate.GetHashCode();

            //Get hash code for the ModifyDate field if it is not null. 
            int hashExportContentModifyDate = exportContent.ModifyDate == null ? 0 : exportContent.ModifyDate.GetHashCode();

            //Get hash code for the RecordTime field if it is not null. 
            int hashExportContentRecordTime = exportContent.RecordTime == null ? 0 : exportContent.RecordTime.GetHashCode();

            //Get hash code for the CountyInfo field if it is not null. 
            int hashExportContentCountyInfo = exportContent.CountyInfo == null ? 0 : exportContent.CountyInfo.GetHashCode();

            //Get hash code for the Security field if it is not null. 
            int hashExportContentSecurity = exportContent.Security.GetHashCode();

            //Get hash code for the CfnOfDocLink field if it is not null. 
            int hashExportContentCfnOfDocLink = exportContent.CfnOfDocLink == null ? 0 : exportContent.CfnOfDocLink.GetHashCode();

            //Get hash code for the BookKeyPunch field if it is not null. 
            int hashExportContentBookKeyPunch = exportContent.BookKeyPunch == null ? 0 : exportContent.BookKeyPunch.GetHashCode();

            //Get hash code for the PageKeyPunch field if it is not null. 
            int hashExportContentPageKeyPunch = exportContent.PageKeyPunch == null ? 0 : exportContent.PageKeyPunch.GetHashCode();

            //Get hash code for the DocLinkBookType field if it is not null. 
            int hashExportContentDocLinkBookType = exportContent.DocLinkBookType == null ? 0 : exportContent.DocLinkBookType.GetHashCode();

            //Get hash code for the DocLinkCode field if it is not null. 
            int hashExportContentDocLinkCode = exportContent.DocLinkCode == null ? 0 : exportContent.DocLinkCode.GetHashCode();

            //Calculate the hash code for the product. 
            return hashExportContentDocumentId ^
                   hashExportContentRecordFormatType ^
                   hashExportContentCountyNumber ^
                   hashExportContentClerkFileNumber ^
                   hashExportContentBookNumber ^
                   hashExportContentPageNumber ^
                   hashExportContentBookType ^
                   hashExportContentDocumentTypeCode ^
                   hashExportContentBookCode ^
                   hashExportContentNameId ^
                   hashExportContentLastName ^
                   hashExportContentFirstName ^
                   hashExportContentMiddleName ^
                   hashExportContentFullName ^
                   hashExportContentPartyType ^
                   hashExportContentNameSequence ^
                   hashExportContentNameCount ^
                   hashExportContentDocumentTypeDescription ^
                   hashExportContentDocumentLegalDescription ^
                   hashExportContentBookDescription ^
                   hashExportContentPageSuffix ^
                   hashExportContentPageCount ^
                   hashExportContentRecordDate ^
                   hashExportContentVerifyDate ^
                   hashExportContentModifyDate ^
                   hashExportContentRecordTime ^
                   hashExportContentCountyInfo ^
                   hashExportContentSecurity ^
                   hashExportContentCfnOfDocLink ^
                   hashExportContentBookKeyPunch ^
                   hashExportContentPageKeyPunch ^
                   hashExportContentDocLinkBookType ^
                   hashExportContentDocLinkCode;
        }

    }
}
