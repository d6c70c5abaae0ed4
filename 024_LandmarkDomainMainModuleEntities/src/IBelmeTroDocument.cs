namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IBelmeTroDocument in the schema.
    /// </summary>
    public interface IBelmeTroDocument
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for DocType in the schema.
        /// </summary>
        string DocType
        {
            // DocType is a plain string code here; nothing in this interface ties it to a document
            // type entity.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for NameCount in the schema.
        /// </summary>
        int NameCount
        {
            // NameCount is stored apart from the name lists, so the shown code does not keep it
            // equal to their combined count.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PageCount in the schema.
        /// </summary>
        int PageCount
        {
            // PageCount is stored apart from Images, so nothing shown makes it match the number of
            // image pages.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AcknowledgementDate in the schema.
        /// </summary>
        DateTime AcknowledgementDate
        {
            // AcknowledgementDate is a non-nullable DateTime, so when unset it reads as
            // DateTime.MinValue rather than null.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for FilingDate in the schema.
        /// </summary>
        DateTime FilingDate
        {
            // FilingDate is non-nullable as well; an unset value reads as DateTime.MinValue.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Consideration1 in the schema.
        /// </summary>
        decimal Consideration1
        {
            // Consideration1 is a decimal and defaults to zero, so zero and unset read the same.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Consideration2 in the schema.
        /// </summary>
        decimal Consideration2
        {
            // Consideration2 defaults to zero in the same way as Consideration1.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CFN in the schema.
        /// </summary>
        string CFN
        {
            // CFN is a string here, unlike the numeric keys on the stored entities.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BookType in the schema.
        /// </summary>
        string BookType
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BookNumber in the schema.
        /// </summary>
        string BookNumber
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PageNumber in the schema.
        /// </summary>
        string PageNumber
        {
            // Book and page numbers are strings, so sorting them as text puts "10" before "9".
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for RecordDate in the schema.
        /// </summary>
        DateTime RecordDate
        {
            // RecordDate is non-nullable; an unrecorded document reads as DateTime.MinValue.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DirectNames in the schema.
        /// </summary>
        List<IBelmeTroName> DirectNames
        {
            // The name lists are reference types with no initializer in this contract, so callers
            // may see null rather than an empty list.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ReverseNames in the schema.
        /// </summary>
        List<IBelmeTroName> ReverseNames
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PreparedByParties in the schema.
        /// </summary>
        List<IBelmeTroName> PreparedByParties
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Legals in the schema.
        /// </summary>
        List<IBelmeTroLegal> Legals
        {
            // Legals may be null as well as empty; readers should handle both.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DocLinks in the schema.
        /// </summary>
        List<IBelmeTroDocLink> DocLinks
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Images in the schema.
        /// </summary>
        List<IBelmeTroImagePage> Images
        {
            // Images may be null; each page carries its own SequenceNumber to set its order.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Notes in the schema.
        /// </summary>
        string Notes
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ZeroOutDocStampsFees in the schema.
        /// </summary>
        bool ZeroOutDocStampsFees
        {
            // The zero-out flags default to false when not set.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ZeroOutIntangibleTaxFees in the schema.
        /// </summary>
        bool ZeroOutIntangibleTaxFees
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for eCertification in the schema.
        /// </summary>
        bool eCertification
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for TransferTaxNumber in the schema.
        /// </summary>
        string TransferTaxNumber
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for TransferFormPageCount in the schema.
        /// </summary>
        int TransferFormPageCount
        {
            // TransferFormPageCount is an int and defaults to zero.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for VendorDocumentId in the schema.
        /// </summary>
        string VendorDocumentId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DictDocTypeFieldValues in the schema.
        /// </summary>
        Dictionary<string, string> DictDocTypeFieldValues
        {
            // DictDocTypeFieldValues maps string keys to string values; a Dictionary throws on a
            // duplicate key at Add.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DictDocTypeGroupFieldValues in the schema.
        /// </summary>
        List<Dictionary<string, string>> DictDocTypeGroupFieldValues
        {
            // Each dictionary in this list holds one group of field values, in list order.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Identifier in the schema.
        /// </summary>
        string Identifier
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        long Id
        {
            // Id is a long and defaults to zero until it is set.
            get;
            set;
        }

        #endregion
    }
}
