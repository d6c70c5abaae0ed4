/*
 * Wraps a list of BookDTO items so that a set of books can be mapped and written as one XML
 * document. GetDTOsFromDomainEntities and GetDomainEntitiesFromDTOs pass each item in order
 * through BookDTO's converters. The XML methods mirror those on BookDTO for the list as a whole.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class BookDTOs
    {
        public BookDTOs()
        {
            Items = new List<BookDTO>();
        }

        public List<BookDTO> Items { get; set; }

        /// <summary>
        /// An empty sequence gives an empty Items list; a null Books argument throws when the loop
        /// enumerates it.
        /// </summary>
        public static BookDTOs GetDTOsFromDomainEntities(IEnumerable<Book> Books)
        {
            BookDTOs dtos = new BookDTOs();
            BookDTO item = null;
            foreach (var o in Books)
            {
                item = BookDTO.GetDTOFromDomainEntity(o);
                dtos.Items.Add(item);
            }

            return dtos;
        }

        /// <summary>
        /// Converts the dtos argument rather than this instance's Items, so any instance can do the
        /// work, as in new BookDTOs().GetDomainEntitiesFromDTOs(loaded).
        /// </summary>
        public List<Book> GetDomainEntitiesFromDTOs(BookDTOs dtos)
        {
            List<Book> items = new List<Book>();
            Book item = null;

            foreach (var dto in dtos.Items)
            {
                item = BookDTO.GetDomainEntityFromDTO(dto);
                items.Add(item);
            }

            return items;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }

        /// <summary>
        /// Same temp-then-move write as BookDTO.SaveToXML. An existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml=ToXML();
            String tmpFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tmpFile, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tmpFile, file);
            File.Delete(tmpFile);
        }

        /// <summary>
        /// Counterpart of ToXML for the whole list, with the result type fixed to BookDTOs.
        /// </summary>
        public static BookDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<BookDTOs>(xml, "");
        }

        public static BookDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<BookDTOs>(File.ReadAllText(file), "");
        }
    }
}
