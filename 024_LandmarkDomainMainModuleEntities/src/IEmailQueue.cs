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
    /// There are no comments for IEmailQueue in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IEmailQueue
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
        /// There are no comments for Name in the schema.
        /// </summary>
        [DataMember]
        string Name
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Email in the schema.
        /// </summary>
        [DataMember]
        string Email
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Subject in the schema.
        /// </summary>
        [DataMember]
        string Subject
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Body in the schema.
        /// </summary>
        [DataMember]
        string Body
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for IsHtml in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> IsHtml
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Status in the schema.
        /// </summary>
        [DataMember]
        Nullable<byte> Status
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for SentDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> SentDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Error in the schema.
        /// </summary>
        [DataMember]
        string Error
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
        /// There are no comments for EmailTypeId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> EmailTypeId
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
        /// There are no comments for Attachment in the schema.
        /// </summary>
        [DataMember]
        byte[] Attachment
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AttachmentName in the schema.
        /// </summary>
        [DataMember]
        string AttachmentName
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for EmailType in the schema.
        /// </summary>
        [DataMember]
        EmailType EmailType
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
