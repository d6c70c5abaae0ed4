namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IEmailType in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IEmailType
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
        /// There are no comments for Category in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> Category
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        [DataMember]
        string Description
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
        /// There are no comments for SendInterval in the schema.
        /// </summary>
        [DataMember]
        string SendInterval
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
        /// There are no comments for Code in the schema.
        /// </summary>
        [DataMember]
        string Code
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Header in the schema.
        /// </summary>
        [DataMember]
        string Header
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Footer in the schema.
        /// </summary>
        [DataMember]
        string Footer
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for EmailQueues in the schema.
        /// </summary>
        [DataMember]
        FENRIZA.Domain.Core.Entities.TrackableCollection<EmailQueue> EmailQueues
        {
            get;
            set;
        }

        #endregion
    }
}
