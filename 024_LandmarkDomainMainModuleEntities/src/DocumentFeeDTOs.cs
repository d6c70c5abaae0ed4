/*
 * Converts document fee records between the domain entities DocumentFee and
 * DocumentFeeDisbursement and plain transfer objects, and saves or loads those objects as XML.
 * GetDTOFromDomainEntity copies the fee's scalar properties and builds one
 * DocumentFeeDisbursementDTO per child disbursement, and GetDomainEntityFromDTO reverses this
 * field by field. DocumentFeeDTOs wraps a list and sends each element through those two
 * single-item methods, keeping input order. XML text comes from the shared Serializer. A file save
 * writes to a temp file first, then moves it onto the target path.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;
using System.Collections.Generic;
using System;
namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Holds one document fee and its disbursement lines, with no behaviour beyond mapping and XML.
    /// When a property is added, both mapping methods below must be updated to match.
    /// </summary>
    public class DocumentFeeDTO
    {
        public DocumentFeeDTO()
        {
            // Starting with an empty list lets GetDTOFromDomainEntity append without a null check.
            // It also means a freshly built DTO maps back with zero disbursements instead of
            // throwing.
            DocumentFeeDisbursements = new List<DocumentFeeDisbursementDTO>();

        }
        public long Id { get; set; }
        public long? DocumentId { get; set; }
        public long? FeeId { get; set; }
        /// <summary>
        /// These fee totals are nullable, while TotalAmount, DisburseAmount and ReceiptAmount below
        /// are not. A new DTO therefore starts with null for these three and 0 for those.
        /// </summary>
        public decimal? TotalFee { get; set; }
        public decimal? AmountPaid { get; set; }
        public decimal? AmountOutstanding { get; set; }
        /// <summary>
        /// The creation fields are non-nullable, so an unset DTO carries user id 0 and
        /// DateTime.MinValue. The Modify pair stays null until it is set.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string Description { get; set; }
        public string CalcLog { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal DisburseAmount { get; set; }
        public decimal ReceiptAmount { get; set; }
        public string ProgramControl { get; set; }
        public long? DeferredOrderId { get; set; }
        public string FeeSequenceNumber { get; set; }
        public long? DocumentLegalId { get; set; }
        public decimal? TotalAmountAtVerify { get; set; }
        public decimal? CertifiedMailSeq { get; set; }
        public string CertifiedMailNumber { get; set; }
        public string CertifiedBarCodeNumber { get; set; }
        public decimal? RegisteredMailSeq { get; set; }
        public string RegisteredMailNumber { get; set; }
        public string RegisteredBarCodeNumber { get; set; }
        /// <summary>
        /// The setter is public, so a caller can replace the list or set it to null.
        /// GetDomainEntityFromDTO iterates it and throws a NullReferenceException if it is null.
        /// </summary>
        public List<DocumentFeeDisbursementDTO> DocumentFeeDisbursements { get; set; } 

        /// <summary>
        /// Maps Domain Entity To DTO
        /// </summary>
        /// <param name="item">Domain Entity</param>
        public static DocumentFeeDTO GetDTOFromDomainEntity(DocumentFee item)
        {
           var fee = new DocumentFeeDTO();
           // A null item fails here on the first dereference, before anything is returned.
           fee.Id = item.Id;
           fee.DocumentId = item.DocumentId;
           fee.FeeId = item.FeeId;
           fee.TotalFee = item.TotalFee;
           fee.AmountPaid = item.AmountPaid;
           fee.AmountOutstanding = item.AmountOutstanding;
           fee.CreateByUserId = item.CreateByUserId;
           fee.CreateDate = item.CreateDate;
           fee.ModifyByUserId = item.ModifyByUserId;
           fee.ModifyDate = item.ModifyDate;
           fee.Description = item.Description;
           fee.CalcLog = item.CalcLog;
           fee.TotalAmount = item.TotalAmount;
           fee.DisburseAmount = item.DisburseAmount;
           fee.ReceiptAmount = item.ReceiptAmount;
           fee.ProgramControl = item.ProgramControl;
           fee.DeferredOrderId = item.DeferredOrderId;
           fee.FeeSequenceNumber = item.FeeSequenceNumber;
           fee.DocumentLegalId = item.DocumentLegalId;
           fee.TotalAmountAtVerify = item.TotalAmountAtVerify;
           fee.CertifiedMailSeq = item.CertifiedMailSeq;
           fee.CertifiedMailNumber = item.CertifiedMailNumber;
           fee.CertifiedBarCodeNumber = item.CertifiedBarCodeNumber;
           fee.RegisteredMailSeq = item.RegisteredMailSeq;
           fee.RegisteredMailNumber = item.RegisteredMailNumber;
           fee.RegisteredBarCodeNumber = item.RegisteredBarCodeNumber;
            //Create Disbursement DTOs
           DocumentFeeDisbursementDTO feeDisDto;
           // Disbursements are copied inline with the same 29 fields as
           // DocumentFeeDisbursementDTO.GetDTOFromDomainEntity, so a new disbursement field must
           // be added in both places. Each child gets a fresh DTO, so the result shares no objects
           // with the entity apart from immutable strings.
           foreach (DocumentFeeDisbursement feeDis in item.DocumentFeeDisbursements)
            {
               feeDisDto = new DocumentFeeDisbursementDTO();
               feeDisDto.Id = feeDis.Id;
               feeDisDto.DocumentFeeId = feeDis.DocumentFeeId;
               feeDisDto.FeeDisbursementId = feeDis.FeeDisbursementId;
               feeDisDto.GLNumberId = feeDis.GLNumberId;
               feeDisDto.TotalDisbursement = feeDis.TotalDisbursement;
               feeDisDto.AmountPaid = feeDis.AmountPaid;
               feeDisDto.AmountOutstanding = feeDis.AmountOutstanding;      
               feeDisDto.CreateByUserId = feeDis.CreateByUserId;
               feeDisDto.CreateDate = feeDis.CreateDate;
               feeDisDto.ModifyByUserId = feeDis.ModifyByUserId;
               feeDisDto.ModifyDate = feeDis.ModifyDate;
                feeDisDto.VariableName = feeDis.VariableName;
            feeDisDto.BaseValue = feeDis.BaseValue;
            feeDisDto.DateVariable = feeDis.DateVariable;
            feeDisDto.FormulaFunction = feeDis.FormulaFunction;
            feeDisDto.CalcBasedOn = feeDis.CalcBasedOn;
            feeDisDto.VariableType = feeDis.VariableType;
            feeDisDto.CalculatedAmount = feeDis.CalculatedAmount;
            feeDisDto.OverridenAmount = feeDis.OverridenAmount;
            feeDisDto.Overriden = feeDis.Overriden;
            feeDisDto.MinAmount = feeDis.MinAmount;
            feeDisDto.MaxAmount = feeDis.MaxAmount;
            feeDisDto.AddToTotal = feeDis.AddToTotal;
            feeDisDto.Disburse = feeDis.Disburse;
            feeDisDto.ShowToUser = feeDis.ShowToUser;
            feeDisDto.DisplayOrder = feeDis.DisplayOrder;
                 feeDisDto.CalculationDetail = feeDis.CalculationDetail;
                  feeDisDto.AmountPaidCR = feeDis.AmountPaidCR;
                   feeDisDto.AmountOutstandingCR = feeDis.AmountOutstandingCR;
                   // Appending in enumeration order keeps the entity's sequence. For example,
                   // children with DisplayOrder 2, 1, 3 stay in that order, because nothing here
                   // sorts by DisplayOrder.
                   fee.DocumentFeeDisbursements.Add(feeDisDto);
            }

            return fee;
        }
        /// <summary>
        /// Maps DTO to Domain Entity
        /// </summary>
        /// <param name="item">DTO Object</param>
        public static DocumentFee GetDomainEntityFromDTO(DocumentFeeDTO item)
        {
            // Builds a new entity rather than updating an existing one. The result carries the
            // DTO's Id but is a separate object from any entity already in memory with that Id.
            DocumentFee entity = new DocumentFee();
            entity.Id = item.Id;
            entity.DocumentId = item.DocumentId;
            entity.FeeId = item.FeeId;
            entity.TotalFee = item.TotalFee;
            entity.AmountPaid = item.AmountPaid;
            entity.AmountOutstanding = item.AmountOutstanding;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.Description = item.Description;
            entity.CalcLog = item.CalcLog;
            entity.TotalAmount = item.TotalAmount;
            entity.DisburseAmount = item.DisburseAmount;
            entity.ReceiptAmount = item.ReceiptAmount;
            entity.ProgramControl = item.ProgramControl;
            entity.DeferredOrderId = item.DeferredOrderId;
            entity.FeeSequenceNumber = item.FeeSequenceNumber;
            entity.DocumentLegalId = item.DocumentLegalId;
            entity.TotalAmountAtVerify = item.TotalAmountAtVerify;
            entity.CertifiedMailSeq = item.CertifiedMailSeq;
            entity.CertifiedMailNumber = item.CertifiedMailNumber;
            entity.CertifiedBarCodeNumber = item.CertifiedBarCodeNumber;
            entity.RegisteredMailSeq = item.RegisteredMailSeq;
            entity.RegisteredMailNumber = item.RegisteredMailNumber;
            entity.RegisteredBarCodeNumber = item.RegisteredBarCodeNumber;
            DocumentFeeDisbursement documentFeeDisbursement;
            // An empty disbursement list yields an entity with no children. A null list makes this
            // loop throw.
            foreach (DocumentFeeDisbursementDTO feeDis in item.DocumentFeeDisbursements)
            {
                documentFeeDisbursement = new DocumentFeeDisbursement();
                documentFeeDisbursement.Id = feeDis.Id;
                documentFeeDisbursement.DocumentFeeId = feeDis.DocumentFeeId;
                documentFeeDisbursement.FeeDisbursementId = feeDis.FeeDisbursementId;
                documentFeeDisbursement.GLNumberId = feeDis.GLNumberId;
                documentFeeDisbursement.TotalDisbursement = feeDis.TotalDisbursement;
                documentFeeDisbursement.AmountPaid = feeDis.AmountPaid;
                documentFeeDisbursement.AmountOutstanding = feeDis.AmountOutstanding;
                documentFeeDisbursement.CreateByUserId = feeDis.CreateByUserId;
                documentFeeDisbursement.CreateDate = feeDis.CreateDate;
                documentFeeDisbursement.ModifyByUserId = feeDis.ModifyByUserId;
                documentFeeDisbursement.ModifyDate = feeDis.ModifyDate;
                documentFeeDisbursement.VariableName = feeDis.VariableName;
            documentFeeDisbursement.BaseValue = feeDis.BaseValue;
            documentFeeDisbursement.DateVariable = feeDis.DateVariable;
            documentFeeDisbursement.FormulaFunction = feeDis.FormulaFunction;
            documentFeeDisbursement.CalcBasedOn = feeDis.CalcBasedOn;
            documentFeeDisbursement.VariableType = feeDis.VariableType;
            documentFeeDisbursement.CalculatedAmount = feeDis.CalculatedAmount;
            documentFeeDisbursement.OverridenAmount = feeDis.OverridenAmount;
            documentFeeDisbursement.Overriden = feeDis.Overriden;
            documentFeeDisbursement.MinAmount = feeDis.MinAmount;
            documentFeeDisbursement.MaxAmount = feeDis.MaxAmount;
            documentFeeDisbursement.AddToTotal = feeDis.AddToTotal;
            documentFeeDisbursement.Disburse = feeDis.Disburse;
            documentFeeDisbursement.ShowToUser = feeDis.ShowToUser;
            documentFeeDisbursement.DisplayOrder = feeDis.DisplayOrder;
              documentFeeDisbursement.CalculationDetail = feeDis.CalculationDetail;
               documentFeeDisbursement.AmountPaidCR = feeDis.AmountPaidCR;
                documentFeeDisbursement.AmountOutstandingCR = feeDis.AmountOutstandingCR;
                // Relies on a newly constructed DocumentFee already holding a non-null
                // DocumentFeeDisbursements collection, since nothing in this method creates one.
                entity.DocumentFeeDisbursements.Add(documentFeeDisbursement);
            }

            return (entity);
        }

#region Additional Functionality

		/// <summary>
		/// Serializes the object to XML
		/// </summary>
		public string ToXML()
		{
			// Passes the runtime type from GetType rather than a fixed type, so a derived instance
			// is handed to the serializer as its own type.
			return Serializer.SerializeResponse(this, this.GetType(), false, "");
		}
		/// <summary>
		/// Serializes the object to XML to the specified file
		/// </summary>
		public void SaveToXML(string file)
		{
			// Serialization finishes before any file is touched, so a serializer exception leaves
			// the target file as it was.
			var xml = ToXML();
			//Write to Temp file and Move so as to prevent corruption
			var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			// Path.GetRandomFileName gives a fresh name in the user's temp folder, which makes a
			// collision between concurrent saves unlikely.
			File.WriteAllText(tempFile, xml);
			// File.Move throws if the target file already exists, so an earlier save is deleted
			// first. If the temp folder is on another volume, the move becomes a copy and delete
			// rather than a rename.
			if (File.Exists(file))
				File.Delete(file);
			File.Move(tempFile, file);
			File.Delete(tempFile);
		}

		/// <summary>
		/// Deserializes the specified xml to an object
		/// </summary>
		public static DocumentFeeDTO LoadXML(string xml)
		{
			// DocumentFeeDTO is named as the target type, so the XML must describe this class. The
			// result is returned with no check on its fields or its disbursement list.
			var response =  Serializer.DeserializeResponse<DocumentFeeDTO>(xml, "");

			return response;
			
		}
		/// <summary>
		/// Deserializes the specified file to an object
		/// </summary>
		public static DocumentFeeDTO LoadXMLFromFile(string file)
		{
			// Reads the whole file into memory before deserializing. A missing or unreadable file
			// surfaces as the exception File.ReadAllText throws.
			return LoadXML(File.ReadAllText(file));
		}
#endregion
    }
    
    /// <summary>
    /// Wraps a list of fee DTOs as one object so a whole set can be mapped or saved to XML
    /// together. Each element is converted by DocumentFeeDTO's single-item methods.
    /// </summary>
    public class DocumentFeeDTOs
    {
        public DocumentFeeDTOs()
        {
             // An empty list from construction lets GetDTOsFromDomainEntities append at once. An
             // unfilled wrapper maps back to an empty entity list.
             Items = new List<DocumentFeeDTO>();
        }
        
        public List<DocumentFeeDTO> Items { get; set; }
        
        /// <summary>
        /// Maps Domain Entity To DTO
        /// </summary>
        /// <param name="DocumentFees">DocumentFees as Domain Entities List</param>
        public static DocumentFeeDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentFee> DocumentFees)
        {

            // A null sequence throws at the foreach, and an empty one returns a wrapper with zero
            // Items. Order is kept: fees A and B become Items[0] from A and Items[1] from B.
            DocumentFeeDTOs dtos = new DocumentFeeDTOs();
            DocumentFeeDTO dto = null;
            foreach(DocumentFee item in DocumentFees) 
            {
                // Each fee is converted together with its disbursements. If a fee's disbursement
                // collection is null, the exception stops the whole batch and no partial wrapper
                // is returned.
                dto = DocumentFeeDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            
            return dtos;
        }
        /// <summary>
        /// Maps DocumentFees DTOs To Domain Entities
        /// </summary>
        /// <param name="dtos">DTO Object</param>
        public List<DocumentFee> GetDomainEntitiesFromDTOs(DocumentFeeDTOs dtos)
        {
            // Reads only the dtos argument and never this instance's Items. The caller needs an
            // instance to invoke it, even when passing that same instance as dtos.
            List<DocumentFee> items = new List<DocumentFee>();
            DocumentFee entity = null;
            foreach (DocumentFeeDTO dto in dtos.Items)
            {
                // Each DTO becomes a new DocumentFee with new child entities. The returned list
                // keeps the DTO order and shares no objects with the DTOs apart from strings.
                entity = DocumentFeeDTO.GetDomainEntityFromDTO(dto);

                items.Add(entity);
            }
            return items;
        }
        
#region Additional Functionality

		/// <summary>
		/// Serializes the object to XML
		/// </summary>
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType(), false, "");
		}
		/// <summary>
		/// Serializes the object to XML to the specified file
		/// </summary>
		public void SaveToXML(string file)
		{
			// As with the single-fee save, the XML is produced before the temp file is written, so
			// a serialization failure touches neither file.
			var xml = ToXML();
			//Write to Temp file and Move so as to prevent corruption
			var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(tempFile, xml);
			// File.Move throws if the target file already exists, so an existing list file is
			// deleted first.
			if (File.Exists(file))
				File.Delete(file);
			File.Move(tempFile, file);
			File.Delete(tempFile);
		}

		/// <summary>
		/// Deserializes the specified xml to an object
		/// </summary>
		public static DocumentFeeDTOs LoadXML(string xml)
		{
			// Targets the wrapper type, so text produced by DocumentFeeDTO.ToXML describes a
			// different type from the one requested here.
			var response =  Serializer.DeserializeResponse<DocumentFeeDTOs>(xml, "");

			return response;
			
		}
		/// <summary>
		/// Deserializes the specified file to an object
		/// </summary>
		public static DocumentFeeDTOs LoadXMLFromFile(string file)
		{
			// Reads the file fully before deserializing, so read errors from File.ReadAllText
			// reach the caller unchanged.
			return LoadXML(File.ReadAllText(file));
		}
#endregion
    }
}
