namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IBelmeTroError in the schema.
    /// </summary>
    public interface IBelmeTroError
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for ErrorDescription in the schema.
        /// </summary>
        string ErrorDescription
        {
            // ErrorDescription is the only member, so each error is a single free-text string.
            get;
            set;
        }

        #endregion
    }
}
