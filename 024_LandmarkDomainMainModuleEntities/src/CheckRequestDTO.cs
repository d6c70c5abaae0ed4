/*
 * Converts check-request records between the domain CheckRequest entity and the serializable
 * CheckRequestDTO, and stores them as text through the shared Serializer. Each conversion builds a
 * new object and copies every property across one to one. No field is computed, checked or
 * reformatted. CheckRequestDTOs wraps a List of these DTOs and loops over the single-record
 * converters. Saving writes the ToXML text to a temporary file and moves it onto the target.
 * Loading hands a string or a file's full text to Serializer.DeserializeResponse.
 */
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Plain property bag with a parameterless constructor so the serializer can create and fill
    /// it; it holds no references to other records, only ids such as OrderId.
    /// </summary>
    public class CheckRequestDTO
    {
        public CheckRequestDTO()
        {
        }

        public long Id { get; set; }


        public long? OrderId { get; set; }


        /// <summary>
        /// Copied as given; a null amount stays null through both conversions and is not treated as
        /// zero here.
        /// </summary>
        public decimal? Amount { get; set; }


        public System.DateTime? RequestDate { get; set; }


        public string ReceiptName { get; set; }


        public string Address1 { get; set; }


        public string Address2 { get; set; }


        public string City { get; set; }


        public string State { get; set; }


        public string Zip { get; set; }


        /// <summary>
        /// Free-form string; no allowed set of values is enforced anywhere in this class.
        /// </summary>
        public string Status { get; set; }


        public string Note { get; set; }


        public long? CashierByUserId { get; set; }


        public System.DateTime? CashierDate { get; set; }


        public long? VoidByUserId { get; set; }


        public System.DateTime? VoidDate { get; set; }


        public System.DateTime? PriorCashierDate { get; set; }


        public string Location { get; set; }


        public long? CheckRequestNumber { get; set; }


        public string CheckNumber { get; set; }


        public System.DateTime? CheckDate { get; set; }


        /// <summary>
        /// The three escrow amounts are copied independently, and nothing here checks that the
        /// before balance minus the applied amount equals the after balance.
        /// </summary>
        public decimal? EscrowBalanceBefore { get; set; }


        public decimal? EscrowAmountApplied { get; set; }


        public decimal? EscrowBalanceAfter { get; set; }


        /// <summary>
        /// Non-nullable, unlike the modify fields, so an unset DTO carries 0 here and
        /// DateTime.MinValue in CreateDate.
        /// </summary>
        public long CreateByUserId { get; set; }


        public System.DateTime CreateDate { get; set; }


        public long? ModifyByUserId { get; set; }


        public System.DateTime? ModifyDate { get; set; }


        /// <summary>
        /// Extra name lines and the care-of line are strings passed through unchanged; empty and
        /// null are kept distinct.
        /// </summary>
        public string CheckNameLine2 { get; set; }


        public string CheckNameLine3 { get; set; }


        public string CheckNameLine4 { get; set; }


        public string CheckNameCareOf { get; set; }


        /// <summary>
        /// Returns a new DTO with every property taken from the entity; a null item throws
        /// NullReferenceException at the first property read.
        /// </summary>
        public static CheckRequestDTO GetDTOFromDomainEntity(CheckRequest item)
        {
            CheckRequestDTO dto = new CheckRequestDTO
            {
                Id = item.Id,
                OrderId = item.OrderId,
                Amount = item.Amount,
                RequestDate = item.RequestDate,
                ReceiptName = item.ReceiptName,
                Address1 = item.Address1,
                Address2 = item.Address2,
                City = item.City,
                State = item.State,
                Zip = item.Zip,
                Status = item.Status,
                Note = item.Note,
                CashierByUserId = item.CashierByUserId,
                CashierDate = item.CashierDate,
                VoidByUserId = item.VoidByUserId,
                VoidDate = item.VoidDate,
                PriorCashierDate = item.PriorCashierDate,
                Location = item.Location,
                CheckRequestNumber = item.CheckRequestNumber,
                CheckNumber = item.CheckNumber,
                CheckDate = item.CheckDate,
                EscrowBalanceBefore = item.EscrowBalanceBefore,
                EscrowAmountApplied = item.EscrowAmountApplied,
                EscrowBalanceAfter = item.EscrowBalanceAfter,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                CheckNameLine2 = item.CheckNameLine2,
                CheckNameLine3 = item.CheckNameLine3,
                CheckNameLine4 = item.CheckNameLine4,
                CheckNameCareOf = item.CheckNameCareOf
            };
            return dto;
        }

        /// <summary>
        /// Inverse of GetDTOFromDomainEntity; both property lists must be kept identical, or a
        /// value is lost on a round trip through the DTO.
        /// </summary>
        public static CheckRequest GetDomainEntityFromDTO(CheckRequestDTO item)
        {
            CheckRequest entity = new CheckRequest
            {
                Id = item.Id,
                OrderId = item.OrderId,
                Amount = item.Amount,
                RequestDate = item.RequestDate,
                ReceiptName = item.ReceiptName,
                Address1 = item.Address1,
                Address2 = item.Address2,
                City = item.City,
                State = item.State,
                Zip = item.Zip,
                Status = item.Status,
                Note = item.Note,
                CashierByUserId = item.CashierByUserId,
                CashierDate = item.CashierDate,
                VoidByUserId = item.VoidByUserId,
                VoidDate = item.VoidDate,
                PriorCashierDate = item.PriorCashierDate,
                Location = item.Location,
                CheckRequestNumber = item.CheckRequestNumber,
                CheckNumber = item.CheckNumber,
                CheckDate = item.CheckDate,
                EscrowBalanceBefore = item.EscrowBalanceBefore,
                EscrowAmountApplied = item.EscrowAmountApplied,
                EscrowBalanceAfter = item.EscrowBalanceAfter,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                CheckNameLine2 = item.CheckNameLine2,
                CheckNameLine3 = item.CheckNameLine3,
                CheckNameLine4 = item.CheckNameLine4,
                CheckNameCareOf = item.CheckNameCareOf
            };
            return entity;
        }

        public string ToXML()
        {
            // The runtime type is passed, so the serializer sees this instance's concrete type.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());

        }

        /// <summary>
        /// The text is written in full to a randomly named temp file first, so an error during
        /// writing leaves the existing target in place.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml);
            // File.Move refuses an existing destination, so the current file is deleted
            // immediately before the move.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        /// <summary>
        /// Input is serialized text, not a file path.
        /// </summary>
        public static CheckRequestDTO LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CheckRequestDTO>(xml);
        }

        /// <summary>
        /// Loads the entire file as a string and then deserializes it as LoadXML does; a missing or
        /// unreadable file throws from File.ReadAllText.
        /// </summary>
        public static CheckRequestDTO LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CheckRequestDTO>(xml);
        }
    }

    /// <summary>
    /// Wrapper that lets a whole list of check requests be serialized, saved and loaded as one
    /// document.
    /// </summary>
    public class CheckRequestDTOs
    {
        public CheckRequestDTOs()
        {
            // Items is never null after construction, which the conversion loop below relies on
            // when it calls Add.
            Items = new List<CheckRequestDTO>();
        }

        public List<CheckRequestDTO> Items { get; set; }

        /// <summary>
        /// Maps each entity in order through GetDTOFromDomainEntity. For example, three entities
        /// give three Items in the same order, and an empty sequence gives an empty list. A null
        /// sequence throws.
        /// </summary>
        public static CheckRequestDTOs GetDTOsFromDomainEntities(IEnumerable<CheckRequest> CheckRequests)
        {
            CheckRequestDTOs dtos = new CheckRequestDTOs();
            CheckRequestDTO dto = null;
            foreach (var entity in CheckRequests)
            {
                dto = CheckRequestDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Works on the dtos argument only, not on this instance's Items; a null dtos, null Items
        /// or null element throws.
        /// </summary>
        public List<CheckRequest> GetDomainEntitiesFromDTOs(CheckRequestDTOs dtos)
        {
            List<CheckRequest> entities = new List<CheckRequest>();
            CheckRequest entity = null;
            foreach (var dto in dtos.Items)
            {
                entity = CheckRequestDTO.GetDomainEntityFromDTO(dto);
                entities.Add(entity);
            }
            return entities;
        }

        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());

        }

        /// <summary>
        /// Same write-to-temp, delete-target, move sequence as the single-record SaveToXML.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        /// <summary>
        /// Text must describe the CheckRequestDTOs wrapper, as written by this class's ToXML, not a
        /// single CheckRequestDTO.
        /// </summary>
        public static CheckRequestDTOs LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CheckRequestDTOs>(xml);
        }

        /// <summary>
        /// Reads the full file before deserializing, so the whole list is held in memory at once.
        /// </summary>
        public static CheckRequestDTOs LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<CheckRequestDTOs>(xml);
        }
    }
}
