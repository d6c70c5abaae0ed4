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
    /// There are no comments for IBelmeTroDocumentType in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IBelmeTroDocumentType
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
        /// There are no comments for Code in the schema.
        /// </summary>
        [DataMember]
        string Code
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AgentId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> AgentId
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
        /// There are no comments for SinglePagePerDocument in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> SinglePagePerDocument
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for DocumentType in the schema.
        /// </summary>
        [DataMember]
        DocumentType DocumentType
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Agent in the schema.
        /// </summary>
        [DataMember]
        Agent Agent
        {
            get;
            set;
        }

        #endregion
    }
}
