/*
 * Copies receipt payment image records between the ReceiptPaymentImage domain entity and a flat
 * transfer object, and stores that object as XML text or files. Two static transforms assign each
 * listed property from one side to the other. The XML methods hand the object to the shared
 * Serializer and parse it back. ReceiptPaymentImageDTOs does the same for a list: its transforms
 * call the single-item transforms once per element, and its XML methods serialize the whole
 * wrapper at once.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    #region ReceiptPaymentImageDTO

    /// <summary>
    /// Transfer object for one image attached to a receipt payment. It has no logic beyond the
    /// mapping and XML helpers below.
    /// </summary>
    public class ReceiptPaymentImageDTO
    {
        public ReceiptPaymentImageDTO()
        {
        }

        public long   Id                { get; set; }
        /// <summary>
        /// Links this image to its receipt payment record. It is copied as given and never checked
        /// here.
        /// </summary>
        public long    ReceiptPaymentId { get; set; }
        public string  ImageType          { get; set; }
        /// <summary>
        /// Nullable fields such as ImageSequence, Security and the flag properties can hold null,
        /// and the transforms pass that null through unchanged.
        /// </summary>
        public int?     ImageSequence      { get; set; }
        public string  ImageShare         { get; set; }
        public string  ImagePath          { get; set; }
        public string  ImageExtension     { get; set; }
        /// <summary>
        /// Both transforms assign whatever ImageBytes holds directly, with no conversion or length
        /// check.
        /// </summary>
        public byte[]  ImageBytes         { get; set; }
        public int?     Security           { get; set; }
        public bool?    Redacted           { get; set; }
        public bool?    Endorsed           { get; set; }
        public string  BookType           { get; set; }
        public string  BookNumber         { get; set; }
        public string  PageNumber         { get; set; }
        public string  ClerkFileNumber     { get; set; }
        public bool?    HasSignature       { get; set; }
        public bool?    BadImageQuality    { get; set; }
        public bool?    RescanImage        { get; set; }
        /// <summary>
        /// CreateByUserId and CreateDate are not nullable, so an unset DTO carries 0 and
        /// DateTime.MinValue into the entity. The Modify fields stay null until set.
        /// </summary>
        public long   CreateByUserId     { get; set; }
        public DateTime CreateDate         { get; set; }
        public long?  ModifyByUserId     { get; set; }
        public DateTime? ModifyDate        { get; set; }
        public bool? HideFromWeb        { get; set; }

        #region Transform

        /// <summary>
        /// Transform Domain Entity to DTO
        /// </summary>
        /// <param name="item">Domain Entity</param>
        /// <returns>DTO Object</returns>
        public static ReceiptPaymentImageDTO GetDTOFromDomainEntity(ReceiptPaymentImage item)
        {
            // Builds a new DTO by reading each property from the entity. A null item throws a
            // NullReferenceException on the first member access.
            return new ReceiptPaymentImageDTO
            {
                    Id               = item.Id
                ,   ReceiptPaymentId    = item.ReceiptPaymentId
                ,   ImageType            = item.ImageType
                ,   ImageSequence        = item.ImageSequence
                ,   ImageShare           = item.ImageShare
                ,   ImagePath            = item.ImagePath
                ,   ImageExtension       = item.ImageExtension
                ,   ImageBytes           = item.ImageBytes
                ,   Security             = item.Security
                ,   Redacted             = item.Redacted
                ,   Endorsed             = item.Endorsed
                ,   BookType             = item.BookType
                ,   BookNumber           = item.BookNumber
                ,   PageNumber           = item.PageNumber
                ,   ClerkFileNumber      = item.ClerkFileNumber
                ,   HasSignature         = item.HasSignature
                ,   BadImageQuality      = item.BadImageQuality
                ,   RescanImage          = item.RescanImage
                ,   CreateByUserId       = item.CreateByUserId   
                ,   CreateDate           = item.CreateDate     
                ,   ModifyByUserId       = item.ModifyByUserId   
                ,   ModifyDate           = item.ModifyDate   
                ,   HideFromWeb         = item.HideFromWeb
            };
        }

        /// <summary>
        /// Transform DTO to Domain Entity
        /// </summary>
        /// <returns>Domain Entity</returns>
        public static ReceiptPaymentImage GetDomainEntityFromDTO(ReceiptPaymentImageDTO item)
        {
            // Mirror of GetDTOFromDomainEntity. It copies the same properties back into a new
            // entity, so a DTO to entity to DTO round trip keeps every listed value. A null item
            // throws.
            return new ReceiptPaymentImage
            {
                    Id               = item.Id                       
                ,   ReceiptPaymentId    = item.ReceiptPaymentId     
                ,   ImageType            = item.ImageType            
                ,   ImageSequence        = item.ImageSequence        
                ,   ImageShare           = item.ImageShare           
                ,   ImagePath            = item.ImagePath            
                ,   ImageExtension       = item.ImageExtension       
                ,   ImageBytes           = item.ImageBytes           
                ,   Security             = item.Security             
                ,   Redacted             = item.Redacted             
                ,   Endorsed             = item.Endorsed             
                ,   BookType             = item.BookType             
                ,   BookNumber           = item.BookNumber           
                ,   PageNumber           = item.PageNumber           
                ,   ClerkFileNumber      = item.ClerkFileNumber      
                ,   HasSignature         = item.HasSignature         
                ,   BadImageQuality      = item.BadImageQuality      
                ,   RescanImage          = item.RescanImage          
                ,   CreateByUserId       = item.CreateByUserId       
                ,   CreateDate           = item.CreateDate           
                ,   ModifyByUserId       = item.ModifyByUserId       
                ,   ModifyDate           = item.ModifyDate           
                ,   HideFromWeb         = item.HideFromWeb         
            };
        }

        #endregion

        #region XML File

        /// <summary>
        /// Create XML serialized string
        /// </summary>
        /// <returns>XML string</returns>
        public string ToXML()
        {
            // Passes the runtime type from GetType rather than the declared type, so the
            // serializer sees the actual class of this instance.
            return Landmark.Infrastructure.CrossCutting.
                   Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Save XML to an external file
        /// </summary>
        public void SaveToXML(string file)
        {
            // Produces the complete XML string before any file is touched, so a serialization
            // failure leaves the target file as it was.
            string xml = ToXML();
            // GetRandomFileName gives a name that is not created on disk. WriteAllText then
            // creates that file in the system temp folder.
            string tempfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempfile, xml);
            // Overwrite is true, so an existing target file is replaced by the temp file's
            // content.
            File.Copy(tempfile, file, true);
            File.Delete(tempfile);
        }

        /// <summary>
        /// Create a DTO from an XML serialized string
        /// </summary>
        public static ReceiptPaymentImageDTO LoadXML(string xml)
        {
            // Parses XML produced by ToXML back into a new DTO. The type argument fixes the
            // expected root type.
            return Landmark.Infrastructure.CrossCutting.
                   Utility.Serializer.Serializer.DeserializeResponse<ReceiptPaymentImageDTO>(xml);
        }

        /// <summary>
        /// Load a DTO from an external XML file
        /// </summary>
        public static ReceiptPaymentImageDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file into memory as text, then parses it the same way LoadXML does.
            return Landmark.Infrastructure.CrossCutting.
                   Utility.Serializer.Serializer.DeserializeResponse<ReceiptPaymentImageDTO>(File.ReadAllText(file));
        }

        #endregion
    }

    #endregion

    #region ReceiptPaymentImageDTOs

    /// <summary>
    /// List wrapper that lets a set of image DTOs be serialized as one XML document and moved
    /// through the transforms together.
    /// </summary>
    public class ReceiptPaymentImageDTOs
    {
        #region ReceiptPaymentImageDTOs Constructors

        public ReceiptPaymentImageDTOs()
        {
            // Items starts as an empty list, so GetDTOsFromDomainEntities can add to it without a
            // null check. The public setter can still replace it.
            Items = new List<ReceiptPaymentImageDTO>();
        }

        #endregion

        #region ReceiptPaymentImageDTOs Public Properties

        /// <summary>
        /// Holds the DTOs in insertion order. Both the transforms and the XML methods work on this
        /// list.
        /// </summary>
        public List<ReceiptPaymentImageDTO> Items { get; set; }

        #endregion

        #region ReceiptPaymentImageDTOs Transform

        /// <summary>
        /// Transform a list of domain entities to a list of lightweight DTOs
        /// </summary>
        /// <param name="ReceiptPaymentImages">List of Domain Entities</param>
        /// <returns>List of DTOs</returns>
        public static ReceiptPaymentImageDTOs GetDTOsFromDomainEntities(IEnumerable<ReceiptPaymentImage> ReceiptPaymentImages)
        {
            // Starts with an empty wrapper. An empty input sequence therefore returns a wrapper
            // with zero Items rather than null.
            var myObjects = new ReceiptPaymentImageDTOs();

            ReceiptPaymentImageDTO newReceiptPaymentImageDTO = null;

            // Enumerates the input once and adds one DTO per entity in the same order. A null
            // sequence throws before the loop body runs. For example, three entities give
            // Items.Count == 3 with matching positions.
            foreach (ReceiptPaymentImage ReceiptPaymentImage in ReceiptPaymentImages)
            {
                newReceiptPaymentImageDTO = ReceiptPaymentImageDTO.GetDTOFromDomainEntity(ReceiptPaymentImage);
                myObjects.Items.Add(newReceiptPaymentImageDTO);
            }

            return myObjects;
        }

        /// <summary>
        /// Transform a list of lightweight DTOs to a list of domain entities
        /// </summary>
        /// <param name="dtos">List of DTOs</param>
        /// <returns>List of Domain Entities</returns>
        public List<ReceiptPaymentImage> GetDomainEntitiesFromDTOs(ReceiptPaymentImageDTOs dtos)
        {
            // Always returns a new list. An empty dtos.Items yields an empty list.
            var result = new List<ReceiptPaymentImage>();

            ReceiptPaymentImage ReceiptPaymentImage = null;

            // Each DTO is mapped to exactly one entity in order. A null dtos, or a null element in
            // Items, throws.
            foreach (ReceiptPaymentImageDTO dto in dtos.Items)
            {
                ReceiptPaymentImage = ReceiptPaymentImageDTO.GetDomainEntityFromDTO(dto);

                result.Add(ReceiptPaymentImage);                
            }

            return result;
        }
        #endregion

        #region XML File

        /// <summary>
        /// Create XML serialized string
        /// </summary>
        /// <returns>XML string</returns>
        public string ToXML()
        {
            // Serializes the whole wrapper, including every element of Items, using its runtime
            // type.
            return Landmark.Infrastructure.CrossCutting.
                   Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Save XML to an external file
        /// </summary>
        public void SaveToXML(string file)
        {
            // Same temp file then copy sequence as the single-item SaveToXML. The target is
            // overwritten only after the full XML is written.
            string xml = ToXML();
            string tempfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempfile, xml);
            File.Copy(tempfile, file, true);
            File.Delete(tempfile);
        }

        /// <summary>
        /// Create a DTO from an XML serialized string
        /// </summary>
        public static ReceiptPaymentImageDTOs LoadXML(string xml)
        {
            // Parses a whole wrapper. The list comes from the XML rather than from the
            // constructor's empty default, unless the serializer leaves it unset.
            return Landmark.Infrastructure.CrossCutting.
                   Utility.Serializer.Serializer.DeserializeResponse<ReceiptPaymentImageDTOs>(xml);
        }

        /// <summary>
        /// Load a DTO from an external XML file
        /// </summary>
        public static ReceiptPaymentImageDTOs LoadXMLFromFile(string file)
        {
            // Reads the entire file as text and parses it as a wrapper, as LoadXML does.
            return Landmark.Infrastructure.CrossCutting.
                   Utility.Serializer.Serializer.DeserializeResponse<ReceiptPaymentImageDTOs>(File.ReadAllText(file));
        }

                #endregion
    }

    #endregion
}
