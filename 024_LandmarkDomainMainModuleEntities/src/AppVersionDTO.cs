/*
 * Maps application version records between the AppVersion entity and a matching DTO, copying each
 * of the eight properties in both directions, and reads and writes these DTOs as XML.
 * AppVersionDTOs holds a list and converts collections one item at a time in order. Saving differs
 * from the other DTO files here: the temp file is copied onto the target with overwrite and then
 * deleted, rather than moved. Each call builds new objects, and no state is shared.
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
  /// Three version strings plus the usual Id and audit fields. Properties are unchecked, so null
  /// strings pass straight through the mappers and the XML path.
  /// </summary>
  public class AppVersionDTO
    {
      public AppVersionDTO() { }

      public System.String DBVersion { get; set; } 
     public System.String WindowsVersion { get; set; } 
     public System.String WebVersion { get; set; } 
     public long Id { get; set; } 
     public long CreateByUserId { get; set; } 
     public System.DateTime CreateDate { get; set; } 
     public System.Nullable<long> ModifyByUserId { get; set; } 
     public System.Nullable<System.DateTime> ModifyDate { get; set; } 
	 
      /// <summary>
      /// Copies every property onto a new DTO. A null item throws NullReferenceException, and null
      /// version strings stay null.
      /// </summary>
      public static AppVersionDTO GetDTOFromDomainEntity(AppVersion item)
      {
        return new AppVersionDTO
        {
         DBVersion=item.DBVersion,
		 WindowsVersion=item.WindowsVersion,
		 WebVersion=item.WebVersion,
		 Id=item.Id,
		 CreateByUserId=item.CreateByUserId,
		 CreateDate=item.CreateDate,
		 ModifyByUserId=item.ModifyByUserId,
		 ModifyDate=item.ModifyDate
	
        };

      }

      /// <summary>
      /// Reverse of GetDTOFromDomainEntity with the same eight assignments, which must stay in step
      /// with it.
      /// </summary>
      public static AppVersion GetDomainEntityFromDTO(AppVersionDTO item)
      {
        return new AppVersion
        {
         DBVersion=item.DBVersion,
		 WindowsVersion=item.WindowsVersion,
		 WebVersion=item.WebVersion,
		 Id=item.Id,
		 CreateByUserId=item.CreateByUserId,
		 CreateDate=item.CreateDate,
		 ModifyByUserId=item.ModifyByUserId,
		 ModifyDate=item.ModifyDate
	
        };


      }
	    #region XML Stuff
      /// <summary>
      /// Serialize a object to XML
      /// </summary>
      public  string ToXML()
      {

          // Passes the runtime type, so a subclass serializes as itself.
          string rtnObj = Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
          return rtnObj;
      }


      /// <summary>
      /// Save to a file using XML
      /// </summary>
      public void SaveToXML(string file)
      {
          string xml = this.ToXML();
          // The XML goes to a random temp file first and is then copied onto the target.
          string temp_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
          File.WriteAllText(temp_file, xml);
          // The copy overwrites the target file if it exists, and the temp file is then removed.
          File.Copy(temp_file, file, true);
          // The copy leaves the temp file in place, so this delete is what removes it.
          File.Delete(temp_file);
      }

      /// <summary>
      /// Load from XML text
      /// </summary>
      public static AppVersionDTO LoadXML(string xml)
      {

          // Returns the Serializer's result directly, with no checks of its own.
          AppVersionDTO rtnObj = Serializer.DeserializeResponse<AppVersionDTO>(xml, string.Empty);

          return rtnObj;
      }


      /// <summary>
      /// Load From a file
      /// </summary>
      public static AppVersionDTO LoadXMLFromFile(string file)
      {
          // ReadAllText throws on a missing or unreadable path before any parsing.
          string xmlText = System.IO.File.ReadAllText(file);
          return LoadXML(xmlText);

      }
	    #endregion
    }


    public class AppVersionDTOs
    {
        public AppVersionDTOs()
        {
            // Items is never null on a fresh instance, but the public setter can replace it.
            Items = new List<AppVersionDTO>();
        }
        public List<AppVersionDTO> Items { get; set; }

        public static AppVersionDTOs GetDTOsFromDomainEntities(IEnumerable<AppVersion> AppVersions)
        {
            AppVersionDTOs dtos = new AppVersionDTOs();
            AppVersionDTO dto = null;
            // Appends one DTO per entity in source order. An empty input leaves Items empty, and a
            // null input throws.
            foreach (var item in AppVersions)
            {
                dto = AppVersionDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Instance method that uses only its dtos argument and ignores this object's own Items.
        /// </summary>
        public List<AppVersion> GetDomainEntitiesFromDTOs(AppVersionDTOs dtos)
        {
            List<AppVersion> domainEntities = new List<AppVersion>();

            AppVersion domainEntity = null;

            // A null dtos argument or a null Items list throws here.
            foreach (var item in dtos.Items)
            {
                domainEntity = AppVersionDTO.GetDomainEntityFromDTO(item);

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

          string rtnObj = Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
          return rtnObj;
      }


      /// <summary>
      /// Save to a file using XML
      /// </summary>
      public void SaveToXML(string file)
      {
          string xml = this.ToXML();
          string temp_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
          File.WriteAllText(temp_file, xml);
          // The overwrite flag lets the copy replace an existing target, so no separate delete is
          // needed first.
          File.Copy(temp_file, file, true);
          File.Delete(temp_file);
      }

      /// <summary>
      /// Load from XML text
      /// </summary>
      public static AppVersionDTOs LoadXML(string xml)
      {

          // Deserializes the whole wrapper, including its Items list, in one call.
          AppVersionDTOs rtnObj = Serializer.DeserializeResponse<AppVersionDTOs>(xml, string.Empty);

          return rtnObj;
      }


      /// <summary>
      /// Load From a file
      /// </summary>
      public static AppVersionDTOs LoadXMLFromFile(string file)
      {
          // The file text goes straight to LoadXML, so the file must hold the wrapper's XML and
          // not a single item's.
          string xmlText = System.IO.File.ReadAllText(file);
          return LoadXML(xmlText);

      }
	    #endregion

    }

}
