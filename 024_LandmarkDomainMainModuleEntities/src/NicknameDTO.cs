using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class NicknameDTO
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NicknameDTO()
        { }

        #endregion Constructors

        #region Public Properties

        public Int64 Id
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        public String Nickname1
        {
            get;
            set;
        }

        public DateTime CreateDate
        {
            get;
            set;
        }

        public DateTime? ModifyDate
        {
            get;
            set;
        }

        public Int64 CreateByUserId
        {
            get;
            set;
        }

        public Int64? ModifyByUserId
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Field-by-field copy. Keep it in step with GetDomainEntityFromDTO and with the properties
        /// above, or a round trip drops data. A null item throws NullReferenceException.
        /// </summary>
        public static NicknameDTO GetDTOFromDomainEntity(Nickname item)
        {
            return new NicknameDTO
            {
                Id = item.Id,
                Name = item.Name,
                Nickname1 = item.Nickname1,
                CreateDate = item.CreateDate,
                ModifyDate = item.ModifyDate,
                CreateByUserId = item.CreateByUserId,
                ModifyByUserId = item.ModifyByUserId
            };
        }
        /// <summary>
        /// Builds a new Nickname from the DTO without validation, so an empty Name or Nickname1
        /// passes through unchanged.
        /// </summary>
        public static Nickname GetDomainEntityFromDTO(NicknameDTO item)
        {
            return new Nickname
            {
                Id = item.Id,
                Name = item.Name,
                Nickname1 = item.Nickname1,
                CreateDate = item.CreateDate,
                ModifyDate = item.ModifyDate,
                CreateByUserId = item.CreateByUserId,
                ModifyByUserId = item.ModifyByUserId
            };
        }
        /// <summary>
        /// Convert the current object to its XML string
        /// representation.
        /// </summary>
        public string ToXML()
        {
            // Serializes with the runtime type, so a subclass keeps its own members in the XML.
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// Save the current object to XML.
        /// </summary>
        /// <param name="file">The file where the XML should be saved.</param>
        public void SaveToXML(string file)
        {
            // Serialization finishes before any file I/O, so a failure here writes nothing.
            var xml = ToXML();
            // Save to a temporary file.
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Writing to a random temp name first keeps the destination from holding a
            // half-written document.
            File.WriteAllText(tempFile, xml);
            if (File.Exists(file))
                File.Delete(file);
            // Move the temporary file to the destination.
            File.Move(tempFile, file);
            // Delete the temporary file.
            File.Delete(tempFile);
        }

        /// <summary>
        /// Convert an XML string representation to its corresponding
        /// NicknameDTO Object.
        /// </summary>
        /// <param name="xml">The XML representation of NicknameDTO Object.</param>
        /// <returns>NicknameDTO Object.</returns>
        public static NicknameDTO LoadXML(string xml)
        {
            // The XML root must describe a single NicknameDTO. A NicknameDTOs document needs
            // NicknameDTOs.LoadXML instead.
            return Serializer.DeserializeResponse<NicknameDTO>(xml);
        }

        /// <summary>
        /// Load an XML file and return its corresponding NicknameDTO Object.
        /// </summary>
        /// <param name="file">The location of the XML file.</param>
        /// <returns>The XML file loaded as an NicknameDTO Object.</returns>
        public static NicknameDTO LoadXMLFromFile(string file)
        {
            // Get the XML document string.
            string xml = File.ReadAllText(file);

            // Convert the XML string to a NicknameDTO Object; and return it.
            return Serializer.DeserializeResponse<NicknameDTO>(xml);
        }

        #endregion Public Methods
    }

    /// <summary>
    /// List wrapper so a set of nicknames saves and loads as one XML document.
    /// </summary>
    public class NicknameDTOs
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NicknameDTOs()
        {
            // Create a new List of NicknameDTO objects.
            Items = new List<NicknameDTO>();
        }

        #endregion Constructors

        #region Public Properties

        // Create a new List of NicknameDTO objects.
        public List<NicknameDTO> Items
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Keeps the input order. An empty sequence yields an empty Items list, and a null sequence
        /// throws at the foreach.
        /// </summary>
        public static NicknameDTOs GetDTOsFromDomainEntities(IEnumerable<Nickname> Nicknames)
        {
            var dtos = new NicknameDTOs();
            NicknameDTO NicknameDTO = null;

            foreach (var item in Nicknames)
            {
                // The local variable is named after its type. C# binds this call to the static
                // NicknameDTO method, not to the variable.
                NicknameDTO = NicknameDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(NicknameDTO);
            }

            return dtos;
        }

        /// <summary>
        /// Works only on the dtos argument and ignores this instance's Items. A null dtos or a null
        /// Items list throws.
        /// </summary>
        public List<Nickname> GetDomainEntitiesFromDTOs(NicknameDTOs dtos)
        {
            var Nicknames = new List<Nickname>();
            Nickname Nickname = null;

            foreach (var dto in dtos.Items)
            {
                // Each call makes a new Nickname. String values are shared with the DTO, not
                // copied.
                Nickname = NicknameDTO.GetDomainEntityFromDTO(dto);
                Nicknames.Add(Nickname);
            }

            return Nicknames;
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
            // The temp file holds the whole document before the move, so readers of the
            // destination never see partial XML.
            File.WriteAllText(tempFile, xml);
            if (File.Exists(file))
                File.Delete(file);
            // Move the temporary file to the destination.
            File.Move(tempFile, file);
            // Delete the temporary file.
            File.Delete(tempFile);
        }

        /// <summary>
        /// Convert an XML string representation to its corresponding
        /// NicknameDTOs Object.
        /// </summary>
        /// <param name="xml">The XML representation of NicknameDTOs Object.</param>
        /// <returns>NicknameDTOs Object.</returns>
        public static NicknameDTOs LoadXML(string xml)
        {
            // The XML root must match NicknameDTOs.
            return Serializer.DeserializeResponse<NicknameDTOs>(xml);
        }

        /// <summary>
        /// Load an XML file and return its corresponding NicknameDTOs Object.
        /// </summary>
        /// <param name="file">The location of the XML file.</param>
        /// <returns>The XML file loaded as an NicknameDTOs Object.</returns>
        public static NicknameDTOs LoadXMLFromFile(string file)
        {
            // Get the XML document string.
            string xml = File.ReadAllText(file);

            // Convert the XML string to a NicknameDTOs Object; and return it.
            return Serializer.DeserializeResponse<NicknameDTOs>(xml);
        }

        #endregion Public Methods
    }
}
