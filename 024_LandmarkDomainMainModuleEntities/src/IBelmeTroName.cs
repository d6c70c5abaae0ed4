namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IBelmeTroName in the schema.
    /// </summary>
    public interface IBelmeTroName
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for FullName in the schema.
        /// </summary>
        string FullName
        {
            // FullName and CompanyName are separate, and either may be empty.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ParticipantId in the schema.
        /// </summary>
        string ParticipantId
        {
            // ParticipantId is a string here, though the participant entity key is a long.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        string Description
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Sequence in the schema.
        /// </summary>
        int Sequence
        {
            // Sequence is an int, defaults to zero, and is not checked for uniqueness here.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Validated in the schema.
        /// </summary>
        bool Validated
        {
            // Validated is a bool that defaults to false.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CompanyName in the schema.
        /// </summary>
        string CompanyName
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Identifier in the schema.
        /// </summary>
        string Identifier
        {
            // Identifier is a plain string and is not checked for uniqueness here.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Address1 in the schema.
        /// </summary>
        string Address1
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Address2 in the schema.
        /// </summary>
        string Address2
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for City in the schema.
        /// </summary>
        string City
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for State in the schema.
        /// </summary>
        string State
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Zip in the schema.
        /// </summary>
        string Zip
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Phone in the schema.
        /// </summary>
        string Phone
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ParticipationStatus in the schema.
        /// </summary>
        string ParticipationStatus
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ParticipantType in the schema.
        /// </summary>
        string ParticipantType
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EffectiveDate in the schema.
        /// </summary>
        DateTime EffectiveDate
        {
            // EffectiveDate is non-nullable here, while the participant entity allows null; an
            // unset value reads as DateTime.MinValue.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for VendorDocumentId in the schema.
        /// </summary>
        string VendorDocumentId
        {
            // This member is singular VendorDocumentId, while the participant entity uses
            // VenderDocumentIds.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for LastValidatedDate in the schema.
        /// </summary>
        DateTime LastValidatedDate
        {
            // LastValidatedDate is non-nullable as well, so an unset value reads as
            // DateTime.MinValue.
            get;
            set;
        }

        #endregion
    }
}
