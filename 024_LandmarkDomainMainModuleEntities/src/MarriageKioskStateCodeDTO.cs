using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class MarriageKioskStateCodeDTO
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public MarriageKioskStateCodeDTO()
        { }

        #endregion Constructors

        #region Public Properties

        public Int64 Id
        {
            get;
            set;
        }

        public String Code
        {
            get;
            set;
        }

        public String DescEnglish
        {
            get;
            set;
        }

        public String DescSpanish
        {
            get;
            set;
        }

        public String DescChinese
        {
            get;
            set;
        }

        public Int64 CreateByUserId
        {
            get;
            set;
        }

        public DateTime CreateDate
        {
            get;
            set;
        }

        public Int64? ModifyByUserId
        {
            get;
            set;
        }

        public DateTime? ModifyDate
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Copies every field one by one, so a property added to the record or to this class must
        /// also be added here and in GetDomainEntityFromDTO. A null item throws
        /// NullReferenceException.
        /// </summary>
        public static MarriageKioskStateCodeDTO GetDTOFromDomainEntity(MarriageKioskStateCode item)
        {
            return new MarriageKioskStateCodeDTO
            {
                Id = item.Id,
                Code = item.Code,
                DescEnglish = item.DescEnglish,
                DescSpanish = item.DescSpanish,
                DescChinese = item.DescChinese,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate
            };
        }
        /// <summary>
        /// Mirror of GetDTOFromDomainEntity; both must list the same fields or values are silently
        /// lost on a round trip. Audit fields are copied as they are, so nothing here sets
        /// CreateDate or ModifyDate.
        /// </summary>
        public static MarriageKioskStateCode GetDomainEntityFromDTO(MarriageKioskStateCodeDTO item)
        {
            return new MarriageKioskStateCode
            {
                Id = item.Id,
                Code = item.Code,
                DescEnglish = item.DescEnglish,
                DescSpanish = item.DescSpanish,
                DescChinese = item.DescChinese,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate
            };
        }
        /// <summary>
        /// Convert the current object to its XML string
        /// representation.
        /// </summary>
        public string ToXML()
        {
            // GetType() is used rather than typeof, so a derived class is serialized with its own
            // runtime type.
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// Save the current object to XML.
        /// </summary>
        /// <param name="file">The file where the XML should be saved.</param>
        public void SaveToXML(string file)
        {
            // The XML is built in full before any file is touched, so a serialization failure
            // leaves no file behind.
            var xml = ToXML();
            // Save to a temporary file.
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The XML is written to a randomly named file in the temp folder first, so the
            // destination never holds half-written content.
            File.WriteAllText(tempFile, xml);
            // Copy the temporary file to the destination, replacing any existing file.
            File.Copy(tempFile, file, true);
            // Delete the temporary file.
            File.Delete(tempFile);
        }

        /// <summary>
        /// Convert an XML string representation to its corresponding
        /// MarriageKioskStateCodeDTO Object.
        /// </summary>
        /// <param name="xml">The XML representation of MarriageKioskStateCodeDTO Object.</param>
        /// <returns>MarriageKioskStateCodeDTO Object.</returns>
        public static MarriageKioskStateCodeDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<MarriageKioskStateCodeDTO>(xml);
        }

        /// <summary>
        /// Load an XML file and return its corresponding MarriageKioskStateCodeDTO Object.
        /// </summary>
        /// <param name="file">The location of the XML file.</param>
        /// <returns>The XML file loaded as an MarriageKioskStateCodeDTO Object.</returns>
        public static MarriageKioskStateCodeDTO LoadXMLFromFile(string file)
        {
            // Get the XML document string.
            string xml = File.ReadAllText(file);

            // Convert the XML string to a MarriageKioskStateCodeDTO Object; and return it.
            return Serializer.DeserializeResponse<MarriageKioskStateCodeDTO>(xml);
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Wraps the list in its own class so a whole set of state codes can be saved and loaded as one
    /// XML document.
    /// </summary>
    public class MarriageKioskStateCodeDTOs
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public MarriageKioskStateCodeDTOs()
        {
            // Create a new List of MarriageKioskStateCodeDTO objects.
            Items = new List<MarriageKioskStateCodeDTO>();
        }

        #endregion Constructors

        #region Public Properties

        // Create a new List of MarriageKioskStateCodeDTO objects.
        public List<MarriageKioskStateCodeDTO> Items
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Output order follows the input's enumeration order. An empty sequence gives an empty
        /// Items list, and a null sequence throws when the foreach starts.
        /// </summary>
        public static MarriageKioskStateCodeDTOs GetDTOsFromDomainEntities(IEnumerable<MarriageKioskStateCode> MarriageKioskStateCodes)
        {
            var dtos = new MarriageKioskStateCodeDTOs();
            MarriageKioskStateCodeDTO MarriageKioskStateCodeDTO = null;

            foreach (var item in MarriageKioskStateCodes)
            {
                // The local variable shares the class name. C# still resolves this call to the
                // static method on the type, because the variable's type is that same class.
                MarriageKioskStateCodeDTO = MarriageKioskStateCodeDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(MarriageKioskStateCodeDTO);
            }

            return dtos;
        }

        /// <summary>
        /// This is an instance method, but it reads only the dtos argument and not this object's
        /// own Items. It throws if dtos or dtos.Items is null.
        /// </summary>
        public List<MarriageKioskStateCode> GetDomainEntitiesFromDTOs(MarriageKioskStateCodeDTOs dtos)
        {
            var MarriageKioskStateCodes = new List<MarriageKioskStateCode>();
            MarriageKioskStateCode MarriageKioskStateCode = null;

            foreach (var dto in dtos.Items)
            {
                // Each DTO becomes a new MarriageKioskStateCode. String fields point to the same
                // string instances rather than copies.
                MarriageKioskStateCode = MarriageKioskStateCodeDTO.GetDomainEntityFromDTO(dto);
                MarriageKioskStateCodes.Add(MarriageKioskStateCode);
            }

            return MarriageKioskStateCodes;
        }

        /// <summary>
        /// Convert the current object to its XML string
        /// representation.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// Save the current object to XML.
        /// </summary>
        /// <param name="file">The file where the XML should be saved.</param>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            // Save to a temporary file.
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The content goes to a temp file first, so the destination never sees a partial
            // write.
            File.WriteAllText(tempFile, xml);
            // Copy the temporary file to the destination, replacing any existing file.
            File.Copy(tempFile, file, true);
            // Delete the temporary file.
            File.Delete(tempFile);
        }

        /// <summary>
        /// Convert an XML string representation to its corresponding
        /// MarriageKioskStateCodeDTOs Object.
        /// </summary>
        /// <param name="xml">The XML representation of MarriageKioskStateCodeDTOs Object.</param>
        /// <returns>MarriageKioskStateCodeDTOs Object.</returns>
        public static MarriageKioskStateCodeDTOs LoadXML(string xml)
        {
            // The XML root must match this collection type. XML for a single
            // MarriageKioskStateCodeDTO does not load here.
            return Serializer.DeserializeResponse<MarriageKioskStateCodeDTOs>(xml);
        }

        /// <summary>
        /// Load an XML file and return its corresponding MarriageKioskStateCodeDTOs Object.
        /// </summary>
        /// <param name="file">The location of the XML file.</param>
        /// <returns>The XML file loaded as an MarriageKioskStateCodeDTOs Object.</returns>
        public static MarriageKioskStateCodeDTOs LoadXMLFromFile(string file)
        {
            // Get the XML document string.
            string xml = File.ReadAllText(file);

            // Convert the XML string to a MarriageKioskStateCodeDTOs Object; and return it.
            return Serializer.DeserializeResponse<MarriageKioskStateCodeDTOs>(xml);
        }

        #endregion Public Methods
    }
}
