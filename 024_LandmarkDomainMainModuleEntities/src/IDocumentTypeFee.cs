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
    /// There are no comments for IDocumentTypeFee in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocumentTypeFee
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
        /// There are no comments for DocumentTypeId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> DocumentTypeId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for FeeId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> FeeId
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
        /// There are no comments for CreateDate in the schema.
        /// </summary>
        [DataMember]
        System.DateTime CreateDate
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
        /// There are no comments for ModifyDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for StartEffectiveDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> StartEffectiveDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EndEffectiveDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> EndEffectiveDate
        {
            get;
            set;
        }

        #endregion
    }
}
