using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
   /// <summary>
   /// Wrapper that gives a list of legal descriptions a single root for XML, using the same save
   /// and load pattern as the single-item class.
   /// </summary>
   public class DocumentLegalLookupDTOs
   {
       public DocumentLegalLookupDTOs()
       {
           Items = new List<DocumentLegalLookupDTO>();
       }

    public List<DocumentLegalLookupDTO> Items { get; set; }

    /// <summary>
    /// Converts each record through DocumentLegalLookupDTO.GetDTOFromDomainEntity, in input order.
    /// An empty sequence gives an empty Items list, and a null sequence throws.
    /// </summary>
    public static DocumentLegalLookupDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentLegalLookup> DocumentLegalLookups)
    {
        DocumentLegalLookupDTOs dtos = new DocumentLegalLookupDTOs();
        DocumentLegalLookupDTO dto = null;
        foreach (var item in DocumentLegalLookups)
        {
            dto = DocumentLegalLookupDTO.GetDTOFromDomainEntity(item);
            dtos.Items.Add(dto);
        }

        return dtos;
    }

    /// <summary>
    /// This reads from the dtos argument, not from this instance's Items, so the instance it is
    /// called on does not affect the result.
    /// </summary>
    public List<DocumentLegalLookup> GetDomainEntitiesFromDTOs(DocumentLegalLookupDTOs dtos)
    {
        List<DocumentLegalLookup> items = new List<DocumentLegalLookup> { };
        DocumentLegalLookup item = null;
        foreach (DocumentLegalLookupDTO dto in dtos.Items)
        {
            item = DocumentLegalLookupDTO.GetDomainEntityFromDTO(dto);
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
           // Move fails if file already exists, so any existing file is removed first. The Delete
           // that follows then targets a path that is already gone.
           if (System.IO.File.Exists(file))
               System.IO.File.Delete(file);
           System.IO.File.Move(tempFile, file);
           System.IO.File.Delete(tempFile);
       }

       public static DocumentLegalLookupDTOs LoadXML(string xml)
       {
           return Serializer.DeserializeResponse<DocumentLegalLookupDTOs>(xml, "");
       }

       public static DocumentLegalLookupDTOs LoadXMLFromFile(string file)
       {
           string contents = System.IO.File.ReadAllText(file);
           return Serializer.DeserializeResponse<DocumentLegalLookupDTOs>(contents, "");
       }

   }
}
