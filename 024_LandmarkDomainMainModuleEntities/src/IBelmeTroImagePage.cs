namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IBelmeTroImagePage in the schema.
    /// </summary>
    public interface IBelmeTroImagePage
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for SequenceNumber in the schema.
        /// </summary>
        int SequenceNumber
        {
            // SequenceNumber is an int and defaults to zero, so two unset pages share the same
            // number.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Extenstion in the schema.
        /// </summary>
        string Extenstion
        {
            // The member name Extenstion is spelt this way, and implementers must match it
            // exactly.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Image in the schema.
        /// </summary>
        byte[] Image
        {
            // Image holds the raw page bytes and may be null.
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ImageType in the schema.
        /// </summary>
        DocumentImageType ImageType
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ReceivedPixelFormat in the schema.
        /// </summary>
        System.Windows.Media.PixelFormat ReceivedPixelFormat
        {
            // ReceivedPixelFormat is a WPF PixelFormat value type, so it defaults to its default
            // value rather than null.
            get;
            set;
        }

        #endregion
    }
}
