/*
 * Carries one note row belonging to a legal lookup. It is copied to and from the
 * DocumentLegalLookupNote domain entity field by field, and to and from XML through the shared
 * Serializer. SaveToXML writes to a temp file first and then moves that file onto the target.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
   public class DocumentLegalLookupNoteDTO
   {
       public DocumentLegalLookupNoteDTO()
       {
           
       }
	   /// <summary>
	   /// Id and CreateByUserId are longs that default to 0. DocumentLegalLookupId and Sequence are
	   /// nullable and stay null when unset.
	   /// </summary>
	   public long Id {get; set;}
    public long? DocumentLegalLookupId {get; set;}
    public int? Sequence {get; set;}
    public string NoteType {get; set;}
    public string Notes {get; set;}
    public long CreateByUserId {get; set;}
    public DateTime CreateDate {get; set;}
    public long? ModifyByUserId {get; set;}
    public DateTime? ModifyDate {get; set;}

    
    public static DocumentLegalLookupNoteDTO GetDTOFromDomainEntity(DocumentLegalLookupNote item)
    {
        // Copies all nine fields as they are. A null item throws NullReferenceException.
        DocumentLegalLookupNoteDTO dto = new DocumentLegalLookupNoteDTO()
        {
            Id = item.Id,
            DocumentLegalLookupId = item.DocumentLegalLookupId,
            Sequence = item.Sequence,
            NoteType = item.NoteType,
            Notes = item.Notes,
            CreateByUserId = item.CreateByUserId,
            CreateDate = item.CreateDate,
            ModifyByUserId = item.ModifyByUserId,
            ModifyDate = item.ModifyDate

         };
        return dto;
    }

    public static DocumentLegalLookupNote GetDomainEntityFromDTO(DocumentLegalLookupNoteDTO item)
    {
        // Builds a new domain note from the same nine fields, with no validation.
        return new DocumentLegalLookupNote()
        {
            Id = item.Id,
            DocumentLegalLookupId = item.DocumentLegalLookupId,
            Sequence = item.Sequence,
            NoteType = item.NoteType,
            Notes = item.Notes,
            CreateByUserId = item.CreateByUserId,
            CreateDate = item.CreateDate,
            ModifyByUserId = item.ModifyByUserId,
            ModifyDate = item.ModifyDate

        };
    }

       public string ToXML()
       {
           return Serializer.SerializeResponse(this, GetType(), false, "");
       }

       /// <summary>
       /// This saves the value to a file in a temp dir and moves it to the file
       /// specified by the file parameter
       /// </summary>
       public void SaveToXML(string file)
       {
           // Serialization runs before any file is touched.
           string contents = ToXML();
           string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
           System.IO.File.WriteAllText(tempFile, contents);
           // Move throws if the target exists, so an existing target is deleted first. On success
           // the Delete that follows finds no file and does nothing.
           if (System.IO.File.Exists(file))
               System.IO.File.Delete(file);
           System.IO.File.Move(tempFile, file);
           System.IO.File.Delete(tempFile);
       }

       public static DocumentLegalLookupNoteDTO LoadXML(string xml)
       {
           return Serializer.DeserializeResponse<DocumentLegalLookupNoteDTO>(xml, "");
       }

       /// <summary>
       /// Reads the entire file. A missing file throws FileNotFoundException.
       /// </summary>
       public static DocumentLegalLookupNoteDTO LoadXMLFromFile(string file)
       {
           string contents = System.IO.File.ReadAllText(file);
           return Serializer.DeserializeResponse<DocumentLegalLookupNoteDTO>(contents, "");
       }
    }
}
