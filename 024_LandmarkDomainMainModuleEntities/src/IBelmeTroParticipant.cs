namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IBelmeTroParticipant in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IBelmeTroParticipant
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [DataMember]
        long Id
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BelmeTroId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> BelmeTroId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for OrderId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> OrderId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CreateDate in the schema.
        /// </summary>
        [DataMember]
        System.DateTime CreateDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CreateByUserId in the schema.
        /// </summary>
        [DataMember]
        long CreateByUserId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ModifyDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ModifyByUserId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ContactName in the schema.
        /// </summary>
        [DataMember]
        string ContactName
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CompanyName in the schema.
        /// </summary>
        [DataMember]
        string CompanyName
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ReferenceNumber in the schema.
        /// </summary>
        [DataMember]
        string ReferenceNumber
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ParticipationStatus in the schema.
        /// </summary>
        [DataMember]
        string ParticipationStatus
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ParticipantType in the schema.
        /// </summary>
        [DataMember]
        string ParticipantType
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EffectiveDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> EffectiveDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for VenderDocumentIds in the schema.
        /// </summary>
        [DataMember]
        string VenderDocumentIds
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for LastValidatedDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> LastValidatedDate
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for BelmeTro in the schema.
        /// </summary>
        [DataMember]
        BelmeTro BelmeTro
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Order in the schema.
        /// </summary>
        [DataMember]
        Order Order
        {
            get;
            set;
        }

        #endregion
    }
}
