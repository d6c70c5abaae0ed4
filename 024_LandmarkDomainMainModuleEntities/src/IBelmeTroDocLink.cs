namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IBelmeTroDocLink in the schema.
    /// </summary>
    public interface IBelmeTroDocLink
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for CFN in the schema.
        /// </summary>
        string CFN
        {
            // Accessor pair for the CFN string; the shown interface neither formats nor checks it.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Book in the schema.
        /// </summary>
        string Book
        {
            // Book is held as a string, so it is compared as text, not as a number.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Page in the schema.
        /// </summary>
        string Page
        {
            // Page is held as a string like Book, so a value such as "12A" is kept as written.
            get;
            set;
        }

        #endregion
    }
}
