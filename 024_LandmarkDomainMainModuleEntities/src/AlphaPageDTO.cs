/*
 * Copies alpha page records between the AlphaPage domain entity and a flat property bag, field by
 * field in both directions, and turns that bag into XML text or files and back. AlphaPageDTOs
 * wraps a list of these bags and runs the per-item copy in source order, so a batch converts
 * exactly like a single record. The XML methods of both classes pass the object's runtime type to
 * the shared Serializer. Saving writes a temporary file and then moves it onto the target. Calls
 * share no state, and each conversion builds new objects.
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
  /// Every property is a public auto-property with no validation, so values from the entity or from
  /// XML are carried over as they are, including nulls in the string and Nullable fields.
  /// </summary>
  public class AlphaPageDTO
    {
      public AlphaPageDTO() { }

      public long Id { get; set; } 
     public System.String AlphaIndex { get; set; } 
     public System.String Status { get; set; } 
     public System.String ImageShare { get; set; } 
     public System.String ImagePath { get; set; } 
     public System.String RollNumber { get; set; } 
     public System.String ImageNumber { get; set; } 
     public System.Nullable<int> SequenceNumber { get; set; } 
     public System.String IndexText { get; set; } 
     public System.String QuickIndexText { get; set; } 
     /// <summary>
     /// CreateByUserId and CreateDate are not nullable, so a DTO that never had them set reads 0
     /// and DateTime.MinValue rather than null.
     /// </summary>
     public long CreateByUserId { get; set; } 
     public System.DateTime CreateDate { get; set; } 
     public System.Nullable<long> ModifyByUserId { get; set; } 
     public System.Nullable<System.DateTime> ModifyDate { get; set; } 
     public System.String NbSearchType { get; set; } 
     public System.String NbIndexType { get; set; } 
     public System.Nullable<int> NbSection { get; set; } 
     public System.Nullable<int> NbTown { get; set; } 
     public System.Nullable<int> NbRange { get; set; } 
     public System.String NbAdditionsNoFormat { get; set; } 
     public System.String NbAdditions { get; set; } 
     public System.String NbBook { get; set; } 
     public System.String NbPage { get; set; } 
     public System.String NbMigrationRevision { get; set; } 
	 
      /// <summary>
      /// Builds a new DTO by copying each property. Strings are immutable and the other members are
      /// value types, so the result shares nothing mutable with the entity. A null item throws
      /// NullReferenceException on the first read.
      /// </summary>
      public static AlphaPageDTO GetDTOFromDomainEntity(AlphaPage item)
      {
        return new AlphaPageDTO
        {
         Id=item.Id,
		 AlphaIndex=item.AlphaIndex,
		 Status=item.Status,
		 ImageShare=item.ImageShare,
		 ImagePath=item.ImagePath,
		 RollNumber=item.RollNumber,
		 ImageNumber=item.ImageNumber,
		 SequenceNumber=item.SequenceNumber,
		 IndexText=item.IndexText,
		 QuickIndexText=item.QuickIndexText,
		 CreateByUserId=item.CreateByUserId,
		 CreateDate=item.CreateDate,
		 ModifyByUserId=item.ModifyByUserId,
		 ModifyDate=item.ModifyDate,
		 NbSearchType=item.NbSearchType,
		 NbIndexType=item.NbIndexType,
		 NbSection=item.NbSection,
		 NbTown=item.NbTown,
		 NbRange=item.NbRange,
		 NbAdditionsNoFormat=item.NbAdditionsNoFormat,
		 NbAdditions=item.NbAdditions,
		 NbBook=item.NbBook,
		 NbPage=item.NbPage,
		 NbMigrationRevision=item.NbMigrationRevision
	
        };

      }

      /// <summary>
      /// Mirror of GetDTOFromDomainEntity with the same field list. A property added to only one of
      /// the two mappers is dropped without warning when converting in the other direction.
      /// </summary>
      public static AlphaPage GetDomainEntityFromDTO(AlphaPageDTO item)
      {
        return new AlphaPage
        {
         Id=item.Id,
		 AlphaIndex=item.AlphaIndex,
		 Status=item.Status,
		 ImageShare=item.ImageShare,
		 ImagePath=item.ImagePath,
		 RollNumber=item.RollNumber,
		 ImageNumber=item.ImageNumber,
		 SequenceNumber=item.SequenceNumber,
		 IndexText=item.IndexText,
		 QuickIndexText=item.QuickIndexText,
		 CreateByUserId=item.CreateByUserId,
		 CreateDate=item.CreateDate,
		 ModifyByUserId=item.ModifyByUserId,
		 ModifyDate=item.ModifyDate,
		 NbSearchType=item.NbSearchType,
		 NbIndexType=item.NbIndexType,
		 NbSection=item.NbSection,
		 NbTown=item.NbTown,
		 NbRange=item.NbRange,
		 NbAdditionsNoFormat=item.NbAdditionsNoFormat,
		 NbAdditions=item.NbAdditions,
		 NbBook=item.NbBook,
		 NbPage=item.NbPage,
		 NbMigrationRevision=item.NbMigrationRevision
	
        };


      }
	    #region XML Stuff
      /// <summary>
      /// Serialize a object to XML
      /// </summary>
      public  string ToXML()
      {

          // GetType returns the runtime type, so an instance of a subclass is handed to the
          // Serializer as that subclass rather than as AlphaPageDTO.
          string rtnObj = Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
          return rtnObj;
      }


      /// <summary>
      /// Save to a file using XML
      /// </summary>
      public void SaveToXML(string file)
      {
          string xml = this.ToXML();
          // GetRandomFileName only produces a name and creates nothing on disk, so WriteAllText
          // creates the temp file fresh.
          string temp_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
          File.WriteAllText(temp_file, xml);
          // File.Move fails if the target exists, so an existing file is removed first.
          if (File.Exists(file)) File.Delete(file);
          File.Move(temp_file, file);
          // After the move the temp path no longer exists, and File.Delete does not throw for a
          // missing file, so this call raises no error.
          File.Delete(temp_file);
      }

      /// <summary>
      /// Load from XML text
      /// </summary>
      public static AlphaPageDTO LoadXML(string xml)
      {

          // The result comes straight from the Serializer, typed as AlphaPageDTO, and this method
          // adds no checks of its own.
          AlphaPageDTO rtnObj = Serializer.DeserializeResponse<AlphaPageDTO>(xml, string.Empty);

          return rtnObj;
      }


      /// <summary>
      /// Load From a file
      /// </summary>
      public static AlphaPageDTO LoadXMLFromFile(string file)
      {
          // ReadAllText throws if the file is missing or cannot be read, so no parsing is
          // attempted in that case.
          string xmlText = System.IO.File.ReadAllText(file);
          return LoadXML(xmlText);

      }
	    #endregion
    }


    public class AlphaPageDTOs
    {
        public AlphaPageDTOs()
        {
            // A new instance starts with an empty list rather than null. The public setter can
            // still replace or null it.
            Items = new List<AlphaPageDTO>();
        }
        public List<AlphaPageDTO> Items { get; set; }

        public static AlphaPageDTOs GetDTOsFromDomainEntities(IEnumerable<AlphaPage> AlphaPages)
        {
            AlphaPageDTOs dtos = new AlphaPageDTOs();
            AlphaPageDTO dto = null;
            // Items keep the order of the source. An empty source gives an empty Items list, and a
            // null source throws at the foreach. For example, three entities give three DTOs in
            // the same sequence.
            foreach (var item in AlphaPages)
            {
                dto = AlphaPageDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Although this is an instance method, only the dtos argument is read, and the Items of
        /// the object it is called on do not affect the result.
        /// </summary>
        public List<AlphaPage> GetDomainEntitiesFromDTOs(AlphaPageDTOs dtos)
        {
            List<AlphaPage> domainEntities = new List<AlphaPage>();

            AlphaPage domainEntity = null;

            // A null dtos argument, or one whose Items was set to null, throws
            // NullReferenceException here.
            foreach (var item in dtos.Items)
            {
                domainEntity = AlphaPageDTO.GetDomainEntityFromDTO(item);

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

          // Serializes the wrapper as a whole, with the same runtime-type rule as the single-item
          // ToXML.
          string rtnObj = Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
          return rtnObj;
      }


      /// <summary>
      /// Save to a file using XML
      /// </summary>
      public void SaveToXML(string file)
      {
          string xml = this.ToXML();
          // The write goes through a temp file and a move, as in the single-page save; an existing
          // target is removed first.
          string temp_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
          File.WriteAllText(temp_file, xml);
          if (File.Exists(file)) File.Delete(file);
          File.Move(temp_file, file);
          File.Delete(temp_file);
      }

      /// <summary>
      /// Load from XML text
      /// </summary>
      public static AlphaPageDTOs LoadXML(string xml)
      {

          AlphaPageDTOs rtnObj = Serializer.DeserializeResponse<AlphaPageDTOs>(xml, string.Empty);

          return rtnObj;
      }


      /// <summary>
      /// Load From a file
      /// </summary>
      public static AlphaPageDTOs LoadXMLFromFile(string file)
      {
          string xmlText = System.IO.File.ReadAllText(file);
          return LoadXML(xmlText);

      }
	    #endregion

    }

}
