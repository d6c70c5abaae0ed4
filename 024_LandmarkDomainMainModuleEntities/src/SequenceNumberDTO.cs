/*
 * Carries a sequence number record and three lists of books in a flat, serializable shape, and
 * converts it to and from the SequenceNumber domain entity. The two static converters copy the
 * scalar properties one at a time. They rebuild each book list by creating a new BookDTO or Book
 * for every element, so the result shares no list or book object with its source. ToXML, LoadXML
 * and LoadXMLFromFile pass the object through the shared Serializer, and SaveToXML writes that XML
 * to disk through a temp file. The constructor must create the three lists, because
 * GetDTOFromDomainEntity appends to them without checking.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Mutable class with public setters and no validation, so whatever a caller assigns is carried
    /// through both converters unchanged.
    /// </summary>
    public class SequenceNumberDTO
    {
        /// <summary>
        /// Runs for every new SequenceNumberDTO, including the one GetDTOFromDomainEntity builds,
        /// so the lists below are ready for Add before any conversion starts.
        /// </summary>
        public SequenceNumberDTO()
        {
            // An empty list, not null, stands for no books. If any of these lists is later
            // replaced with null, GetDomainEntityFromDTO throws when it loops over it.
            this.BooksForBookNumber = new List<BookDTO>();
            this.BooksForCFN = new List<BookDTO>();
            this.Books2 = new List<BookDTO>();
        }

        public long Id { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Nullable, so a missing value is null rather than zero, and both converters pass null
        /// through unchanged.
        /// </summary>
        public Nullable<long> SequenceNumber1 { get; set; }
        /// <summary>
        /// CreateByUserId and CreateDate are not nullable, so a DTO that never set them carries 0
        /// and DateTime.MinValue into the entity.
        /// </summary>
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        /// <summary>
        /// ModifyByUserId and ModifyDate stay null until they are assigned, and the converters copy
        /// the null across.
        /// </summary>
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        /// <summary>
        /// Prefix and Format are copied by reference in both directions, and a null value stays
        /// null.
        /// </summary>
        public string Prefix { get; set; }
        public string Format { get; set; }
        /// <summary>
        /// Filled by GetDTOFromDomainEntity from the entity list of the same name, with one new
        /// BookDTO per book in the same order.
        /// </summary>
        public List<BookDTO> BooksForBookNumber { get; set; }
        /// <summary>
        /// Filled the same way as BooksForBookNumber, taken from the entity's BooksForCFN.
        /// </summary>
        public List<BookDTO> BooksForCFN { get; set; }
        /// <summary>
        /// Filled the same way from the entity's Books2. The three lists are copied independently
        /// and none of them is filtered.
        /// </summary>
        public List<BookDTO> Books2 { get; set; }
    
        /// <summary>
        /// Builds a DTO from a SequenceNumber: first the nine scalar properties, then each of the
        /// three book lists in its own loop. The item and all three of its book lists must be
        /// non-null, otherwise a NullReferenceException is thrown and no DTO is returned. Example:
        /// an entity with two books in BooksForBookNumber, one in BooksForCFN and none in Books2
        /// gives a DTO whose lists hold 2, 1 and 0 BookDTOs.
        /// </summary>
        public static SequenceNumberDTO GetDTOFromDomainEntity(SequenceNumber item)
        {
            // The constructor has already created three empty lists here, and the Add calls below
            // depend on them.
            var result = new SequenceNumberDTO();
            result.Id=item.Id;
            result.Code=item.Code;
            result.SequenceNumber1=item.SequenceNumber1;
            result.CreateByUserId=item.CreateByUserId;
            result.CreateDate=item.CreateDate;
            result.ModifyByUserId=item.ModifyByUserId;
            result.ModifyDate=item.ModifyDate;
            result.Prefix=item.Prefix;
            result.Format=item.Format;
            // Iterates in the entity list's own order. An empty list leaves the DTO list empty.
            foreach(var bookfor_booknumber in item.BooksForBookNumber)
            {
                // A fresh BookDTO for every book, so later edits to the DTO never reach the
                // entity's book objects. Only the properties assigned below are carried, and any
                // other property of BookDTO keeps its default value.
                var tmp=new Landmark.Domain.MainModule.Entities.BookDTO();
                tmp.Id=bookfor_booknumber.Id;
                tmp.Code=bookfor_booknumber.Code;
                tmp.Description=bookfor_booknumber.Description;
                tmp.StartDate=bookfor_booknumber.StartDate;
                tmp.EndDate=bookfor_booknumber.EndDate;
                tmp.Active=bookfor_booknumber.Active;
                tmp.MaxPageCount=bookfor_booknumber.MaxPageCount;
                // EndorsementId and the other Id and SequenceId values below are copied as plain
                // key values, and no referenced object is copied with them.
                tmp.EndorsementId=bookfor_booknumber.EndorsementId;
                tmp.BookNumberSequenceId=bookfor_booknumber.BookNumberSequenceId;
                tmp.CFNSequenceId=bookfor_booknumber.CFNSequenceId;
                tmp.ReleasedThroughDate=bookfor_booknumber.ReleasedThroughDate;
                tmp.ReleasedThroughBookNumber=bookfor_booknumber.ReleasedThroughBookNumber;
                tmp.ReleasedThroughPageNumber=bookfor_booknumber.ReleasedThroughPageNumber;
                tmp.ReleasedThroughCFN=bookfor_booknumber.ReleasedThroughCFN;
                tmp.CreateByUserId=bookfor_booknumber.CreateByUserId;
                tmp.CreateDate=bookfor_booknumber.CreateDate;
                tmp.ModifyByUserId=bookfor_booknumber.ModifyByUserId;
                tmp.ModifyDate=bookfor_booknumber.ModifyDate;
                tmp.EndorsementMiddlePageId=bookfor_booknumber.EndorsementMiddlePageId;
                tmp.EndorsementLastPageId=bookfor_booknumber.EndorsementLastPageId;
                tmp.PageSequenceId=bookfor_booknumber.PageSequenceId;
                tmp.EndorsementLabelId=bookfor_booknumber.EndorsementLabelId;
                tmp.EndorsementCheckId=bookfor_booknumber.EndorsementCheckId;
                tmp.EarliestDateRepresented=bookfor_booknumber.EarliestDateRepresented;
                tmp.EndorsementCoverPageId=bookfor_booknumber.EndorsementCoverPageId;
                tmp.EndorsementTrailingPageId=bookfor_booknumber.EndorsementTrailingPageId;
                tmp.AllowedOveragePageCount=bookfor_booknumber.AllowedOveragePageCount;
                tmp.EndorsementCopyLabelId=bookfor_booknumber.EndorsementCopyLabelId;
                tmp.HideBook=bookfor_booknumber.HideBook;
                // Add appends, so the BookDTO at index i matches the entity's book at index i.
                result.BooksForBookNumber.Add(tmp);
            }
            // The same property-by-property copy for BooksForCFN. A book object that appears in
            // both lists becomes two separate BookDTO objects.
            foreach(var bookfor_cfn in item.BooksForCFN)
            {
                var tmp=new Landmark.Domain.MainModule.Entities.BookDTO();
                tmp.Id=bookfor_cfn.Id;
                tmp.Code=bookfor_cfn.Code;
                tmp.Description=bookfor_cfn.Description;
                tmp.StartDate=bookfor_cfn.StartDate;
                tmp.EndDate=bookfor_cfn.EndDate;
                tmp.Active=bookfor_cfn.Active;
                tmp.MaxPageCount=bookfor_cfn.MaxPageCount;
                tmp.EndorsementId=bookfor_cfn.EndorsementId;
                tmp.BookNumberSequenceId=bookfor_cfn.BookNumberSequenceId;
                tmp.CFNSequenceId=bookfor_cfn.CFNSequenceId;
                tmp.ReleasedThroughDate=bookfor_cfn.ReleasedThroughDate;
                tmp.ReleasedThroughBookNumber=bookfor_cfn.ReleasedThroughBookNumber;
                tmp.ReleasedThroughPageNumber=bookfor_cfn.ReleasedThroughPageNumber;
                tmp.ReleasedThroughCFN=bookfor_cfn.ReleasedThroughCFN;
                tmp.CreateByUserId=bookfor_cfn.CreateByUserId;
                tmp.CreateDate=bookfor_cfn.CreateDate;
                tmp.ModifyByUserId=bookfor_cfn.ModifyByUserId;
                tmp.ModifyDate=bookfor_cfn.ModifyDate;
                tmp.EndorsementMiddlePageId=bookfor_cfn.EndorsementMiddlePageId;
                tmp.EndorsementLastPageId=bookfor_cfn.EndorsementLastPageId;
                tmp.PageSequenceId=bookfor_cfn.PageSequenceId;
                tmp.EndorsementLabelId=bookfor_cfn.EndorsementLabelId;
                tmp.EndorsementCheckId=bookfor_cfn.EndorsementCheckId;
                tmp.EarliestDateRepresented=bookfor_cfn.EarliestDateRepresented;
                tmp.EndorsementCoverPageId=bookfor_cfn.EndorsementCoverPageId;
                tmp.EndorsementTrailingPageId=bookfor_cfn.EndorsementTrailingPageId;
                tmp.AllowedOveragePageCount=bookfor_cfn.AllowedOveragePageCount;
                tmp.EndorsementCopyLabelId=bookfor_cfn.EndorsementCopyLabelId;
                tmp.HideBook=bookfor_cfn.HideBook;
                result.BooksForCFN.Add(tmp);
            }
            // A third identical loop, for Books2. Changing the set of book properties means
            // editing all six loops in this file in the same way.
            foreach(var book2 in item.Books2)
            {
                var tmp=new Landmark.Domain.MainModule.Entities.BookDTO();
                tmp.Id=book2.Id;
                tmp.Code=book2.Code;
                tmp.Description=book2.Description;
                tmp.StartDate=book2.StartDate;
                tmp.EndDate=book2.EndDate;
                tmp.Active=book2.Active;
                tmp.MaxPageCount=book2.MaxPageCount;
                tmp.EndorsementId=book2.EndorsementId;
                tmp.BookNumberSequenceId=book2.BookNumberSequenceId;
                tmp.CFNSequenceId=book2.CFNSequenceId;
                tmp.ReleasedThroughDate=book2.ReleasedThroughDate;
                tmp.ReleasedThroughBookNumber=book2.ReleasedThroughBookNumber;
                tmp.ReleasedThroughPageNumber=book2.ReleasedThroughPageNumber;
                tmp.ReleasedThroughCFN=book2.ReleasedThroughCFN;
                tmp.CreateByUserId=book2.CreateByUserId;
                tmp.CreateDate=book2.CreateDate;
                tmp.ModifyByUserId=book2.ModifyByUserId;
                tmp.ModifyDate=book2.ModifyDate;
                tmp.EndorsementMiddlePageId=book2.EndorsementMiddlePageId;
                tmp.EndorsementLastPageId=book2.EndorsementLastPageId;
                tmp.PageSequenceId=book2.PageSequenceId;
                tmp.EndorsementLabelId=book2.EndorsementLabelId;
                tmp.EndorsementCheckId=book2.EndorsementCheckId;
                tmp.EarliestDateRepresented=book2.EarliestDateRepresented;
                tmp.EndorsementCoverPageId=book2.EndorsementCoverPageId;
                tmp.EndorsementTrailingPageId=book2.EndorsementTrailingPageId;
                tmp.AllowedOveragePageCount=book2.AllowedOveragePageCount;
                tmp.EndorsementCopyLabelId=book2.EndorsementCopyLabelId;
                tmp.HideBook=book2.HideBook;
                result.Books2.Add(tmp);
            }
            // Apart from string instances, which cannot be changed in place, the returned DTO
            // shares nothing with item.
            return result;
        }
        
        /// <summary>
        /// Reverse of GetDTOFromDomainEntity, with the same order of steps. The DTO and its three
        /// lists must be non-null: a DTO made with new has them, but one whose list was set to null
        /// throws here. Books are added straight into the new entity's collections, so those
        /// collections must already exist once SequenceNumber is constructed.
        /// </summary>
        public static SequenceNumber GetDomainEntityFromDTO(SequenceNumberDTO item)
        {
            // Every property that is not set below keeps whatever value SequenceNumber's
            // constructor gives it.
            var result = new SequenceNumber();
            result.Id=item.Id;
            result.Code=item.Code;
            result.SequenceNumber1=item.SequenceNumber1;
            result.CreateByUserId=item.CreateByUserId;
            result.CreateDate=item.CreateDate;
            result.ModifyByUserId=item.ModifyByUserId;
            result.ModifyDate=item.ModifyDate;
            result.Prefix=item.Prefix;
            result.Format=item.Format;
            // Keeps the DTO list's order. For example, BookDTOs with Ids 7 and 3 become Books with
            // Ids 7 and 3, in that order.
            foreach(var bookfor_booknumber in item.BooksForBookNumber)
            {
                // A new Book for each BookDTO, carrying the DTO's Id, so the entity keeps the key
                // values it was serialized with.
                var tmp=new Landmark.Domain.MainModule.Entities.Book();
                tmp.Id=bookfor_booknumber.Id;
                tmp.Code=bookfor_booknumber.Code;
                tmp.Description=bookfor_booknumber.Description;
                tmp.StartDate=bookfor_booknumber.StartDate;
                tmp.EndDate=bookfor_booknumber.EndDate;
                tmp.Active=bookfor_booknumber.Active;
                tmp.MaxPageCount=bookfor_booknumber.MaxPageCount;
                tmp.EndorsementId=bookfor_booknumber.EndorsementId;
                tmp.BookNumberSequenceId=bookfor_booknumber.BookNumberSequenceId;
                tmp.CFNSequenceId=bookfor_booknumber.CFNSequenceId;
                tmp.ReleasedThroughDate=bookfor_booknumber.ReleasedThroughDate;
                tmp.ReleasedThroughBookNumber=bookfor_booknumber.ReleasedThroughBookNumber;
                tmp.ReleasedThroughPageNumber=bookfor_booknumber.ReleasedThroughPageNumber;
                tmp.ReleasedThroughCFN=bookfor_booknumber.ReleasedThroughCFN;
                tmp.CreateByUserId=bookfor_booknumber.CreateByUserId;
                tmp.CreateDate=bookfor_booknumber.CreateDate;
                tmp.ModifyByUserId=bookfor_booknumber.ModifyByUserId;
                tmp.ModifyDate=bookfor_booknumber.ModifyDate;
                tmp.EndorsementMiddlePageId=bookfor_booknumber.EndorsementMiddlePageId;
                tmp.EndorsementLastPageId=bookfor_booknumber.EndorsementLastPageId;
                tmp.PageSequenceId=bookfor_booknumber.PageSequenceId;
                tmp.EndorsementLabelId=bookfor_booknumber.EndorsementLabelId;
                tmp.EndorsementCheckId=bookfor_booknumber.EndorsementCheckId;
                tmp.EarliestDateRepresented=bookfor_booknumber.EarliestDateRepresented;
                tmp.EndorsementCoverPageId=bookfor_booknumber.EndorsementCoverPageId;
                tmp.EndorsementTrailingPageId=bookfor_booknumber.EndorsementTrailingPageId;
                tmp.AllowedOveragePageCount=bookfor_booknumber.AllowedOveragePageCount;
                tmp.EndorsementCopyLabelId=bookfor_booknumber.EndorsementCopyLabelId;
                tmp.HideBook=bookfor_booknumber.HideBook;
                // Appends to the entity's own collection, which is never replaced here.
                result.BooksForBookNumber.Add(tmp);
            }
            // The same copy for BooksForCFN.
            foreach(var bookfor_cfn in item.BooksForCFN)
            {
                var tmp=new Landmark.Domain.MainModule.Entities.Book();
                tmp.Id=bookfor_cfn.Id;
                tmp.Code=bookfor_cfn.Code;
                tmp.Description=bookfor_cfn.Description;
                tmp.StartDate=bookfor_cfn.StartDate;
                tmp.EndDate=bookfor_cfn.EndDate;
                tmp.Active=bookfor_cfn.Active;
                tmp.MaxPageCount=bookfor_cfn.MaxPageCount;
                tmp.EndorsementId=bookfor_cfn.EndorsementId;
                tmp.BookNumberSequenceId=bookfor_cfn.BookNumberSequenceId;
                tmp.CFNSequenceId=bookfor_cfn.CFNSequenceId;
                tmp.ReleasedThroughDate=bookfor_cfn.ReleasedThroughDate;
                tmp.ReleasedThroughBookNumber=bookfor_cfn.ReleasedThroughBookNumber;
                tmp.ReleasedThroughPageNumber=bookfor_cfn.ReleasedThroughPageNumber;
                tmp.ReleasedThroughCFN=bookfor_cfn.ReleasedThroughCFN;
                tmp.CreateByUserId=bookfor_cfn.CreateByUserId;
                tmp.CreateDate=bookfor_cfn.CreateDate;
                tmp.ModifyByUserId=bookfor_cfn.ModifyByUserId;
                tmp.ModifyDate=bookfor_cfn.ModifyDate;
                tmp.EndorsementMiddlePageId=bookfor_cfn.EndorsementMiddlePageId;
                tmp.EndorsementLastPageId=bookfor_cfn.EndorsementLastPageId;
                tmp.PageSequenceId=bookfor_cfn.PageSequenceId;
                tmp.EndorsementLabelId=bookfor_cfn.EndorsementLabelId;
                tmp.EndorsementCheckId=bookfor_cfn.EndorsementCheckId;
                tmp.EarliestDateRepresented=bookfor_cfn.EarliestDateRepresented;
                tmp.EndorsementCoverPageId=bookfor_cfn.EndorsementCoverPageId;
                tmp.EndorsementTrailingPageId=bookfor_cfn.EndorsementTrailingPageId;
                tmp.AllowedOveragePageCount=bookfor_cfn.AllowedOveragePageCount;
                tmp.EndorsementCopyLabelId=bookfor_cfn.EndorsementCopyLabelId;
                tmp.HideBook=bookfor_cfn.HideBook;
                result.BooksForCFN.Add(tmp);
            }
            // The same copy for Books2, which completes the three lists.
            foreach(var book2 in item.Books2)
            {
                var tmp=new Landmark.Domain.MainModule.Entities.Book();
                tmp.Id=book2.Id;
                tmp.Code=book2.Code;
                tmp.Description=book2.Description;
                tmp.StartDate=book2.StartDate;
                tmp.EndDate=book2.EndDate;
                tmp.Active=book2.Active;
                tmp.MaxPageCount=book2.MaxPageCount;
                tmp.EndorsementId=book2.EndorsementId;
                tmp.BookNumberSequenceId=book2.BookNumberSequenceId;
                tmp.CFNSequenceId=book2.CFNSequenceId;
                tmp.ReleasedThroughDate=book2.ReleasedThroughDate;
                tmp.ReleasedThroughBookNumber=book2.ReleasedThroughBookNumber;
                tmp.ReleasedThroughPageNumber=book2.ReleasedThroughPageNumber;
                tmp.ReleasedThroughCFN=book2.ReleasedThroughCFN;
                tmp.CreateByUserId=book2.CreateByUserId;
                tmp.CreateDate=book2.CreateDate;
                tmp.ModifyByUserId=book2.ModifyByUserId;
                tmp.ModifyDate=book2.ModifyDate;
                tmp.EndorsementMiddlePageId=book2.EndorsementMiddlePageId;
                tmp.EndorsementLastPageId=book2.EndorsementLastPageId;
                tmp.PageSequenceId=book2.PageSequenceId;
                tmp.EndorsementLabelId=book2.EndorsementLabelId;
                tmp.EndorsementCheckId=book2.EndorsementCheckId;
                tmp.EarliestDateRepresented=book2.EarliestDateRepresented;
                tmp.EndorsementCoverPageId=book2.EndorsementCoverPageId;
                tmp.EndorsementTrailingPageId=book2.EndorsementTrailingPageId;
                tmp.AllowedOveragePageCount=book2.AllowedOveragePageCount;
                tmp.EndorsementCopyLabelId=book2.EndorsementCopyLabelId;
                tmp.HideBook=book2.HideBook;
                result.Books2.Add(tmp);
            }
            // The entity holds only new Book objects, and nothing in it refers back to the DTO.
            return result;
        }
        
        /// <summary>
        /// Serializes this object through the shared Serializer. The type argument comes from
        /// GetType(), so it is the runtime type of the instance.
        /// </summary>
        public string ToXML()
        {
            // The remaining two arguments are fixed and are the same in every ToXML shown here.
            return Serializer.SerializeResponse(this,
                this.GetType(), false,"");
        }
        
        /// <summary>
        /// Writes the XML to a randomly named file in the temp folder and then moves it to the
        /// target path. File.Move throws if the target already exists, so an older file is removed
        /// first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serialization runs before any file is written, so an exception from the serializer
            // leaves both the temp folder and the target untouched.
            var s = ToXML();
            // GetRandomFileName only makes up a name and creates no file, so two saves running at
            // once write to different temp paths.
            var tempfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // Creates the temp file as UTF-8 text, or overwrites a file that already has the same
            // name.
            System.IO.File.WriteAllText(tempfile, s);
            // If the target is read-only or locked, Delete throws here and the save stops, with
            // the XML left in the temp file.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // The target's folder must exist. If it does not, Move throws and the temp file stays
            // in the temp folder.
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        
        /// <summary>
        /// Parses XML that is already in memory and opens no file. Any exception from the
        /// serializer propagates, because nothing here catches it.
        /// </summary>
        public static SequenceNumberDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SequenceNumberDTO>(xml,"");
        }
        
        public static SequenceNumberDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file as one string, and a missing file throws FileNotFoundException.
            // The encoding is taken from a byte order mark, or assumed to be UTF-8, which matches
            // what SaveToXML writes.
            var x = System.IO.File.ReadAllText(file);
            // Once the text is read, deserialization is the same as in LoadXML.
            return Serializer.DeserializeResponse<SequenceNumberDTO>(x,"");
        }
    }
}
