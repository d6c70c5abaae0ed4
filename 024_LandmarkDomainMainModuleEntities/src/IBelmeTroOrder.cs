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
    /// There are no comments for IBelmeTroOrder in the schema.
    /// </summary>
    public interface IBelmeTroOrder
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for AddPrePaymentSuspense in the schema.
        /// </summary>
        bool AddPrePaymentSuspense
        {
            // AddPrePaymentSuspense is a bool that defaults to false.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for belmeTroId in the schema.
        /// </summary>
        long belmeTroId
        {
            // belmeTroId and OrderId are non-nullable longs, so zero stands for unset.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for OrderId in the schema.
        /// </summary>
        long OrderId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AgentId in the schema.
        /// </summary>
        long AgentId
        {
            // AgentId defaults to zero; AgentCode and the agent address fields are copied strings.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AgentCode in the schema.
        /// </summary>
        string AgentCode
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AgentName in the schema.
        /// </summary>
        string AgentName
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AgentAddress1 in the schema.
        /// </summary>
        string AgentAddress1
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AgentAddress2 in the schema.
        /// </summary>
        string AgentAddress2
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AgentCity in the schema.
        /// </summary>
        string AgentCity
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AgentState in the schema.
        /// </summary>
        string AgentState
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AgentZip in the schema.
        /// </summary>
        string AgentZip
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CrossRef in the schema.
        /// </summary>
        string CrossRef
        {
            // CrossRef is a string here, while the submission entity keeps a long CrossRefID and a
            // string CrossRefNum.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Image in the schema.
        /// </summary>
        byte[] Image
        {
            // Image is the order-level byte payload and may be null.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Source in the schema.
        /// </summary>
        string Source
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for SubmitDate in the schema.
        /// </summary>
        Nullable<DateTime> SubmitDate
        {
            // SubmitDate is nullable here, unlike the per-document dates.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Documents in the schema.
        /// </summary>
        List<IBelmeTroDocument> Documents
        {
            // Documents may be null as well as empty.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Payments in the schema.
        /// </summary>
        List<IBelmeTroPayment> Payments
        {
            // Payments may be null; nothing shown checks their total against any fee.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Errors in the schema.
        /// </summary>
        List<IBelmeTroError> Errors
        {
            // Errors collects IBelmeTroError entries and may be null.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PreparedParties in the schema.
        /// </summary>
        List<IBelmeTroName> PreparedParties
        {
            // PreparedParties belong to the order; each document also carries its own
            // PreparedByParties.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ReturnParties in the schema.
        /// </summary>
        List<IBelmeTroName> ReturnParties
        {
            // ReturnParties appear only on the order.
            get;
            set;
        }

        #endregion
    }
}
