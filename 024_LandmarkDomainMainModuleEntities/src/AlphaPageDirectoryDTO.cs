/*
 * Converts alpha page directory records between the AlphaPageDirectory entity and a DTO of the
 * same shape by copying each property, and saves or loads those DTOs as XML. The plural class
 * holds a list of DTOs and converts whole collections by calling the single-item mappers in a
 * loop, keeping the input order. Serialization and deserialization go through the shared
 * Serializer, and file writes pass through a random temp file that is then moved onto the target.
 * Nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule.Entities
{
  /// <summary>
  /// A plain carrier with public setters and no checks. Its members match the entity one to one,
  /// which is what allows the two mappers to copy fields directly.
  /// </summary>
  public class AlphaPageDirectoryDTO
    {
      public AlphaPageDirectoryDTO() { }

      public long Id { get; set; } 
     public System.String LandOrAddition { get; set; } 
     public System.Nullable<long> BookTypeId { get; set; } 
     public System.Nullable<int> Section { get; set; } 
     public System.Nullable<int> Town { get; set; } 
     public System.Nullable<int> Range { get; set; } 
     public System.String Additions { get; set; } 
     public System.String Book { get; set; } 
     public System.String Page { get; set; } 
     public System.String AdditionName { get; set; } 
     /// <summary>
     /// CreateByUserId and CreateDate are plain value types, so unset they hold 0 and
     /// DateTime.MinValue. The modify fields are Nullable and stay null until set.
     /// </summary>
     public long CreateByUserId { get; set; } 
     public System.DateTime CreateDate { get; set; } 
     public System.Nullable<long> ModifyByUserId { get; set; } 
     public System.Nullable<System.DateTime> ModifyDate { get; set; } 
     public System.Nullable<long> AdditionSourceId { get; set; } 
     public System.Nullable<long> LandSourceId { get; set; } 
     public System.String NbIndexType { get; set; } 
     public System.String NbSearchType { get; set; } 
	 
      /// <summary>
      /// Each entity property is copied onto a newly created DTO. Nullable values such as
      /// BookTypeId or Section keep null rather than falling back to a default, and a null item
      /// throws on the first member access.
      /// </summary>
      public static AlphaPageDirectoryDTO GetDTOFromDomainEntity(AlphaPageDirectory item)
      {
        return new AlphaPageDirectoryDTO
        {
         Id=item.Id,
		 LandOrAddition=item.LandOrAddition,
		 BookTypeId=item.BookTypeId,
		 Section=item.Section,
		 Town=item.Town,
		 Range=item.Range,
		 Additions=item.Additions,
		 Book=item.Book,
		 Page=item.Page,
		 AdditionName=item.AdditionName,
		 CreateByUserId=item.CreateByUserId,
		 CreateDate=item.CreateDate,
		 ModifyByUserId=item.ModifyByUserId,
		 ModifyDate=item.ModifyDate,
		 AdditionSourceId=item.AdditionSourceId,
		 LandSourceId=item.LandSourceId,
		 NbIndexType=item.NbIndexType,
		 NbSearchType=item.NbSearchType
	
        };

      }

      /// <summary>
      /// Builds a fresh entity from the DTO with the same eighteen assignments. Keep this list in
      /// step with GetDTOFromDomainEntity when fields change.
      /// </summary>
      public static AlphaPageDirectory GetDomainEntityFromDTO(AlphaPageDirectoryDTO item)
      {
        return new AlphaPageDirectory
        {
         Id=item.Id,
		 LandOrAddition=item.LandOrAddition,
		 BookTypeId=item.BookTypeId,
		 Section=item.Section,
		 Town=item.Town,
		 Range=item.Range,
		 Additions=item.Additions,
		 Book=item.Book,
		 Page=item.Page,
		 AdditionName=item.AdditionName,
		 CreateByUserId=item.CreateByUserId,
		 CreateDate=item.CreateDate,
		 ModifyByUserId=item.ModifyByUserId,
		 ModifyDate=item.ModifyDate,
		 AdditionSourceId=item.AdditionSourceId,
		 LandSourceId=item.LandSourceId,
		 NbIndexType=item.NbIndexType,
		 NbSearchType=item.NbSearchType
	
        };


      }
	    #region XML Stuff
      /// <summary>
      /// Serialize a object to XML
      /// </summary>
      public  string ToXML()
      {

          // The runtime type from GetType is passed along, so a derived object is serialized by
          // its own type.
          string rtnObj = Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
          return rtnObj;
      }


      /// <summary>
      /// Save to a file using XML
      /// </summary>
      public void SaveToXML(string file)
      {
          string xml = this.ToXML();
          // The temp name comes from GetRandomFileName under the system temp folder. It is only a
          // name, and the file is created by the next line.
          string temp_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
          File.WriteAllText(temp_file, xml);
          // File.Move throws if the target file already exists, so an earlier file is removed
          // first.
          if (File.Exists(file))
              File.Delete(file);
          File.Move(temp_file, file);
          // The move has already taken the temp file away, so this delete finds nothing.
          // File.Delete on a missing path does not throw.
          File.Delete(temp_file);
      }

      /// <summary>
      /// Load from XML text
      /// </summary>
      public static AlphaPageDirectoryDTO LoadXML(string xml)
      {

          // Parsing and its failure behaviour belong entirely to the Serializer, and the result is
          // returned unchanged.
          AlphaPageDirectoryDTO rtnObj = Serializer.DeserializeResponse<AlphaPageDirectoryDTO>(xml, string.Empty);

          return rtnObj;
      }


      /// <summary>
      /// Load From a file
      /// </summary>
      public static AlphaPageDirectoryDTO LoadXMLFromFile(string file)
      {
          // A missing or unreadable file throws from ReadAllText before LoadXML is reached.
          string xmlText = System.IO.File.ReadAllText(file);
          return LoadXML(xmlText);

      }
	    #endregion
    }


    public class AlphaPageDirectoryDTOs
    {
        public AlphaPageDirectoryDTOs()
        {
            // Items starts as an empty list, so Add in GetDTOsFromDomainEntities works on a fresh
            // instance without a null check.
            Items = new List<AlphaPageDirectoryDTO>();
        }
        public List<AlphaPageDirectoryDTO> Items { get; set; }

        public static AlphaPageDirectoryDTOs GetDTOsFromDomainEntities(IEnumerable<AlphaPageDirectory> AlphaPageDirectorys)
        {
            AlphaPageDirectoryDTOs dtos = new AlphaPageDirectoryDTOs();
            AlphaPageDirectoryDTO dto = null;
            // Enumerates the source once and appends in order. For example, two entities give
            // Items[0] and Items[1] matching them. No entities gives an empty list, and a null
            // argument throws.
            foreach (var item in AlphaPageDirectorys)
            {
                dto = AlphaPageDirectoryDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument and not this instance's Items, so calling it on any
        /// instance gives the same list for the same argument.
        /// </summary>
        public List<AlphaPageDirectory> GetDomainEntitiesFromDTOs(AlphaPageDirectoryDTOs dtos)
        {
            List<AlphaPageDirectory> domainEntities = new List<AlphaPageDirectory>();

            AlphaPageDirectory domainEntity = null;

            // Throws if dtos is null or its Items has been set to null. An empty Items gives an
            // empty result list.
            foreach (var item in dtos.Items)
            {
                domainEntity = AlphaPageDirectoryDTO.GetDomainEntityFromDTO(item);

                domainEntities.Add(domainEntity);
            }

            return domainEntities;
        }
	      #region XML Stuff
      /// <summary>
      /// Serialize a object to XML
      /// </summary>
      public  string ToXML()
      {

          // Serializes the wrapper with its Items list as one object, using its runtime type.
          string rtnObj = Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
          return rtnObj;
      }


      /// <summary>
      /// Save to a file using XML
      /// </summary>
      public void SaveToXML(string file)
      {
          string xml = this.ToXML();
          // The save goes through a temp file, as in AlphaPageDirectoryDTO.SaveToXML, and likewise
          // removes an existing target file first.
          string temp_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
          File.WriteAllText(temp_file, xml);
          if (File.Exists(file))
              File.Delete(file);
          File.Move(temp_file, file);
          File.Delete(temp_file);
      }

      /// <summary>
      /// Load from XML text
      /// </summary>
      public static AlphaPageDirectoryDTOs LoadXML(string xml)
      {

          // Returns whatever the Serializer produces for the wrapper type, with no checks on
          // Items.
          AlphaPageDirectoryDTOs rtnObj = Serializer.DeserializeResponse<AlphaPageDirectoryDTOs>(xml, string.Empty);

          return rtnObj;
      }


      /// <summary>
      /// Load From a file
      /// </summary>
      public static AlphaPageDirectoryDTOs LoadXMLFromFile(string file)
      {
          // Same path as the single-item loader: ReadAllText, then LoadXML on the text.
          string xmlText = System.IO.File.ReadAllText(file);
          return LoadXML(xmlText);

      }
	    #endregion

    }

}
