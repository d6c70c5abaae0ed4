/*
 * Carries one queue record and its redaction requests as a plain object that can be mapped to and
 * from the Queue entity, and written to or read back from serialized text. GetDTOFromDomainEntity
 * and GetDomainEntityFromDTO each copy the same sixteen scalar properties by hand. Each also
 * rebuilds the redaction request list as new child objects, so the two sides never share child
 * instances. ToXML passes the object to Serializer, SaveToXML writes that text to disk through a
 * temp file, and LoadXML and LoadXMLFromFile turn text back into a new QueueDTO.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Concurrent;

namespace Landmark.Domain.MainModule.Entities
{
    public class QueueDTO
    {
        /// <summary>
        /// The list is created here so GetDTOFromDomainEntity can Add to it without a null check.
        /// No other property is set, so Id and CreateByUserId start at 0, CreateDate at
        /// DateTime.MinValue, and every nullable property at null.
        /// </summary>
        public QueueDTO()
        {


            RedactionRequests = new List<RedactionRequestDTO>();

        }

              
        public System.Int64 Id { get; set; }
  
        public System.Int32? QueueType { get; set; }
  
        public System.Int64? DocumentId { get; set; }
  
        public System.String Description { get; set; }
  
        public System.String Comment { get; set; }
  
        public System.Int64? OwnerId { get; set; }

        public System.String OwnerName { get; set; }

        public System.DateTime? CompleteDate { get; set; }
  
        public System.Int64 CreateByUserId { get; set; }
  
        public System.DateTime CreateDate { get; set; }
  
        public System.Int64? ModifyByUserId { get; set; }
  
        public System.DateTime? ModifyDate { get; set; }
  
        public System.Boolean? Hold { get; set; }
  
        public System.Int64? HoldId { get; set; }
  
        public System.DateTime? HoldDate { get; set; }

        public System.Int64? OrderId { get; set; } 

              
             /// <summary>
             /// The setter replaces the whole list. If it is set to null, GetDomainEntityFromDTO
             /// throws when its loop reads it.
             /// </summary>
             public List<RedactionRequestDTO> RedactionRequests { get; set; }

   

        /// <summary>
        /// Throws NullReferenceException when item is null, or when item.RedactionRequests is null,
        /// because the loop reads the list without a check. Example: a Queue with two redaction
        /// requests gives a DTO whose list holds two new RedactionRequestDTO objects in the same
        /// order.
        /// </summary>
        public static QueueDTO GetDTOFromDomainEntity(Queue item)
        {
            QueueDTO dto = new QueueDTO();
            dto.Id = item.Id;
            dto.QueueType = item.QueueType;
            dto.DocumentId = item.DocumentId;
            dto.Description = item.Description;
            dto.Comment = item.Comment;
            dto.OwnerId = item.OwnerId;
            dto.OwnerName = item.OwnerName;
            dto.CompleteDate = item.CompleteDate;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Hold = item.Hold;
            dto.HoldId = item.HoldId;
            dto.HoldDate = item.HoldDate;
            dto.OrderId = item.OrderId; 

                
             // Each child gets twelve properties copied. QueueId comes from the child itself and
             // is not set from the parent's Id, so a child whose QueueId differs keeps its own
             // value.
             foreach(RedactionRequest redactionrequest in item.RedactionRequests)
             {
                RedactionRequestDTO rredactionrequest = new RedactionRequestDTO();
                rredactionrequest.Id = redactionrequest.Id;
                rredactionrequest.Name = redactionrequest.Name;
                rredactionrequest.Email = redactionrequest.Email;
                rredactionrequest.Notes = redactionrequest.Notes;
                rredactionrequest.QueueId = redactionrequest.QueueId;
                rredactionrequest.CreateByUserId = redactionrequest.CreateByUserId;
                rredactionrequest.CreateDate = redactionrequest.CreateDate;
                rredactionrequest.ModifyByUserId = redactionrequest.ModifyByUserId;
                rredactionrequest.ModifyDate = redactionrequest.ModifyDate;
                rredactionrequest.AcceptedDate = redactionrequest.AcceptedDate;
                rredactionrequest.RejectedDate = redactionrequest.RejectedDate;
                rredactionrequest.DocumentId = redactionrequest.DocumentId;
                dto.RedactionRequests.Add(rredactionrequest);
             }  
     
             


            return dto;
        }

        /// <summary>
        /// Mirror of GetDTOFromDomainEntity, copying the same sixteen properties back. The Add in
        /// the loop relies on new Queue() already holding a RedactionRequests collection. Children
        /// with duplicate Ids are copied as separate entities, and nothing checks them.
        /// </summary>
        public static Queue GetDomainEntityFromDTO(QueueDTO item)
        {
            Queue queue = new Queue();
            queue.Id = item.Id;
            queue.QueueType = item.QueueType;
            queue.DocumentId = item.DocumentId;
            queue.Description = item.Description;
            queue.Comment = item.Comment;
            queue.OwnerId = item.OwnerId;
            queue.OwnerName = item.OwnerName;
            queue.CompleteDate = item.CompleteDate;
            queue.CreateByUserId = item.CreateByUserId;
            queue.CreateDate = item.CreateDate;
            queue.ModifyByUserId = item.ModifyByUserId;
            queue.ModifyDate = item.ModifyDate;
            queue.Hold = item.Hold;
            queue.HoldId = item.HoldId;
            queue.HoldDate = item.HoldDate;
            queue.OrderId = item.OrderId; 

                
             // List order is kept, and each DTO child becomes a new RedactionRequest with the same
             // twelve properties.
             foreach(RedactionRequestDTO redactionrequestdto in item.RedactionRequests)
             {
                RedactionRequest redactionrequest= new RedactionRequest();
                redactionrequest.Id = redactionrequestdto.Id;
                redactionrequest.Name = redactionrequestdto.Name;
                redactionrequest.Email = redactionrequestdto.Email;
                redactionrequest.Notes = redactionrequestdto.Notes;
                redactionrequest.QueueId = redactionrequestdto.QueueId;
                redactionrequest.CreateByUserId = redactionrequestdto.CreateByUserId;
                redactionrequest.CreateDate = redactionrequestdto.CreateDate;
                redactionrequest.ModifyByUserId = redactionrequestdto.ModifyByUserId;
                redactionrequest.ModifyDate = redactionrequestdto.ModifyDate;
                redactionrequest.AcceptedDate = redactionrequestdto.AcceptedDate;
                redactionrequest.RejectedDate = redactionrequestdto.RejectedDate;
                redactionrequest.DocumentId = redactionrequestdto.DocumentId;
                queue.RedactionRequests.Add(redactionrequest);
             }  
     
             


            return queue;
        }


        /// <summary>
        /// Passes the runtime type rather than typeof(QueueDTO), so an instance of a derived class
        /// is handed to Serializer under its own type.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes the XML to a randomly named file in the temp folder first, then moves it onto the
        /// target path. File.Move throws if the target already exists, so an existing file is
        /// deleted first. After a successful move the temp path no longer exists, and File.Delete on
        /// a missing file does nothing.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string safeTmpFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(safeTmpFilePath, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // If WriteAllText or Move throws, the exception propagates and the Delete below is not
            // reached. A failed Move leaves the temp file in the temp folder, and any old target
            // has already been removed.
            System.IO.File.Move(safeTmpFilePath, file);
            System.IO.File.Delete(safeTmpFilePath);
        }

        /// <summary>
        /// The text must be in the form ToXML produces. The result is a new object, and this call
        /// does no parsing of its own.
        /// </summary>
        public static QueueDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<QueueDTO>(xml);
        }

        public static QueueDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file into memory. File.ReadAllText throws if the file is missing. It
            // detects the encoding from a byte order mark and otherwise reads UTF-8, which matches
            // the BOM-less UTF-8 that File.WriteAllText produces in SaveToXML.
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<QueueDTO>(xml);
        }     
    }
}
