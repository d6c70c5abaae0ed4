/*
 * Wraps a list of note DTOs so the whole list can be converted to and from domain entities and
 * sent through XML as one unit. Each element is converted by the single-note methods of
 * DocumentLegalLookupNoteDTO, so this class adds no mapping rules of its own.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
   public class DocumentLegalLookupNoteDTOs
   {
       public DocumentLegalLookupNoteDTOs()
       {
           // A new instance starts with an empty list, so Add works without a null check.
           Items = new List<DocumentLegalLookupNoteDTO>();
       }

    public List<DocumentLegalLookupNoteDTO> Items { get; set; }

    /// <summary>
    /// Keeps the input order. An empty sequence gives empty Items, and a null sequence throws
    /// NullReferenceException.
    /// </summary>
    public static DocumentLegalLookupNoteDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentLegalLookupNote> DocumentLegalLookupNotes)
    {
        DocumentLegalLookupNoteDTOs dtos = new DocumentLegalLookupNoteDTOs();
        DocumentLegalLookupNoteDTO dto = null;
        foreach (var item in DocumentLegalLookupNotes)
        {
            dto = DocumentLegalLookupNoteDTO.GetDTOFromDomainEntity(item);
            dtos.Items.Add(dto);
        }

        return dtos;
    }

    /// <summary>
    /// An instance method that reads only dtos and never this object's own Items. A caller needs
    /// some instance, then passes the list to convert.
    /// </summary>
    public List<DocumentLegalLookupNote> GetDomainEntitiesFromDTOs(DocumentLegalLookupNoteDTOs dtos)
    {
        List<DocumentLegalLookupNote> items = new List<DocumentLegalLookupNote> { };
        DocumentLegalLookupNote item = null;
        foreach (DocumentLegalLookupNoteDTO dto in dtos.Items)
        {
            item = DocumentLegalLookupNoteDTO.GetDomainEntityFromDTO(dto);
            items.Add(item);
        }
        return items;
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
           string contents = ToXML();
           string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
           System.IO.File.WriteAllText(tempFile, contents);
           // Move refuses an existing target, so the destination is cleared first.
           if (System.IO.File.Exists(file))
               System.IO.File.Delete(file);
           System.IO.File.Move(tempFile, file);
           // The temp file has already been moved, so this Delete finds nothing to remove.
           System.IO.File.Delete(tempFile);
       }

       public static DocumentLegalLookupNoteDTOs LoadXML(string xml)
       {
           return Serializer.DeserializeResponse<DocumentLegalLookupNoteDTOs>(xml, "");
       }

       public static DocumentLegalLookupNoteDTOs LoadXMLFromFile(string file)
       {
           string contents = System.IO.File.ReadAllText(file);
           return Serializer.DeserializeResponse<DocumentLegalLookupNoteDTOs>(contents, "");
       }

   }
}
