namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IBelmeTroPayment in the schema.
    /// </summary>
    public interface IBelmeTroPayment
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for PaymentType in the schema.
        /// </summary>
        string PaymentType
        {
            // PaymentType is a free string with no fixed set of values in this contract.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ReferenceNumber in the schema.
        /// </summary>
        string ReferenceNumber
        {
            // ReferenceNumber is a free string that may be empty.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Amount in the schema.
        /// </summary>
        decimal Amount
        {
            // Amount is a decimal that defaults to zero, and nothing shown rejects a negative
            // value.
            get;
            set;
        }

        #endregion
    }
}
