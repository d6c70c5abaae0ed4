namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IBelmeTroLegal in the schema.
    /// </summary>
    public interface IBelmeTroLegal
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for CaseNumber in the schema.
        /// </summary>
        string CaseNumber
        {
            // All three legal fields are free strings; none of them is required by this contract.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ParcelId in the schema.
        /// </summary>
        string ParcelId
        {
            // ParcelId is a string, so leading zeros are kept.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for LegalDescription in the schema.
        /// </summary>
        string LegalDescription
        {
            // LegalDescription holds unbounded free text.
            get;
            set;
        }

        #endregion
    }
}
