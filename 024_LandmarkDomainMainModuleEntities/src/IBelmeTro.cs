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
    /// There are no comments for IBelmeTro in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IBelmeTro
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
        /// There are no comments for SubmitDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> SubmitDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ReturnDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> ReturnDate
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
        /// There are no comments for Status in the schema.
        /// </summary>
        [DataMember]
        string Status
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Errors in the schema.
        /// </summary>
        [DataMember]
        string Errors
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
        /// There are no comments for CrossRefID in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> CrossRefID
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PackageSubmittedS in the schema.
        /// </summary>
        [DataMember]
        string PackageSubmittedS
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PackageReturnedS in the schema.
        /// </summary>
        [DataMember]
        string PackageReturnedS
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CrossRefNum in the schema.
        /// </summary>
        [DataMember]
        string CrossRefNum
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ServiceHost in the schema.
        /// </summary>
        [DataMember]
        string ServiceHost
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Order in the schema.
        /// </summary>
        [DataMember]
        Order Order
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for User in the schema.
        /// </summary>
        [DataMember]
        User User
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for User1 in the schema.
        /// </summary>
        [DataMember]
        User User1
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BelmeTroParticipants in the schema.
        /// </summary>
        [DataMember]
        FENRIZA.Domain.Core.Entities.TrackableCollection<BelmeTroParticipant> BelmeTroParticipants
        {
            get;
            set;
        }

        #endregion
    }
}
